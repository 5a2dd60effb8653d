/*
 * Tablet home view that supplies the tablet layout and creates the tablet data update modal once,
 * reusing it on later inflations.
 */
using Android.Runtime;

namespace lorbevik.Droid.Controllers.Home
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal sealed class HomeView_T : HomeView
    {
        protected override int Layout => Resource.Layout.view_home_t;

        public override void InflateModalsView()
        {
            if (DataUpdateModalView is null) DataUpdateModalView = new HomeDataUpdateModalView_T(this);
        }
    }
}
