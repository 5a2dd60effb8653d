/*
 * Popup descriptions passed to IView.DisplayPopup. The base popup has a title, a description and
 * colours given as three-int tuples. Action popups add one or two labelled callbacks, each with
 * its own colours. Image popups add an EImage with a tint.
 */
using System;
using core.Enums.Utils;

namespace core.Interfaces.Popups
{
    internal interface IActionPopup : IPopup
    {
        string FirstAction { get; }
        Action FirstActionCallback { get; }
        Tuple<int, int, int> FirstActionTextColor { get; }
        Tuple<int, int, int> FirstActionBackgroundColor { get; }
    }

    /// <summary>
    /// Second action added on top of the first.
    /// </summary>
    internal interface IActionsPopup : IActionPopup, IPopup
    {
        string SecondAction { get; }
        Action SecondActionCallback { get; }
        Tuple<int, int, int> SecondActionTextColor { get; }
        Tuple<int, int, int> SecondActionBackgroundColor { get; }
    }

    /// <summary>
    /// Image popup with one action.
    /// </summary>
    internal interface IImageActionPopup : IActionPopup, IImagePopup
    {
    }

    /// <summary>
    /// Image popup with two actions.
    /// </summary>
    internal interface IImageActionsPopup : IActionsPopup, IImagePopup
    {
    }

    internal interface IImagePopup : IPopup
    {
        Tuple<int, int, int> ImageColor { get; }
        EImage Image { get; }
    }

    internal interface IPopup
    {
        Tuple<int, int, int> BackgroundColor { get; }
        Tuple<int, int, int> TitleColor { get; }
        Tuple<int, int, int> DescriptionColor { get; }
        string Title { get; }
        string Description { get; }
    }
}
