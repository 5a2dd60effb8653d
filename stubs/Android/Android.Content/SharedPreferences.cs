// Stand-in for Android.Content.ISharedPreferences (Xamarin.Android binding): a string map kept in a JSON file.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Append = 32768,
    }

    public partial interface ISharedPreferences
    {
        ISharedPreferencesEditor Edit();
        string GetString(string key, string defValue);
    }

    public partial interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
    }

    /// <summary>The preferences of one name, read from and written to their file (a second run sees them).</summary>
    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly string mFile;
        readonly Dictionary<string, string> mValues;

        internal SharedPreferences(string pFile)
        {
            mFile = pFile;
            mValues = File.Exists(pFile) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(pFile)) : new Dictionary<string, string>();
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        public string GetString(string key, string defValue)
        {
            lock (mValues) return mValues.TryGetValue(key, out string v) ? v : defValue;
        }

        /// <summary>Edits applied together on Commit.</summary>
        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences mOwner;
            readonly Dictionary<string, string> mChanges = new Dictionary<string, string>();

            internal Editor(SharedPreferences pOwner)
            {
                mOwner = pOwner;
            }

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                mChanges[key] = value;
                return this;
            }

            public ISharedPreferencesEditor Remove(string key)
            {
                mChanges[key] = null;
                return this;
            }

            public bool Commit()
            {
                lock (mOwner.mValues)
                {
                    foreach (var c in mChanges)
                    {
                        if (c.Value == null) mOwner.mValues.Remove(c.Key); else mOwner.mValues[c.Key] = c.Value;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(mOwner.mFile));
                    File.WriteAllText(mOwner.mFile, JsonSerializer.Serialize(mOwner.mValues));
                }
                // This always gives true, and a failed write throws from File.WriteAllText, while
                // Android's Commit gives false when the values could not be written.
                return true;
            }
        }
    }
}
