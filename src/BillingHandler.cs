/*
 * Applies store purchase callbacks to the player's profile. Buying a gold pack adds gold, plays a
 * sound and shows a popup. The full-game item sets the unlocked flag to 1 on purchase or restore
 * and back to 0 on refund. Other item ids are ignored.
 */
using System.Collections.Generic;
using UnityEngine;

public static class BillingHandler
{
	private static Dictionary<string, int> di;

	public static void OnItemPurchased(string itemId)
	{
		switch (itemId)
		{
			case BillingItems.SmallPack:
				AddPaidGold(100000);
				break;
			case BillingItems.BigPack:
				AddPaidGold(300000);
				break;
			case BillingItems.FullGame:
				UnlockGame();
				break;
		}
	}

	/// <summary>
	/// The same message is shown whatever the item id.
	/// </summary>
	public static void OnItemCanceled(string itemId)
	{
		MessagePopup.ShowInfo("Billing", "The purchase was canceled!");
	}

	public static void OnItemRefunded(string itemId)
	{
		if (itemId == BillingItems.FullGame)
		{
			GameSession.Instance.Profile.UnlockedGame.Value = 0;
		}
	}

	public static void OnItemRestore(string itemId)
	{
		if (itemId == BillingItems.FullGame)
		{
			GameSession.Instance.Profile.UnlockedGame.Value = 1;
		}
	}

	private static void AddPaidGold(int amount)
	{
		SoundManager.PlaySound("gold_buy");
		GameSession.Instance.Profile.TotalMoney.Value += amount;
		MessagePopup.ShowInfo("Congratulations!", string.Format("You got ^Cffff00ff{0} ^cffffgold", amount));
	}

	private static void UnlockGame()
	{
		SoundManager.PlaySound("update_buy");
		MessagePopup.ShowInfo("Congratulations!", "Full game is unlocked!\nThank you!");
		GameSession.Instance.Profile.UnlockedGame.Value = 1;
	}
}
