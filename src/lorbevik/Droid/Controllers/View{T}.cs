/*
 * Typed base for views: Controller casts the stored controller to T, so a controller of another
 * type fails on access.
 */
using core.Controllers;
using core.Enums.Utils;
using core.Interfaces.Popups;
using core.Utils;
using Google.Android.Material.Snackbar;
using lorbevik.Droid.Interfaces;
using lorbevik.Droid.UIElements;
using Xamarin.Essentials;

namespace lorbevik.Droid.Controllers
{
    internal abstract class View<T> : View where T : Controller
    {
        internal T Controller => (T)(controller);
        protected View() { }
    }
}
