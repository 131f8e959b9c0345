// A stand-in for the OpenIAB plug-in and its store, which keeps the owned purchases in memory.
// It answers unpaid: a purchase goes through only when a test's own call sets OpenIAB.paid.
using System;
using System.Collections.Generic;

namespace OpenIabPlugin
{
	public class Purchase
	{
		public string Sku;
	}

	public class Inventory
	{
		internal Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();

		public Purchase GetPurchase(string sku)
		{
			Purchase purchase;
			purchases.TryGetValue(sku, out purchase);
			return purchase;
		}
	}

	public static class OpenIABEventManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<Inventory> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<Purchase> purchaseSucceededEvent;
		public static Action<string> purchaseFailedEvent;
		public static Action<Purchase> consumePurchaseSucceededEvent;
		public static Action<string> consumePurchaseFailedEvent;
	}

	public static class OpenIAB
	{
		public const string STORE_GOOGLE = "com.google.play";
		public static bool paid;
		static Inventory owned = new Inventory();

		public static void init(Dictionary<string, string> storeKeys)
		{
			if (storeKeys.ContainsKey(STORE_GOOGLE))
				OpenIABEventManager.billingSupportedEvent?.Invoke();
			else
				OpenIABEventManager.billingNotSupportedEvent?.Invoke("no key for " + STORE_GOOGLE);
		}

		public static void queryInventory(string[] skus)
		{
			Inventory inventory = new Inventory();
			foreach (string sku in skus)
			{
				Purchase purchase = owned.GetPurchase(sku);
				if (purchase != null)
					inventory.purchases[sku] = purchase;
			}
			OpenIABEventManager.queryInventorySucceededEvent?.Invoke(inventory);
		}

		/// <summary>
		/// Unlike the real plug-in, which opens the store's purchase flow and reports later, this
		/// stub settles the purchase at once and raises its event during the call.
		/// </summary>
		public static void purchaseProduct(string sku, string payload)
		{
			if (!paid)
			{
				OpenIABEventManager.purchaseFailedEvent?.Invoke("unpaid: " + sku);
				return;
			}
			Purchase purchase = new Purchase { Sku = sku };
			owned.purchases[sku] = purchase;
			OpenIABEventManager.purchaseSucceededEvent?.Invoke(purchase);
		}

		public static void consumeProduct(Purchase purchase)
		{
			if (owned.purchases.Remove(purchase.Sku))
				OpenIABEventManager.consumePurchaseSucceededEvent?.Invoke(purchase);
			else
				OpenIABEventManager.consumePurchaseFailedEvent?.Invoke("not owned: " + purchase.Sku);
		}
	}
}
