// Stand-in for the billing plug-in's payment manager: init connects to the stand-in store once and
// listens for purchase results; a paid pack is marked in its PurchasedN key, where purchaseMenu reads it.
using System;
using UnityEngine;

public static class GPaymnetManagerExample
{
	static readonly string[] packs = { "adspack", "levelspack", "trainspack", "coinspack" };
	static bool listening;

	public static void init()
	{
		if (listening) return;
		AndroidInAppPurchaseManager.Client.ActionProductPurchased += OnProductPurchased;
		listening = true;
	}

	static void OnProductPurchased(string sku, bool paid)
	{
		if (!paid) {
			Debug.Log("Purchase of " + sku + " not paid");
			return;
		}
		PlayerPrefs.SetInt("Purchased" + (Array.IndexOf(packs, sku) + 1), 1);
	}
}
