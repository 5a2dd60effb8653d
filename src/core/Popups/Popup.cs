/*
 * Bases of the popups passed to IView.DisplayPopup. Texts are set by the popup or by the caller;
 * colours are read from the current theme on each access, so a theme change applies to popups
 * built before it. The first action uses the primary button colours, the second the secondary
 * ones.
 */
using System;
using core.Enums.Utils;
using core.Interfaces.Popups;

namespace core.Popups
{
    internal abstract class Popup : IPopup
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public virtual Tuple<int, int, int> BackgroundColor => PCL.theme.PopupBackgroundPrimary;
        public virtual Tuple<int, int, int> TitleColor => PCL.theme.PopupTitleTextPrimary;
        public virtual Tuple<int, int, int> DescriptionColor => PCL.theme.PopupDescriptionTextPrimary;
    }

    internal abstract class ActionPopup : Popup, IActionPopup
    {
        public string FirstAction { get; set; }
        public Action FirstActionCallback { get; set; }
        public virtual Tuple<int, int, int> FirstActionTextColor => PCL.theme.PopupButtonTextPrimary;
        public virtual Tuple<int, int, int> FirstActionBackgroundColor => PCL.theme.PopupButtonBackgroundPrimary;
    }

    internal abstract class ActionsPopup : ActionPopup, IActionsPopup
    {
        public string SecondAction { get; set; }
        public Action SecondActionCallback { get; set; }
        public virtual Tuple<int, int, int> SecondActionTextColor => PCL.theme.PopupButtonTextSecondary;
        public virtual Tuple<int, int, int> SecondActionBackgroundColor => PCL.theme.PopupButtonBackgroundSecondary;
    }

    internal abstract class ImageActionPopup : ActionPopup, IImageActionPopup
    {
        public EImage Image { get; set; }
        public virtual Tuple<int, int, int> ImageColor => PCL.theme.PopupImagePrimary;
    }

    internal abstract class ImageActionsPopup : ActionsPopup, IImageActionsPopup
    {
        public EImage Image { get; set; }
        public virtual Tuple<int, int, int> ImageColor => PCL.theme.PopupImagePrimary;
    }
}
