/*
 * Builds the home screen and provides the base layout that other pages build on. The base layout
 * is a relative layout whose top fifth holds a header made of a full-width background and a
 * centred logo. The home page adds a scan image, an activity indicator and a caption over the
 * middle half, and a three-entry menu over the bottom 30 percent. The indicator is held in a
 * public static field, and each new MainPage replaces it. The navigation bar is hidden on this
 * page.
 */
using System.Linq;
using Xamarin.Forms;

using LorbeVik.Utils;
using LorbeVik.Partials.Home;

namespace LorbeVik.Pages
{
    public class MainPage : ContentPage
    {
        /// <summary>
        /// Created stopped by CreateMain; being public and static, it can be started from outside
        /// the page.
        /// </summary>
        public static ActivityIndicator in_progress;

        public MainPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);

            RelativeLayout layout = CreateBaseLayout();

            StackLayout main = CreateMain();

            StackLayout menu = CreateMenu();

            // The bands are header 0–20%, main 20–70% and menu 70–100% of parent height; e.g. at
            // 1000 high, main is 500 tall and starts at 200.
            layout.Children.Add(main,
                Constraint.Constant(0), // X
                Constraint.RelativeToParent((parent) => { return parent.Height * 0.2; }), // Y
                Constraint.RelativeToParent((parent) => { return parent.Width; }),
                Constraint.RelativeToParent((parent) => { return parent.Height * 0.5; })
                );

            layout.Children.Add(menu,
                Constraint.Constant(0), // X
                Constraint.RelativeToParent((parent) => { return parent.Height * 0.7; }), // Y
                Constraint.RelativeToParent((parent) => { return parent.Width; }), // Width
                Constraint.RelativeToParent((parent) => { return parent.Height*0.30; })
            );
            
            Content = layout;
        }

        /// <summary>
        /// Each call builds a new header and layout, so every page gets its own views; callers add
        /// their content below the top 20% band.
        /// </summary>
        public static RelativeLayout CreateBaseLayout()
        {
            AbsoluteLayout header = CreateHeader();
            RelativeLayout layout = new RelativeLayout();
            
            layout.Children.Add(header,
                Constraint.Constant(0), // X
                Constraint.Constant(0), // Y
                Constraint.RelativeToParent((parent) => { return parent.Width; }), // Width
                Constraint.RelativeToParent((parent) => { return parent.Height * 0.2; })
                );
            return layout;
        }

        /// <summary>
        /// The background is sized from the startup screen size and stretched with Fill. The logo's
        /// proportional bounds of 0.5, 0.5, 1, 1 with all flags centre it and size it to the whole
        /// header.
        /// </summary>
        private static AbsoluteLayout CreateHeader(bool with_back = false)
        {
            Image header = new Image()
            {
                HeightRequest = App.ScreenSize.Height * 0.2,
                WidthRequest = App.ScreenSize.Width,
                Source = SharedResource.getFile("Images.Base.header_bg.png"),
                Aspect = Aspect.Fill
            };

            Image logo = new Image()
            {
                Source = SharedResource.getFile("Images.Base.header_logo.png")
            };

            AbsoluteLayout layout = new AbsoluteLayout
            {
                WidthRequest = App.ScreenSize.Width, 
                HeightRequest = App.ScreenSize.Height * 0.2,
            };

            layout.Children.Add(header);
            layout.Children.Add(logo, new Rectangle(0.5, 0.5, 1, 1), AbsoluteLayoutFlags.All);

            return layout;
        }

        private static StackLayout CreateMain()
        {
            StackLayout main = new StackLayout();
            
            Image image = new ImageOver("Images.Home.scan", true)
            {
                HeightRequest = App.ScreenSize.Height * 0.3,
            };

            Label label = new Label
            {
                Text = Translate.ReadTheLorbeVik,
                FontSize = 30,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            // On iOS this replaces the font, so the named Large size overrides the size of 30 set
            // above.
            if (Device.OS == TargetPlatform.iOS)
            {
                label.Font = Font.OfSize("MarkerFelt-Thin", NamedSize.Large);
            }

            in_progress = new ActivityIndicator()
            {
                IsRunning = false
            };

            main.Children.Add(image);
            main.Children.Add(in_progress);
            main.Children.Add(label);
            return main;
        }

        private static StackLayout CreateMenu()
        {
            StackLayout menu = new StackLayout();

            // Each entry receives an icon resource, a translated label, an arrow icon and an
            // action name string, which is passed as is to MenuItem.
            menu.Children.Add(new MenuItem(
                "Images.Home.search_default.png",
                Translate.FindAVehicle,
                "Images.Home.ico_right.png",
                "GotoSearchPage"
            ));

            menu.Children.Add(new MenuItem(
                "Images.Home.synchronize_default.png",
                Translate.SynchronizationOfSheets,
                "Images.Home.ico_right.png",
                "ActionDoSync"
            ));

            menu.Children.Add(new MenuItem(
                "Images.Home.about_default.png",
                Translate.About,
                "Images.Home.ico_right.png",
                "GotoAboutPage"
            ));
            return menu;
        }
    }
}
