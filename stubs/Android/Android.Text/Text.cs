// Stand-in for Android.Text and Android.Text.Style (Xamarin.Android binding); spans are inert.
using System;
using System.Collections.Generic;
using Android.Graphics;

namespace Android.Text
{
    public enum SpanTypes { }

    public partial class SpannableString : Java.Lang.Object, Java.Lang.ICharSequence
    {
        private readonly string text;

        public SpannableString(string source) { text = source ?? string.Empty; }

        public int Length() { return text.Length; }
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) { }
        public override string ToString() { return text; }
    }

    public partial class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text; Start = start; BeforeCount = beforeCount; AfterCount = afterCount;
        }

        public IEnumerable<char> Text { get; private set; }
        public int Start { get; private set; }
        public int BeforeCount { get; private set; }
        public int AfterCount { get; private set; }
    }
}

namespace Android.Text.Style
{
    public partial class StyleSpan : Java.Lang.Object
    {
        public StyleSpan(TypefaceStyle style) { }
    }

    public partial class AbsoluteSizeSpan : Java.Lang.Object
    {
        public AbsoluteSizeSpan(int size) { }
    }

    public partial class ForegroundColorSpan : Java.Lang.Object
    {
        public ForegroundColorSpan(Color color) { }
    }
}

namespace Android.Text.Method
{
    /// <summary>Placeholder: the app imports the namespace only.</summary>
    internal static class StandInPlaceholder { }
}
