using System;
using Android.Graphics;

namespace lorbevik.Droid.Utils
{
    /// <summary>
    /// Types used by the Tuple<T, T, T> implementation.
    /// </summary>
    internal static class TupleExtensions
    {
        /// <summary>
        /// Convert a Tuple<int, int, int> into an Android.Graphics.Color instance.
        /// </summary>
        /// <param name="pTuple">Tuple</param>
        /// <returns>Android.Graphics.Color</returns>
        public static Android.Graphics.Color ToColor(this Tuple<int, int, int> pTuple)
        {
            // Color.Rgb sets alpha to 255, so the result is always opaque.
            return Android.Graphics.Color.Rgb(pTuple.Item1, pTuple.Item2, pTuple.Item3);
        }
    }
}
