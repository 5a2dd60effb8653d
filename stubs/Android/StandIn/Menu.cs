// Stand-in helper: the concrete IMenu / IMenuItem of the Android stand-in (options menus, toolbars, bottom navigation).
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Views;

namespace StandIn
{
    /// <summary>A menu: items kept in order (then insertion order), as Android orders them.</summary>
    public partial class Menu : IMenu
    {
        private readonly List<MenuItem> items = new List<MenuItem>();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var vItem = new MenuItem(groupId, itemId, order, title);
            int vIndex = items.FindLastIndex(i => i.Order <= order) + 1;
            items.Insert(vIndex, vItem);
            return vItem;
        }

        public IMenuItem GetItem(int index) { return items[index]; }

        public IMenuItem FindItem(int id) { return items.Find(i => i.ItemId == id); }

        public int Size() { return items.Count; }

        public void Clear() { items.Clear(); }
    }

    public partial class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int pGroupId, int pItemId, int pOrder, string pTitle)
        {
            GroupId = pGroupId;
            ItemId = pItemId;
            Order = pOrder;
            Title = pTitle;
        }

        public int GroupId { get; private set; }
        public int ItemId { get; private set; }
        public int Order { get; private set; }
        public string Title { get; private set; }
        public bool IsVisible { get; private set; } = true;
        public bool IsEnabled { get; private set; } = true;
        public Drawable Icon { get; private set; }
        public int IconResource { get; private set; }
        /// <summary>The menu XML's showAsAction (e.g. "always", "never", "ifRoom"), or null.</summary>
        public string ShowAsAction { get; set; }

        public IMenuItem SetTitle(Java.Lang.ICharSequence title) { Title = title?.ToString(); return this; }
        public IMenuItem SetEnabled(bool enabled) { IsEnabled = enabled; return this; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        /// <summary>
        /// On Android, SetIcon(int) clears the drawable icon and SetIcon(Drawable) clears the
        /// resource; here each setter leaves the other in place, so Icon and IconResource can both
        /// be set.
        /// </summary>
        public IMenuItem SetIcon(Drawable icon) { Icon = icon; return this; }
        public IMenuItem SetIcon(int iconRes) { IconResource = iconRes; return this; }
    }
}
