// Stand-in for the billing plug-in's GoogleIAB: billing answers unpaid (purchases fail, nothing
// is owned, no prices are known). Only tests call SetPaidForTests(true), after which a purchase
// succeeds and the bought product can be consumed once.
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
	static bool paid;
	static List<string> owned = new List<string>();

	public static void SetPaidForTests(bool isPaid)
	{
		paid = isPaid;
		owned.Clear();
	}

	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB: billing started");
	}

	public static void queryInventory(string[] skus)
	{
		Debug.Log("GoogleIAB: query inventory of " + skus.Length + " products: none owned, no prices");
		GoogleIABManager.QueryInventorySucceeded(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB: purchase " + sku + (paid ? ": paid" : ": not paid"));
		if (!paid) {
			GoogleIABManager.PurchaseFailed("purchase of " + sku + " not paid", 1);
			return;
		}
		owned.Add(sku);
		GoogleIABManager.PurchaseSucceeded(new GooglePurchase { productId = sku });
	}

	public static void consumeProduct(string sku)
	{
		Debug.Log("GoogleIAB: consume " + sku);
		if (owned.Remove(sku))
			GoogleIABManager.ConsumeSucceeded(new GooglePurchase { productId = sku });
		else
			GoogleIABManager.ConsumeFailed(sku + " is not owned");
	}
}
