// Stand-in placeholder: the app imports namespace Android.Media but uses none of its types.
namespace Android.Media
{
    internal static class Placeholder
    {
    }
}
