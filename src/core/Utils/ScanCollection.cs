using System;
using System.Collections.Generic;
using System.Linq;
using core.Models;

namespace core.Utils
{
	//
	// ──────────────────────────────────────────────────────────── I ──────
	//   :::::: S C A N   C O L L E C T I O N : :  :   :    :     :
	// ──────────────────────────────────────────────────────────────────
	//

	// Custom Collection des Scans mappé en affichage par Date d'ajout
	internal class ScanCollection : Dictionary<string, IEnumerable<Scan>>
	{
		#region Properties

		// Structure des scans dans son format initial
		private readonly List<Scan> scansRaw;

		#endregion

		#region Methods

		// Construction de la ScanCollection
		public ScanCollection(IEnumerable<Scan> pScansRaw)
		{
			// Copied once so ElementsCount and grouping work from the same snapshot.
			this.scansRaw = pScansRaw.ToList();

			Map(this.scansRaw);
		}

		// Récupération du Groupe à un index donné
		public string GroupAt(int pGroupIndex)
		{
			// Negative indexes are not checked and reach ElementAt, which throws.
			if (pGroupIndex >= Count)
				return null;

			return Keys.ElementAt(pGroupIndex);
		}

		// Récupération du Nombre de scans par groupe à un index donné
		public int GetGroupCountAt(int pGroupIndex)
		{
			if (pGroupIndex >= Count)
				return 0;

			return this[GroupAt(pGroupIndex)].Count();
		}

		// Récupération du nombre d'élément dans la collection
		public int ElementsCount() => scansRaw.Count();

		// Récupération d'un élément dans la court avec un index donné du groupe et index de l'élément
		public Scan GetElement(int pGroupIndex, int pChildIndex)
		{
			if (pGroupIndex >= Count)
				return null;

			IEnumerable<Scan> scans = this[GroupAt(pGroupIndex)];
			// A negative child index is not rejected and throws in ElementAt.
			if (pChildIndex >= scans.Count())
				return null;

			return scans.ElementAt(pChildIndex);
		}

		#endregion

		#region Private Methods

		// Map de la ScanCollection
		private void Map(List<Scan> pScansRaw)
		{
			if (pScansRaw != null && pScansRaw.Count > 0)
			{
				// Grouping by Date drops the time part, so all scans of one calendar day share a
				// group.
				var groups = from s in pScansRaw
							 group s by s.CreatedAt.Date;

				foreach (var g in groups)
				{
					// Two different dates that format to the same text would make Add throw on the
					// duplicate key.
					Add(g.Key.NiceDateFormat(), g);
				}
			}
		}

		#endregion
	}
}
