using System;
using SQLite;

namespace core.Models
{
    /// <summary>
    /// A scan history row; the coordinates are null when the location was not known.
    /// </summary>
    class Scan
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        public int VehicleId { get; set; }
        public string LorbevikName { get; set; }
        public DateTime CreatedAt { get; set; }
    }
}
