/*
 * Defines the stored reference row owned by one Fiche, and the resolvers that copy its fields from
 * a ReferenceJson. A Fiche read with children lists in Fiche.References every Reference whose
 * FicheId equals its Id.
 */
using System;
using AutoMapper;
using LorbeVik.Jsons;
using LorbeVik.Utils;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;

namespace LorbeVik.Models
{
    public class Reference : ObservableObject
    {
        public Reference()
        {

        }
        /// <summary>
        /// Keyed by the payload id, so two records with the same id cannot both be stored under the
        /// primary key.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }
        public String Name { get; set; }
        public Boolean Active { get; set; }
        public DateTime DateCreation { get; set; }
        public DateTime DateUpdate { get; set; }
        /// <summary>
        /// Link back to the owning Fiche; this class has no navigation property to it.
        /// </summary>
        [ForeignKey(typeof(Fiche))]
        public int FicheId { get; set; }
    }
    public class ReferenceIdResolver : ValueResolver<ReferenceJson, int>
    {
        protected override int ResolveCore(ReferenceJson source)
        {
            return source.id;
        }
    }
    public class ReferenceNameResolver : ValueResolver<ReferenceJson, String>
    {
        protected override String ResolveCore(ReferenceJson source)
        {
            return source.name;
        }
    }
    public class ReferenceActiveResolver : ValueResolver<ReferenceJson, Boolean>
    {
        protected override Boolean ResolveCore(ReferenceJson source)
        {
            return source.active;
        }
    }
    public class ReferenceDateCreationResolver : ValueResolver<ReferenceJson, DateTime>
    {
        protected override DateTime ResolveCore(ReferenceJson source)
        {
            return source.date_creation;
        }
    }
    public class ReferenceDateUpdateResolver : ValueResolver<ReferenceJson, DateTime>
    {
        protected override DateTime ResolveCore(ReferenceJson source)
        {
            return source.date_update;
        }
    }
    /// <summary>
    /// Supplies FicheId from fiche_id unchanged; a value with no matching Fiche leaves this
    /// reference out of every Fiche.References.
    /// </summary>
    public class ReferenceFicheIdResolver : ValueResolver<ReferenceJson, int>
    {
        protected override int ResolveCore(ReferenceJson source)
        {
            return source.fiche_id;
        }
    }
}
