/*
 * Android home controller that gives its base class a tablet or phone home view, chosen by device
 * type at construction, and creates and initializes the four child controllers whose pages the
 * home view shows.
 */
using Android.Runtime;
using core.Interfaces.Controllers;
using static core.PCL;

namespace lorbevik.Droid.Controllers.Home
{
    [global::Android.Runtime.Preserve(AllMembers = true)]
    internal sealed class HomeController : core.Controllers.Home.HomeController
    {
        public HomeController() : base(BuildView()) { }

        /// <summary>
        /// Static so it can run inside the base constructor call, before this instance exists.
        /// </summary>
        private static IHomeView BuildView()
        {
            if (device.IsTablet) return new HomeView_T();
            return new HomeView_P();
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        protected override void InitializeControllers()
        {
            VehiclesController = new Vehicles.VehiclesController();
            ScannerHistoryController = new Scanner.ScannerHistoryController();
            VehiclesFavoritesController = new VehiclesFavorites.VehiclesFavoritesController();
            SettingsController = new Settings.SettingsController();

            // Only the vehicles controller is given this controller as its Parent, and that
            // happens before its Initialize call.
            VehiclesController.Parent = this;
            VehiclesController.Initialize();
            ScannerHistoryController.Initialize();
            VehiclesFavoritesController.Initialize();
            SettingsController.Initialize();
        }
    }
}
