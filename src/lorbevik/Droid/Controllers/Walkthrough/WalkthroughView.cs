/*
 * Base of the walkthrough screen: a horizontal RecyclerView that pages one step at a time, above a
 * bar with two actions (Skip or Back on the left, Next or Start on the right). InflateView
 * inflates the subclass's Layout, finds the bar and list, attaches click handlers and the snap
 * listener, and then calls ManageView, which sets the action texts and the adapter. Page changes
 * reach Controller.OnStepChanged from both buttons and from the listener when a scroll settles.
 * The Controller's CurrentStepIndex and Steps decide what each button does.
 */
using System;
using Android.Widget;
using Android.Views;
using lorbevik.Droid.UIElements;
using core.Interfaces.Navigation;
using Android.Graphics.Drawables;
using lorbevik.Droid.Utils;
using core.Interfaces.Controllers.Walkthrough;
using AndroidX.RecyclerView.Widget;
using lorbevik.Droid.Controllers.Walkthrough.Adapters;
using lorbevik.Droid.Controllers.Walkthrough.Listeners;
using core.Models;
using core.Utils;

namespace lorbevik.Droid.Controllers.Walkthrough
{
    internal abstract class WalkthroughView : View<WalkthroughController>, IToolbarHidden, IWalkthroughView
    {
        #region Properties

        protected TextView FirstAction;
        protected TextView SecondAction;
        protected RelativeLayout ActionsView;

        protected WalkthroughRecyclerViewAdapter Adapter;
        protected SnapPagerScrollListener Listener;

        protected RecyclerView RecyclerView;
        protected SnapHelper Helper;

        /// <summary>
        /// Layout resource to inflate; each subclass supplies its own.
        /// </summary>
        protected abstract int Layout { get; }

        #endregion

        #region Constructors

        protected WalkthroughView()
        {
            RemoteDataRequired = false;
        }

        #endregion

        #region Methods

        protected override void InflateViewTheme()
        {
            base.InflateViewTheme();

            InflateActionsViewTheme();
            InflateRecyclerViewTheme();

            Content.SetBackgroundColor(PCL.theme.ViewBackgroundSecondary.ToColor());
            // The system navigation bar uses a darker shade of the action bar color.
            PCL.CurrentActivity.Window.SetNavigationBarColor(PCL.theme.BottomNavigationBarBackgroundPrimary.ToColor().Darker());
        }

        /// <summary>
        /// Content has to be inflated first because every FindViewById call below reads from it;
        /// ManageView runs before the base InflateView.
        /// </summary>
        protected override void InflateView(LayoutInflater inflater, ViewGroup container)
        {
            Content = inflater.Inflate(Layout, container, false);

            InflateActionsView();
            InflateRecyclerView();

            ManageView();

            base.InflateView(inflater, container);
        }

        protected override void ManageData()
        {
        }

        protected override void ManageView()
        {
            base.ManageView();
            ManageActionsView();
            ManageRecyclerView();
        }

        private void InflateActionsViewTheme()
        {
            var backgroundDrawable = new GradientDrawable();
            backgroundDrawable.SetColor(PCL.theme.BottomNavigationBarBackgroundPrimary.ToColor());
            // Radii are x/y pairs from top-left clockwise, so only the top two corners are rounded
            // by 15 dp.
            backgroundDrawable.SetCornerRadii(new float[] {
                15.ToDP(),
                15.ToDP(),
                15.ToDP(),
                15.ToDP(),
                0.ToDP(),
                0.ToDP(),
                0.ToDP(),
                0.ToDP(),
            });
            ActionsView.Background = backgroundDrawable;

            FirstAction.SetTextColor(PCL.theme.BottomNavigationBarTextPrimary.ToColor());
            SecondAction.SetTextColor(PCL.theme.BottomNavigationBarTextPrimary.ToColor());
        }

        private void InflateActionsView()
        {
            ActionsView = Content.FindViewById<RelativeLayout>(Resource.Id.walkthrough_bottom_navigation_view);
            FirstAction = Content.FindViewById<TextView>(Resource.Id.walkthrough_action_left_label);
            SecondAction = Content.FindViewById<TextView>(Resource.Id.walkthrough_action_right_label);

            // Removing before adding keeps a repeated inflate from attaching each handler twice.
            FirstAction.Click -= OnFirstActionClick;
            FirstAction.Click += OnFirstActionClick;
            SecondAction.Click -= OnSecondActionClick;
            SecondAction.Click += OnSecondActionClick;
        }

        /// <summary>
        /// With the defaults the texts are Skip and Next; pIsStart false gives Back and pIsEnd true
        /// gives Start.
        /// </summary>
        public void ManageActionsView(bool pIsStart = true, bool pIsEnd = false)
        {
            FirstAction.Text = pIsStart ? "WalkthroughSkip".Translate() : "WalkthroughBack".Translate();
            SecondAction.Text = pIsEnd ? "WalkthroughStart".Translate() : "WalkthroughNext".Translate();
        }

        /// <summary>
        /// On the first step this action is Skip and calls OnStart; otherwise it moves back one
        /// page, so from index 2 it scrolls to 1 and calls OnStepChanged(1). The scroll listener
        /// reports 1 again when the scroll settles, so the controller can get the same index twice.
        /// </summary>
        void OnFirstActionClick(object sender, EventArgs e)
        {
            if (Controller.CurrentStepIndex == 0)
                Controller.OnStart();
            else
            {
                int newPosition = Controller.CurrentStepIndex - 1;
                RecyclerView.SmoothScrollToPosition(newPosition);
                Controller.OnStepChanged(newPosition);
            }
        }

        /// <summary>
        /// On the last step this action is Start, so with 3 steps index 2 calls OnStart; otherwise
        /// it moves forward one page and tells the controller right away.
        /// </summary>
        void OnSecondActionClick(object sender, EventArgs e)
        {
            if (Controller.CurrentStepIndex == Controller.Steps.Count - 1)
                Controller.OnStart();
            else
            {
                int newPosition = Controller.CurrentStepIndex + 1;
                RecyclerView.SmoothScrollToPosition(newPosition);
                Controller.OnStepChanged(newPosition);
            }
        }

        private void InflateRecyclerViewTheme()
        {
            RecyclerView.SetBackgroundColor(PCL.theme.ViewBackgroundSecondary.ToColor());
        }

        private void InflateRecyclerView()
        {
            // Horizontal and not reversed, so step 0 is on the left.
            var linearManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);
            RecyclerView = Content.FindViewById<RecyclerView>(Resource.Id.recyclerview);
            RecyclerView.HasFixedSize = true;
            RecyclerView.SetLayoutManager(linearManager);
            // PagerSnapHelper settles on a single item after each fling, so the list pages like a
            // pager.
            Helper = new PagerSnapHelper();
            Helper.AttachToRecyclerView(RecyclerView);
            // Settled mode with notifyOnInit false: the starting page is recorded but not
            // reported, and later pages go to Controller.OnStepChanged once scrolling stops.
            Listener = new SnapPagerScrollListener(Helper, SnapPagerScrollListener.ON_SETTLED, false, Controller.OnStepChanged);
            RecyclerView.AddOnScrollListener(Listener);
        }

        private void ManageRecyclerView()
        {
            // The adapter is built once from Controller.Steps and set again on each ManageView
            // call.
            if (Adapter == null)
                Adapter = new WalkthroughRecyclerViewAdapter(Context, Controller.Steps);
            RecyclerView.SetAdapter(Adapter);
        }

        #endregion
    }
}
