/*
 * Lists the in-app item ids and whether each one is consumable. All builds a new dictionary keyed
 * by id on every call.
 */
using System.Collections.Generic;

public static class BillingItems
{
	public const string SmallPack = "small_pack";
	public const string BigPack = "big_pack";
	public const string FullGame = "fullgame";

	public static Dictionary<string, ItemInfo> All()
	{
		return new Dictionary<string, ItemInfo>
		       	{
		       		{ SmallPack, new ItemInfo(SmallPack, true)},
		       		{ BigPack, new ItemInfo(BigPack, true)},
		       		{ FullGame, new ItemInfo(FullGame, false)}
		       	};
	}

	public struct ItemInfo
	{
		public string Id;
		public bool Consumable;

		public ItemInfo(string id, bool consumable)
		{
			Id = id;
			Consumable = consumable;
		}
	};
}
