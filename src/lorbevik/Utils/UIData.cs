/*
 * Holds the app's fiches in static shared state and builds case-insensitive indexes over them.
 * UpdateData replaces the fiche dictionary and rebuilds the indexes from reference name, model,
 * brand name and year to fiche ids. It must run before getFicheByQrcode or FilterFiches.
 * FilterFiches matches each criterion as a substring of the index keys, intersects the resulting
 * id sets and stores the matching fiches in filtered_fiches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using LorbeVik.Models;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using PCLStorage;
using System.Net.Http;
using AutoMapper;
using System.Runtime.CompilerServices;
using SQLite.Net;

namespace LorbeVik.Utils
{
    public static class UIData
	{
        /// <summary>
        /// Keyed by fiche id: the indexes store fiche.Id and are resolved back through this
        /// dictionary, so each key should equal its fiche's Id.
        /// </summary>
        public static Dictionary<int, Fiche> fiches;
        public static Dictionary<string, int> references;
        /// <summary>
        /// Each key maps to the ids of all fiches sharing that value; brands is keyed by Brand.Name
        /// and years by the Year string.
        /// </summary>
        public static Dictionary<string, List<int>> modeles;
        public static Dictionary<string, List<int>> brands;
        public static Dictionary<string, List<int>> years;

        // fiche filtrées
        public static List<Fiche> filtered_fiches;

        public static string brand_filter = "";
        public static string modele_filter = "";
        public static string year_filter = "";

        /// <summary>
        /// Takes the text after the first "?ref=" and resolves it through references and then
        /// fiches, so "...?ref=AB1" looks up "AB1" ignoring case. Any failure yields null,
        /// including a missing marker, an unknown reference, null input or indexes not yet built.
        /// </summary>
        public static Fiche getFicheByQrcode(string qrcode)
        {
            try
            {
                var parts = qrcode.Split(new string[] { "?ref=" }, StringSplitOptions.None);
                if (parts.Length > 1)
                {
                    return fiches[references[parts[1]]];
                }
            }
            catch(Exception)
            {
            }
            return null;
        }

        public static void UpdateData(Dictionary<int, Fiche> _fiches)
        {
            fiches = _fiches;

            references = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
            modeles = new Dictionary<string, List<int>>(StringComparer.InvariantCultureIgnoreCase);
            brands = new Dictionary<string, List<int>>(StringComparer.InvariantCultureIgnoreCase);
            years = new Dictionary<string, List<int>>(StringComparer.InvariantCultureIgnoreCase);

            // load references map
            foreach (var fiche in fiches.Values)
            {
                foreach (var reference in fiche.References)
                {
                    // Add throws on a reference name that is already present, compared ignoring
                    // case, which leaves the indexes partly built.
                    references.Add(reference.Name, fiche.Id);
                }

                // load modele map
                if (modeles.ContainsKey(fiche.Modele))
                {
                    modeles[fiche.Modele].Add(fiche.Id);
                }
                else
                {
                    List<int> tmp = new List<int>();
                    tmp.Add(fiche.Id);
                    modeles.Add(fiche.Modele, tmp);
                }

                // load brand map
                if (brands.ContainsKey(fiche.Brand.Name))
                {
                    brands[fiche.Brand.Name].Add(fiche.Id);
                }
                else
                {
                    List<int> tmp = new List<int>();
                    tmp.Add(fiche.Id);
                    brands.Add(fiche.Brand.Name, tmp);
                }

                // load year map
                if (years.ContainsKey(fiche.Year))
                {
                    years[fiche.Year].Add(fiche.Id);
                }
                else
                {
                    List<int> tmp = new List<int>();
                    tmp.Add(fiche.Id);
                    years.Add(fiche.Year, tmp);
                }
            }
        }

        public static bool Contains(
            this string source,
            string toCheck,
            StringComparison comp)
        {
            // An empty toCheck yields index 0, so it counts as a match.
            return source.IndexOf(toCheck, comp) >= 0;
        }

        /// <summary>
        /// A null or empty criterion keeps every key. Example: fiches 1 (2010) and 2 (2012), both
        /// of brand A, with year filter "12": brands give {1,2} and years give {2}, so the result
        /// is {2}.
        /// </summary>
        public static void FilterFiches(string _brand_filter, string _modele_filter, string _year_filter)
        {
            List<int> filter_brands = new List<int>();
            foreach(var brand in brands.Keys)
            {
                if(_brand_filter == null || _brand_filter == "" || brand.Contains(_brand_filter, StringComparison.OrdinalIgnoreCase))
                {
                    filter_brands.AddRange(brands[brand]);
                }
            }

            List<int> filter_modeles = new List<int>();
            foreach (var modele in modeles.Keys)
            {
                if (_modele_filter == null || _modele_filter == "" || modele.Contains(_modele_filter, StringComparison.OrdinalIgnoreCase))
                {
                    filter_modeles.AddRange(modeles[modele]);
                }
            }

            List<int> filter_years = new List<int>();
            foreach (var year in years.Keys)
            {
                if (_year_filter == null || _year_filter == "" || year.Contains(_year_filter, StringComparison.OrdinalIgnoreCase))
                {
                    filter_years.AddRange(years[year]);
                }
            }

            // Intersect also drops duplicate ids.
            var filter_keys = filter_brands.Intersect(filter_modeles).Intersect(filter_years).ToList();

            // The result order follows the enumeration of fiches, not of the filter keys.
            filtered_fiches = fiches.Where(x => filter_keys.Contains(x.Key)).ToDictionary(x => x.Key, x => x.Value).Values.ToList();
        }
    }
}
