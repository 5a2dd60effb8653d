/*
 * Android progress bar exposed through the shared IProgressBarView interface, so common code can
 * switch it between a determinate bar and an indeterminate animation. All four constructors also
 * clear the will-not-draw flag.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using core.Interfaces.UIElements;

namespace lorbevik.Droid.UIElements
{
    public class UIProgressBarView : ProgressBar, IProgressBarView
    {
        public UIProgressBarView(Context context) : base(context)
        {
            Initialize();
        }

        public UIProgressBarView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public UIProgressBarView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public UIProgressBarView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }

        private void Initialize()
        {
            this.SetWillNotDraw(false);
        }

        public void SetDeterminate()
        {
            // Determinate mode shows the progress value; indeterminate mode shows the endless
            // animation instead.
            this.Indeterminate = false;
        }

        public void SetIndeterminate()
        {
            this.Indeterminate = true;
        }
    }
}
