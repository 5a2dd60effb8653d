// Stand-in for Android.Widget.CompoundButton, Switch and ProgressBar (Xamarin.Android binding); state kept, no rendering.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Widget
{
    public abstract partial class CompoundButton : TextView
    {
        private bool isChecked;
        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>Raises CheckedChange when the value changes.</summary>
        public virtual bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public virtual void Toggle() { Checked = !Checked; }

        /// <summary>A tap toggles, then the click listeners run.</summary>
        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        internal override void StandInApplyAttributes(StandIn.AttributeSet pAttrs)
        {
            base.StandInApplyAttributes(pAttrs);
            if (pAttrs.Android("checked") != null) isChecked = pAttrs.Android("checked") == "true";
        }

        public partial class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; private set; }
        }
    }

    public partial class Switch : CompoundButton
    {
        public Switch(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Drawable ThumbDrawable { get; set; } = new GradientDrawable();
    }

    public partial class ProgressBar : Android.Views.View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        public bool Indeterminate { get; set; }
        public int Max { get; set; } = 100;
        /// <summary>
        /// Progress and Max are stored as given; Android clamps progress into the range up to Max,
        /// and lowering Max also clamps the current progress.
        /// </summary>
        public int Progress { get; set; }
        public Drawable ProgressDrawable { get; set; } = new GradientDrawable();
        public Drawable IndeterminateDrawable { get; set; } = new GradientDrawable();

        internal override void StandInApplyAttributes(StandIn.AttributeSet pAttrs)
        {
            base.StandInApplyAttributes(pAttrs);
            string v;
            if ((v = pAttrs.Android("indeterminate")) != null) Indeterminate = v == "true";
            if ((v = pAttrs.Android("max")) != null) Max = int.Parse(v);
            if ((v = pAttrs.Android("progress")) != null) Progress = int.Parse(v);
        }
    }
}
