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
            Acr.XamForms.BarCodeScanner.Droid.Resource.Id.contentFrame = 2131034112;
            Acr.XamForms.BarCodeScanner.Droid.Resource.Layout.zxingscanneractivitylayout = 2130903040;
            Acr.XamForms.BarCodeScanner.Droid.Resource.Layout.zxingscannerfragmentlayout = 2130903041;
            Acr.XamForms.BarCodeScanner.Droid.Resource.String.ApplicationName = 2130968577;
            Acr.XamForms.BarCodeScanner.Droid.Resource.String.Hello = 2130968576;
            AutoMapper.Android.Resource.String.ApplicationName = 2130968577;
            AutoMapper.Android.Resource.String.Hello = 2130968576;
            ModernHttpClient.Resource.String.library_name = 2130968578;
            PCLStorage.Resource.String.ApplicationName = 2130968577;
            PCLStorage.Resource.String.Hello = 2130968576;
            SQLite.Net.Platform.XamarinAndroid.Resource.String.ApplicationName = 2130968577;
            SQLite.Net.Platform.XamarinAndroid.Resource.String.Hello = 2130968576;
            ZXing.Mobile.Resource.Id.contentFrame = 2131034112;
            ZXing.Mobile.Resource.Layout.zxingscanneractivitylayout = 2130903040;
            ZXing.Mobile.Resource.Layout.zxingscannerfragmentlayout = 2130903041;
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
