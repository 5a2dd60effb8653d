/*
 * Switches a progress bar between determinate and indeterminate modes.
 */
namespace core.Interfaces.UIElements
{
    public interface IProgressBarView
    {
        void SetDeterminate();
        void SetIndeterminate();
    }
}
