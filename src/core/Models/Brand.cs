using System;
using System.Text.RegularExpressions;
using core.Enums.Utils;
using SQLite;

namespace core.Models
{
    class Brand
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string Name { get; set; }
        public bool AppActive { get; set; }

        /// <summary>
        /// The brand icon named after the brand, "Alfa Romeo" gives Icon_Alfa_Romeo and
        /// "Land Rover" Icon_Landrover; Icon_Image_Black when no icon matches.
        /// </summary>
        public EImage GetEImage()
        {
            if (string.IsNullOrEmpty(Name))
                return EImage.Icon_Image_Black;

            if (Enum.TryParse("Icon_" + Regex.Replace(Name.Trim(), "[^A-Za-z0-9]+", "_"), true, out EImage lImage)
                || Enum.TryParse("Icon_" + Regex.Replace(Name, "[^A-Za-z0-9]+", string.Empty), true, out lImage))
                return lImage;

            return EImage.Icon_Image_Black;
        }
    }
}
