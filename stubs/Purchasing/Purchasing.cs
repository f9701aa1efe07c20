// Stand-in for Unity IAP (UnityEngine.Purchasing). Not a store: it answers unpaid, always. Every
// purchase ends in OnPurchaseFailed and Apple's restore restores nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { PurchasingUnavailable }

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

    public interface IStoreExtension
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
    }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase = true;
    }

    public class ProductCollection
    {
        public List<Product> all = new List<Product>();

        public Product WithID(string _Id) { return all.FirstOrDefault(p => p.definition.id == _Id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> Ids = new Dictionary<string, string>();

        public void Add(string _Id, string _Store) { Ids[_Store] = _Id; }
        public IEnumerator GetEnumerator() { return Ids.GetEnumerator(); }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal ProductCollection Products = new ProductCollection();

        public static ConfigurationBuilder Instance(StandardPurchasingModule _Module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string _Id, ProductType _Type) { return AddProduct(_Id, _Type, null); }

        public ConfigurationBuilder AddProduct(string _Id, ProductType _Type, IDs _StoreIds)
        {
            // The store-specific id is always set to the product id, and the IDs argument is
            // ignored. In Unity IAP, each store's id comes from that IDs list.
            Products.all.Add(new Product { definition = new ProductDefinition { id = _Id, storeSpecificId = _Id } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener _Listener, ConfigurationBuilder _Builder)
        {
            var _Store = new UnpaidStore { Listener = _Listener, products = _Builder.Products };
            // OnInitialized is called at once, inside Initialize. Unity IAP answers later, without
            // blocking the call.
            _Listener.OnInitialized(_Store, _Store);
        }
    }

    /// <summary>The store as this machine has it: nothing is ever paid for.</summary>
    class UnpaidStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        internal IStoreListener Listener;
        public ProductCollection products { get; set; }

        public void InitiatePurchase(Product _Product)
        {
            Listener.OnPurchaseFailed(_Product, PurchaseFailureReason.PaymentDeclined);
        }

        public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

        public void RestoreTransactions(Action<bool> _Callback) { _Callback(true); }
    }
}
