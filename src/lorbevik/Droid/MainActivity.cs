using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

namespace LorbeVik.Droid
{
    [Activity (Label = "LorbeVik", Icon = "@drawable/icon", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges=Android.Content.PM.ConfigChanges.ScreenSize)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsApplicationActivity
    {
        protected override void OnCreate (Bundle bundle)
        {
            App.ScreenSize = new Xamarin.Forms.Size(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density, Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Density);
            base.OnCreate(bundle);

            global::Xamarin.Forms.Forms.Init (this, bundle);
            LoadApplication (new App());
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public class Resource
    {
        static Resource()
        {
            Android.Runtime.ResourceIdManager.UpdateIdValues();
        }

        public static void UpdateIdValues()
        {
            Acr.XamForms.BarCodeScanner.Droid.Resource.Id.contentFrame = Resource.Id.contentFrame;
            Acr.XamForms.BarCodeScanner.Droid.Resource.Layout.zxingscanneractivitylayout = Resource.Layout.zxingscanneractivitylayout;
            Acr.XamForms.BarCodeScanner.Droid.Resource.Layout.zxingscannerfragmentlayout = Resource.Layout.zxingscannerfragmentlayout;
            Acr.XamForms.BarCodeScanner.Droid.Resource.String.ApplicationName = Resource.String.ApplicationName;
            Acr.XamForms.BarCodeScanner.Droid.Resource.String.Hello = Resource.String.Hello;
            AutoMapper.Android.Resource.String.ApplicationName = Resource.String.ApplicationName;
            AutoMapper.Android.Resource.String.Hello = Resource.String.Hello;
            ModernHttpClient.Resource.String.library_name = Resource.String.library_name;
            PCLStorage.Resource.String.ApplicationName = Resource.String.ApplicationName;
            PCLStorage.Resource.String.Hello = Resource.String.Hello;
            SQLite.Net.Platform.XamarinAndroid.Resource.String.ApplicationName = Resource.String.ApplicationName;
            SQLite.Net.Platform.XamarinAndroid.Resource.String.Hello = Resource.String.Hello;
            ZXing.Mobile.Resource.Id.contentFrame = Resource.Id.contentFrame;
            ZXing.Mobile.Resource.Layout.zxingscanneractivitylayout = Resource.Layout.zxingscanneractivitylayout;
            ZXing.Mobile.Resource.Layout.zxingscannerfragmentlayout = Resource.Layout.zxingscannerfragmentlayout;
        }

        public class Attribute
        {
            static Attribute()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Attribute()
            {
            }
        }

        public class Drawable
        {
            public const int Icon = 2130837504;
            static Drawable()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Drawable()
            {
            }
        }

        public class Id
        {
            // aapt resource value: 0x7f050000
            public const int contentFrame = 2131034112;

            static Id()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Id()
            {
            }
        }

        public class Layout
        {
            // aapt resource value: 0x7f030000
            public const int zxingscanneractivitylayout = 2130903040;

            // aapt resource value: 0x7f030001
            public const int zxingscannerfragmentlayout = 2130903041;

            static Layout()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Layout()
            {
            }
        }

        public class String
        {
            public const int ApplicationName = 2130968577;
            public const int Hello = 2130968576;
            public const int library_name = 2130968578;

            static String()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private String()
            {
            }
        }
    }
}
