/*
 * Adds 6.ToDP() of space to the right of every item in a RecyclerView, including the last; the
 * other sides keep what the base call set.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using lorbevik.Droid.Utils;

namespace lorbevik.Droid.Controllers.Vehicles
{
    using View = Android.Views.View;
    public class VehiclesAttributesItemDecoration : RecyclerView.ItemDecoration
    {
        #region Methods
        public override void GetItemOffsets(Rect pOutRect, View pView, RecyclerView pParent, RecyclerView.State pState)
        {
            base.GetItemOffsets(pOutRect, pView, pParent, pState);
            pOutRect.Right = 6.ToDP();
        }
        #endregion
    }
}
