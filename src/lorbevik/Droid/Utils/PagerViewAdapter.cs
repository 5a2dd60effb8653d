using System.Collections.Generic;
using System.Linq;
using lorbevik.Droid.Controllers;
using AndroidX.Fragment.App;
using core.Controllers;
using core.Interfaces.Controllers;

namespace lorbevik.Droid.Utils
{
    /// <summary>
    /// Serves a fixed list of pages to a ViewPager; each entry must be a Fragment or GetItem
    /// returns null for it.
    /// </summary>
    class PagerViewAdapter<T> : FragmentPagerAdapter where T : IView
    {
        /// <summary>
        /// Seznam stranek ktere tato adapter zobrazuje
        /// </summary>
        public List<IView> Views { get; private set; }

        /// <summary>
        /// Vytvori adapter stranek
        /// </summary>
        /// <param name="pFragmentManager"></param>
        public PagerViewAdapter(FragmentManager pFragmentManager) : base(pFragmentManager)
        {
            // Starts empty; pages are added by the Add methods, in the order they will be shown.
            Views = new List<IView>();
        }

        /// <summary>
        /// Prida element do adapteru
        /// </summary>
        /// <param name="pChildView">Posluchac ktery je vatahan jako stranka na instancovane aktivite</param>
        public virtual PagerViewAdapter<T> AddView(T pChildView)
        {
            // Returns the adapter itself so that several adds can be chained.
            Views.Add(pChildView);
            return this;
        }

        /// <summary>
        /// Prida elementy z kontroleru
        /// </summary>
        /// <param name="pChildControllers">Posluchaci ktery jsou vatahani jako stranka na instancovane aktivite</param>
        public virtual PagerViewAdapter<T> AddControllers(List<Controller> pChildControllers)
        {
            // Takes each controller's view in list order; a null list throws here.
            Views.AddRange(pChildControllers.Select(x => x.GetView()).ToList());
            return this;
        }

        /// <summary>
        /// Přidá elementy z views
        /// </summary>
        /// <param name="pChildViews"></param>
        /// <returns></returns>
        public virtual PagerViewAdapter<T> AddViews(List<IView> pChildViews)
        {
            Views.AddRange(pChildViews);
            return this;
        }

        /// <inheritdoc cref="FragmentPagerAdapter.GetItem"/>
        public override Fragment GetItem(int position)
        {
            // The cast gives null for an entry that is not a View fragment; an index outside
            // 0..Count-1 throws.
            return Views[position] as View;
        }

        /// <inheritdoc cref="FragmentPagerAdapter.Count"/>
        public override int Count
        {
            get
            {
                // The count follows the list, so pages added after the pager is set need the
                // adapter notified.
                return Views.Count;
            }
        }
    }
}
