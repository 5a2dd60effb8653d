using Android.Widget;

namespace lorbevik.Droid.Utils
{
    /// <summary>
    /// TextView extension.
    /// </summary>
    public static class TextViewExtension
    {
        /// <summary>
        /// Resize the text size of a TextView to match the provided width.
        /// </summary>
        /// <param name="pWidth">Target width</param>
        public static void ResizeToWidth(this TextView pTextView, int pWidth, int pMaxTextSize)
        {
            // The size starts at the maximum and goes down by 1 until the text fits.
            int vCurrrentTextSize = pMaxTextSize;

            bool vMustResize = true;
            while (vMustResize)
            {
                // Compute UI.
                pTextView.Measure(0, 0);

                // There is no lower bound; if no size makes the text narrower than pWidth the size
                // keeps falling below zero.
                if (pTextView.MeasuredWidth >= pWidth)
                {
                    vCurrrentTextSize -= 1;
                    // Setting TextSize this way uses sp units.
                    pTextView.TextSize = vCurrrentTextSize;
                    continue;
                }

                vMustResize = false;
            }
        }
    }
}
