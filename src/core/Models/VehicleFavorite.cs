/*
 * Favourite vehicle row stored through SQLite, its Id assigned by auto-increment.
 */
using System;
using SQLite;

namespace core.Models
{
    class VehicleFavorite
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int VehicleId { get; set; }
        public DateTime CreatedAt { get; set; }
    }
}
