/*
 * Holds a list section header whose single title TextView is looked up once at construction and
 * filled by SetData.
 */
using static core.PCL;
using lorbevik.Droid.Utils;
using Android.Views;
using Android.Widget;
using core.Utils;

namespace lorbevik.Droid.Controllers.Vehicles
{
    using View = Android.Views.View;
    using AndroidX.RecyclerView.Widget;

    class VehicleSearchHeaderViewHolder : RecyclerView.ViewHolder
    {
        protected TextView TitleText { get; private set; }

        public VehicleSearchHeaderViewHolder(View pView) : base(pView) {
            TitleText = pView.FindViewById<TextView>(Resource.Id.TitleText);
        }

        public void SetData(string pTitle) {
            TitleText.Text = pTitle;
            // The colour is set again on every bind, so a recycled header always shows the current
            // theme's title colour.
            TitleText.SetTextColor(theme.CellViewTitleTextPrimary.ToColor());
        }
    }
}
