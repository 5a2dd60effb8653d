// Stand-in for Java.Interop.JavaObjectExtensions (Xamarin.Android binding): JavaCast is a plain cast.
namespace Java.Interop
{
    public static partial class JavaObjectExtensions
    {
        public static T JavaCast<T>(this Java.Lang.Object instance) where T : class => (T)(object)instance;
    }
}
