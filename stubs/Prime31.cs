// Stand-in for Prime31's Google billing plug-in (namespace Prime31). No store is reached: it answers unpaid,
// so every purchase fails and the inventory holds no purchase. Only a test's own call (internal, seen by tests/ alone)
// may make it pay or hold a purchase.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public override string ToString () { return productId; }
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public override string ToString () { return productId; }
	}

	public static class GoogleIAB
	{
		internal static bool paid;
		internal static List<GooglePurchase> purchases = new List<GooglePurchase> ();

		/// <summary>
		/// Empty here: the key is ignored and nothing connects, while the plug-in starts its
		/// billing service setup.
		/// </summary>
		public static void init (string publicKey)
		{
		}

		public static void queryInventory (string[] skus)
		{
			List<GoogleSkuInfo> info = new List<GoogleSkuInfo> ();
			foreach (string sku in skus)
				info.Add (new GoogleSkuInfo { productId = sku });
			// Raised at once inside the call with a copy of the held purchases, while the plug-in
			// answers later, once the store replies.
			GoogleIABManager.Raise (new List<GooglePurchase> (purchases), info);
		}

		public static void purchaseProduct (string sku, string developerPayload)
		{
			Debug.Log ("purchaseProduct " + sku + (paid ? ": paid" : ": unpaid, failed"));
			if (!paid) {
				GoogleIABManager.Raise ("unpaid", 0);
				return;
			}
			GooglePurchase purchase = new GooglePurchase { productId = sku };
			purchases.Add (purchase);
			GoogleIABManager.Raise (purchase);
		}
	}

	public static class GoogleIABManager
	{
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		internal static void Raise (GooglePurchase purchase) { purchaseSucceededEvent?.Invoke (purchase); }
		internal static void Raise (string error, int code) { purchaseFailedEvent?.Invoke (error, code); }
		internal static void Raise (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { queryInventorySucceededEvent?.Invoke (purchases, skus); }
		internal static void Reset ()
		{
			purchaseSucceededEvent = null;
			purchaseFailedEvent = null;
			queryInventorySucceededEvent = null;
			queryInventoryFailedEvent = null;
			GoogleIAB.paid = false;
			GoogleIAB.purchases.Clear ();
		}
	}

	public static class Utils
	{
		public static void logObject (object obj)
		{
			Debug.Log (string.Join (", ", (IEnumerable<object>)obj));
		}
	}
}
