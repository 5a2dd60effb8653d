// Stand-in for Android.Content.PM (Xamarin.Android binding): the installed package and manifest enums.
using System;

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Unspecified = -1,
        Portrait = 1,
        Nosensor = 5,
        SensorLandscape = 6,
    }

    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
    }

    public enum LaunchMode
    {
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    [Flags]
    public enum PackageInfoFlags
    {
    }

    public abstract partial class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// Both lookups take any package name and ignore the flags, unlike Android, which throws
        /// NameNotFoundException for a package that is not installed.
        /// </summary>
        public virtual ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags) => new ApplicationInfo { SourceDir = typeof(PackageManager).Assembly.Location };

        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => new PackageInfo { PackageName = packageName, VersionName = StandIn.Device.VersionName };
    }

    /// <summary>The device's package manager.</summary>
    internal sealed class StandInPackageManager : PackageManager
    {
    }

    public partial class ApplicationInfo : Java.Lang.Object
    {
        public string SourceDir { get; set; }
    }

    public partial class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
    }
}
