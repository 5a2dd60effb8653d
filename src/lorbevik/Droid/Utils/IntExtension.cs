using System;
using Android.Content;
using Android.Graphics;

namespace lorbevik.Droid.Utils
{
    /// <summary>
    /// Int primary type extension.
    /// </summary>
    internal static class IntExtension
    {
        /// <summary>
        /// Convert int (as dip) value to pixel (px) value.
        /// </summary>
        /// <param name="pSource">Source int</param>
        /// <returns>px int</returns>
        public static int ToDP(this int pSource)
        {
            // Despite its name, this converts dip to pixels.
            return PCL.Tools.DipToPx(pSource);
        }

        /// <summary>
        /// Convert float (as dip) value to pixel (px) value.
        /// </summary>
        /// <param name="pSource">Source float</param>
        /// <returns>px int</returns>
        public static int ToDP(this float pSource)
        {
            return PCL.Tools.DipToPx(pSource);
        }


        /// <summary>
        /// Find the insample size matching the desired options.
        /// </summary>
        /// <param name="pOptions">Bitmap options</param>
        /// <param name="pWidth">desired width</param>
        /// <param name="pHeight">desired height</param>
        /// <returns>Rounded down power of 2 dimension</returns>
        public static int CalculateInSampleSize(this BitmapFactory.Options pOptions, int pWidth, int pHeight)
        {
            // Raw height and width of image
            int vHeight = pOptions.OutHeight;
            int vWidth = pOptions.OutWidth;

            int vInSampleSize = 1;

            // The first test halves the height but not the width, so the conditions for entering
            // the loop differ between the two dimensions.
            if (vHeight / 2 > pHeight || vWidth > pWidth)
            {
                int vHalfHeight = vHeight / 2;
                int vHalfWidth = vWidth / 2;

                // The sample size doubles while the halved size divided by it still exceeds the
                // target, so the result is a power of 2; for 4000 by 3000 reduced to 500 by 500,
                // it stops at 4.
                while (vHalfHeight / vInSampleSize > pHeight || vHalfWidth / vInSampleSize > pWidth)
                {
                    vInSampleSize *= 2;
                }
            }

            return vInSampleSize;
        }
    }
}
