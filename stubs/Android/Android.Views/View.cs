// Stand-in for Android.Views.View (Xamarin.Android binding); a plain view tree, no rendering.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public partial class View : Java.Lang.Object
    {
        public const int NoId = -1;

        #region Constructors
        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { StandInApplyOnce(attrs); }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { StandInApplyOnce(attrs); }
        public View(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : this(context) { StandInApplyOnce(attrs); }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) { }
        #endregion

        #region Tree
        public Context Context { get; private set; }
        public int Id { get; set; } = NoId;
        public Java.Lang.Object Tag { get; set; }
        /// <summary>The ViewGroup holding this view, or null when detached.</summary>
        public ViewGroup Parent { get; internal set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public View RootView
        {
            get
            {
                View v = this;
                while (v.Parent != null) v = v.Parent;
                return v;
            }
        }

        public View FindViewById(int id)
        {
            if (id == NoId) return null;
            return StandInFind(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        internal virtual View StandInFind(int pId)
        {
            return Id == pId ? this : null;
        }
        #endregion

        #region State
        private ViewStates visibility = ViewStates.Visible;
        public ViewStates Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility == value) return;
                visibility = value;
                StandIn.ViewTree.ScheduleLayout(this);
            }
        }
        public bool Enabled { get; set; } = true;
        public bool Clickable { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public Drawable Background { get; set; }
        public ColorStateList BackgroundTintList { get; set; }
        public ViewOutlineProvider OutlineProvider { get; set; }
        public bool ClipToOutline { get; set; }
        public StatusBarVisibility SystemUiVisibility { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        private float? pivotX, pivotY;
        /// <summary>The point ScaleX/ScaleY scale around, in view pixels: the view's centre until set.</summary>
        public float PivotX { get => pivotX ?? Width / 2f; set => pivotX = value; }
        public float PivotY { get => pivotY ?? Height / 2f; set => pivotY = value; }

        public virtual void SetBackgroundColor(Color color) { Background = new ColorDrawable(color); }

        /// <summary>
        /// WindowToken is always null here, and RequestFocus always reports success without moving
        /// focus, whereas Android returns the window's token once attached and refuses focus to a
        /// view that is not focusable or not visible.
        /// </summary>
        public IBinder WindowToken => null;
        public bool RequestFocus() { return true; }
        public void ClearFocus() { }
        #endregion

        #region Size
        /// <summary>
        /// No layout runs: a view is as large as its LayoutParams say when they give pixels, else
        /// as large as its parent; a root is the screen.
        /// </summary>
        public int Width => LayoutParameters != null && LayoutParameters.Width > 0 ? LayoutParameters.Width : (Parent != null ? Parent.Width : StandIn.ViewTree.ScreenWidth);
        public int Height => LayoutParameters != null && LayoutParameters.Height > 0 ? LayoutParameters.Height : (Parent != null ? Parent.Height : StandIn.ViewTree.ScreenHeight);
        public int MeasuredWidth => Width;
        /// <summary>
        /// Measure ignores both specs and records nothing, and RequestLayout and Invalidate do
        /// nothing. MeasuredWidth just repeats Width, whereas Android computes measured sizes from
        /// the specs.
        /// </summary>
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { }
        public void RequestLayout() { }
        public void Invalidate() { }

        public void GetWindowVisibleDisplayFrame(Rect outRect)
        {
            // The frame is always the whole screen; Android leaves out the area covered by system
            // bars and the soft keyboard.
            outRect.Set(0, 0, StandIn.ViewTree.ScreenWidth, StandIn.ViewTree.ScreenHeight);
        }

        protected internal virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
        #endregion

        #region Clicks and touches
        private IOnClickListener onClickListener;
        public event EventHandler Click;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public void SetOnClickListener(IOnClickListener l)
        {
            onClickListener = l;
            // A null listener leaves Clickable as it was here, while Android makes the view
            // clickable even when the listener is null.
            if (l != null) Clickable = true;
        }

        /// <summary>Whether a click does anything: a listener is set or Click has a handler.</summary>
        public bool HasClickHandler => onClickListener != null || Click != null;

        /// <summary>Calls the click listener and raises Click; true when either was there.</summary>
        public virtual bool PerformClick()
        {
            bool vHandled = HasClickHandler;
            onClickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return vHandled;
        }

        public virtual bool OnTouchEvent(MotionEvent e) { return false; }

        /// <summary>Raises Touch (then OnTouchEvent when no handler took it).</summary>
        /// <summary>What the view keeps when its fragment's view is destroyed on the back stack (null: nothing).</summary>
        public virtual object StandInSaveState() => null;
        public virtual void StandInRestoreState(object pState) { }

        public bool StandInTouch(MotionEvent pEvent)
        {
            if (Touch != null)
            {
                var vArgs = new TouchEventArgs(true, pEvent);
                Touch(this, vArgs);
                if (vArgs.Handled) return true;
            }
            return OnTouchEvent(pEvent);
        }

        /// <summary>True for a Window's DecorView: only trees under one get layout passes.</summary>
        internal bool StandInIsDecor;
        private bool standInSized;

        internal void StandInSize()
        {
            // OnSizeChanged fires only the first time, with an old size of 0×0; Android calls it
            // again on every later size change.
            if (standInSized) return;
            standInSized = true;
            OnSizeChanged(Width, Height, 0, 0);
        }

        internal void StandInRaiseLayoutChange()
        {
            LayoutChange?.Invoke(this, new LayoutChangeEventArgs(0, 0, Width, Height, 0, 0, Width, Height));
        }
        #endregion

        #region Drawing
        /// <summary>False makes the draw pass call Draw/OnDraw on this view (ViewGroups skip by default).</summary>
        public bool WillNotDraw { get; private set; }

        public void SetWillNotDraw(bool willNotDraw) { WillNotDraw = willNotDraw; }

        public virtual void Draw(Canvas canvas)
        {
            // Draw here only calls OnDraw and OnDrawForeground; Android's Draw also paints the
            // background and draws any children.
            OnDraw(canvas);
            OnDrawForeground(canvas);
        }

        protected internal virtual void OnDraw(Canvas canvas) { }
        public virtual void OnDrawForeground(Canvas canvas) { }

        protected internal virtual void OnFinishInflate() { }

        public ViewPropertyAnimator Animate() { return new ViewPropertyAnimator(this); }
        #endregion

        #region Threads and observer
        private ViewTreeObserver viewTreeObserver;
        public ViewTreeObserver ViewTreeObserver => viewTreeObserver ?? (viewTreeObserver = new ViewTreeObserver());
        internal ViewTreeObserver StandInObserver => viewTreeObserver;
        #endregion

        #region Inflation attributes
        private bool standInApplied;

        private void StandInApplyOnce(IAttributeSet pAttrs)
        {
            if (pAttrs is StandIn.AttributeSet vAttrs) StandInApply(vAttrs);
        }

        /// <summary>Sets what the XML says (id, visibility, enabled...) once; subclasses add their own.</summary>
        internal void StandInApply(StandIn.AttributeSet pAttrs)
        {
            if (standInApplied) return;
            standInApplied = true;
            StandInApplyAttributes(pAttrs);
        }

        internal virtual void StandInApplyAttributes(StandIn.AttributeSet pAttrs)
        {
            string v;
            if ((v = pAttrs.Android("id")) != null) Id = StandIn.ResourceTable.ResolveId(v);
            if ((v = pAttrs.Android("visibility")) != null)
                visibility = v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            if ((v = pAttrs.Android("enabled")) != null) Enabled = v != "false";
            if ((v = pAttrs.Android("clickable")) != null) Clickable = v == "true";
            if ((v = pAttrs.Android("tag")) != null) Tag = new Java.Lang.String(StandIn.ResourceTable.ResolveText(v));
        }
        #endregion

        #region Nested types
        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public partial class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; private set; }
        }

        public partial class LayoutChangeEventArgs : EventArgs
        {
            public LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom)
            {
                Left = left; Top = top; Right = right; Bottom = bottom;
                OldLeft = oldLeft; OldTop = oldTop; OldRight = oldRight; OldBottom = oldBottom;
            }
            public int Left { get; private set; }
            public int Top { get; private set; }
            public int Right { get; private set; }
            public int Bottom { get; private set; }
            public int OldLeft { get; private set; }
            public int OldTop { get; private set; }
            public int OldRight { get; private set; }
            public int OldBottom { get; private set; }
        }
        #endregion
    }
}
