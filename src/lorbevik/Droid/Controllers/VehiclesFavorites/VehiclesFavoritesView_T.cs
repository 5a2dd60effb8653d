namespace lorbevik.Droid.Controllers.VehiclesFavorites
{
    internal sealed class VehiclesFavoritesView_T : VehiclesFavoritesView
    {
        /// <summary>
        /// A raw layout id is used, and it must match the generated resource id.
        /// </summary>
        protected override int Layout => 2131427439;
    }
}
