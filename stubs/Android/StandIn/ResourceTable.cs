// Stand-in helper: maps the app's Resource ids to names and to the XML files under Resources/ (what Android's resource table does).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace StandIn
{
    /// <summary>
    /// Loaded once by the host with the app's Resources folder and its `Resource` class: every
    /// nested group (Layout, Id, Menu, Drawable, String...) is reflected to map int &lt;-&gt; name;
    /// layout and menu files are matched to names case-insensitively.
    /// </summary>
    public static class ResourceTable
    {
        private static readonly Dictionary<string, string> groupNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "anim", "Animation" }, { "attr", "Attribute" }, { "dimen", "Dimension" }
        };

        private static string resDir;
        // group (Xamarin nested class name) -> name -> id, and id -> name
        private static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>(StringComparer.OrdinalIgnoreCase);
        private static Dictionary<string, string> strings;

        public static void Load(string pResDir, Type pResourceClass)
        {
            resDir = pResDir;
            ids.Clear();
            names.Clear();
            strings = null;
            foreach (Type vGroup in pResourceClass.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic))
            {
                var vIds = new Dictionary<string, int>(StringComparer.Ordinal);
                var vNames = new Dictionary<int, string>();
                foreach (FieldInfo vField in vGroup.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (vField.FieldType != typeof(int)) continue;
                    int vId = (int)vField.GetValue(null);
                    vIds[vField.Name] = vId;
                    if (!vNames.ContainsKey(vId)) vNames[vId] = vField.Name;
                }
                ids[vGroup.Name] = vIds;
                names[vGroup.Name] = vNames;
            }
        }

        /// <summary>The path of the layout file for this Resource.Layout id, or null.</summary>
        public static string LayoutFile(int pId) { return FileOf("Layout", "layout", pId); }

        /// <summary>The path of the menu file for this Resource.Menu id, or null.</summary>
        public static string MenuFile(int pId) { return FileOf("Menu", "menu", pId); }

        /// <summary>The app's Resource.Id value of this name; 0 if none.</summary>
        public static int IdOf(string pName) { return ValueOf("Id", pName); }

        /// <summary>The id name of an app or framework (Android.Resource.Id) id; null if none.</summary>
        public static string NameOf(int pId)
        {
            if (names.TryGetValue("Id", out Dictionary<int, string> vNames) && vNames.TryGetValue(pId, out string vName)) return vName;
            foreach (FieldInfo vField in typeof(Android.Resource.Id).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if ((int)vField.GetValue(null) == pId) return "android:id/" + char.ToLowerInvariant(vField.Name[0]) + vField.Name.Substring(1);
            }
            return null;
        }

        /// <summary>The value of Resource.&lt;pGroup&gt;.&lt;pName&gt; (pGroup as in XML, e.g. layout, or as in C#, e.g. Layout); 0 if none.</summary>
        public static int ValueOf(string pGroup, string pName)
        {
            if (groupNames.TryGetValue(pGroup, out string vGroup)) pGroup = vGroup;
            return ids.TryGetValue(pGroup, out Dictionary<string, int> vIds) && vIds.TryGetValue(pName, out int vId) ? vId : 0;
        }

        /// <summary>The name of Resource.&lt;pGroup&gt; entry pId; null if none.</summary>
        public static string NameOf(string pGroup, int pId)
        {
            if (groupNames.TryGetValue(pGroup, out string vGroup)) pGroup = vGroup;
            return names.TryGetValue(pGroup, out Dictionary<int, string> vNames) && vNames.TryGetValue(pId, out string vName) ? vName : null;
        }

        /// <summary>The text of values/strings.xml entry pName, or null.</summary>
        public static string StringOf(string pName)
        {
            if (strings == null)
            {
                var vStrings = new Dictionary<string, string>(StringComparer.Ordinal);
                string vValues = Path.Combine(resDir, "values");
                if (Directory.Exists(vValues))
                {
                    foreach (string vFile in Directory.GetFiles(vValues, "*.xml"))
                    {
                        foreach (XElement vString in XDocument.Load(vFile).Root.Elements("string"))
                            vStrings[(string)vString.Attribute("name")] = Unescape(vString.Value);
                    }
                }
                strings = vStrings;
            }
            return strings.TryGetValue(pName, out string vText) ? vText : null;
        }

        #region XML attribute values
        /// <summary>"@+id/x", "@id/x" -> Resource.Id.x; "@android:id/x" -> Android.Resource.Id; NoId when unknown.</summary>
        public static int ResolveId(string pValue)
        {
            if (pValue.StartsWith("@android:id/"))
            {
                string vName = pValue.Substring("@android:id/".Length);
                FieldInfo vField = typeof(Android.Resource.Id).GetField(char.ToUpperInvariant(vName[0]) + vName.Substring(1));
                return vField != null ? (int)vField.GetValue(null) : Android.Views.View.NoId;
            }
            int vId = ResolveReference(pValue);
            return vId != 0 ? vId : Android.Views.View.NoId;
        }

        /// <summary>"@group/name" (or "@+group/name") -> Resource.Group.name; 0 if none.</summary>
        public static int ResolveReference(string pValue)
        {
            if (pValue == null || !pValue.StartsWith("@")) return 0;
            string[] vParts = pValue.TrimStart('@', '+').Split('/');
            return vParts.Length == 2 ? ValueOf(vParts[0], vParts[1]) : 0;
        }

        /// <summary>"@string/x" -> its text; a literal is unescaped.</summary>
        public static string ResolveText(string pValue)
        {
            if (pValue == null) return null;
            if (pValue.StartsWith("@string/")) return StringOf(pValue.Substring("@string/".Length)) ?? pValue;
            return Unescape(pValue);
        }
        #endregion

        private static string Unescape(string pText)
        {
            return pText.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\@", "@");
        }

        private static string FileOf(string pGroup, string pFolder, int pId)
        {
            string vName = NameOf(pGroup, pId);
            if (vName == null || resDir == null) return null;
            string vFolder = Path.Combine(resDir, pFolder);
            if (!Directory.Exists(vFolder)) return null;
            foreach (string vFile in Directory.GetFiles(vFolder, "*.xml"))
            {
                if (string.Equals(Path.GetFileNameWithoutExtension(vFile), vName, StringComparison.OrdinalIgnoreCase)) return vFile;
            }
            return null;
        }
    }
}
