/*
 * Provides the base for centred popups built on an Android Dialog. The constructor stores the
 * context and popup data and then calls Build at once. Build therefore runs the subclass's
 * InflateView and InflateViewTheme before the subclass constructor body runs, and those hooks may
 * rely only on base state and on Layout. BuildPopup picks the concrete popup class from the
 * interface that the popup data implements.
 */
using System;

using Android.Content;
using Android.App;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.InputMethods;
using Android.Content.Res;

using Java.Lang;

using core.Interfaces.Popups;

using lorbevik.Droid.Utils;

namespace lorbevik.Droid.UIElements.UIPopup
{
    internal abstract class UIPopup : Dialog
    {
        protected View Content { get; set; }
        protected Context context { get; private set; }
        protected core.Interfaces.Popups.IPopup popup { get; private set; }
        protected abstract Int32 Layout { get; }
        
        public UIPopup(Context pContext, core.Interfaces.Popups.IPopup pPopup) : base(pContext)
        {
            this.context = pContext;
            this.popup = pPopup;
            this.Build();
        }

        public virtual void Build()
        {
            // Window features must be requested before SetContentView, so this step has to come
            // first.
            this.RequestWindowFeature(1);
            this.Window.ClearFlags(WindowManagerFlags.BlurBehind);
            // The transparent window background leaves only the layout's own container background
            // visible.
            this.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
            
            // The layout is inflated with the current activity's inflater, not with pContext.
            this.Content = ((Activity)Droid.PCL.CurrentActivity).LayoutInflater.Inflate(Layout, null);
            this.SetContentView(this.Content);

            // Views must be looked up before the theme step colours them.
            this.InflateView();
            this.InflateViewTheme();
        }

        public virtual void Reload()
        {
            
        }

        public abstract void InflateView();
        public abstract void InflateViewTheme();
        
        public static UIPopup BuildPopup(Context pContext, core.Interfaces.Popups.IPopup pPopup)
        {
            // Case order decides the class when the data implements more than one of these
            // interfaces. Data matching none of them, including null, falls to UIActionPopup,
            // whose hooks then leave the layout as inflated.
            switch (pPopup)
            {
                case IImageActionsPopup:
                    return new UIImageActionsPopup(pContext, pPopup);
                case IActionsPopup:
                    return new UIActionsPopup(pContext, pPopup);
                case IImageActionPopup:
                    return new UIImageActionPopup(pContext, pPopup);
                default:
                    return new UIActionPopup(pContext, pPopup);
            }
        }
    }
}
