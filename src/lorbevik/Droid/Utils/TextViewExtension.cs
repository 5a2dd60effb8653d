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
            // The size starts at the maximum and goes down by 1 until the text fits, or size 1.
            int vCurrentTextSize = pMaxTextSize;
            pTextView.TextSize = vCurrentTextSize;

            bool vMustResize = true;
            while (vMustResize)
            {
                // Compute UI.
                pTextView.Measure(0, 0);

                // Size 1 is the lower bound, reached when no size makes the text narrower than
                // pWidth (e.g. a width of 0 before layout).
                if (pTextView.MeasuredWidth >= pWidth && vCurrentTextSize > 1)
                {
                    vCurrentTextSize -= 1;
                    // Setting TextSize this way uses sp units.
                    pTextView.TextSize = vCurrentTextSize;
                    continue;
                }

                vMustResize = false;
            }
        }
    }
}
