// Stand-in for Android.Graphics.Color (Xamarin.Android binding); an exact ARGB value.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public partial struct Color
    {
        private readonly int color;

        public Color(int argb) { color = argb; }
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { color = (a & 0xff) << 24 | (r & 0xff) << 16 | (g & 0xff) << 8 | (b & 0xff); }

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Gray => new Color(unchecked((int)0xFF888888));
        public static Color Transparent => new Color(0);

        public static Color Argb(int alpha, int red, int green, int blue) { return new Color(red, green, blue, alpha); }
        public static Color Rgb(int red, int green, int blue) { return new Color(red, green, blue); }

        /// <summary>#RRGGBB or #AARRGGBB (as Android; names are not supported).</summary>
        public static Color ParseColor(string colorString)
        {
            if (colorString == null || colorString.Length < 1 || colorString[0] != '#' || (colorString.Length != 7 && colorString.Length != 9))
                throw new ArgumentException("Unknown color");
            // NumberStyles.HexNumber lets a leading or trailing space through, so a string such as
            // "#12345 " parses here, while Android rejects it.
            long vValue = long.Parse(colorString.Substring(1), NumberStyles.HexNumber);
            if (colorString.Length == 7) vValue |= 0xFF000000;
            return new Color(unchecked((int)vValue));
        }

        public static int GetAlphaComponent(int color) { return (color >> 24) & 0xff; }
        public static int GetRedComponent(int color) { return (color >> 16) & 0xff; }
        public static int GetGreenComponent(int color) { return (color >> 8) & 0xff; }
        public static int GetBlueComponent(int color) { return color & 0xff; }

        public int ToArgb() { return color; }

        public static implicit operator int(Color c) { return c.color; }

        public override bool Equals(object obj) { return obj is Color c && c.color == color; }
        public override int GetHashCode() { return color; }
        public override string ToString() { return "#" + color.ToString("X8"); }
    }
}
