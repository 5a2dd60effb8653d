/*
 * Material bottom navigation bar whose items can be added from code, with every item view then set
 * to a non-shifting layout and a fixed label visibility mode. Items arrive through Add or through
 * layout inflation. Either way, Update walks the item views of the first child, the menu view, and
 * then refreshes it.
 */
using Android.Animation;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;
using Google.Android.Material.BottomNavigation;
using System;
using System.Collections.Generic;

namespace lorbevik.Droid.UIElements
{
    public class UIBottomNavigationView : BottomNavigationView
    {
        private const int DEFAULT_ITEM_HEIGHT = -9999;
        private int NormalItemHeight;
        private bool NormalItemHeightSaved;

        public bool ShiftMode { get; set; }

        public bool ItemShiftMode { get; set; }

        public bool HideText { get; set; }

        public int ShiftAmount { get; set; }

        public int ScaleUpFactor { get; set; }

        public int ScaleDownFactor { get; set; }

        public int ItemHeight { get; set; }

        public UIBottomNavigationView(Context pContext) : base(pContext)
        {
            this.InitializeWithAttr(null);
        }

        public UIBottomNavigationView(Context pContext, IAttributeSet pAttrs) : base(pContext, pAttrs)
        {
            this.InitializeWithAttr(pAttrs);
        }

        public UIBottomNavigationView(Context pContext, IAttributeSet pAttrs, int pStyle) : base(pContext, pAttrs, pStyle)
        {
            this.InitializeWithAttr(pAttrs);
        }
        
        private void InitializeWithAttr(IAttributeSet pAttrs)
        {
            var array = Context.ObtainStyledAttributes(pAttrs, Resource.Styleable.UIBottomNavigationView);
            array.Recycle();
        }

        public void Add(List<Tuple<int, string, int>> pItems)
        {
            foreach (var item in pItems)
            {
                // Each tuple is (item id, title, icon resource); all items go in group 0 with
                // order 0.
                this.Menu.Add(0, item.Item1, 0, item.Item2).SetIcon(item.Item3);
            }

            // Update requires the first child to be a BottomNavigationMenuView.
            this.Update(this.GetChildAt(0) as BottomNavigationMenuView);
        }

        protected override void OnFinishInflate()
        {
            var view = this.GetChildAt(0) as BottomNavigationMenuView;
            // When inflation yields no menu view or no items, the bar is left untouched.
            if (view == null)
            {
                return;
            }

            if (view.ChildCount == 0)
            {
                return;
            }
            
            Update(view);
        }

        public void Update(BottomNavigationMenuView pMenuView)
        {
            for (int i = 0; i < pMenuView.ChildCount; i++)
            {
                // Children that are not item views are skipped; UpdateMenuView afterwards makes
                // the bar apply the new settings.
                var item = pMenuView.GetChildAt(i) as BottomNavigationItemView;
                if (item != null)
                {
                    item.SetShifting(false);
                    item.SetLabelVisibilityMode(1);
                }
            }
            pMenuView.UpdateMenuView();
        }
    }
}
