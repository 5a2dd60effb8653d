/*
 * Binds a list of walkthrough steps to a RecyclerView, with one page per step. Each page comes
 * from walkthrough_step_layout and a WalkthroughStepViewHolder, which SetData fills with the step
 * at that position.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using lorbevik.Droid.Controllers.Walkthrough.Holders;
using core.Models;

namespace lorbevik.Droid.Controllers.Walkthrough.Adapters
{
    internal sealed class WalkthroughRecyclerViewAdapter : RecyclerView.Adapter
    {
        #region Properties

        private readonly Context context;
        /// <summary>
        /// Kept by reference, so ItemCount follows the caller's list.
        /// </summary>
        private List<WalkthroughStep> steps;

        #endregion

        #region Constructors

        public WalkthroughRecyclerViewAdapter(Context pContext, List<WalkthroughStep> pSteps)
        {
            context = pContext;
            steps = pSteps;
        }

        #endregion

        #region Methods

        public override int ItemCount => steps.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Only the step holder type is bound; any other holder is left unchanged.
            if (holder is WalkthroughStepViewHolder stepViewHolder)
            {
                stepViewHolder.SetData(steps[position]);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView adds the view to the parent itself.
            return new WalkthroughStepViewHolder(LayoutInflater.From(context).Inflate(Resource.Layout.walkthrough_step_layout, parent, false));
        }

        #endregion
    }
}
