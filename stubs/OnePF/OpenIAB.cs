// Stand-in for the OpenIAB billing plug-in (namespace OnePF). It answers unpaid: a purchase fails unless a
// test's own call sets TestPurchasesSucceed, and then it succeeds and is recorded. Only what the game calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_SKIP, VERIFY_ONLY_KNOWN }
	public enum SearchStrategy { INSTALLER, BEST_FIT, INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public int checkInventoryTimeoutMs, discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames, availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public class Purchase
	{
		public string Sku { get; internal set; }
		public override string ToString() { return "Purchase " + Sku; }
	}

	public class SkuDetails
	{
		public string Sku { get; internal set; }
		public string Price { get; internal set; }
	}

	public class Inventory
	{
		readonly List<Purchase> purchases;
		internal Inventory(List<Purchase> purchases) { this.purchases = purchases; }
		public bool HasPurchase(string sku) { return purchases.Any(p => p.Sku == sku); }
		public Purchase GetPurchase(string sku) { return purchases.FirstOrDefault(p => p.Sku == sku); }
		/// <summary>No store answers here, so no product has details or a price.</summary>
		public SkuDetails GetSkuDetails(string sku) { return null; }
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play", STORE_YANDEX = "com.yandex.store", STORE_SLIDEME = "com.slideme.sam.manager";
	}

	public static class OpenIABEventManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void BillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
		internal static void InventoryQueried(Inventory i) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(i); }
		internal static void Purchased(Purchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
		internal static void PurchaseFailed(int code, string message) { if (purchaseFailedEvent != null) purchaseFailedEvent(code, message); }
		internal static void Consumed(Purchase p) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(p); }
	}

	public static class OpenIAB
	{
		/// <summary>The one switch: only a test's own call sets it, and then purchases succeed.</summary>
		public static bool TestPurchasesSucceed;
		static readonly List<Purchase> purchases = new List<Purchase>();

		/// <summary>
		/// The mapping is ignored in this stub, unlike OpenIAB, which stores it for buying on that
		/// store.
		/// </summary>
		public static void mapSku(string sku, string storeName, string storeSku) { }
		/// <summary>
		/// Options are ignored here, and billing is reported supported at once, with no store
		/// connected.
		/// </summary>
		public static void init(Options options) { OpenIABEventManager.BillingSupported(); }
		public static void queryInventory() { queryInventory(new string[0]); }
		public static void queryInventory(string[] skus) { OpenIABEventManager.InventoryQueried(new Inventory(purchases.ToList())); }

		public static void purchaseProduct(string sku, string developerPayload)
		{
			if (!TestPurchasesSucceed)
			{
				OpenIABEventManager.PurchaseFailed(-1005, "Purchase not made: no store here");
				return;
			}
			Purchase purchase = new Purchase { Sku = sku };
			purchases.Add(purchase);
			OpenIABEventManager.Purchased(purchase);
		}

		public static void consumeProduct(Purchase purchase)
		{
			purchases.Remove(purchase);
			OpenIABEventManager.Consumed(purchase);
		}
	}
}
