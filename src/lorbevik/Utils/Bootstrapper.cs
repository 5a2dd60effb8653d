/*
 * Registers five JSON-to-model conversions with AutoMapper's static Mapper: brands, galleries,
 * fiches, the links between fiches and galleries, and references. Each conversion fills every
 * listed destination member through its own resolver type instead of matching by name, so those
 * resolvers decide how each field is read from the JSON object. The maps go into the process-wide
 * static configuration, so Automapper must run before any Mapper.Map call between these type
 * pairs.
 */
using System;
using AutoMapper;
using LorbeVik.Jsons;
using LorbeVik.Models;

namespace LorbeVik.Utils {
    /// <summary>
    /// Holds no fields, so an instance exists only to call Automapper, and the maps it builds
    /// outlive it inside the static Mapper.
    /// </summary>
    public class Bootstrapper {
        /// <summary>
        /// Only the members named in ForMember go through the given resolver, and any other
        /// destination member falls back to AutoMapper's usual matching by property name. Each
        /// resolver is given as a generic argument, so AutoMapper creates the resolver itself,
        /// which by default needs a parameterless constructor.
        /// </summary>
        public void Automapper()
        {
            // An exception thrown by any CreateMap call skips all the calls after it, and the
            // empty catch discards it, so the method returns normally. For example, if the Fiche
            // map throws, the FicheVues and Reference maps are never registered, and nothing tells
            // the caller.
            try
            {
                // Fiche.Brand
                Mapper.CreateMap<BrandJson, Brand>()
                    .ForMember(dest => dest.Id, opt => opt.ResolveUsing<BrandIdResolver>())
                    .ForMember(dest => dest.Name, opt => opt.ResolveUsing<BrandNameResolver>())
                    .ForMember(dest => dest.Active, opt => opt.ResolveUsing<BrandActiveResolver>())
                    .ForMember(dest => dest.DateCreation, opt => opt.ResolveUsing<BrandDateCreationResolver>())
                    .ForMember(dest => dest.DateUpdate, opt => opt.ResolveUsing<BrandDateUpdateResolver>());

                // Fiche.Gallery
                Mapper.CreateMap<GalleryJson, Gallery>()
                    .ForMember(dest => dest.Id, opt => opt.ResolveUsing<GalleryIdResolver>())
                    .ForMember(dest => dest.File, opt => opt.ResolveUsing<GalleryFileResolver>())
                    .ForMember(dest => dest.Active, opt => opt.ResolveUsing<GalleryActiveResolver>())
                    .ForMember(dest => dest.DateCreation, opt => opt.ResolveUsing<GalleryDateCreationResolver>())
                    .ForMember(dest => dest.DateUpdate, opt => opt.ResolveUsing<GalleryDateUpdateResolver>());

                // Fiche
                Mapper.CreateMap<FicheJson, Fiche>()
                    .ForMember(dest => dest.Id, opt => opt.ResolveUsing<FicheIdResolver>())
                    .ForMember(dest => dest.Name, opt => opt.ResolveUsing<FicheNameResolver>())
                    .ForMember(dest => dest.Detail1, opt => opt.ResolveUsing<FicheDetail1Resolver>())
                    .ForMember(dest => dest.Detail2, opt => opt.ResolveUsing<FicheDetail2Resolver>())
                    .ForMember(dest => dest.Modele, opt => opt.ResolveUsing<FicheModeleResolver>())
                    .ForMember(dest => dest.Year, opt => opt.ResolveUsing<FicheYearResolver>())
                    .ForMember(dest => dest.Active, opt => opt.ResolveUsing<FicheActiveResolver>())
                    .ForMember(dest => dest.DateCreation, opt => opt.ResolveUsing<FicheDateCreationResolver>())
                    .ForMember(dest => dest.DateUpdate, opt => opt.ResolveUsing<FicheDateUpdateResolver>())
                    .ForMember(dest => dest.BrandId, opt => opt.ResolveUsing<FicheBrandIdResolver>());

                // Fiche.Vues.Galleries
                Mapper.CreateMap<FicheVuesJson, FicheVues>()
                    .ForMember(dest => dest.Id, opt => opt.ResolveUsing<FicheVuesIdResolver>())
                    .ForMember(dest => dest.FicheId, opt => opt.ResolveUsing<FicheVuesFicheIdResolver>())
                    .ForMember(dest => dest.GalleryId, opt => opt.ResolveUsing<FicheVuesGalleryIdResolver>())
                    .ForMember(dest => dest.Active, opt => opt.ResolveUsing<FicheVuesActiveResolver>())
                    .ForMember(dest => dest.Order, opt => opt.ResolveUsing<FicheVuesOrderResolver>())
                    .ForMember(dest => dest.DateCreation, opt => opt.ResolveUsing<FicheVuesDateCreationResolver>())
                    .ForMember(dest => dest.DateUpdate, opt => opt.ResolveUsing<FicheVuesDateUpdateResolver>());

                // Fiche.References
                Mapper.CreateMap<ReferenceJson, Reference>()
                    .ForMember(dest => dest.Id, opt => opt.ResolveUsing<ReferenceIdResolver>())
                    .ForMember(dest => dest.FicheId, opt => opt.ResolveUsing<ReferenceFicheIdResolver>())
                    .ForMember(dest => dest.Name, opt => opt.ResolveUsing<ReferenceNameResolver>())
                    .ForMember(dest => dest.Active, opt => opt.ResolveUsing<ReferenceActiveResolver>())
                    .ForMember(dest => dest.DateCreation, opt => opt.ResolveUsing<ReferenceDateCreationResolver>())
                    .ForMember(dest => dest.DateUpdate, opt => opt.ResolveUsing<ReferenceDateUpdateResolver>());
            }
            catch (Exception)
            {
            }
        }
    }
}
