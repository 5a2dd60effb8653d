/*
 * A RecyclerView adapter that shows one WebpViewHolder per string in the list given to its
 * constructor and hands each string to SetData as a file name.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using lorbevik.Droid.Utils.Holders;
using Android.Content.Res;
using System.Runtime;
using System.Diagnostics.Contracts;

namespace lorbevik.Droid.Utils.Adapters
{
    class WebpRecyclerViewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The list is held by reference, not copied, and a null list counts as empty in ItemCount.
        /// </summary>
        List<string> elements;
        public WebpRecyclerViewAdapter(List<string> pElements)
        {
            elements = pElements;
        }
        public override int ItemCount
        {
            get
            {
                if (elements == null) return 0;
                return elements.Count;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            return new WebpViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.viewholder_imageviewer, parent, false));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Holders of any other type are left unbound.
            if (holder is WebpViewHolder viewHolder)
            {
                viewHolder.SetData(elements[position]);
            }
        }
    }
}
