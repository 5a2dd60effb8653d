using SQLite;

namespace core.Models
{
    /// <summary>
    /// A scannable reference; Name is the reference read from the code and VehicleId the vehicle
    /// it opens.
    /// </summary>
    class Lorbevik
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public int VehicleId { get; set; }
    }
}
