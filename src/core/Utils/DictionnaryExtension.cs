using System.Collections.Generic;

namespace core.Utils
{
	// Surcharge de dictionnaire C#, avec ajout de méthode
	internal static class DictionnaryExtension
	{
		#region Methods

		// Récupération de la valeur correspondante à une clé dans un dictionaire si présente, defaultValue sinon
		internal static TValue GetElementOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default)
		{
			// Returns defaultValue when the key is absent, instead of the indexer's
			// KeyNotFoundException.
			return dictionary.TryGetValue(key, out TValue value) ? value : defaultValue;
		}

		#endregion
	}
}
