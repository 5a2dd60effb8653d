namespace core.Models
{
    /// <summary>
    /// A response guide page of a vehicle; Id is unique per vehicle only, so rows are matched on Id
    /// and VehicleId, and FileName is the image under files/.
    /// </summary>
    class Erg
    {
        public int Id { get; set; }
        public int VehicleId { get; set; }
        public string FileName { get; set; }
        public bool Active { get; set; }
    }
}
