using System;
using System.Globalization;
using LorbeVik.Models;
using LorbeVik.Jsons;
using LorbeVik.Utils;
using ModernHttpClient;
using PCLStorage;
using ZXing.Mobile;
using ZXing;
using Xamarin.Forms;

namespace LorbeVik
{
	public class App : Application
	{
		public static Size ScreenSize;
		public static LorbevikDataBase db = null;
		public static bool NeedReload = true;
		public static string Lang;
		public App ()
		{
            try
            {
			// récupération de la langue du telephone
				Lang = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				Translate.Initialize(Lang);
				MainPage = new NavigationPage(new Pages.MainPage());
            }
            catch (Exception e)
            {
				MainPage = new ContentPage { Content = new Label { Text = e.Message } };
            }
		}

		protected override void OnStart ()
		{
			// Handle when your app starts
		}

		protected override void OnSleep ()
		{
			// Handle when your app sleeps
		}

		protected override void OnResume ()
		{
			// Handle when your app resumes
		}
	}
}
