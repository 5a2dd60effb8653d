/*
 * Supplies fixed values for the theme's color members, each a three-integer tuple, plus one
 * animation name. Every getter is an expression body that builds a new Tuple on each read, so two
 * reads give equal but separate objects and must be compared with Equals, not by reference. Many
 * roles share a triple, so changing one shade consistently means editing every member that returns
 * it. No state is kept; the constructor only forwards the core object to Theme.
 */
using System;

namespace core.Modules
{
    /// <summary>
    /// Every member below is an override returning a constant; the class declares no fields.
    /// </summary>
    internal class ThemeDark : Theme
    {
        ///<inheritdoc/>
        public override Tuple<int, int, int> NavigationBarBackgroundPrimary
        {
            // Same triple as ViewBackgroundPrimary, so the top bar and main view backgrounds
            // match.
            get => new Tuple<int, int, int>(19, 19, 19);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> NavigationBarRightActionPrimary
        {
            // The right action, left action and bar text members all return 255 in each component.
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> NavigationBarLeftActionPrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> NavigationBarTextPrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> NavigationBarRightActionSecondary
        {
            // Shares (0, 122, 255) with PopupButtonBackgroundPrimary and
            // InformationsViewBackgroundPrimary.
            get => new Tuple<int, int, int>(0, 122, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> PopupBackgroundPrimary
        {
            // (33, 33, 33) is reused by ViewBackgroundSecondary, ModalViewBackgroundPrimary and
            // both cell background members.
            get => new Tuple<int, int, int>(33, 33, 33);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> PopupImagePrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> PopupTitleTextPrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> PopupDescriptionTextPrimary
        {
            // 155 in each component is what every description-text member here returns: popup,
            // view, modal and cell.
            get => new Tuple<int, int, int>(155, 155, 155);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> PopupButtonBackgroundPrimary
        {
            get => new Tuple<int, int, int>(0, 122, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> PopupButtonTextPrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> PopupButtonBackgroundSecondary
        {
            // (53, 52, 55) appears only here in this class.
            get => new Tuple<int, int, int>(53, 52, 55);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> PopupButtonTextSecondary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> PopupButtonWarningBackgroundPrimary
        {
            // No other member returns the warning button background (255, 179, 0).
            get => new Tuple<int, int, int>(255, 179, 0);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ViewBackgroundPrimary
        {
            get => new Tuple<int, int, int>(19, 19, 19);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ViewIconPrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ViewTitleTextPrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ViewDescriptionTextPrimary
        {
            get => new Tuple<int, int, int>(155, 155, 155);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ViewSeparatorPrimary
        {
            // (67, 67, 69) also backs the badges, the modal close button and the modal progress
            // background.
            get => new Tuple<int, int, int>(67, 67, 69);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ViewSearchBackgroundPrimary
        {
            // The search field uses (29, 29, 30), between the 19 of the main background and the 33
            // of secondary surfaces.
            get => new Tuple<int, int, int>(29, 29, 30);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ViewSearchIconPrimary
        {
            // Same triple as ViewSearchHintPrimary, so the search icon and placeholder hint match.
            get => new Tuple<int, int, int>(127, 127, 129);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ViewSearchTextPrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ViewSearchHintPrimary
        {
            get => new Tuple<int, int, int>(127, 127, 129);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ViewSearchCancelPrimary
        {
            // The search cancel value (24, 108, 241) differs from the (0, 122, 255) used by the
            // other accent members.
            get => new Tuple<int, int, int>(24, 108, 241);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ViewBackgroundSecondary
        {
            get => new Tuple<int, int, int>(33, 33, 33);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ViewTitleTextSecondary
        {
            // Returns (40, 40, 40), a lower value than any other text member in this class.
            get => new Tuple<int, int, int>(40, 40, 40);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> BottomNavigationBarBackgroundPrimary
        {
            // The bottom bar uses 23 per component, not the 19 of the top navigation bar.
            get => new Tuple<int, int, int>(23, 23, 23);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> BottomNavigationBarTextPrimary
        {
            // (248, 248, 248) is shared with InformationsViewTextPrimary.
            get => new Tuple<int, int, int>(248, 248, 248);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> BottomNavigationBarItemSelectedPrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> BottomNavigationBarItemUnSelectedPrimary
        {
            // Unselected items return 107 per component against 255 for selected ones, so the two
            // states return different values.
            get => new Tuple<int, int, int>(107, 107, 107);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> InformationsViewBackgroundPrimary
        {
            get => new Tuple<int, int, int>(0, 122, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> InformationsViewTextPrimary
        {
            get => new Tuple<int, int, int>(248, 248, 248);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> BadgeBackgroundPrimary
        {
            get => new Tuple<int, int, int>(67, 67, 69);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> BadgeTextPrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> BadgeFavoriteBackgroundPrimary
        {
            // Same triple as BadgeBackgroundPrimary, so favorite badges and plain badges share a
            // background.
            get => new Tuple<int, int, int>(67, 67, 69);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> BadgeFavoriteIconSecondary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ModalViewBackgroundPrimary
        {
            get => new Tuple<int, int, int>(33, 33, 33);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ModalViewTitleTextPrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ModalViewDescriptionTextPrimary
        {
            get => new Tuple<int, int, int>(155, 155, 155);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ModalViewCloseBackgroundPrimary
        {
            get => new Tuple<int, int, int>(67, 67, 69);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ModalViewCloseIconPrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> ModalViewProgressBackgroundPrimary
        {
            get => new Tuple<int, int, int>(67, 67, 69);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> CellViewBackgroundPrimary
        {
            get => new Tuple<int, int, int>(33, 33, 33);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> CellViewPressedBackgroundPrimary
        {
            // Returns the same triple as CellViewBackgroundPrimary, so a pressed cell gets the
            // same background as an idle one under this theme.
            get => new Tuple<int, int, int>(33, 33, 33);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> CellViewIconPrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> CellViewTitleTextPrimary
        {
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> CellViewDescriptionTextPrimary
        {
            get => new Tuple<int, int, int>(155, 155, 155);
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> CellViewSeparatorBackgroundPrimary
        {
            // The cell separator (46, 46, 46) is set apart from the (33, 33, 33) cell background.
            get => new Tuple<int, int, int>(46, 46, 46);
        }

        ///<inheritdoc/>
        public override string HomeUpdateLottieAnimation
        {
            // The only string member here: an animation name returned as-is, carrying a _dark
            // suffix.
            get => "home_update_animation_dark";
        }

        ///<inheritdoc/>
        public override Tuple<int, int, int> SettingsImageInnovationPrimaryColor
        {
            // Returns 255 in each component, like the other icon and primary text members.
            get => new Tuple<int, int, int>(255, 255, 255);
        }

        /// <summary>
        /// Adds no setup of its own; the core object goes straight to the Theme constructor.
        /// </summary>
        public ThemeDark(PCL pCore) : base(pCore)
        {
        }
    }
}
