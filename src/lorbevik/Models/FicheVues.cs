/*
 * Defines the join row that links one Fiche to one Gallery image, and the resolvers that copy its
 * fields from a FicheVuesJson. Fiche.vues uses these rows as its many-to-many intermediate table,
 * so one gallery can appear on several fiches and one fiche can show several galleries.
 */
using System;
using AutoMapper;
using LorbeVik.Jsons;
using LorbeVik.Utils;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;

namespace LorbeVik.Models
{
	public class FicheVues : ObservableObject
	{
		public FicheVues()
		{

		}
		[PrimaryKey]
		public int Id { get; set; }
        /// <summary>
        /// Both keys must match existing Fiche and Gallery ids for the image to appear in
        /// Fiche.vues.
        /// </summary>
        [ForeignKey(typeof(Fiche))]
        public int FicheId { get; set; }
        [ForeignKey(typeof(Gallery))]
        public int GalleryId { get; set; }
        /// <summary>
        /// Position of the image among the fiche's views; nothing in these models sorts by it.
        /// </summary>
        public int Order { get; set; }
		public Boolean Active { get; set; }
		public DateTime DateCreation { get; set; }
		public DateTime DateUpdate { get; set; }
	}
	public class FicheVuesIdResolver : ValueResolver<FicheVuesJson, int>
	{
		protected override int ResolveCore(FicheVuesJson source)
		{
			return source.id;
		}
	}
    public class FicheVuesFicheIdResolver : ValueResolver<FicheVuesJson, int>
    {
        protected override int ResolveCore(FicheVuesJson source)
        {
            return source.fiche_id;
        }
    }
    public class FicheVuesGalleryIdResolver : ValueResolver<FicheVuesJson, int>
    {
        protected override int ResolveCore(FicheVuesJson source)
        {
            return source.gallery_id;
        }
    }
    /// <summary>
    /// Copies the position as it is, with no range check, so gaps or duplicate positions pass
    /// through.
    /// </summary>
    public class FicheVuesOrderResolver : ValueResolver<FicheVuesJson, int>
    {
        protected override int ResolveCore(FicheVuesJson source)
        {
            return source.order;
        }
    }
    public class FicheVuesActiveResolver : ValueResolver<FicheVuesJson, Boolean>
	{
		protected override Boolean ResolveCore(FicheVuesJson source)
		{
			return source.active;
		}
	}
	public class FicheVuesDateCreationResolver : ValueResolver<FicheVuesJson, DateTime>
	{
		protected override DateTime ResolveCore(FicheVuesJson source)
		{
			return source.date_creation;
		}
	}
	public class FicheVuesDateUpdateResolver : ValueResolver<FicheVuesJson, DateTime>
	{
		protected override DateTime ResolveCore(FicheVuesJson source)
		{
			return source.date_update;
		}
	}
}
