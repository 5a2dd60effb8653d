/*
 * Defines the stored image record and the resolvers that copy its fields from a GalleryJson. File
 * is the only input to the two computed properties, which pass it to ImageDownloader on every
 * access and are not stored.
 */
using System;
using AutoMapper;
using LorbeVik.Jsons;
using LorbeVik.Utils;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;
using Xamarin.Forms;

namespace LorbeVik.Models
{
	public class Gallery : ObservableObject
	{
		public Gallery()
		{

		}
		[PrimaryKey]
		public int Id { get; set; }
		public String File { get; set; }
		public Boolean Active { get; set; }
		public DateTime DateCreation { get; set; }
		public DateTime DateUpdate { get; set; }
        /// <summary>
        /// Computed from File on each read; this class caches no result.
        /// </summary>
        [Ignore]
        public Image Image {
            get { return ImageDownloader.GetImage(this.File); }
        }
        /// <summary>
        /// Path form of the same File, collected by Fiche.ImagesPaths.
        /// </summary>
        [Ignore]
        public String ImagePath
        {
            get { return ImageDownloader.GetImagePath(this.File); }
        }
	}
	public class GalleryIdResolver : ValueResolver<GalleryJson, int>
	{
		protected override int ResolveCore(GalleryJson source)
		{
			return source.id;
		}
	}
    /// <summary>
    /// File is copied as it is, so the name in the payload is exactly what ImageDownloader
    /// receives.
    /// </summary>
    public class GalleryFileResolver : ValueResolver<GalleryJson, String>
    {
        protected override String ResolveCore(GalleryJson source)
        {
            return source.file;
        }
    }
    public class GalleryActiveResolver : ValueResolver<GalleryJson, Boolean>
	{
		protected override Boolean ResolveCore(GalleryJson source)
		{
			return source.active;
		}
	}
	public class GalleryDateCreationResolver : ValueResolver<GalleryJson, DateTime>
	{
		protected override DateTime ResolveCore(GalleryJson source)
		{
			return source.date_creation;
		}
	}
	public class GalleryDateUpdateResolver : ValueResolver<GalleryJson, DateTime>
	{
		protected override DateTime ResolveCore(GalleryJson source)
		{
			return source.date_update;
		}
	}
}
