/*
 * Supplies a controller whose view never takes focus, paired with a fragment that replaces the
 * base view creation with its own. That fragment inflates one layout under the given container and
 * finds an inner frame. It skips the base loader, toolbar and keyboard set-up, and its three
 * lifecycle hooks do nothing.
 */
using Android.Graphics;
using Android.Widget;
using core.Controllers;
using core.Enums.Utils;
using core.Utils;
using Java.Lang;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.Utils;
using Xamarin.Essentials;

namespace lorbevik.Droid.Controllers
{
    internal sealed class TechnicalController : Controller
    {
        public override bool ShouldGetFocus => false;

        internal TechnicalController() : base(new TechnicalView())
        {
        }
    }


    internal sealed class TechnicalView : View<TechnicalController>
    {
        internal override int Anchor => Resource.Id.mMain;
        public FrameLayout frameContainer;
        private FrameLayout viewContainer;

        /// <summary>
        /// With no container there is nothing to attach to, so no view is created.
        /// </summary>
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater pInflater, Android.Views.ViewGroup pContainer, Android.OS.Bundle pInstance)
        {
            if (pContainer == null)
                return null;

            frameContainer = (FrameLayout)pInflater.Inflate(Resource.Layout.LayoutView_Technical, pContainer, false);
            viewContainer = frameContainer.FindViewById<FrameLayout>(Resource.Id.mContainer);

            return frameContainer;
        }

        protected override void InflateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container)
        {
        }

        protected override void ManageData()
        {
        }

        protected override void ManageView()
        {
        }
    }
}
