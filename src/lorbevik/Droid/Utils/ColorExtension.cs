using System;
using Android.Graphics;

namespace lorbevik.Droid.Utils
{
    /// <summary>
    /// Android Color Object Extensions
    /// </summary>
    internal static class ColorExtension
    {
        /// <summary>
        /// Lighten a color instance.
        /// </summary>
        /// <param name="pColor">Android color instance</param>
        /// <param name="pPercentage">Percentage of lighten (from 0 to 100)</param>
        /// <returns>Lighter color</returns>
        public static Color Lighter(this Color pColor, float pPercentage = 30)
        {
            return pColor.AdjustColor(pPercentage);
        }

        /// <summary>
        /// Darken a color instance.
        /// </summary>
        /// <param name="pColor">Android color instance</param>
        /// <param name="pPercentage">Percentage of darken (from 0 to 100)</param>
        /// <returns>Darker color</returns>
        public static Color Darker(this Color pColor, float pPercentage = 30)
        {
            // Darkening is the same adjustment with a negated percentage.
            return pColor.AdjustColor(pPercentage * -1);
        }


        /// <summary>
        /// Adjust the RGB of a color.
        /// </summary>
        /// <param name="pColor">Android color instance</param>
        /// <param name="pPercentage">Percentage of adjustment (from -100 to 100)</param>
        /// <returns>Updated color</returns>
        public static Color AdjustColor(this Color pColor, float pPercentage = 30)
        {
            int vAlpha = Color.GetAlphaComponent(pColor);
            // Each channel is shifted by pPercentage / 100 on a 0 to 1 scale; at 30 percent a red
            // of 100 becomes 0.392 + 0.3 = 0.692, which gives floor(0.692 * 256) = 177.
            int vRed = (Math.Min(Color.GetRedComponent(pColor).IntToFloatColor() + pPercentage / 100, 1)).FloatToIntColor();
            int vGreen = (Math.Min(Color.GetGreenComponent(pColor).IntToFloatColor() + pPercentage / 100, 1)).FloatToIntColor();
            int vBlue = (Math.Min(Color.GetBlueComponent(pColor).IntToFloatColor() + pPercentage / 100, 1)).FloatToIntColor();

            return Color.Argb(vAlpha, vRed, vGreen, vBlue);
        }

        /// <summary>
        /// Adjust the alpha of a color.
        /// </summary>
        /// <param name="pColor">Android color instance</param>
        /// <param name="pPercentage">Alpha factor</param>
        /// <returns>Updated color</returns>
        public static Color AdjustAlpha(this Color pColor, float pPercentage = 0.5f)
        {
            // The alpha is scaled, not set; with the default 0.5, an alpha of 255 becomes 128.
            int vAlpha = (int)Math.Round(Color.GetAlphaComponent(pColor) * pPercentage);
            int vRed = Color.GetRedComponent(pColor);
            int vGreen = Color.GetGreenComponent(pColor);
            int vBlue = Color.GetBlueComponent(pColor);

            // The alpha is capped at 255 only, so factors above 1 saturate, while a negative
            // factor is not clamped at zero.
            return Color.Argb(Math.Min(vAlpha, 255), vRed, vGreen, vBlue);
        }


        /// <summary>
        /// Convert a float representing a color to an integer value.
        /// </summary>
        /// <param name="pFloatValue">Color as a float</param>
        /// <returns>Color as an int</returns>
        public static int FloatToIntColor(this float pFloatValue)
        {
            // Multiplying by 256 then clamping to 255 means a value of 1.0 maps to 255, not 256.
            return Math.Max(0, Math.Min(255, (int)Math.Floor(pFloatValue * 256d)));
        }

        /// <summary>
        /// Convert an integer representing a color to an float value.
        /// </summary>
        /// <param name="pIntValue">Color as an int</param>
        /// <returns>Color as a float</returns>
        public static float IntToFloatColor(this int pIntValue)
        {
            return pIntValue / 255f;
        }
    }
}
