// Stand-in for AndroidX.Core.View.WindowInsetsCompat (AndroidX binding): only the target of a `using static`.
namespace AndroidX.Core.View
{
    public partial class WindowInsetsCompat : Java.Lang.Object
    {
    }
}
