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

        public string Hint { get; set; }
        public float TextSize { get; set; } = 14f;
        public ImeAction ImeOptions { get; set; }

        /// <summary>
        /// Both colour setters have empty bodies and store nothing, unlike Android, which keeps the
        /// colour and redraws the text with it.
        /// </summary>
        public void SetTextColor(Color color) { }
        public void SetHintTextColor(Color color) { }
        #endregion

        #region Editor action
        public void SetOnEditorActionListener(IOnEditorActionListener l) { onEditorActionListener = l; }

        public interface IOnEditorActionListener
        {
            bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e);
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
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }
}
