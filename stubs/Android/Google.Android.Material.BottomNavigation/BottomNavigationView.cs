// Stand-in for Google.Android.Material.BottomNavigation.BottomNavigationView (Xamarin binding); its items are real child views.
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.BottomNavigation
{
    /// <summary>
    /// Child 0 is the BottomNavigationMenuView holding one BottomNavigationItemView per menu item
    /// (made when the menu view is updated); a click on an item view selects that item.
    /// </summary>
    public partial class BottomNavigationView : FrameLayout
    {
        private readonly BottomNavigationMenuView menuView;
        private IOnNavigationItemSelectedListener onNavigationItemSelectedListener;
        private int selectedItemId;

        #region Constructors
        public BottomNavigationView(Context context) : base(context) { menuView = StandInAddMenuView(); }
        public BottomNavigationView(Context context, IAttributeSet attrs) : base(context, attrs) { menuView = StandInAddMenuView(); }
        public BottomNavigationView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { menuView = StandInAddMenuView(); }

        private BottomNavigationMenuView StandInAddMenuView()
        {
            var vMenuView = new BottomNavigationMenuView(Context) { StandInNavigationView = this };
            AddView(vMenuView);
            return vMenuView;
        }
        #endregion

        #region Menu and selection
        public IMenu Menu { get; } = new StandIn.Menu();

        public void SetOnNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener) { onNavigationItemSelectedListener = listener; }

        /// <summary>
        /// Setting another item's id asks the listener; when it agrees the item becomes selected.
        /// The same id or an id not in the menu does nothing.
        /// </summary>
        public int SelectedItemId
        {
            get { return selectedItemId; }
            set
            {
                IMenuItem vItem = Menu.FindItem(value);
                if (value == selectedItemId || vItem == null) return;
                int vOld = selectedItemId;
                selectedItemId = value;
                if (onNavigationItemSelectedListener != null && !onNavigationItemSelectedListener.OnNavigationItemSelected(vItem))
                {
                    selectedItemId = vOld;
                    return;
                }
                StandInSyncItems();
            }
        }

        public ColorStateList ItemIconTintList { get; set; }
        public ColorStateList ItemTextColor { get; set; }
        public bool ItemHorizontalTranslationEnabled { get; set; }

        /// <summary>
        /// Makes the item views match the menu (one per item, id = item id, title as text) and
        /// marks the selected one; the first item is selected when the selection is not in the menu.
        /// </summary>
        internal void StandInSyncItems()
        {
            bool vSame = menuView.ChildCount == Menu.Size();
            for (int i = 0; vSame && i < Menu.Size(); i++) vSame = menuView.GetChildAt(i).Id == Menu.GetItem(i).ItemId;
            if (!vSame)
            {
                menuView.RemoveAllViews();
                for (int i = 0; i < Menu.Size(); i++)
                {
                    int vId = Menu.GetItem(i).ItemId;
                    var vItemView = new BottomNavigationItemView(Context) { Id = vId };
                    vItemView.Click += (sender, e) => SelectedItemId = vId;
                    menuView.AddView(vItemView);
                }
            }
            if (Menu.FindItem(selectedItemId) == null && Menu.Size() > 0) selectedItemId = Menu.GetItem(0).ItemId;
            for (int i = 0; i < Menu.Size(); i++)
                ((BottomNavigationItemView)menuView.GetChildAt(i)).StandInSet(Menu.GetItem(i).Title, Menu.GetItem(i).ItemId == selectedItemId);
        }
        #endregion

        public interface IOnNavigationItemSelectedListener
        {
            bool OnNavigationItemSelected(IMenuItem item);
        }
    }
}
