/*
 * Holds the raw records of one data payload, one class per record kind, as plain settable
 * properties. The resolvers in Models copy each field into the matching stored model, and the *_id
 * fields tie records across the lists.
 */
using System;
using System.Collections.Generic;

namespace LorbeVik.Jsons
{
    /// <summary>
    /// Root object grouping the five record lists.
    /// </summary>
    public class LorbevikDataJson
    {
        public List<BrandJson> brands { get; set; }
        public List<GalleryJson> galleries { get; set; }
        public List<FicheJson> fiches { get; set; }
        public List<FicheVuesJson> fichevues { get; set; }
        public List<ReferenceJson> references { get; set; }
    }
    /// <summary>
    /// fiche_id names the FicheJson this reference belongs to.
    /// </summary>
    public class ReferenceJson
    {
        public int id { get; set; }
        public string name { get; set; }
        public int fiche_id { get; set; }
        public bool active { get; set; }
        public DateTime date_creation { get; set; }
        public DateTime date_update { get; set; }
    }

    /// <summary>
    /// file is passed on unchanged to Gallery.File.
    /// </summary>
    public class GalleryJson
    {
        public int id { get; set; }
        public string file { get; set; }
        public bool active { get; set; }
        public DateTime date_creation { get; set; }
        public DateTime date_update { get; set; }
    }
    /// <summary>
    /// Join record linking a fiche to a gallery image; order gives its position among that fiche's
    /// views.
    /// </summary>
    public class FicheVuesJson
    {
        public int id { get; set; }
        public int fiche_id { get; set; }
        public int gallery_id { get; set; }
        public int order { get; set; }
        public bool active { get; set; }
        public DateTime date_creation { get; set; }
        public DateTime date_update { get; set; }
    }

    public class BrandJson
    {
        public int id { get; set; }
        public string name { get; set; }
        public bool active { get; set; }
        public DateTime date_creation { get; set; }
        public DateTime date_update { get; set; }
    }

    /// <summary>
    /// brand_id names the BrandJson of this fiche, and year is kept as text rather than a number.
    /// </summary>
    public class FicheJson
    {
        public int id { get; set; }
        public string name { get; set; }
        public string detail1 { get; set; }
        public string detail2 { get; set; }
        public string modele { get; set; }
        public string year { get; set; }
        public bool active { get; set; }
        public int brand_id { get; set; }
        public DateTime date_creation { get; set; }
        public DateTime date_update { get; set; }
    }
}
