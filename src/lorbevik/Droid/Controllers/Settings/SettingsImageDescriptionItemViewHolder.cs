/*
 * Binds one settings row that shows a description next to an image and can be tapped when enabled.
 * The constructor looks up the row's touchable container, text, image and separator views once.
 * SetData then writes every visual and behavioural property from the element and the current
 * theme.
 */
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using core.Controllers.Settings;
using static core.PCL;
using lorbevik.Droid.UIElements;
using lorbevik.Droid.Utils;

namespace lorbevik.Droid.Controllers.Settings
{
    using View = Android.Views.View;
    class SettingsImageDescriptionItemViewHolder : RecyclerView.ViewHolder
    {
        protected UITouchableView TouchableView { get; private set; }

        protected TextView DescriptionTextView { get; private set; }

        protected ImageView ImageView { get; private set; }

        protected View Separator { get; private set; }

        public SettingsImageDescriptionItemViewHolder(View pView) : base(pView)
        {
            TouchableView = pView.FindViewById<UITouchableView>(Resource.Id.itemSettingsImageDescriptionTouchableView);
            DescriptionTextView = pView.FindViewById<TextView>(Resource.Id.itemSettingsImageDescriptionTextView);
            ImageView = pView.FindViewById<ImageView>(Resource.Id.itemSettingsImageDescriptionImageView);
            Separator = pView.FindViewById<View>(Resource.Id.itemSettingsImageDescriptionSeparatorView);
        }

        /// <summary>
        /// Every property is set on each call because holders are recycled between rows, so
        /// skipping one would leave values from the previously bound element. A disabled element
        /// gets a null callback, and clickability, interaction and enabled are all switched off
        /// together.
        /// </summary>
        public void SetData(SettingsImageDescriptionItem pElement)
        {
            TouchableView.Callback = pElement.Enabled ? pElement.OnClick : null;
            TouchableView.Clickable = TouchableView.UserInteractionEnabled = TouchableView.Enabled = pElement.Enabled;
            TouchableView.DefaultColor = theme.CellViewBackgroundPrimary.ToColor();
            TouchableView.HighlightColor = theme.CellViewBackgroundPrimary.ToColor().Darker(5);
            TouchableView.Radius = 15.ToDP();
            // Only a section's first row rounds its top corners and only its last row rounds its
            // bottom ones. A one-row section has both flags and gets all four corners.
            TouchableView.TopRoundedCorners = pElement.IsTopSection;
            TouchableView.BottomRoundedCorners = pElement.IsBottomSection;

            DescriptionTextView.Text = pElement.Description;
            ImageView.SetImageDrawable(pElement.Image.GetDrawable(PCL.CurrentActivity));

            DescriptionTextView.SetTextColor(theme.CellViewDescriptionTextPrimary.ToColor());
            Separator.SetBackgroundColor(theme.CellViewSeparatorBackgroundPrimary.ToColor());
            // Hidden under a section's bottom row so no divider line is drawn at the section's
            // end.
            Separator.Visibility = pElement.IsBottomSection ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
