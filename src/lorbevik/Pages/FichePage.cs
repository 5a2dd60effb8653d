/*
 * Shows one sheet below the shared header from the base layout, in three stacked sections. The
 * constructor stores the given Fiche before building any section, because the main section reads
 * its icon, name and details. That first section puts the brand icon on the left, with the name
 * and two detail labels chained to its right; each label is positioned from the bounds of the view
 * before it. The second is a tappable image with a caption, and a tap pushes a carousel of the
 * sheet's image paths onto the navigation stack. The third shows a warning title above its text.
 */
using System;
using Xamarin.Forms;

using LorbeVik.Utils;
using LorbeVik.Models;
using LorbeVik.Partials.Search;

namespace LorbeVik.Pages
{
    class FichePage : ContentPage
    {
        /// <summary>
        /// Set once in the constructor; read by createFicheMain and by the tap handler.
        /// </summary>
        private Fiche fiche;

        public FichePage(Fiche f)
        {
            fiche = f;

            RelativeLayout layout = MainPage.CreateBaseLayout();
            Content = layout;

            RelativeLayout fiche_main = createFicheMain();
            // Y offsets are constants from the startup screen height, while heights are fractions
            // of the parent. Sections start at 20%, 40% and 70% with heights of 20%, 25% and 20%,
            // so on a 1000-high screen the image block spans 400 to 650 and the warning starts at
            // 700.
            layout.Children.Add(
                fiche_main,
                Constraint.Constant(0), // X
                Constraint.Constant(App.ScreenSize.Height * 0.2), // Y
                Constraint.RelativeToParent((parent) => { return parent.Width; }), // Width
                Constraint.RelativeToParent((parent) => { return parent.Height * 0.2; }) // Height
                );

            StackLayout fad = createFicheFAD();
            layout.Children.Add(
                fad,
                Constraint.Constant(0), // X
                Constraint.Constant(App.ScreenSize.Height * 0.4), // Y
                Constraint.RelativeToParent((parent) => { return parent.Width; }), // Width
                Constraint.RelativeToParent((parent) => { return parent.Height * 0.25; }) // Height
                );

            RelativeLayout warning = CreateFicheWarning();
            layout.Children.Add(
                warning,
                Constraint.Constant(0), // X
                Constraint.Constant(App.ScreenSize.Height * 0.7), // Y
                Constraint.RelativeToParent((parent) => { return parent.Width; }), // Width
                Constraint.RelativeToParent((parent) => { return parent.Height * 0.2; }) // Height
                );
        }

        private RelativeLayout createFicheMain()
        {
            RelativeLayout main = new RelativeLayout()
            {
                HeightRequest = App.ScreenSize.Height * 0.3,
                VerticalOptions = LayoutOptions.Start,
            };

            FicheIconLeft fiche_icon_left = new FicheIconLeft(fiche.BrandIcon);
            fiche_icon_left.HeightRequest = App.ScreenSize.Height * 0.4;

            // X, Y and width are null, so the icon sits at the container origin at its own width;
            // its height is 95% of the container, e.g. 190 for a 200-high container.
            main.Children.Add(
                fiche_icon_left,
                null, // X
                null, // Y
                null, // Width
                Constraint.RelativeToParent((l) => { return l.Bounds.Height - 0.05 * l.Bounds.Height; }) // Height
                );

            FicheName fiche_name = new FicheName(fiche.Name);
            // The name goes 5 units right of the icon's right edge; the Y lambda ignores the icon
            // and uses a sixth of the container height, e.g. about 33 for 200.
            main.Children.Add(
                fiche_name,
                Constraint.RelativeToView(fiche_icon_left, (l, v) => { return v.Bounds.Right + 5; }), // X
                Constraint.RelativeToView(fiche_icon_left, (l, v) => { return l.Bounds.Height / 6; }), // Y
                null,
                null
                );

            FicheDetail1 fiche_detail1 = new FicheDetail1(fiche.Detail1);
            // Left-aligned with the name and 2 units below it; detail2 repeats this against
            // detail1, so the three labels form a column that follows the icon.
            main.Children.Add(
                fiche_detail1,
                Constraint.RelativeToView(fiche_name, (l, v) => { return v.Bounds.Left; }), // X
                Constraint.RelativeToView(fiche_name, (l, v) => { return v.Bounds.Bottom + 2; }), // Y
                null,
                null
                );

            FicheDetail2 fiche_detail2 = new FicheDetail2(fiche.Detail2);
            main.Children.Add(
                fiche_detail2,
                Constraint.RelativeToView(fiche_detail1, (l, v) => { return v.Bounds.Left; }), // X
                Constraint.RelativeToView(fiche_detail1, (l, v) => { return v.Bounds.Bottom + 2; }), // Y
                null,
                null
                );


            return main;


        }

        private StackLayout createFicheFAD()
        {
            StackLayout stack = new StackLayout()
            {
                HeightRequest = App.ScreenSize.Height * 0.2,
                VerticalOptions = LayoutOptions.Start
            };

            Image fad = new ImageOver("Images.Fiche.fad", false)
            {
                HeightRequest = App.ScreenSize.Height * 0.18
            };

            // Only the image gets the recognizer, so tapping the caption does nothing.
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += GotoImages;
            fad.GestureRecognizers.Add(tapGestureRecognizer);

            stack.Children.Add(fad);

            Label label = new Label()
            {
                Text = Translate.SeeSDS,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            stack.Children.Add(label);

            return stack;
        }

        async void GotoImages(object sender, EventArgs e)
        {
            // async void fits the Tapped event signature; the carousel is pushed above this page,
            // so going back returns to the sheet.
            await Navigation.PushAsync(new CarouselView(fiche.ImagesPaths));
        }

        private RelativeLayout CreateFicheWarning()
        {
            RelativeLayout layout = new RelativeLayout()
            {
                HeightRequest = App.ScreenSize.Height * 0.2,
                VerticalOptions = LayoutOptions.Start
            };

            Label label_warning_title = new Label
            {
                Text = Translate.WarningTitle,
                TextColor = Color.FromHex("#FDB848"),
                FontSize = 30
            };

            // X and Y are null, so the title sits at the origin; its width is 90% of the
            // container, e.g. 360 for 400.
            layout.Children.Add(
                label_warning_title,
                null,
                null,
                Constraint.RelativeToParent((l) => { return l.Bounds.Width - 0.10 * l.Bounds.Width; }), // Width
                null // Height
                );

            Label label_warning_text = new Label
            {
                Text = Translate.WarningText,
                BackgroundColor = Color.Gray
            };

            // The text starts 5 units below the title's bottom and shares its 90% width, so a
            // title that wraps to more lines pushes the text down.
            layout.Children.Add(
                label_warning_text,
                null, // X
                Constraint.RelativeToView(label_warning_title, (l, v) => { return v.Bounds.Bottom + 5; }), // Y
                Constraint.RelativeToParent((l) => { return l.Bounds.Width - 0.10 * l.Bounds.Width; }), // Width
                null // Height
                );
            return layout;
        }


    }
}
