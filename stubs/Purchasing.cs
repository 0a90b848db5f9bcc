// Stand-in for Unity IAP (UnityEngine.Purchasing) and the phone's billing service behind it: a
// store that is ready as soon as it is initialised and answers unpaid (every purchase fails with
// PaymentDeclined) unless the caller sets UnityPurchasing.Paga. A product's price is the text the
// host puts in UnityPurchasing.Precios under its id.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public interface IPurchasingModule { }
	public interface IExtensionProvider { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<string> ids = new List<string>();
		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type) { ids.Add(id); return this; }
	}

	public class ProductDefinition
	{
		public string id;
	}

	public class ProductMetadata
	{
		internal string id;
		public string localizedPriceString { get { return UnityPurchasing.Precios.TryGetValue(id, out string p) ? p : ""; } }
	}

	public class Product
	{
		public ProductDefinition definition;
		public ProductMetadata metadata;
	}

	public class ProductCollection
	{
		internal readonly List<Product> lista = new List<Product>();
		public Product WithID(string id) { return lista.Find(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(string productId);
	}

	public static class UnityPurchasing
	{
		/// <summary>The store's answer: false (the default) declines every purchase, true pays it.</summary>
		public static bool Paga;
		/// <summary>Localised price text per product id, as the host gives it.</summary>
		public static readonly Dictionary<string, string> Precios = new Dictionary<string, string>();

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Tienda tienda = new Tienda { oyente = listener };
			foreach (string id in builder.ids)
				tienda.products.lista.Add(new Product { definition = new ProductDefinition { id = id }, metadata = new ProductMetadata { id = id } });
			listener.OnInitialized(tienda, null);
		}

		class Tienda : IStoreController
		{
			internal IStoreListener oyente;
			public ProductCollection products { get; } = new ProductCollection();

			public void InitiatePurchase(string productId)
			{
				Product p = products.WithID(productId);
				if (Paga) oyente.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
				else oyente.OnPurchaseFailed(p, PurchaseFailureReason.PaymentDeclined);
			}
		}
	}
}
