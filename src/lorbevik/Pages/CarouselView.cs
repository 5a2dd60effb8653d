/*
 * Carousel page holding one LocalHtmlBaseUrl child per image path, in list order.
 */
using System;
using System.Collections.Generic;
using LorbeVik.Models;
using Xamarin.Forms;
using LorbeVik.Utils;

namespace LorbeVik.Pages
{
    class CarouselView : CarouselPage
    {
        public CarouselView(List<Image> Images)
        {
            NavigationPage.SetHasNavigationBar(this, false);
        }
        /// <summary>
        /// Each page gets its 1-based position and the total count; three paths give (1,3), (2,3)
        /// and (3,3).
        /// </summary>
        public CarouselView(List<String> Images)
        {
            int c = 1;
            int nbsimage = Images.Count;
            foreach (var url in Images)
            {
                LocalHtmlBaseUrl lh = new LocalHtmlBaseUrl(url,c,nbsimage);
                this.Children.Add(lh);
                c++;
            }
        }
        void prevBtn_Clicked(object sender, EventArgs e)
        {
        }
        void nextBtn_Clicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pops the modal stack, so this page must have been pushed with PushModalAsync.
        /// </summary>
        async void exitBtn_Clicked(object sender, EventArgs e)
        {
            await this.Navigation.PopModalAsync();
        }
    }
}
