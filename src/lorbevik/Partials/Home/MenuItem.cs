/*
 * Builds one home-menu row as a horizontal stack of a left icon, a text label and a right icon,
 * which can be made tappable. The gotoPage string picks a private handler that pushes a page onto
 * Navigation; the search handler opens the init-data page instead while App.NeedReload is set.
 */
using System;

using Xamarin.Forms;
using LorbeVik.Utils;
using LorbeVik.Pages;

namespace LorbeVik.Partials.Home
{
	public class MenuItem:StackLayout
	{
		public MenuItem(string icon_left = null, string txt = null, string icon_right = null, string gotoPage = null)
		{
			// Without a left icon the row stays empty, unsized and untappable.
			if (icon_left == null)
			{
				return;
			}
			this.HeightRequest = 70;
			this.Spacing = 15;
			this.Orientation = StackOrientation.Horizontal;

			Children.Add(new MenuIconLeft(icon_left) { WidthRequest = 70 });
			var label = new Label() {
				Text = txt, FontSize = 25,
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.StartAndExpand
			};
			if (Device.OS == TargetPlatform.iOS)
			{
				label.Font = Font.OfSize("MarkerFelt-Thin", NamedSize.Medium);
			}

			Children.Add(label);
			Children.Add(new MenuIconLeft(icon_right) { WidthRequest = 50 });
			// Only the three keys below attach a handler; any other non-null string adds a
			// recognizer that does nothing when tapped.
			if (gotoPage != null)
			{
				var tap = new TapGestureRecognizer();
				if (gotoPage == "GotoAboutPage")
				{
					tap.Tapped += GotoAboutPage;
				}
				else if (gotoPage == "ActionDoSync")
				{
					tap.Tapped += ActionDoSync;
				}
				else if (gotoPage == "GotoSearchPage")
				{
					tap.Tapped += GotoSearchPage;
				}

				this.GestureRecognizers.Add(tap);
			}

		}

		private async void GotoAboutPage(object sender, EventArgs e)
		{
			await Navigation.PushAsync(new AboutPage());
		}

		private async void GotoSearchPage(object sender, EventArgs e)
		{
			// While a reload is pending, the search page is skipped and the init-data page opens
			// in its place.
			if (App.NeedReload)
			{
				this.GotoInitDataPage(sender, e);
				return;
			}
			await Navigation.PushAsync(new SearchPage());
		}

		private async void ActionDoSync(object sender, EventArgs e)
		{
			await Navigation.PushAsync(new SynchronizationPage());
		}
		public async void GotoInitDataPage(object sender, EventArgs e)
		{
			await Navigation.PushAsync(new InitDataPage());
		}
	}
}
