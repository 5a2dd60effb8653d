/*
 * Defines the stored Fiche row, its links to a brand, references and gallery images, and the
 * resolvers that copy FicheJson fields into it. SQLite-Net Extensions fills References, Brand and
 * vues only when the row is read with children, because each relation is marked CascadeRead. The
 * [Ignore] properties are not stored; they are computed on each access from those loaded
 * relations.
 */
using AutoMapper;
using LorbeVik.Jsons;
using LorbeVik.Utils;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace LorbeVik.Models
{
    public class Fiche : ObservableObject
    {
        public Fiche()
        {

        }
        [PrimaryKey]
        public int Id { get; set; }
        /// <summary>
        /// Filled from the Reference rows whose FicheId equals this Id.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.CascadeRead)]
        public List<Reference> References { get; set; }
        public String Name { get; set; }
        public String Detail1 { get; set; }
        public String Detail2 { get; set; }
        public String Modele { get; set; }
        public String Year { get; set; }
        public Boolean Active { get; set; }
        /// <summary>
        /// Stored key of the owning Brand; the Brand object is loaded from it.
        /// </summary>
        [ForeignKey(typeof(Brand))]
        public int BrandId { get; set; }
        [ManyToOne(CascadeOperations = CascadeOperation.CascadeRead)]
        public Brand Brand { get; set; }
        public DateTime DateCreation { get; set; }
        public DateTime DateUpdate { get; set; }
        /// <summary>
        /// Many-to-many through FicheVues rows (FicheId, GalleryId); the list keeps the order it
        /// was loaded in and is not sorted by FicheVues.Order.
        /// </summary>
        [ManyToMany(typeof(FicheVues), CascadeOperations = CascadeOperation.CascadeRead)]
        public List<Gallery> vues { get; set; }
        /// <summary>
        /// Needs Brand loaded with a non-null Name, or a NullReferenceException is thrown. A brand
        /// named "Big Top" gives the key "Images.Brands.big_top.png"; only spaces become
        /// underscores.
        /// </summary>
        [Ignore]
        public ImageSource BrandIcon
        {
            get { return SharedResource.getFile("Images.Brands." + this.Brand.Name.ToLower().Replace(' ', '_') + ".png"); }
        }
        /// <summary>
        /// Builds a new list on every read, with one entry per loaded view in vues order; it throws
        /// if vues was not loaded.
        /// </summary>
        [Ignore]
        public List<Image> Images
        {
            get
            {
                List<Image> list = new List<Image>();
                foreach(var v in this.vues)
                {
                    list.Add(v.Image);
                }

                return list;
            }
        }
        /// <summary>
        /// Walks vues the same way as Images but collects each view's ImagePath instead, so vues
        /// must be loaded.
        /// </summary>
        [Ignore]
        public List<String> ImagesPaths
        {
            get
            {
                List<String> list = new List<String>();
                foreach (var v in this.vues)
                {
                    list.Add(v.ImagePath);
                }

                return list;
            }
        }
    }
    /// <summary>
    /// Each resolver returns one FicheJson field unchanged for the matching Fiche property.
    /// </summary>
    public class FicheIdResolver : ValueResolver<FicheJson, int>
    {
        protected override int ResolveCore(FicheJson source)
        {
            return source.id;
        }
    }
    public class FicheNameResolver : ValueResolver<FicheJson, String>
    {
        protected override String ResolveCore(FicheJson source)
        {
            return source.name;
        }
    }
    public class FicheDetail1Resolver : ValueResolver<FicheJson, String>
    {
        protected override String ResolveCore(FicheJson source)
        {
            return source.detail1;
        }
    }
    public class FicheDetail2Resolver : ValueResolver<FicheJson, String>
    {
        protected override String ResolveCore(FicheJson source)
        {
            return source.detail2;
        }
    }
    public class FicheModeleResolver : ValueResolver<FicheJson, String>
    {
        protected override String ResolveCore(FicheJson source)
        {
            return source.modele;
        }
    }
    public class FicheYearResolver : ValueResolver<FicheJson, String>
    {
        protected override String ResolveCore(FicheJson source)
        {
            return source.year;
        }
    }
    public class FicheActiveResolver : ValueResolver<FicheJson, Boolean>
    {
        protected override Boolean ResolveCore(FicheJson source)
        {
            return source.active;
        }
    }
    /// <summary>
    /// This resolver supplies only the key; it does not load a Brand.
    /// </summary>
    public class FicheBrandIdResolver : ValueResolver<FicheJson, int>
    {
        protected override int ResolveCore(FicheJson source)
        {
            return source.brand_id;
        }
    }
    public class FicheDateCreationResolver : ValueResolver<FicheJson, DateTime>
    {
        protected override DateTime ResolveCore(FicheJson source)
        {
            return source.date_creation;
        }
    }
    public class FicheDateUpdateResolver : ValueResolver<FicheJson, DateTime>
    {
        protected override DateTime ResolveCore(FicheJson source)
        {
            return source.date_update;
        }
    }
}
