// Stand-in for AndroidX.AppCompat.App.AppCompatActivity and ActionBar (AndroidX binding); the action bar is inert.
using AndroidX.Fragment.App;

namespace AndroidX.AppCompat.App
{
    public partial class AppCompatActivity : FragmentActivity
    {
        public AppCompatActivity()
        {
        }

        public ActionBar SupportActionBar { get; private set; }

        /// <summary>The toolbar becomes the action bar; its Up button is the options item Android.Resource.Id.Home.</summary>
        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            SupportActionBar = toolbar == null ? null : new ToolbarActionBar(toolbar);
        }

        sealed class ToolbarActionBar : ActionBar
        {
            internal ToolbarActionBar(AndroidX.AppCompat.Widget.Toolbar pToolbar)
            {
                Toolbar = pToolbar;
            }

            internal AndroidX.AppCompat.Widget.Toolbar Toolbar { get; }
        }
    }

    public abstract partial class ActionBar : Java.Lang.Object
    {
        public virtual string Title { get; set; }
    }
}
