// Stand-in for the billing plug-in's GoogleIABManager: the billing events. Handlers left on
// destroyed objects (listeners never unsubscribe) are skipped.
using System;
using System.Collections.Generic;

public static class GoogleIABManager
{
#pragma warning disable CS0067 // billing support and inventory failure are never reported
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;
#pragma warning restore CS0067

	/// <summary>
	/// A static handler has a null Target, and so does a lambda that captures nothing; those, and
	/// handlers on objects that are not UnityEngine.Object, always run.
	/// </summary>
	static IEnumerable<T> Live<T>(T handlers) where T : Delegate
	{
		if (handlers != null)
			foreach (Delegate d in handlers.GetInvocationList())
				if (!(d.Target is UnityEngine.Object o) || o)
					yield return (T)d;
	}

	internal static void PurchaseSucceeded(GooglePurchase p)
	{
		foreach (var h in Live(purchaseSucceededEvent)) h(p);
	}

	internal static void PurchaseFailed(string error, int response)
	{
		foreach (var h in Live(purchaseFailedEvent)) h(error, response);
	}

	internal static void QueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		foreach (var h in Live(queryInventorySucceededEvent)) h(purchases, skus);
	}

	internal static void ConsumeSucceeded(GooglePurchase p)
	{
		foreach (var h in Live(consumePurchaseSucceededEvent)) h(p);
	}

	internal static void ConsumeFailed(string error)
	{
		foreach (var h in Live(consumePurchaseFailedEvent)) h(error);
	}
}
