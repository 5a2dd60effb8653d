// Stand-in for Android.Resource (Xamarin.Android binding): framework resource ids with Android's values.
namespace Android
{
    public partial class Resource
    {
        public partial class Id
        {
            public const int Content = 16908290;
            public const int Home = 16908332;
            public const int Message = 16908299;
        }

        public partial class Attribute
        {
            public const int StateChecked = 16842912;
            public const int StatePressed = 16842919;
        }

        public partial class Color
        {
            public const int Transparent = 17170445;
        }
    }
}
