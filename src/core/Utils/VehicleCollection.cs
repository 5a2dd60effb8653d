using System;
using System.Collections.Generic;
using System.Linq;
using core.Enums.Models;
using core.Models;

namespace core.Utils
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: V E H I C L E   C O L L E C T I O N : :  :   :    :     :
	// ──────────────────────────────────────────────────────────────────
	//

	// Custom Collection des Véhicule mappé en affichage A-Z
	internal class VehicleCollection : Dictionary<string, IEnumerable<Vehicle>>
	{
		#region Properties

		// Structure des véhicules dans son format initial
		private readonly List<Vehicle> vehiclesRaw;

		#endregion

		#region Methods

		// Construction de la VehicleCollection
		public VehicleCollection(IEnumerable<Vehicle> pVehiclesRaw)
		{
			// The input is copied to a list so later filters do not re-enumerate the caller's
			// sequence; a null input throws here before Map's null check is reached.
			this.vehiclesRaw = pVehiclesRaw.ToList();

			// Groups are keyed by the first letter of the upper-cased model, so "clio" and "Clio"
			// both fall under "C"; a model starting with a digit gets its own key.
			Map(this.vehiclesRaw);
		}

		// Récupération du Groupe à un index donné
		public string GroupAt(int pGroupIndex)
		{
			// Only the upper bound is checked; a negative index is passed on to ElementAt, which
			// throws.
			if (pGroupIndex >= Count)
				return null;

			// Group order is the dictionary's key order, which follows insertion order from Map
			// here, not alphabetical order.
			return Keys.ElementAt(pGroupIndex);
		}

		// Récupération du Nombre de véhicule par groupe à un index donné
		public int GetGroupCountAt(int pGroupIndex)
		{
			if (pGroupIndex >= Count)
				return 0;

			// Counting re-enumerates the group each call, since the values are grouping sequences
			// rather than lists.
			return this[GroupAt(pGroupIndex)].Count();
		}

		// Récupération du nombre d'élément dans la collection
		public int ElementsCount() => vehiclesRaw.Count();

		// Récupération les entêtes des index
		public virtual string[] GetIndexer()
		{
			List<string> indexer = new List<string>();

			// The index always lists all 26 letters, even ones with no group and none for keys
			// that are not letters.
			for (char letter = 'A'; letter <= 'Z'; letter++)
			{
				indexer.Add(letter.ToString());
			}

			return indexer.ToArray();
		}

		// Récupération d'un élément dans la court avec un index donné du groupe et index de l'élément
		public Vehicle GetElement(int pGroupIndex, int pChildIndex)
		{
			if (pGroupIndex >= Count)
				return null;

			IEnumerable<Vehicle> vehicles = this[GroupAt(pGroupIndex)];
			// A negative child index is not rejected here and makes ElementAt throw.
			if (pChildIndex >= vehicles.Count())
				return null;

			return vehicles.ElementAt(pChildIndex);
		}

		// Filtre la collection dans une nouvelle collection en fonction des entrées de l'utilisateur
		public IEnumerable<Vehicle> Filter(string pSearchedText)
		{
			// Split with no arguments splits on whitespace, so "Renault Clio" gives two terms that
			// must both match; repeated spaces yield empty terms, which match everything.
			IEnumerable<string> searches = pSearchedText.Split().Select(x => x.ToLower());
			// Each term is matched as a substring of "brand model" in lower case, so "ren cl"
			// matches Renault Clio; a BrandId missing from Brands throws when the result is
			// enumerated.
			return vehiclesRaw.Where(x => searches.All(y => ( PCL.storage.Brands[x.BrandId].Name.ToLower() + " " + x.Model.ToLower()).Contains(y)));
		}

		// Filtre la collection dans une nouvelle collection en fonction des entrées de l'utilisateur dans le SearchField avec différents filtres en options
		internal IEnumerable<Vehicle> Filter(string pSearchedText, List<EVehicleEnergy> pSelectedEnergies, int? pMinYear)
		{
			IEnumerable<string> searches = pSearchedText.Split().Select(x => x.ToLower());
			// The query is lazy: brands are looked up each time the result is enumerated, not when
			// Filter is called.
			var filtered = vehiclesRaw.Where(x => searches.All(y => (PCL.storage.Brands[x.BrandId].Name.ToLower() + " " + x.Model.ToLower()).Contains(y)));

			// A null or empty energy list means no energy filter, not "match nothing".
			if (pSelectedEnergies != null && pSelectedEnergies.Count() > 0)
				filtered = filtered.Where(x => pSelectedEnergies.Any(y => (int)y == x.Energy));

			// The year test is an exact match on MinYear, not a lower bound.
			if (pMinYear != null)
				filtered = filtered.Where(x => x.MinYear == pMinYear);

			return filtered;
		}

		#endregion

		#region Private Methods

		// Map de la VehicleCollection
		private void Map(List<Vehicle> pVehicleRaw)
		{
			// An empty or null list leaves the collection with no groups.
			if (pVehicleRaw != null && pVehicleRaw.Count > 0)
			{
				var groups = from v in pVehicleRaw
							 group v by v.Model.ToUpper().FirstOrDefault();

				foreach (var g in groups)
				{
					Add(g.Key.ToString(), g);
				}
			}
		}

		#endregion
	}
}
