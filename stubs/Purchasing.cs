// Stand-in for the app store behind Unity IAP (UnityEngine.Purchasing), a billing service that is
// not rebuilt: only the members that the game's purchaser calls. Its catalogue holds each product's
// price; every purchase is answered as not paid, unless a test's own call sets paid.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        NonConsumable
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> productIds = new List<string>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // The product type is dropped here, whereas Unity IAP keeps it in the product's
            // definition.
            productIds.Add(id);
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id;
    }

    public class ProductMetadata
    {
        public decimal localizedPrice;
    }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id)
        {
            return all.FirstOrDefault(product => product.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    /// <summary>The store: it answers initialization at once with the catalogue's prices of the
    /// registered products, and answers each purchase at once.</summary>
    public static class UnityPurchasing
    {
        static readonly Dictionary<string, decimal> catalogue = new Dictionary<string, decimal>
        {
            ["doubleCoins"] = 2.99m, ["unlimitedShields"] = 1.99m, ["unlimitedVisions"] = 1.99m, ["unlimitedWealth"] = 1.99m,
        };
        internal static bool paid;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store { listener = listener };
            foreach (string id in builder.productIds.Where(catalogue.ContainsKey))
            {
                store.products.all.Add(new Product { definition = new ProductDefinition { id = id }, metadata = new ProductMetadata { localizedPrice = catalogue[id] } });
            }
            // The extensions argument is null here, whereas Unity IAP passes a working extension
            // provider.
            listener.OnInitialized(store, null);
        }

        internal static void Reset()
        {
            paid = false;
        }

        class Store : IStoreController
        {
            internal IStoreListener listener;
            public ProductCollection products { get; } = new ProductCollection();

            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                if (paid)
                {
                    // The returned PurchaseProcessingResult is ignored here, whereas Unity IAP
                    // keeps a purchase answered Pending until it is confirmed.
                    listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                }
                else
                {
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
            }
        }
    }
}
