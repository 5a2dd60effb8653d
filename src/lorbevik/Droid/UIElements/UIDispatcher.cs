/*
 * A FrameLayout whose touch dispatch passes every event to its children unchanged, with the four
 * standard view constructors.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace lorbevik.Droid.UIElements
{
    /// <summary>
    /// Kontejner, pres ktery prochazi dotykove eventy k jeho potomkum
    /// </summary>    
    public class UIDispatcher : FrameLayout
    {
        /// <summary>
        /// The Xamarin runtime uses this constructor when it wraps a Java instance it already
        /// holds; the Context and IAttributeSet forms serve code and layout inflation.
        /// </summary>
        public UIDispatcher(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public UIDispatcher(Context context) : base(context) { }
        public UIDispatcher(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public UIDispatcher(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public override bool DispatchTouchEvent(MotionEvent e)
        {            
            return base.DispatchTouchEvent(e);
        }
    }
}
