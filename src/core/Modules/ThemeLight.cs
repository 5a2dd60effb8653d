/*
 * Supplies the light-mode palette, in which each override returns a new tuple built from fixed
 * literals and the home animation name carries a light suffix. Theme.Initialize returns this class
 * whenever the stored dark-mode flag is not true. It holds no state and leaves the fixed colors
 * defined in Theme as the base sets them.
 */
using System;

namespace core.Modules
{
    /// <summary>
    /// Must override every abstract member of Theme to compile, so adding an abstract slot there
    /// means adding a value here and in ThemeDark.
    /// </summary>
    class ThemeLight : Theme
    {
        public ThemeLight(PCL pCore) : base(pCore)
        {
        }

        #region implement interface

        /// <summary>
        /// The navigation bar and the view background share (242, 242, 244), but each is its own
        /// literal, so a palette change must touch both.
        /// </summary>
        public override Tuple<int, int, int> NavigationBarBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(242, 242, 244); }
        }
        public override Tuple<int, int, int> NavigationBarRightActionPrimary
        {
            get { return new Tuple<int, int, int>(0, 0, 0); }
        }
        public override Tuple<int, int, int> NavigationBarLeftActionPrimary
        {
            get { return new Tuple<int, int, int>(0, 0, 0); }
        }
        public override Tuple<int, int, int> NavigationBarTextPrimary
        {
            get { return new Tuple<int, int, int>(0, 0, 0); }
        }
        /// <summary>
        /// Uses the same components as Theme's fixed blues, such as CellViewButtonPrimary, while
        /// the other navigation bar items share (0, 0, 0).
        /// </summary>
        public override Tuple<int, int, int> NavigationBarRightActionSecondary
        {
            get { return new Tuple<int, int, int>(0, 122, 255); }
        }

        public override Tuple<int, int, int> ViewBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(242, 242, 244); }
        }

        /// <summary>
        /// (155, 155, 155) is also used for view, popup, modal and cell description text.
        /// </summary>
        public override Tuple<int, int, int> ViewIconPrimary
        {
            get { return new Tuple<int, int, int>(155, 155, 155); }
        }

        public override Tuple<int, int, int> ViewTitleTextPrimary
        {
            get { return new Tuple<int, int, int>(0, 0, 0); }
        }

        public override Tuple<int, int, int> ViewDescriptionTextPrimary
        {
            get { return new Tuple<int, int, int>(155, 155, 155); }
        }

        public override Tuple<int, int, int> PopupBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(255, 255, 255); }
        }

        /// <summary>
        /// Differs by one in the first component from PopupButtonBackgroundSecondary (167, 171,
        /// 175); the two are separate values.
        /// </summary>
        public override Tuple<int, int, int> PopupImagePrimary
        {
            get { return new Tuple<int, int, int>(168, 171, 175); }
        }

        public override Tuple<int, int, int> PopupTitleTextPrimary
        {
            get { return new Tuple<int, int, int>(0, 0, 0); }
        }

        public override Tuple<int, int, int> PopupDescriptionTextPrimary
        {
            get { return new Tuple<int, int, int>(155, 155, 155); }
        }

        public override Tuple<int, int, int> PopupButtonBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(0, 122, 255); }
        }

        public override Tuple<int, int, int> PopupButtonTextPrimary
        {
            get { return new Tuple<int, int, int>(255, 255, 255); }
        }

        public override Tuple<int, int, int> PopupButtonBackgroundSecondary
        {
            get { return new Tuple<int, int, int>(167, 171, 175); }
        }

        public override Tuple<int, int, int> PopupButtonTextSecondary
        {
            get { return new Tuple<int, int, int>(255, 255, 255); }
        }

        /// <summary>
        /// Same components as BottomNavigationBarBackgroundPrimary and as the base's fixed floating
        /// action button background.
        /// </summary>
        public override Tuple<int, int, int> PopupButtonWarningBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(255, 179, 0); }
        }

        public override Tuple<int, int, int> ViewSeparatorPrimary
        {
            get { return new Tuple<int, int, int>(205, 205, 205); }
        }

        public override Tuple<int, int, int> ViewSearchBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(223, 223, 225); }
        }

        public override Tuple<int, int, int> ViewSearchIconPrimary
        {
            get { return new Tuple<int, int, int>(129, 129, 131); }
        }
        public override Tuple<int, int, int> ViewSearchTextPrimary
        {
            get { return new Tuple<int, int, int>(0, 0, 0); }
        }

        public override Tuple<int, int, int> ViewSearchHintPrimary
        {
            get { return new Tuple<int, int, int>(129, 129, 131); }
        }

        /// <summary>
        /// This mode-specific value is not ViewCancelSearchButtonPrimary, which Theme fixes at (0,
        /// 122, 255).
        /// </summary>
        public override Tuple<int, int, int> ViewSearchCancelPrimary
        {
            get { return new Tuple<int, int, int>(24, 108, 241); }
        }

        public override Tuple<int, int, int> ViewBackgroundSecondary
        {
            get { return new Tuple<int, int, int>(255, 255, 255); }
        }

        public override Tuple<int, int, int> ViewTitleTextSecondary
        {
            get { return new Tuple<int, int, int>(40, 40, 40); }
        }

        /// <summary>
        /// In the bottom bar, the text and the selected item share (248, 248, 248), while the
        /// unselected item uses (175, 99, 0).
        /// </summary>
        public override Tuple<int, int, int> BottomNavigationBarBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(255, 179, 0); }
        }

        public override Tuple<int, int, int> BottomNavigationBarTextPrimary
        {
            get { return new Tuple<int, int, int>(248, 248, 248); }
        }

        public override Tuple<int, int, int> BottomNavigationBarItemSelectedPrimary
        {
            get { return new Tuple<int, int, int>(248, 248, 248); }
        }
        public override Tuple<int, int, int> BottomNavigationBarItemUnSelectedPrimary
        {
            get { return new Tuple<int, int, int>(175, 99, 0); }
        }

        public override Tuple<int, int, int> InformationsViewBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(0, 122, 255); }
        }

        public override Tuple<int, int, int> InformationsViewTextPrimary
        {
            get { return new Tuple<int, int, int>(248, 248, 248); }
        }

        /// <summary>
        /// The badge backgrounds and the modal close background use (242, 244, 244), which differs
        /// in the middle component from the (242, 242, 244) used for the view and navigation
        /// backgrounds.
        /// </summary>
        public override Tuple<int, int, int> BadgeBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(242, 244, 244); }
        }

        public override Tuple<int, int, int> BadgeTextPrimary
        {
            get { return new Tuple<int, int, int>(70, 70, 70); }
        }

        public override Tuple<int, int, int> BadgeFavoriteBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(242, 244, 244); }
        }
        public override Tuple<int, int, int> BadgeFavoriteIconSecondary
        {
            get { return new Tuple<int, int, int>(70, 70, 70); }
        }

        public override Tuple<int, int, int> ModalViewBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(255, 255, 255); }
        }

        public override Tuple<int, int, int> ModalViewTitleTextPrimary
        {
            get { return new Tuple<int, int, int>(0, 0, 0); }
        }

        public override Tuple<int, int, int> ModalViewDescriptionTextPrimary
        {
            get { return new Tuple<int, int, int>(155, 155, 155); }
        }

        public override Tuple<int, int, int> ModalViewCloseBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(242, 244, 244); }
        }

        /// <summary>
        /// Matches BadgeTextPrimary and BadgeFavoriteIconSecondary at (70, 70, 70).
        /// </summary>
        public override Tuple<int, int, int> ModalViewCloseIconPrimary
        {
            get { return new Tuple<int, int, int>(70, 70, 70); }
        }

        public override Tuple<int, int, int> ModalViewProgressBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(188, 221, 254); }
        }

        public override Tuple<int, int, int> CellViewBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(255, 255, 255); }
        }

        /// <summary>
        /// The pressed cell background and the cell separator reuse the view background value.
        /// </summary>
        public override Tuple<int, int, int> CellViewPressedBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(242, 242, 244); }
        }

        public override Tuple<int, int, int> CellViewIconPrimary
        {
            get { return new Tuple<int, int, int>(0, 0, 0); }
        }

        public override Tuple<int, int, int> CellViewTitleTextPrimary
        {
            get { return new Tuple<int, int, int>(0, 0, 0); }
        }

        public override Tuple<int, int, int> CellViewDescriptionTextPrimary
        {
            get { return new Tuple<int, int, int>(155, 155, 155); }
        }

        public override Tuple<int, int, int> CellViewSeparatorBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(242, 242, 244); }
        }

        /// <summary>
        /// Returns a name string, not a color.
        /// </summary>
        public override string HomeUpdateLottieAnimation
        {
            get { return "home_update_animation_light"; }
        }

        public override Tuple<int, int, int> SettingsImageInnovationPrimaryColor
        {
            // This mode has no color for this slot and returns null, so code reading the
            // components has to check for null first.
            get { return null; }
        }
        #endregion
    }
}
