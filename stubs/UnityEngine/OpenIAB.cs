// Stand-in for the OpenIAB billing plug-in (OnePF): no store is reached and nothing is ever paid.
// purchaseProduct answers unpaid with purchaseFailedEvent.
using System;
using System.Collections.Generic;

namespace OnePF {

	public class Options {
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
	}

	public class Purchase {
		public string Sku;
	}

	public static class OpenIAB_Android {
		public const string STORE_GOOGLE = "com.google.play";
	}

	public static class OpenIAB {
		public static void mapSku(string sku, string storeName, string storeSku) { Console.WriteLine("OpenIAB: mapSku " + sku + " -> " + storeName + " " + storeSku); }

		/// <summary>
		/// init only logs here and raises neither billingSupportedEvent nor
		/// billingNotSupportedEvent, whereas the plug-in answers init with one of them.
		/// </summary>
		public static void init(Options options) { Console.WriteLine("OpenIAB: init (" + options.storeKeys.Count + " store key)"); }

		public static void queryInventory(string[] skus) { Console.WriteLine("OpenIAB: queryInventory " + string.Join(", ", skus)); }

		public static void purchaseProduct(string sku, string developerPayload) {
			Console.WriteLine("OpenIAB: purchaseProduct " + sku + ": not paid");
			OpenIABEventManager.Failed(6, "not paid");
		}

		public static void consumeProduct(Purchase purchase) { Console.WriteLine("OpenIAB: consumeProduct " + purchase.Sku); }
	}

	public static class OpenIABEventManager {
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;
		public static event Action<string> transactionRestoredEvent;
		public static event Action restoreSucceededEvent;
		public static event Action<string> restoreFailedEvent;

		internal static void Failed(int code, string error) {
			if (purchaseFailedEvent != null) UnityEngine.Engine.Guard(() => purchaseFailedEvent(code, error));
		}
	}
}
