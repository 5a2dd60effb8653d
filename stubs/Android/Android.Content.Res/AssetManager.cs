// Stand-in for Android.Content.Res.AssetManager, TypedArray and ColorStateList (Xamarin.Android binding).
using System.IO;

namespace Android.Content.Res
{
    /// <summary>Opens the app's assets from StandIn.Device.AssetsDir.</summary>
    public partial class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(StandIn.Device.AssetsDir, fileName));
    }

    /// <summary>Styled attributes; the stand-in has none, so every lookup gives its default.</summary>
    public partial class TypedArray : Java.Lang.Object
    {
        public int GetInt(int index, int defValue) => defValue;

        public void Recycle()
        {
        }
    }

    public partial class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors)
        {
            States = states;
            Colors = colors;
        }

        public int[][] States { get; }
        public int[] Colors { get; }
    }
}
