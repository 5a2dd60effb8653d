// Stand-in for Android.Views.LayoutInflater (Xamarin.Android binding); builds the view tree from the app's layout XML files.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    /// <summary>
    /// Reads Resources/layout/&lt;name&gt;.xml (through StandIn.ResourceTable): element names give the
    /// view type (plain names from Android.Widget/Android.Views, dotted Java names matched
    /// case-insensitively against the loaded .NET types), views are built through their
    /// (Context, IAttributeSet) constructor, &lt;include&gt; and &lt;merge&gt; are honoured and
    /// OnFinishInflate runs once the children are in.
    /// </summary>
    public partial class LayoutInflater : Java.Lang.Object
    {
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        protected LayoutInflater(Context context) { Context = context; }

        public Context Context { get; private set; }

        public static LayoutInflater From(Context context) { return new LayoutInflater(context); }

        public View Inflate(int resource, ViewGroup root) { return Inflate(resource, root, root != null); }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            string vFile = StandIn.ResourceTable.LayoutFile(resource);
            if (vFile == null) throw new InvalidOperationException("Resource ID #0x" + resource.ToString("x") + " is not a layout");
            XElement vRoot = XDocument.Load(vFile).Root;
            if (vRoot.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot) throw new InvalidOperationException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(vRoot, root, false);
                return root;
            }
            View vView = CreateView(vRoot);
            ViewGroup.LayoutParams vParams = root != null ? LayoutParamsFor(root, vRoot) : null;
            if (root != null && !attachToRoot) vView.LayoutParameters = vParams;
            InflateChildren(vRoot, vView);
            if (root != null && attachToRoot)
            {
                root.AddView(vView, vParams);
                return root;
            }
            return vView;
        }

        #region Tree building
        private void InflateChildren(XElement pElement, View pParent, bool pFinish = true)
        {
            foreach (XElement vChild in pElement.Elements())
            {
                string vName = vChild.Name.LocalName;
                if (vName == "requestFocus" || vName == "tag") continue;
                var vParent = (ViewGroup)pParent;
                if (vName == "include")
                {
                    Include(vChild, vParent);
                    continue;
                }
                View vView = CreateView(vChild);
                ViewGroup.LayoutParams vParams = LayoutParamsFor(vParent, vChild);
                InflateChildren(vChild, vView);
                vParent.AddView(vView, vParams);
            }
            if (pFinish) pParent.OnFinishInflate();
        }

        private void Include(XElement pInclude, ViewGroup pParent)
        {
            string vLayout = (string)pInclude.Attribute("layout");
            string vFile = StandIn.ResourceTable.LayoutFile(StandIn.ResourceTable.ResolveReference(vLayout));
            if (vFile == null) throw new InvalidOperationException("You must specify a valid layout reference. The layout ID " + vLayout + " is not valid.");
            XElement vRoot = XDocument.Load(vFile).Root;
            if (vRoot.Name.LocalName == "merge")
            {
                InflateChildren(vRoot, pParent, false);
                return;
            }
            View vView = CreateView(vRoot);
            var vInclude = new StandIn.AttributeSet(pInclude);
            string v;
            if ((v = vInclude.Android("id")) != null) vView.Id = StandIn.ResourceTable.ResolveId(v);
            if ((v = vInclude.Android("visibility")) != null)
                vView.Visibility = v == "gone" ? ViewStates.Gone : v == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            // The include's layout_* attributes win when it gives both width and height.
            ViewGroup.LayoutParams vParams = LayoutParamsFor(pParent, vInclude.Android("layout_width") != null && vInclude.Android("layout_height") != null ? pInclude : vRoot);
            InflateChildren(vRoot, vView);
            pParent.AddView(vView, vParams);
        }

        private View CreateView(XElement pElement)
        {
            string vName = pElement.Name.LocalName;
            if (vName == "view") vName = (string)pElement.Attribute("class");
            Type vType = ResolveType(vName);
            if (vType == null) throw new InvalidOperationException("Binary XML file: Error inflating class " + vName);
            var vAttrs = new StandIn.AttributeSet(pElement);
            View vView;
            ConstructorInfo vCtor = vType.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            try
            {
                if (vCtor != null) vView = (View)vCtor.Invoke(new object[] { Context, vAttrs });
                else vView = (View)Activator.CreateInstance(vType, Context);
            }
            catch (TargetInvocationException e)
            {
                throw new InvalidOperationException("Binary XML file: Error inflating class " + vName, e.InnerException);
            }
            vView.StandInApply(vAttrs);
            return vView;
        }

        private ViewGroup.LayoutParams LayoutParamsFor(ViewGroup pParent, XElement pElement)
        {
            var vAttrs = new StandIn.AttributeSet(pElement);
            ViewGroup.LayoutParams vParams = pParent.StandInLayoutParams(Dimension(vAttrs.Android("layout_width")), Dimension(vAttrs.Android("layout_height")));
            if (vParams is ViewGroup.MarginLayoutParams vMargins)
            {
                int vAll = Dimension(vAttrs.Android("layout_margin"));
                vMargins.LeftMargin = vAttrs.Android("layout_marginLeft") != null ? Dimension(vAttrs.Android("layout_marginLeft")) : Dimension(vAttrs.Android("layout_marginStart"), vAll);
                vMargins.RightMargin = vAttrs.Android("layout_marginRight") != null ? Dimension(vAttrs.Android("layout_marginRight")) : Dimension(vAttrs.Android("layout_marginEnd"), vAll);
                vMargins.TopMargin = Dimension(vAttrs.Android("layout_marginTop"), vAll);
                vMargins.BottomMargin = Dimension(vAttrs.Android("layout_marginBottom"), vAll);
            }
            if (vParams is Android.Widget.LinearLayout.LayoutParams vLinear && vAttrs.Android("layout_weight") != null)
                vLinear.Weight = float.Parse(vAttrs.Android("layout_weight"), System.Globalization.CultureInfo.InvariantCulture);
            return vParams;
        }

        /// <summary>match_parent/fill_parent -1, wrap_content -2, NNdp/sp/px/dip in pixels; pDefault when absent.</summary>
        private int Dimension(string pValue, int pDefault = ViewGroup.LayoutParams.WrapContent)
        {
            if (pValue == null) return pDefault;
            if (pValue == "match_parent" || pValue == "fill_parent") return ViewGroup.LayoutParams.MatchParent;
            if (pValue == "wrap_content") return ViewGroup.LayoutParams.WrapContent;
            string vNumber = new string(pValue.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            if (vNumber.Length == 0) return pDefault;
            float vValue = float.Parse(vNumber, System.Globalization.CultureInfo.InvariantCulture);
            if (!pValue.EndsWith("px")) vValue *= StandIn.ViewTree.Density;
            return (int)(vValue + 0.5f);
        }
        #endregion

        #region Element name -> type
        /// <summary>
        /// Plain names come from Android.Widget, Android.Views or Android.Webkit; dotted Java names
        /// are looked up case-insensitively by full name over the loaded assemblies, with
        /// com.google.android.material.* read as Google.Android.Material.*.
        /// </summary>
        internal static Type ResolveType(string pName)
        {
            lock (types)
            {
                if (types.TryGetValue(pName, out Type vCached)) return vCached;
                string[] vCandidates = pName.Contains('.')
                    ? new[] { pName.StartsWith("com.google.android.") ? pName.Substring("com.".Length) : pName }
                    : new[] { "Android.Widget." + pName, "Android.Views." + pName, "Android.Webkit." + pName };
                Type vType = null;
                foreach (string vCandidate in vCandidates)
                {
                    foreach (Assembly vAssembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        if (vAssembly.IsDynamic) continue;
                        vType = vAssembly.GetType(vCandidate, false, true);
                        if (vType != null && typeof(View).IsAssignableFrom(vType)) break;
                        vType = null;
                    }
                    if (vType != null) break;
                }
                if (vType != null) types[pName] = vType;
                return vType;
            }
        }
        #endregion
    }
}
