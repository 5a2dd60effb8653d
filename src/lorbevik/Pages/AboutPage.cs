/*
 * Builds the about page: the shared base layout supplies the header band, and one about image
 * stretched with Fill covers the remaining four fifths.
 */
using Xamarin.Forms;

using LorbeVik.Utils;

namespace LorbeVik.Pages
{
    class AboutPage : ContentPage
    {
        public AboutPage()
        {
            RelativeLayout layout = MainPage.CreateBaseLayout();
            Content = layout;

            Image about = new Image()
            {
                HeightRequest = App.ScreenSize.Height * 0.8,
                WidthRequest = App.ScreenSize.Width,
                Source = SharedResource.getFile("Images.About.about.png"),
                Aspect = Aspect.Fill
            };

            // Y is fixed from the startup screen height while width and height follow the parent,
            // so the image resizes with the parent but its top edge does not move.
            layout.Children.Add(
                about,
                Constraint.Constant(0), // X
                Constraint.Constant(App.ScreenSize.Height*0.2), // Y
                Constraint.RelativeToParent((parent) => { return parent.Width; }), // Width
                Constraint.RelativeToParent((parent) => { return parent.Height * 0.8; }) // Height
                );
        }
    }
}
