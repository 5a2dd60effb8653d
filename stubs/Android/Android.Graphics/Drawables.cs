// Stand-in for Android.Graphics.Drawables (Xamarin.Android binding); inert drawables.
namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable : Java.Lang.Object
    {
        /// <summary>The drawable resource it was loaded from (ContextCompat.GetDrawable), else 0.</summary>
        public int StandInResource { get; internal set; }

        public Drawable Mutate() { return this; }
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { }
        public void ClearColorFilter() { }
    }

    public partial class GradientDrawable : Drawable
    {
        public void SetColor(int argb) { }
        public void SetCornerRadius(float radius) { }
        public void SetCornerRadii(float[] radii) { }
    }

    public partial class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }

        public Color Color { get; private set; }
    }
}
