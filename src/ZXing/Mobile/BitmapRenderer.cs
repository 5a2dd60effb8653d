/*
 * Renders a ZXing BitMatrix as an Android Bitmap with one pixel per module. Set modules take
 * Foreground and clear ones take Background, which default to black on white. The short Render
 * overload passes new default EncodingOptions to the full one.
 */
using Android.Graphics;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.Mobile
{
    public class BitmapRenderer : IBarcodeRenderer<Bitmap>
    {
        public Android.Graphics.Color Foreground { get; set; }

        public Android.Graphics.Color Background { get; set; }

        public BitmapRenderer()
        {
            Foreground = Android.Graphics.Color.Black;
            Background = Android.Graphics.Color.White;
        }

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content)
        {
            return Render(matrix, format, content, new EncodingOptions());
        }

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            var width = matrix.Width;
            var height = matrix.Height;
            // Pixels are packed row-major, so k equals y * width + x. With width 3, module (1, 2)
            // goes to index 7.
            var pixels = new int[width * height];
            var k = 0;

            var fgArgb = Foreground.ToArgb();
            var bgArgb = Background.ToArgb();

            for (var y = 0; y < height; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    pixels[k] = matrix[x, y] ? fgArgb : bgArgb;
                    k++;
                }
            }

            var bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
            // The stride equals width because the rows in pixels have no padding.
            bitmap.SetPixels(pixels, 0, width, 0, 0, width, height);

            return bitmap;
        }
    }
}
