/*
 * Barcode writer that renders Android Bitmaps through BitmapRenderer, black on white by default.
 */
using Android.Graphics;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.Mobile
{
    public class BarcodeWriter : BarcodeWriter<Bitmap>, IBarcodeWriter
    {
        public BarcodeWriter()
        {
            Renderer = new BitmapRenderer();
        }
    }
}
