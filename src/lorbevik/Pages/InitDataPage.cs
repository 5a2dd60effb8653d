/*
 * Shows a loading label, loads data through the shared App.db, then pops itself off the navigation
 * stack if UIData.fiches ends up non-empty; otherwise it stays open and replaces the label text
 * with Translate.SheetNeeded.
 */
using LorbeVik.Utils;
using System;
using Xamarin.Forms;

namespace LorbeVik.Pages
{
    class InitDataPage : ContentPage
    {
        Label Loading;

		public InitDataPage()
		{
            var relative = MainPage.CreateBaseLayout();
            Content = relative;

            Loading = new Label
            {
                Text = Translate.LoadingDataText
            };

            // The label fills the full width, starting 20% of the screen height down.
            relative.Children.Add(Loading,
                    Constraint.Constant(0),
                    Constraint.Constant(App.ScreenSize.Height * 0.2),
                    Constraint.RelativeToParent((parent) => parent.Width),
                    Constraint.RelativeToParent((parent) => parent.Height * 0.8));

            // Not awaited, so the constructor returns while loading continues.
            doLoadData();
        }

        async void doLoadData()
        {
            if (App.db == null)
            {
                App.db = new LorbevikDataBase();
            }
            // App.db is created only when absent and is reused on later visits.
            await App.db.LoadData();

            if (UIData.fiches != null && UIData.fiches.Count > 0)
            {
                App.NeedReload = false;
                await this.Navigation.PopAsync();
            }
            else
            {
                Device.BeginInvokeOnMainThread(() => Loading.Text = Translate.SheetNeeded);
            }
        }
    }
}
