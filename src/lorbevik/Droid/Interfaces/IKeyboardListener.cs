/*
 * Callbacks for the soft keyboard showing, hiding or changing its frame.
 */
namespace lorbevik.Droid.Interfaces
{
    public interface IKeyboardListener
    {
        void OnKeyboardFrameChanged();
        void OnKeyboardShow();
        void OnKeyboardHide();
    }
}
