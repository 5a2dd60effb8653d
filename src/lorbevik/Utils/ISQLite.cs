using SQLite.Net;

namespace LorbeVik.Utils
{
    // Helper interfaces for retrieving SQLite connection
    // objects
    public interface ISQLite
    {
        SQLiteConnection GetConnection();
    }
}
