/*
 * Modal shown over a view, with callbacks run when it is shown and when it is hidden.
 */
using System;

namespace core.Interfaces.UIElements.UIModals
{
    internal interface IModalView
    {
        Action OnShowCallback { get; set; }
        Action OnHideCallback { get; set; }
        void Show();
        void Hide();
    }
}
