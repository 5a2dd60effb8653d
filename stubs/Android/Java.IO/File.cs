// Stand-in for Java.IO.File (Xamarin.Android binding): a path.
namespace Java.IO
{
    public partial class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            Path = pathname;
        }

        public string Path { get; }

        /// <summary>
        /// Unlike Java, which keeps .. segments, GetFullPath resolves them.
        /// </summary>
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public override string ToString() => Path;
    }
}
