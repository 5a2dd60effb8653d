/*
 * Differs from the other variant only in the layout resource it returns, while the state value
 * stays at 3.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using core.Models;
using Google.Android.Material.BottomSheet;

namespace lorbevik.Droid.Controllers.Vehicles.Modals
{
    internal class VehicleInformationsModalView_T: VehicleInformationsModalView
    {
		protected override int Layout
		{
			get { return Resource.Layout.VehicleInformationModal_T; }
		}
		protected override int State { get { return BottomSheetBehavior.StateExpanded; } }

		/// <summary>
		/// Adds no setup beyond the base constructor.
		/// </summary>
		public VehicleInformationsModalView_T(Vehicle pVehicle, Brand pBrand, View pParentView) : base(pVehicle, pBrand, pParentView)
		{

		}
	}
}
