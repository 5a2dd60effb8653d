/*
 * Supplies the base vehicle information panel with its layout resource and a fixed state value of
 * 3, adding no behaviour of its own.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using core.Models;
using Google.Android.Material.BottomSheet;


namespace lorbevik.Droid.Controllers.Vehicles.Modals
{
    internal class VehicleInformationsModalView_P : VehicleInformationsModalView
    {
		protected override int Layout
		{
			get { return Resource.Layout.VehicleInformationModal_P; }
		}
		protected override int State { get { return BottomSheetBehavior.StateExpanded; } }

		/// <summary>
		/// All three arguments go unchanged to the base constructor.
		/// </summary>
		public VehicleInformationsModalView_P(Vehicle pVehicle, Brand pBrand, View pParentView) : base(pVehicle, pBrand, pParentView)
		{

		}
	}
}
