// Stand-in placeholder: the app imports namespace Android.Preferences but uses none of its types.
namespace Android.Preferences
{
    internal static class Placeholder
    {
    }
}
