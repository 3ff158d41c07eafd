// Stand-in for Unity IAP (UnityEngine.Purchasing), Unity's in-app purchasing, which no registry here
// serves. A billing service is not rebuilt: this store takes no payment and answers unpaid, declining
// every purchase with PaymentDeclined. Only a test's own call can set Store.paid (internal, open to the
// tests alone); then a purchase is recorded as owned and handed to ProcessPurchase.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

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

    public enum InitializationFailureReason
    {
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        internal List<Product> all = new List<Product>();

        // The product with this id, or null.
        public Product WithID(string id)
        {
            return all.FirstOrDefault(product => product.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>();
    }

    public interface IAppleExtensions
    {
        void RestoreTransactions(Action<bool> callback);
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
        internal ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public void AddProduct(string id, ProductType type)
        {
            products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id }, availableToPurchase = true });
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store.instance.listener = listener;
            Store.instance.products = builder.products;
            listener.OnInitialized(Store.instance, Store.instance);
        }
    }

    public class CodelessIAPStoreListener
    {
        public static CodelessIAPStoreListener Instance = new CodelessIAPStoreListener();

        public IExtensionProvider ExtensionProvider = Store.instance;
    }

    // The one store, with its Apple extension: the products and listener that Initialize was given,
    // and the products bought.
    class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        internal static Store instance = new Store();
        internal static bool paid;

        internal IStoreListener listener;
        HashSet<Product> owned = new HashSet<Product>();

        public ProductCollection products { get; internal set; } = new ProductCollection();

        public void InitiatePurchase(Product product)
        {
            if (!paid)
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            owned.Add(product);
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }

        public T GetExtension<T>()
        {
            return (T)(object)this;
        }

        // Hands each owned product to ProcessPurchase again, then calls back.
        public void RestoreTransactions(Action<bool> callback)
        {
            foreach (Product product in owned)
            {
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }
            callback(true);
        }
    }
}
