// Stand-in for Android.Widget.TextView and EditText (Xamarin.Android binding); text kept, no rendering.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public partial class TextView : View
    {
        private string text = string.Empty;
        private IOnEditorActionListener onEditorActionListener;

        #region Constructors
        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        #endregion

        #region Text
        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>Setting it (even to the same text) raises TextChanged, as Android's text watchers are told.</summary>
        public string Text
        {
            get { return text; }
            set
            {
                string vBefore = text;
                text = value ?? string.Empty;
                TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, vBefore.Length, text.Length));
            }
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get { return new Java.Lang.String(text); }
            set { Text = value?.ToString(); }
        }

        public string Hint { get; set; }
        public float TextSize { get; set; } = 14f;
        public ImeAction ImeOptions { get; set; }

        public void SetTextColor(Color color) { }
        public void SetHintTextColor(Color color) { }
        #endregion

        #region Editor action
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetOnEditorActionListener(IOnEditorActionListener l) { onEditorActionListener = l; }

        /// <summary>The keyboard's action key (e.g. Search): the listener, else the EditorAction handlers.</summary>
        public virtual void OnEditorAction(ImeAction actionCode)
        {
            if (onEditorActionListener != null)
            {
                onEditorActionListener.OnEditorAction(this, actionCode, null);
                return;
            }
            EditorAction?.Invoke(this, new EditorActionEventArgs(false, actionCode, null));
        }

        public interface IOnEditorActionListener
        {
            bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e);
        }

        public partial class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; private set; }
            public KeyEvent Event { get; private set; }
        }
        #endregion

        internal override void StandInApplyAttributes(StandIn.AttributeSet pAttrs)
        {
            base.StandInApplyAttributes(pAttrs);
            string v;
            if ((v = pAttrs.Android("text")) != null) text = StandIn.ResourceTable.ResolveText(v);
            if ((v = pAttrs.Android("hint")) != null) Hint = StandIn.ResourceTable.ResolveText(v);
        }
    }

    public partial class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }
    }
}
