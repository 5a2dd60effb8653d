// Stand-in for Java.Lang.Object (Xamarin.Android binding); plain C#, no JNI handle.
using System.Threading;

namespace Java.Lang
{
    /// <summary>Root of every bound type. ToString is unique per instance, like Java's ClassName{hash}.</summary>
    public partial class Object
    {
        static int sNextHash = 0x1a2b3c;
        readonly int mHash = Interlocked.Increment(ref sNextHash);

        public Object()
        {
        }

        public override string ToString() => GetType().Name + "{" + mHash.ToString("x") + "}";
    }
}

