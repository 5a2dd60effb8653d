// Stand-in for Android.Runtime (Xamarin.Android binding): attributes and handle ownership, all inert.
using System;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class PreserveAttribute : Attribute
    {
        public bool AllMembers;
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed partial class GeneratedEnumAttribute : Attribute
    {
    }

    public static partial class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
