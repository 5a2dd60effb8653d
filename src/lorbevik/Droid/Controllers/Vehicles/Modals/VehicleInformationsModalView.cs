/*
 * Shows one vehicle in a modal, with a header holding a close button and a body holding the brand
 * image, a favorite button, the model and years text, and a horizontal list of attributes. Each of
 * the three entry points (InflateView, InflateViewTheme, ManageView) runs a header step and then a
 * container step, and every step is virtual so subclasses can replace either half. InflateView
 * looks up the child views in Content, and the theme and manage steps dereference them, so
 * InflateView has to run before the other two. The Vehicle and Brand given to the constructor are
 * the only data sources.
 */
using System;
using Android.Widget;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.Utils;
using lorbevik.Droid.UIElements.UIModals;
using core.Models;
using core;
using core.Utils;
using core.Enums.Utils;

namespace lorbevik.Droid.Controllers.Vehicles.Modals
{
    internal abstract class VehicleInformationsModalView : UIModalView
    {
        #region Properties

        protected Android.Views.View ContentView { get; private set; }
        protected LinearLayout HeaderView { get; private set; }
        protected UITouchableView CloseTouchableView { get; private set; }
        protected ImageView CloseTouchableImageView { get; private set; }
        protected RelativeLayout ContainerView { get; private set; }
        protected RelativeLayout BrandImageContainerView { get; private set; }
        protected ImageView BrandImageView { get; private set; }
        protected UITouchableView FavoriteTouchableView { get; private set; }
        protected ImageView FavoriteTouchableImageView { get; private set; }
        protected TextView VehicleYearsTextView { get; private set; }
        protected TextView VehicleModelTextView { get; private set; }
        protected RecyclerView RecyclerView { get; private set; }
        /// <summary>
        /// Built once per modal, so the remove-then-add in ManageContainerView leaves exactly one
        /// copy attached even when ManageView runs again.
        /// </summary>
        private VehiclesAttributesItemDecoration RecyclerViewItemDecoration = new VehiclesAttributesItemDecoration();
        protected Vehicle Vehicle { get; private set; }
        protected Brand Brand { get; private set; }

        #endregion

        #region Constructors

        public VehicleInformationsModalView(Vehicle pVehicle, Brand pBrand, View pParentView) : base(pParentView)
        {
            // Stored as given; ManageContainerView reads Vehicle.Model, its years and its
            // attributes without a null check, while a null Brand is handled.
            Vehicle = pVehicle;
            Brand = pBrand;

            Cancelable = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Header styling first, then container styling; both expect the views found by
        /// InflateView.
        /// </summary>
        public override void InflateViewTheme()
        {
            InflateHeaderViewTheme();
            InflateContainerViewTheme();
        }

        /// <summary>
        /// Finds header views, then container views, in Content.
        /// </summary>
        protected override void InflateView()
        {
            InflateHeaderView();
            InflateContainerView();
        }

        /// <summary>
        /// Fills in data: the header step is empty here, so only the container gets text and the
        /// attribute list.
        /// </summary>
        public override void ManageView()
        {
            ManageHeaderView();
            ManageContainerView();
        }

        protected virtual void InflateHeaderViewTheme()
        {
            if (HeaderView != null)
            {
                var headerDrawable = new Android.Graphics.Drawables.GradientDrawable();
                // GradientDrawable takes eight radii as x/y pairs for top-left, top-right,
                // bottom-right and bottom-left, so the first four values round the top two corners
                // by 16 dp and the bottom edge stays square where it meets the container.
                headerDrawable.SetCornerRadii(new float[] {
                    16.ToDP(),
                    16.ToDP(),
                    16.ToDP(),
                    16.ToDP(),
                    0.ToDP(),
                    0.ToDP(),
                    0.ToDP(),
                    0.ToDP(),
                });

                HeaderView.Background = headerDrawable;
                // A ColorStateList with a single empty state set matches every state, so the
                // header is tinted with the modal background color whether pressed, focused or
                // idle.
                HeaderView.BackgroundTintList = new Android.Content.Res.ColorStateList(
                    new int[][] { new int[] { } },
                    new int[] { PCL.theme.ModalViewBackgroundPrimary.ToColor() });
            }

            CloseTouchableImageView?.SetImageDrawable(EImage.Icon_Close_Black.GetDrawable(Context, PCL.theme.ModalViewCloseIconPrimary.ToColor()));
            // The close button is drawn as a fully rounded 15 dp shape with the same color for
            // normal and highlighted states, and tapping it dismisses this modal.
            CloseTouchableView.TopRoundedCorners = CloseTouchableView.BottomRoundedCorners = true;
            CloseTouchableView.Radius = 15.ToDP();
            CloseTouchableView.DefaultColor = PCL.theme.ModalViewCloseBackgroundPrimary.ToColor();
            CloseTouchableView.HighlightColor = PCL.theme.ModalViewCloseBackgroundPrimary.ToColor();
            CloseTouchableView.UserInteractionEnabled = true;
            CloseTouchableView.Callback = new Action(() => Dismiss());
        }

        protected virtual void InflateHeaderView()
        {
            // Looks up by id in Content; any id missing from the inflated layout leaves its
            // property null.
            HeaderView = Content.FindViewById<LinearLayout>(Resource.Id.vehicle_informations_modal_header);
            CloseTouchableView = Content.FindViewById<UITouchableView>(Resource.Id.close_touchableview);
            CloseTouchableImageView = Content.FindViewById<ImageView>(Resource.Id.close_touchableview_imageview);
        }

        /// <summary>
        /// Hook for subclasses; the base header needs no data.
        /// </summary>
        protected virtual void ManageHeaderView()
        {
        }

        protected virtual void InflateContainerViewTheme()
        {
            // The container takes the same background color as the header tint, so header and body
            // read as one surface.
            ContainerView.SetBackgroundColor(PCL.theme.ModalViewBackgroundPrimary.ToColor());

            var drawable = new Android.Graphics.Drawables.GradientDrawable();
            drawable.SetColor(PCL.theme.BadgeBackgroundPrimary.ToColor());
            drawable.SetCornerRadius(15.ToDP());
            BrandImageContainerView.Background = drawable;

            // A null Brand falls back to the generic image icon.
            var brandImage = Brand == null ? EImage.Icon_Image_Black : Brand.GetEImage();

            // Only the generic icon is tinted with the theme icon color; a real brand image is
            // drawn untinted so its own colors show.
            if (brandImage == EImage.Icon_Image_Black)
                BrandImageView.SetImageDrawable(brandImage.GetDrawable(PCL.CurrentActivity, PCL.theme.CellViewIconPrimary.ToColor()));
            else
                BrandImageView.SetImageDrawable(brandImage.GetDrawable(PCL.CurrentActivity));

            VehicleModelTextView.SetTextColor(PCL.theme.CellViewTitleTextPrimary.ToColor());
            VehicleYearsTextView.SetTextColor(PCL.theme.CellViewTitleTextPrimary.ToColor());
        }

        protected virtual void InflateContainerView()
        {
            ContainerView = Content.FindViewById<RelativeLayout>(Resource.Id.vehicle_informations_modal_container);
            BrandImageContainerView = Content.FindViewById<RelativeLayout>(Resource.Id.vehicle_informations_modal_brand_image_container);
            BrandImageView = Content.FindViewById<ImageView>(Resource.Id.vehicle_informations_modal_brand_image);
            FavoriteTouchableView = Content.FindViewById<UITouchableView>(Resource.Id.vehicle_view_favorite_touchableview);
            FavoriteTouchableImageView = Content.FindViewById<ImageView>(Resource.Id.vehicle_view_favorite_imageview);
            VehicleYearsTextView = Content.FindViewById<TextView>(Resource.Id.vehicle_informations_modal_header_years);
            VehicleModelTextView = Content.FindViewById<TextView>(Resource.Id.vehicle_informations_modal_header_title);
            // Found here and configured in ManageContainerView.
            RecyclerView = Content.FindViewById<RecyclerView>(Resource.Id.recyclerview);
        }

        protected virtual void ManageContainerView()
        {
            VehicleModelTextView.Text = Vehicle.Model;
            // The years text is upper-cased before display.
            VehicleYearsTextView.Text = Vehicle.GetYearsValue().ToUpper();

            // Horizontal, not reversed, so attributes scroll left to right.
            var layoutManager = new LinearLayoutManager(PCL.CurrentActivity, LinearLayoutManager.Horizontal, false);
            // Tells RecyclerView that adapter changes do not change its own size, so it can skip
            // re-measuring itself.
            RecyclerView.HasFixedSize = true;
            RecyclerView.SetLayoutManager(layoutManager);
            // Removing first keeps repeated ManageView calls from stacking the decoration and
            // doubling the spacing.
            RecyclerView.RemoveItemDecoration(RecyclerViewItemDecoration);
            RecyclerView.AddItemDecoration(RecyclerViewItemDecoration);
            // A new adapter is built from Vehicle.GetAttributes() on every call, replacing any
            // earlier one.
            RecyclerView.SetAdapter(new VehiclesAttributesAdapter(Vehicle.GetAttributes()));
        }

        #endregion
    }
}
