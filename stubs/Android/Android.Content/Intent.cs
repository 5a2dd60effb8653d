// Stand-in for Android.Content.Intent and ActivityFlags (Xamarin.Android binding).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        ClearWhenTaskReset = 0x80000,
        NewDocument = 0x80000,
        ExcludeFromRecents = 0x800000,
        ClearTop = 0x4000000,
        MultipleTask = 0x8000000,
        NewTask = 0x10000000,
        SingleTop = 0x20000000,
        NoHistory = 0x40000000,
    }

    public partial class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        /// <summary>The activity class of an explicit intent (null for an implicit one).</summary>
        internal Type mClass;
        readonly Dictionary<string, object> mExtras = new Dictionary<string, object>();

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>
        /// The package context is ignored here; Android builds the intent's component from it and
        /// the class.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            mClass = type;
        }

        public Intent(string action, Android.Net.Uri uri, Context packageContext, Type type)
        {
            Action = action;
            Data = uri;
            mClass = type;
        }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public ActivityFlags Flags { get; set; }
        public string Type { get; private set; }

        /// <summary>
        /// Android's SetData also clears any type set before; this keeps it.
        /// </summary>
        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        /// <summary>
        /// Android's SetType also clears any data set before; this keeps it.
        /// </summary>
        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            mExtras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            mExtras[name] = value;
            return this;
        }

        /// <summary>action, data, type and extras, e.g. `android.intent.action.VIEW https://x type=text/plain android.intent.extra.TEXT="..."`.</summary>
        public override string ToString()
        {
            // Android's own text has the form "Intent { act=... dat=... }" and does not print the
            // extras' values; this lists the values in full.
            var vParts = new List<string> { Action ?? mClass?.Name };
            if (Data != null) vParts.Add(Data.ToString());
            if (Type != null) vParts.Add("type=" + Type);
            foreach (var e in mExtras) vParts.Add(e.Key + "=\"" + (e.Value is string[] a ? string.Join(",", a) : e.Value) + "\"");
            return string.Join(" ", vParts.Where(p => p != null));
        }
    }
}
