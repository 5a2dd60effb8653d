/*
 * Binds one vehicle to a list row. The row has a touchable card that reports the vehicle when
 * tapped, a brand badge, model and year text, a favourite toggle that writes to shared storage,
 * and a horizontal nested list of the vehicle's attributes. Views are found once in the
 * constructor. SetData runs on each bind: it applies theme colours and icons first, then fills the
 * content and wires the tap callbacks. The reload and favourite callbacks live in fields because
 * the toggle handlers read them only when tapped. Each bind therefore replaces the previous row's
 * callbacks.
 */
using Android.Widget;
using core.Models;
using static core.PCL;
using core.Enums.Utils;
using core.Utils;
using lorbevik.Droid.Controllers.Vehicles.adapters;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.Utils;
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace lorbevik.Droid.Controllers.Vehicles
{
    using View = Android.Views.View;
    class VehicleSearchItemViewHolder : RecyclerView.ViewHolder
    {
        protected UITouchableView TouchableView { get; private set; }
        protected RelativeLayout BrandImageContainerView { get; private set; }
        protected ImageView BrandImageView { get; private set; }
        protected UITouchableView FavoriteTouchableView { get; private set; }
        protected ImageView FavoriteTouchableImageView { get; private set; }
        protected TextView VehicleYearsTextView { get; private set; }
        protected TextView VehicleModelTextView { get; private set; }
        protected RecyclerView RecyclerView { get; private set; }
        protected ImageView ChevronImageView { get; private set; }

        /// <summary>
        /// One decoration instance per holder, so InflateRecyclerView can remove and re-add the
        /// same object on each bind instead of stacking new ones.
        /// </summary>
        private VehiclesAttributesItemDecoration RecyclerViewItemDecoration = new VehiclesAttributesItemDecoration();
        
        /// <summary>
        /// These are replaced on every SetData call and are null when not supplied. OnAddFavorite
        /// and OnDeleteFavorite read them after the storage change.
        /// </summary>
        private Action onReloadRowCallback;
        private Action onFavoriteAdded;
        private Action onFavoriteDeleted;

        public VehicleSearchItemViewHolder(View pView) : base(pView) {
            TouchableView = pView.FindViewById<UITouchableView>(Resource.Id.TouchableView);
            BrandImageContainerView = pView.FindViewById<RelativeLayout>(Resource.Id.BrandImageContainerView);
            BrandImageView = pView.FindViewById<ImageView>(Resource.Id.BrandImageView);
            FavoriteTouchableView = pView.FindViewById<UITouchableView>(Resource.Id.FavoriteTouchableView);
            FavoriteTouchableImageView = pView.FindViewById<ImageView>(Resource.Id.FavoriteTouchableImageView);
            VehicleYearsTextView = pView.FindViewById <TextView>(Resource.Id.VehicleYearsTextView);
            VehicleModelTextView = pView.FindViewById<TextView>(Resource.Id.VehicleModelTextView);
            RecyclerView = pView.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.RecyclerView);
            ChevronImageView = pView.FindViewById<ImageView>(Resource.Id.ChevronImageView);
        }

        /// <summary>
        /// Expects a non-null vehicle; pBrand may be null. The toggle shows only when
        /// pFavoriteEnabled is true. pIsFavorited chooses both the toggle's icon and whether a tap
        /// adds or deletes the favourite, so the icon and the action always agree.
        /// </summary>
        public void SetData(Vehicle pVehicle, Brand pBrand, Action<Vehicle> pOnElementSelected, bool pFavoriteEnabled = false, bool pIsFavorited = false, Action pOnReloadRowCallback = null, Action pOnFavoriteAdded = null, Action pOnFavoriteDeleted = null) {

            this.onReloadRowCallback = pOnReloadRowCallback;
            this.onFavoriteAdded = pOnFavoriteAdded;
            this.onFavoriteDeleted = pOnFavoriteDeleted;

            TouchableView.UserInteractionEnabled = true;
            // The lambda captures this bind's vehicle and selection handler, so a recycled row
            // reports the vehicle it currently shows.
            TouchableView.Callback = () => {
                pOnElementSelected?.Invoke(pVehicle);
            };
            TouchableView.DefaultColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor();
            TouchableView.HighlightColor = core.PCL.theme.CellViewBackgroundPrimary.ToColor().Darker(10);
            TouchableView.Radius = 15.ToDP();
            TouchableView.TopRoundedCorners = TouchableView.BottomRoundedCorners = true;

            InflateBrandViewTheme(pBrand);
            InflateVehicleViewTheme(pVehicle);
            InflateFavoriteViewTheme(pVehicle, pIsFavorited);
            InflateRecyclerViewTheme();

            InflateBrandView();
            InflateVehicleView(pVehicle);
            InflateFavoriteView(pVehicle, pIsFavorited, pFavoriteEnabled);
            InflateRecyclerView(pVehicle);
        }

        /// <summary>
        /// Row form of the history and favourites lists: the favourite toggle is shown only for a
        /// favourite vehicle, and the update callback runs after it is toggled.
        /// </summary>
        public void SetData(Vehicle pVehicle, Brand pBrand, Action<Vehicle> pOnElementSelected, bool displayChevron, bool isFavoriteVehicle, Action onFavoriteVehicleUpdate = null) {
            // isFavoriteVehicle is passed as both the enabled and the favourited flag, so a
            // visible toggle is always in its favourited state and a tap deletes. That is why the
            // update callback goes in the delete slot, while the reload and add callbacks stay
            // null.
            SetData(pVehicle, pBrand, pOnElementSelected, isFavoriteVehicle, isFavoriteVehicle, null, null, onFavoriteVehicleUpdate);
            ChevronImageView.Visibility = displayChevron ? ViewStates.Visible : ViewStates.Gone;
        }

        #region Brand

        private void InflateBrandViewTheme(Brand pBrand) {
            var shape = new Android.Graphics.Drawables.GradientDrawable();
            shape.SetColor((int)core.PCL.theme.BadgeBackgroundPrimary.ToColor());
            shape.SetCornerRadius(15.ToDP());
            BrandImageContainerView.Background = shape;

            // A null brand falls back to the generic image icon. The generic icon is tinted with
            // the theme's cell icon colour, and any other brand icon is drawn in its own colours.
            var iconEImage = pBrand == null ? EImage.Icon_Image_Black : pBrand.GetEImage();
            if (iconEImage == EImage.Icon_Image_Black) {
                BrandImageView.SetImageDrawable(iconEImage.GetDrawable(PCL.CurrentActivity, core.PCL.theme.CellViewIconPrimary.ToColor()));
            } else {
                BrandImageView.SetImageDrawable(iconEImage.GetDrawable(PCL.CurrentActivity));
            }
        }

        private void InflateBrandView() {
        }

        #endregion

        #region Vehicle

        private void InflateVehicleViewTheme(Vehicle pVehicle) {
            VehicleModelTextView.SetTextColor(core.PCL.theme.CellViewTitleTextPrimary.ToColor());
            VehicleYearsTextView.SetTextColor(core.PCL.theme.CellViewTitleTextPrimary.ToColor());
        }

        private void InflateVehicleView(Vehicle pVehicle) {
            VehicleModelTextView.Text = pVehicle.Model;
            VehicleYearsTextView.Text = pVehicle.GetYearsValue().ToUpper();
        }

        #endregion

        #region Favorite

        private void InflateFavoriteViewTheme(Vehicle pVehicle, bool pIsFavorited) {
            FavoriteTouchableView.DefaultColor = core.PCL.theme.BadgeFavoriteBackgroundPrimary.ToColor();
            FavoriteTouchableView.HighlightColor = core.PCL.theme.BadgeFavoriteBackgroundPrimary.ToColor().Darker(10);

            if (pIsFavorited) {
                FavoriteTouchableImageView.SetImageDrawable(EImage.Icon_Favorited_Black.GetDrawable(PCL.CurrentActivity, core.PCL.theme.BadgeFavoriteIconPrimary.ToColor()));
            } else {
                FavoriteTouchableImageView.SetImageDrawable(EImage.Icon_UnFavorited_Black.GetDrawable(PCL.CurrentActivity, core.PCL.theme.BadgeFavoriteIconSecondary.ToColor()));
            }
        }

        private void InflateFavoriteView(Vehicle pVehicle, bool pIsFavorited, bool pFavoriteEnabled) {
            FavoriteTouchableView.UserInteractionEnabled = true;
            FavoriteTouchableView.Radius = 15.ToDP();
            FavoriteTouchableView.TopRoundedCorners = FavoriteTouchableView.BottomRoundedCorners = true;

            // Invisible rather than Gone, so the toggle keeps its space and the text beside it
            // does not shift between rows with and without the toggle.
            FavoriteTouchableView.Visibility = pFavoriteEnabled ? ViewStates.Visible : ViewStates.Invisible;

            // The action follows the state shown at bind time: an unfavourited row adds on tap and
            // a favourited row deletes. Icon and action do not flip after a tap; they change only
            // when SetData runs again, for example from the reload callback.
            if (!pIsFavorited) {
                FavoriteTouchableView.Callback = () => {
                    OnAddFavorite(pVehicle);
                };
            } else {
                FavoriteTouchableView.Callback = () => {
                    OnDeleteFavorite(pVehicle);
                };
            }
        }

        private void OnDeleteFavorite(Vehicle pVehicle) {
            // Storage is updated before the callbacks run, so a reload triggered by them reads the
            // new favourite state.
            core.PCL.storage.DeleteVehicleFavorite(pVehicle.Id);
            onFavoriteDeleted?.Invoke();
            onReloadRowCallback?.Invoke();
        }

        private void OnAddFavorite(Vehicle pVehicle) {
            core.PCL.storage.AddVehicleFavorite(new core.Models.VehicleFavorite() { VehicleId = pVehicle.Id, CreatedAt = DateTime.Now });
            onFavoriteAdded?.Invoke();
            onReloadRowCallback?.Invoke();
        }

        #endregion

        #region RecyclerView

        private void InflateRecyclerViewTheme() {
        }

        private void InflateRecyclerView(Vehicle pVehicle) {
            var layoutManager = new AndroidX.RecyclerView.Widget.LinearLayoutManager(PCL.CurrentActivity, AndroidX.RecyclerView.Widget.LinearLayoutManager.Horizontal, false);

            RecyclerView.HasFixedSize = true;
            RecyclerView.SetLayoutManager(layoutManager);

            // Removing first keeps exactly one copy of this decoration when a recycled holder is
            // bound again. Adding the same instance on every bind would apply its offsets
            // repeatedly.
            RecyclerView.RemoveItemDecoration(RecyclerViewItemDecoration);
            RecyclerView.AddItemDecoration(RecyclerViewItemDecoration);

            // A new adapter is built on each bind from this vehicle's attribute list.
            RecyclerView.SetAdapter(new VehiclesAttributesAdapter(pVehicle.GetAttributes()));
        }

        #endregion
    }

}
