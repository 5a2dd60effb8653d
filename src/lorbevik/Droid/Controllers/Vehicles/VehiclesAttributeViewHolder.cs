/*
 * Row holder for the vehicle attribute list. It resolves a container and a text view once, in the
 * constructor, and SetData paints one element, a label with a text-color triple and a
 * background-color triple, onto them.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using core.Utils;
using lorbevik.Droid.Utils;

namespace lorbevik.Droid.Controllers.Vehicles
{
    using View = Android.Views.View;
    internal class VehiclesAttributeViewHolder : RecyclerView.ViewHolder
    {
        #region Properties
        protected LinearLayout ContainerView { get; private set; }
        protected TextView TextView { get; private set; }
        #endregion
        
        #region Constructor
        public VehiclesAttributeViewHolder(View pView) : base(pView)
        {
            this.ContainerView = pView.FindViewById<LinearLayout>(Resource.Id.VehicleAttributeContainerView);
            this.TextView = pView.FindViewById<TextView>(Resource.Id.VehicleAttributeTextView);
        }
        #endregion

        #region Methodss
        /// <summary>
        /// Item1 becomes the text, Item2 through ToColor the text color, and Item3 through ToColor
        /// the fill of a fresh rounded background; building a new drawable on each bind means
        /// recycled rows never share one.
        /// </summary>
        public void SetData(Tuple<string, Tuple<int, int, int>, Tuple<int, int, int>> pElement)
        {
            this.TextView.Text = pElement.Item1;
            this.TextView.SetTextColor(pElement.Item2.ToColor());
            var drawable = new GradientDrawable();
            drawable.SetColor((int)pElement.Item3.ToColor());
            drawable.SetCornerRadius(6.ToDP());
            this.ContainerView.Background = drawable;
        }
        #endregion
    }
}
