// Stand-in helper: the IAttributeSet handed to views built by the LayoutInflater stand-in (the XML element's attributes).
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace StandIn
{
    public partial class AttributeSet : Java.Lang.Object, Android.Util.IAttributeSet
    {
        public const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

        private readonly List<XAttribute> attributes;

        public AttributeSet(XElement pElement)
        {
            Element = pElement;
            attributes = pElement.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
        }

        /// <summary>The layout or menu element these attributes come from.</summary>
        public XElement Element { get; private set; }

        public string GetAttributeValue(string namespaceURI, string attribute)
        {
            return (string)Element.Attribute(XName.Get(attribute, namespaceURI ?? string.Empty));
        }

        /// <summary>The value of android:pName, or null.</summary>
        public string Android(string pName) { return GetAttributeValue(AndroidNamespace, pName); }

        /// <summary>The value of the attribute with this local name in any namespace, or null.</summary>
        public string Any(string pName)
        {
            return attributes.FirstOrDefault(a => a.Name.LocalName == pName)?.Value;
        }
    }
}
