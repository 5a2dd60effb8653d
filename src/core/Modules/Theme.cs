/*
 * Defines the color slots every theme must supply, each as a three-int tuple, plus a name string
 * for the home update animation. Most slots are abstract and filled per mode by subclasses; the
 * rest are fixed here and shared by every mode. The static Initialize factory reads a stored
 * dark-mode flag and returns a ThemeLight or a ThemeDark. IsLight and IsDark report which of those
 * an instance is.
 */
using System;

namespace core.Modules
{
    /// <summary>
    /// Subclasses must override every abstract slot. The non-abstract slots are not virtual, so a
    /// mode can only hide them with new, and callers holding a Theme reference would still get the
    /// base value.
    /// </summary>
    abstract class Theme : Module
    {
        public Theme(PCL pCore) : base(pCore)
        {
        }

        /// <summary>
        /// Does nothing; it is unrelated to the static Initialize(PCL) factory below, which does
        /// not call it.
        /// </summary>
        public override void Initialize()
        {
        }

        #region define themes colors tone

        /// <summary>
        /// Each color getter builds a new Tuple on every call, so compare colors with Equals, which
        /// compares the components, rather than ==, which compares references.
        /// </summary>
        public abstract Tuple<int, int, int> NavigationBarBackgroundPrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> NavigationBarRightActionPrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> NavigationBarLeftActionPrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> NavigationBarTextPrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> NavigationBarRightActionSecondary
        {
            get;
        }

        public abstract Tuple<int, int, int> PopupBackgroundPrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> PopupImagePrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> PopupTitleTextPrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> PopupDescriptionTextPrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> PopupButtonBackgroundPrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> PopupButtonTextPrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> PopupButtonBackgroundSecondary
        {
            get;
        }
        public abstract Tuple<int, int, int> PopupButtonTextSecondary
        {
            get;
        }
        public abstract Tuple<int, int, int> PopupButtonWarningBackgroundPrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> ViewBackgroundPrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> ViewIconPrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> ViewTitleTextPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> ViewDescriptionTextPrimary
        {
            get;
        }
        /// <summary>
        /// Fixed values like this are shared by light and dark, and are separate from the abstract
        /// ViewSearchCancelPrimary, which each mode sets itself.
        /// </summary>
        public Tuple<int, int, int> ViewCancelSearchButtonPrimary
        {
            get { return new Tuple<int, int, int>(0, 122, 255); }
        }

        public Tuple<int, int, int> ViewFloatingActionButtonBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(255, 179, 0); }
        }
        public Tuple<int, int, int> ViewFloatingActionButtonPrimary
        {
            get { return new Tuple<int, int, int>(255, 255, 255); }
        }

        public abstract Tuple<int, int, int> ViewSeparatorPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> ViewSearchBackgroundPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> ViewSearchIconPrimary
        {
            get;
        }
        public abstract Tuple<int, int, int> ViewSearchTextPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> ViewSearchHintPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> ViewSearchCancelPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> ViewBackgroundSecondary
        {
            get;
        }

        public abstract Tuple<int, int, int> ViewTitleTextSecondary
        {
            get;
        }

        public abstract Tuple<int, int, int> BottomNavigationBarBackgroundPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> BottomNavigationBarTextPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> BottomNavigationBarItemSelectedPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> BottomNavigationBarItemUnSelectedPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> InformationsViewBackgroundPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> InformationsViewTextPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> BadgeBackgroundPrimary
        {
            get;
        }
        /// <summary>
        /// BadgeBackgroundBlue has the same components as ViewCancelSearchButtonPrimary but is its
        /// own literal, so editing one leaves the other unchanged.
        /// </summary>
        public Tuple<int, int, int> BadgeBackgroundBlue
        {
            get { return new Tuple<int, int, int>(0, 122, 255); }
        }

        public Tuple<int, int, int> BadgeBackgroundGreen
        {
            get { return new Tuple<int, int, int>(76, 175, 80); }
        }

        public abstract Tuple<int, int, int> BadgeTextPrimary
        {
            get;
        }
        public Tuple<int, int, int> BadgeTextSecondary
        {
            get { return new Tuple<int, int, int>(255, 255, 255); }
        }

        public abstract Tuple<int, int, int> BadgeFavoriteBackgroundPrimary
        {
            get;
        }
        /// <summary>
        /// The favorite icon has a fixed primary value and a mode-dependent secondary one.
        /// </summary>
        public Tuple<int, int, int> BadgeFavoriteIconPrimary
        {
            get { return new Tuple<int, int, int>(246, 99, 153); }
        }
        public abstract Tuple<int, int, int> BadgeFavoriteIconSecondary
        {
            get;
        }

        //Scanner
        public Tuple<int, int, int> ScannerViewToolbarLeftActionIconPrimary
        {
            // Scanner colors are fixed in the base, so the scanner screen gets the same values in
            // both modes.
            get { return new Tuple<int, int, int>(255, 255, 255); }
        }

        public Tuple<int, int, int> ScannerViewActionsViewBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(0, 0, 0); }
        }

        public Tuple<int, int, int> ScannerViewActionsViewTextPrimary
        {
            get { return new Tuple<int, int, int>(255, 255, 255); }
        }

        public Tuple<int, int, int> ScannerViewActionsViewIconPrimary
        {
            get { return new Tuple<int, int, int>(0, 0, 0); }
        }

        public Tuple<int, int, int> ScannerViewActionsViewIconContainerBackgroundPrimary
        {
            get { return new Tuple<int, int, int>(255, 255, 255); }
        }
        // EndScanner

        public abstract Tuple<int, int, int> ModalViewBackgroundPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> ModalViewTitleTextPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> ModalViewDescriptionTextPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> ModalViewCloseBackgroundPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> ModalViewCloseIconPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> ModalViewProgressBackgroundPrimary
        {
            get;
        }

        /// <summary>
        /// The progress foreground is fixed, while its background,
        /// ModalViewProgressBackgroundPrimary, varies by mode.
        /// </summary>
        public Tuple<int, int, int> ModalViewProgressForegroundPrimary
        {
            get { return new Tuple<int, int, int>(0, 122, 255); }
        }

        public Tuple<int, int, int> ModalViewButtonPrimary
        {
            get { return new Tuple<int, int, int>(0, 122, 255); }
        }

        public Tuple<int, int, int> ModalViewButtonTextPrimary
        {
            get { return new Tuple<int, int, int>(255, 255, 255); }
        }

        public abstract Tuple<int, int, int> CellViewBackgroundPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> CellViewPressedBackgroundPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> CellViewIconPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> CellViewTitleTextPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> CellViewDescriptionTextPrimary
        {
            get;
        }

        public abstract Tuple<int, int, int> CellViewSeparatorBackgroundPrimary
        {
            get;
        }

        /// <summary>
        /// A name string rather than a color; each mode returns its own value.
        /// </summary>
        public abstract string HomeUpdateLottieAnimation
        {
            get;
        }

        public Tuple<int, int, int> CellViewButtonPrimary
        {
            get { return new Tuple<int, int, int>(0, 122, 255); }
        }
        /// <summary>
        /// The pressed state of CellViewButtonPrimary is held as a separate fixed value, not
        /// computed from the normal one.
        /// </summary>
        public Tuple<int, int, int> CellViewButtonPressedPrimary
        {
            get { return new Tuple<int, int, int>(0, 79, 203); }
        }
        public Tuple<int, int, int> CellViewSwitchPrimary
        {
            get { return new Tuple<int, int, int>(0, 122, 255); }
        }

        /// <summary>
        /// Subclasses may return null here, as ThemeLight does, so readers need a null check.
        /// </summary>
        public abstract Tuple<int, int, int> SettingsImageInnovationPrimaryColor
        {
            get;
        }

        #endregion

        /// <summary>
        /// Static factory, not an override: it picks the subclass from the stored flag and returns
        /// a new instance on each call, so a changed flag only affects themes created afterwards.
        /// </summary>
        public static Theme Initialize(PCL pCore)
        {
            // If dark mode is not enabled
            if (!IsDarkMode())
            {
                // Initialize light theme
                return new ThemeLight(pCore);
            } else
            {
                // Initialize dark theme
                return new ThemeDark(pCore);
            }
        }

        /// <summary>
        /// Plain type tests: a subclass of ThemeLight also counts as light, and an instance of any
        /// other Theme subclass answers false to both.
        /// </summary>
        public bool IsLight()
        {
            return this is ThemeLight;
        }

        public bool IsDark()
        {
            return this is ThemeDark;
        }

        private static bool IsDarkMode()
        {
            // Only an explicit true selects dark; any other result from GetBooleanValue leads to
            // ThemeLight. PCL.storage is read here, so storage must be usable before the factory
            // runs.
            return PCL.storage.GetBooleanValue("DEVICE_THEME_DARK_KEY") == true;
        }
    }
}
