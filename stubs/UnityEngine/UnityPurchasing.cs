// Stand-in for Unity IAP (UnityEngine.Purchasing) as a billing service: initialising answers with the products added, a purchase answers unpaid; only a test's own call completes one.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable,
	}

	public enum InitializationFailureReason
	{
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined,
	}

	public enum PurchaseProcessingResult
	{
		Complete,
	}

	public interface IPurchasingModule
	{
	}

	public interface IStoreExtension
	{
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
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
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ProductDefinition
	{
		public string id { get; set; }
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; set; }
		public bool availableToPurchase { get; set; }
		public ProductMetadata metadata { get; set; }
	}

	public class ProductCollection
	{
		public List<Product> all = new List<Product>();

		public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; set; }
	}

	public class ConfigurationBuilder
	{
		internal List<ProductDefinition> products = new List<ProductDefinition>();

		/// <summary>
		/// Both module arguments are ignored, and every builder starts with no products.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			// The product type is dropped; only the id is kept, so consumable and non-consumable
			// products behave alike here.
			products.Add(new ProductDefinition { id = id });
			return this;
		}
	}

	public abstract class UnityPurchasing
	{
		static IStoreListener listener;
		static Store store;

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			UnityPurchasing.listener = listener;
			store = new Store();
			// Every product is on sale at a fixed "$0.99", where Unity takes each product's price
			// from the store.
			foreach (ProductDefinition d in builder.products)
				store.products.all.Add(new Product { definition = d, availableToPurchase = true, metadata = new ProductMetadata { localizedPriceString = "$0.99" } });
			// The listener is answered within this call; in Unity, initialisation reports back
			// later.
			listener.OnInitialized(store, store);
		}

		/// <summary>Test-only: the store reports a paid purchase of this product (its full id, or the part after the last '.').</summary>
		public static PurchaseProcessingResult CompletePurchaseForTest(string productId)
		{
			Product product = store.products.all.Find(p => p.definition.id == productId || p.definition.id.EndsWith("." + productId));
			return listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
		}

		class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			public ProductCollection products { get; } = new ProductCollection();
			public void InitiatePurchase(Product product) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); }
			public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }
			/// <summary>
			/// Restoring reports false at once, whatever was bought before.
			/// </summary>
			public void RestoreTransactions(Action<bool> callback) { callback(false); }
		}
	}
}
