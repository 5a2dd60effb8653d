// Stand-in placeholder: the app imports namespace Android.Hardware but uses none of its types.
namespace Android.Hardware
{
    internal static class Placeholder
    {
    }
}
