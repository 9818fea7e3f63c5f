/*
 * Translates product ids between the game's names and the store's names, using pairs added by
 * AddMapping. Lookups scan the list and return the first match, so a duplicate id resolves to the
 * earliest pair. An unknown id logs a warning and returns null.
 */
using System.Collections.Generic;

public class InAppsMapping
{
	private List<Product> _mappingList = new List<Product>();

	public void AddMapping(string productGameId, string productStoreId)
	{
		_mappingList.Add(new Product(productGameId,productStoreId));
	}

	public string ToStoreId(string productGameId)
	{
		foreach (var productEntry in _mappingList)
		{
			if (productEntry.GameId == productGameId) return productEntry.StoreId;
		}
		Log.Warning("Can't find product with game id: " + productGameId);
		return null;
	}

	public string ToGameId(string productStoreId)
	{
		foreach (var productEntry in _mappingList)
		{
			if (productEntry.StoreId == productStoreId) return productEntry.GameId;
		}
		Log.Warning("Can't find product with store id: " + productStoreId);
		return null;
	}

	private class Product
	{
		public readonly string GameId;
		public readonly string StoreId;

		public Product(string gameId, string storeId)
		{
			GameId = gameId;
			StoreId = storeId;
		}
	}
}
