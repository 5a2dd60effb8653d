// Stand-in placeholder: the app imports namespace AndroidX.Core.App but uses none of its types.
namespace AndroidX.Core.App
{
    internal static class Placeholder
    {
    }
}
