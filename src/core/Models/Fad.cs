namespace core.Models
{
    /// <summary>
    /// A rescue sheet page of a vehicle; Id is unique per vehicle only, so rows are matched on Id
    /// and VehicleId, and FileName is the image under files/.
    /// </summary>
    class Fad
    {
        public int Id { get; set; }
        public int VehicleId { get; set; }
        public string FileName { get; set; }
        public bool Active { get; set; }
    }
}
