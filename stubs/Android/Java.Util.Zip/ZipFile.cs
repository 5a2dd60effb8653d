// Stand-in for Java.Util.Zip.ZipFile/ZipEntry (Xamarin.Android binding) over System.IO.Compression.
using System.IO.Compression;

namespace Java.Util.Zip
{
    public partial class ZipFile : Java.Lang.Object
    {
        readonly ZipArchive mArchive;

        public ZipFile(string name)
        {
            // A missing or bad file throws .NET IO or InvalidData exceptions here, not Java's
            // ZipException or IOException.
            mArchive = System.IO.Compression.ZipFile.OpenRead(name);
        }

        public ZipEntry GetEntry(string name)
        {
            ZipArchiveEntry vEntry = mArchive.GetEntry(name);
            return vEntry == null ? null : new ZipEntry(vEntry);
        }

        public void Close() => mArchive.Dispose();
    }

    public partial class ZipEntry : Java.Lang.Object
    {
        readonly ZipArchiveEntry mEntry;

        internal ZipEntry(ZipArchiveEntry pEntry)
        {
            mEntry = pEntry;
        }

        /// <summary>Modification time in milliseconds since the epoch.</summary>
        public long Time => mEntry.LastWriteTime.ToUnixTimeMilliseconds();
    }
}
