// Stand-in for Android.Views.ViewGroup (Xamarin.Android binding); children kept in a list, no layout.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public abstract partial class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        #region Constructors
        public ViewGroup(Context context) : base(context) { SetWillNotDraw(true); }
        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { SetWillNotDraw(true); }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { SetWillNotDraw(true); }
        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { SetWillNotDraw(true); }
        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { SetWillNotDraw(true); }
        #endregion

        #region Children
        public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;
        public event EventHandler<ChildViewRemovedEventArgs> ChildViewRemoved;

        public int ChildCount => children.Count;

        public View GetChildAt(int index)
        {
            return index >= 0 && index < children.Count ? children[index] : null;
        }

        public void AddView(View child) { AddView(child, -1); }
        public void AddView(View child, int index) { AddView(child, index, child.LayoutParameters); }
        public void AddView(View child, LayoutParams @params) { AddView(child, -1, @params); }

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            // Android throws IllegalStateException here (Java.Lang.IllegalStateException in
            // Xamarin); this stub throws InvalidOperationException instead.
            if (child.Parent != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            if (@params == null) @params = StandInDefaultLayoutParams();
            else if (!StandInCheckLayoutParams(@params)) @params = StandInConvert(@params);
            child.LayoutParameters = @params;
            child.Parent = this;
            // An index past the end is appended here; Android throws IndexOutOfBoundsException for
            // an index greater than the child count and appends only for a negative index.
            if (index < 0 || index > children.Count) children.Add(child);
            else children.Insert(index, child);
            ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));
            StandIn.ViewTree.ScheduleLayout(this);
        }

        public virtual void RemoveView(View view)
        {
            int vIndex = children.IndexOf(view);
            if (vIndex >= 0) RemoveViewAt(vIndex);
        }

        public virtual void RemoveViewAt(int index)
        {
            View vChild = children[index];
            children.RemoveAt(index);
            vChild.Parent = null;
            ChildViewRemoved?.Invoke(this, new ChildViewRemovedEventArgs(this, vChild));
            StandIn.ViewTree.ScheduleLayout(this);
        }

        public virtual void RemoveAllViews()
        {
            while (children.Count > 0) RemoveViewAt(children.Count - 1);
        }

        /// <summary>
        /// This always returns false and passes nothing to the children, whereas Android routes the
        /// event down the tree to interceptors, children and touch listeners.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent ev) { return false; }

        internal override View StandInFind(int pId)
        {
            if (Id == pId) return this;
            foreach (View vChild in children.ToArray())
            {
                View vFound = vChild.StandInFind(pId);
                if (vFound != null) return vFound;
            }
            return null;
        }
        #endregion

        #region Layout params (the parent types its children's params, as Android does)
        internal virtual LayoutParams StandInLayoutParams(int pWidth, int pHeight) { return new LayoutParams(pWidth, pHeight); }
        internal virtual LayoutParams StandInDefaultLayoutParams() { return StandInLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent); }
        internal virtual bool StandInCheckLayoutParams(LayoutParams pParams) { return true; }

        internal virtual LayoutParams StandInConvert(LayoutParams pParams)
        {
            LayoutParams vParams = StandInLayoutParams(pParams.Width, pParams.Height);
            if (pParams is MarginLayoutParams vFrom && vParams is MarginLayoutParams vTo)
            {
                vTo.LeftMargin = vFrom.LeftMargin; vTo.TopMargin = vFrom.TopMargin;
                vTo.RightMargin = vFrom.RightMargin; vTo.BottomMargin = vFrom.BottomMargin;
            }
            return vParams;
        }
        #endregion

        #region Nested types
        public partial class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height) { Width = width; Height = height; }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public partial class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height) { }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }
        }

        public partial class ChildViewAddedEventArgs : EventArgs
        {
            public ChildViewAddedEventArgs(View parent, View child) { Parent = parent; Child = child; }
            public View Parent { get; private set; }
            public View Child { get; private set; }
        }

        public partial class ChildViewRemovedEventArgs : EventArgs
        {
            public ChildViewRemovedEventArgs(View parent, View child) { Parent = parent; Child = child; }
            public View Parent { get; private set; }
            public View Child { get; private set; }
        }
        #endregion
    }
}
