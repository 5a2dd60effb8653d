using System;
using System.Collections.Generic;
using core.Enums.Models;
using core.Utils;
using SQLite;

namespace core.Models
{
    /// <summary>
    /// A vehicle model of a brand; Energy holds an EVehicleEnergy value and MaxYear is null while
    /// the model is still built.
    /// </summary>
    class Vehicle
    {
        [PrimaryKey]
        public int Id { get; set; }
        public int BrandId { get; set; }
        public string Model { get; set; }
        public int Energy { get; set; }
        public int MinYear { get; set; }
        public int? MaxYear { get; set; }
        public bool FadsTranslated { get; set; }
        public bool AppActive { get; set; }

        /// <summary>
        /// The years the model was built, "2012 - 2019" or the translated "since" form.
        /// </summary>
        public string GetYearsValue()
        {
            if (MaxYear.HasValue)
                return MinYear + " - " + MaxYear.Value;

            return "VehicleYearsSince".Translate("MIN_YEAR", MinYear.ToString());
        }

        /// <summary>
        /// Badges of the vehicle as label, text colour and background colour; the energy badge is
        /// green for electric and hydrogen, blue for hybrid.
        /// </summary>
        public List<Tuple<string, Tuple<int, int, int>, Tuple<int, int, int>>> GetAttributes()
        {
            var lAttributes = new List<Tuple<string, Tuple<int, int, int>, Tuple<int, int, int>>>();
            if (!Enum.IsDefined(typeof(EVehicleEnergy), Energy))
                return lAttributes;

            var lEnergy = (EVehicleEnergy)Energy;
            switch (lEnergy)
            {
                case EVehicleEnergy.ELECTRIC:
                case EVehicleEnergy.HYDROGEN:
                    lAttributes.Add(new Tuple<string, Tuple<int, int, int>, Tuple<int, int, int>>(lEnergy.I18n(), PCL.theme.BadgeTextSecondary, PCL.theme.BadgeBackgroundGreen));
                    break;
                case EVehicleEnergy.HYBRID:
                    lAttributes.Add(new Tuple<string, Tuple<int, int, int>, Tuple<int, int, int>>(lEnergy.I18n(), PCL.theme.BadgeTextSecondary, PCL.theme.BadgeBackgroundBlue));
                    break;
                default:
                    lAttributes.Add(new Tuple<string, Tuple<int, int, int>, Tuple<int, int, int>>(lEnergy.I18n(), PCL.theme.BadgeTextPrimary, PCL.theme.BadgeBackgroundPrimary));
                    break;
            }
            return lAttributes;
        }
    }
}
