using System;
using AndroidX.RecyclerView.Widget;
using static AndroidX.RecyclerView.Widget.RecyclerView;
using System.Runtime;
using Android.Content.Res;
using System.Diagnostics.Contracts;

namespace lorbevik.Droid.Utils
{
    /// <summary>
    /// Reports the page index of a snapping RecyclerView, either on every scroll or only once
    /// scrolling stops.
    /// </summary>
    public class SnapScrollListener : OnScrollListener
    {
        /// <summary>
        /// Values for the Type argument: ON_SCROLL reports while scrolling, ON_SETTLED only when
        /// the list comes to rest.
        /// </summary>
        public static int ON_SCROLL = 0;
        public static int ON_SETTLED = 1;

        protected PagerSnapHelper Helper { get; private set; }
        protected int Type { get; private set; }
        protected bool NotifyOnceInitialized { get; private set; }
        /// <summary>
        /// Starts at -1 (no position), so the first position found, 0 included, is reported when
        /// pNotifyOnceInitialized is set.
        /// </summary>
        protected int CurrentPosition { get; private set; } = -1;

        protected Action<int> OnPositionChanged { get; private set; }

        /// <summary>
        /// Snap scroller
        /// </summary>
        /// <param name="pHelper">Helper pro snap</param>
        /// <param name="pType">On scroll nebo on settled bude nastavena pozice</param>
        /// <param name="pNotifyOnceInitialized">Zda se ma poslouchat hned pri inicializaci</param>
        /// <param name="pOnPositionChanged">Callback s pozici</param>
        public SnapScrollListener(PagerSnapHelper pHelper, int pType, bool pNotifyOnceInitialized, Action<int> pOnPositionChanged)
        {
            Helper = pHelper;
            Type = pType;
            NotifyOnceInitialized = pNotifyOnceInitialized;
            OnPositionChanged = pOnPositionChanged;
        }

        /// <inheritdoc cref="OnScrollListener.OnScrolled"/>
        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);
            // While no position is known, scrolling reports even in ON_SETTLED mode, so the first
            // position is found without waiting for a settle.
            if (Type == ON_SCROLL || HasItemPosition() == false)
            {
                Notify(GetPosition(recyclerView));
            }
        }

        /// <inheritdoc cref="OnScrollListener.OnScrollStateChanged"/>
        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            base.OnScrollStateChanged(recyclerView, newState);
            // In ON_SETTLED mode only the idle state reports, giving one call per completed swipe.
            if (Type == ON_SETTLED && newState == RecyclerView.ScrollStateIdle)
            {
                Notify(GetPosition(recyclerView));
            }
        }

        /// <summary>
        /// Pokud se zmeni pozice, tak se zavola listener
        /// </summary>
        /// <param name="pPosition"></param>
        private void Notify(int pPosition)
        {
            if (CurrentPosition != pPosition)
            {
                // A change away from -1 is reported only if pNotifyOnceInitialized was set; later
                // changes are always reported.
                if (NotifyOnceInitialized && HasItemPosition() == false)
                {
                    OnPositionChanged?.Invoke(pPosition);
                }
                else if (HasItemPosition())
                {
                    OnPositionChanged?.Invoke(pPosition);
                }
                // Updated even when no callback ran, so the same position is never reported twice
                // in a row.
                CurrentPosition = pPosition;
            }
        }

        /// <summary>
        /// Pomoci layoutu projde a nastavi novou pozici
        /// </summary>
        /// <param name="pRecyclerView">View s layoutem</param>
        /// <returns>Vraci aktualni pozici</returns>
        private int GetPosition(RecyclerView pRecyclerView)
        {
            var layout = pRecyclerView.GetLayoutManager();
            // -1 stands for "no position"; it is also returned when no snap view is found, for
            // example in an empty list.
            if (layout == null) return -1;

            var view = Helper.FindSnapView(layout);

            if (view == null) return -1;

            int position = layout.GetPosition(view);

            return position;
        }

        /// <summary>
        /// Zda se nastavila pozice
        /// </summary>
        /// <returns>Pokud je nastavena jakakoliv jina nez -1</returns>
        private bool HasItemPosition()
        {
            return CurrentPosition != -1;
        }
    }
}
