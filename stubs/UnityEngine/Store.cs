// Stand-in for Unity's UnityEngine.Purchasing and UnityEngine.Advertisements, not Unity and no
// store or ad network. The store initializes with the products the builder lists (it knows no
// prices) and answers every purchase unpaid; only a test's own call to approvePurchases makes it
// approve. Ads initialize at once and every ad shown finishes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
	public interface IPurchasingModule { }
}

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public string storeSpecificId { get { return id; } }
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get { return ""; } }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public ProductMetadata metadata { get; } = new ProductMetadata();
		/// <summary>
		/// This is always true in the stub, while in Unity it reflects what the store reports for
		/// the product.
		/// </summary>
		public bool availableToPurchase { get { return true; } }
	}

	public class ProductCollection
	{
		public Product[] all { get; internal set; }
		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IAppleExtensions
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>();
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		/// <summary>Whether purchases are approved: false (unpaid) unless a test's own call sets it.</summary>
		public static bool approvePurchases;

		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<string> ids = new List<string>();

		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type) { ids.Add(id); return this; }
	}

	public static class UnityPurchasing
	{
		private class Store : IStoreController, IExtensionProvider
		{
			public IStoreListener listener;
			public ProductCollection products { get; set; }

			public void InitiatePurchase(Product product)
			{
				// The stub drops the ProcessPurchase result, so Pending does not hold the purchase
				// open. In Unity the store waits for ConfirmPendingPurchase in that case.
				if (StandardPurchasingModule.approvePurchases) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}

			public T GetExtension<T>() { return default(T); }
		}

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Store store = new Store { listener = listener };
			store.products = new ProductCollection { all = builder.ids.Select(id => new Product { definition = new ProductDefinition { id = id } }).ToArray() };
			// OnInitialized runs here before Initialize returns, while Unity calls it later, once
			// the store has answered.
			listener.OnInitialized(store, store);
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }
		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
		public static bool IsReady(string placementId) { return isInitialized; }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			// The callback runs here before Show returns, while Unity calls it when the ad closes.
			if (showOptions.resultCallback != null) showOptions.resultCallback(ShowResult.Finished);
		}
	}
}

namespace UnityEngine.Sprites
{
	/// <summary>Unity's sprite utilities; the game names the namespace and uses nothing from it.</summary>
	public static class DataUtility { }
}
