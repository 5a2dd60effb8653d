// Stand-in placeholder: the app imports namespace Android.Telephony but uses none of its types.
namespace Android.Telephony
{
    internal static class Placeholder
    {
    }
}
