// Stand-in for Android.Views.IMenu, IMenuItem and MenuInflater (Xamarin.Android binding); StandIn.Menu/MenuItem are the concrete menu.
using System.Xml.Linq;
using Android.Content;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public partial interface IMenu
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem GetItem(int index);
        IMenuItem FindItem(int id);
        int Size();
        void Clear();
    }

    public partial interface IMenuItem
    {
        int ItemId { get; }
        string Title { get; }
        bool IsVisible { get; }
        bool IsEnabled { get; }
        IMenuItem SetTitle(Java.Lang.ICharSequence title);
        IMenuItem SetEnabled(bool enabled);
        IMenuItem SetVisible(bool visible);
        IMenuItem SetIcon(Drawable icon);
        IMenuItem SetIcon(int iconRes);
    }

    /// <summary>Reads Resources/menu/&lt;name&gt;.xml: item id, title, icon, visible, enabled, showAsAction, orderInCategory.</summary>
    public partial class MenuInflater : Java.Lang.Object
    {
        public MenuInflater(Context context) { Context = context; }

        public Context Context { get; private set; }

        public void Inflate(int menuRes, IMenu menu)
        {
            XElement vRoot = XDocument.Load(StandIn.ResourceTable.MenuFile(menuRes)).Root;
            foreach (XElement vElement in vRoot.Descendants())
            {
                if (vElement.Name.LocalName != "item") continue;
                var vAttrs = new StandIn.AttributeSet(vElement);
                string v;
                int vId = (v = vAttrs.Android("id")) != null ? StandIn.ResourceTable.ResolveId(v) : 0;
                int vOrder = (v = vAttrs.Android("orderInCategory")) != null ? int.Parse(v) : 0;
                IMenuItem vItem = menu.Add(0, vId, vOrder, StandIn.ResourceTable.ResolveText(vAttrs.Android("title")));
                if ((v = vAttrs.Android("icon")) != null) vItem.SetIcon(StandIn.ResourceTable.ResolveReference(v));
                if ((v = vAttrs.Android("visible")) != null) vItem.SetVisible(v != "false");
                if ((v = vAttrs.Android("enabled")) != null) vItem.SetEnabled(v != "false");
                if (vItem is StandIn.MenuItem vConcrete) vConcrete.ShowAsAction = vAttrs.Any("showAsAction");
            }
        }
    }
}
