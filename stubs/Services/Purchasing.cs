// Stands in for the billing plugin (UnityEngine.Purchasing, Unity IAP): initialises with the products
// added to the builder, and every purchase answers unpaid (declined) unless a test has set
// UnityPurchasing.NextPurchasePaid. Answers come on the next engine frame, as a store's would.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined = 5 }
    public enum InitializationFailureReason { }

    public interface IPurchasingModule { }
    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product, string payload);
    }

    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class IDs : IEnumerable
    {
        readonly Dictionary<string, string> ids = new Dictionary<string, string>();
        public IDs() { }
        public void Add(string id, params string[] stores) { foreach (var s in stores) ids[s] = id; }
        IEnumerator IEnumerable.GetEnumerator() => ids.GetEnumerator();
    }

    public class ProductDefinition
    {
        public string id { get; }
        public string storeSpecificId { get; }
        internal ProductDefinition(string id) { this.id = id; storeSpecificId = id; }
        public override string ToString() => id;
    }

    public class Product
    {
        public ProductDefinition definition { get; }
        public bool availableToPurchase => true;
        /// <summary>
        /// Always null in this stub, unlike Unity IAP, where each product carries a ProductMetadata
        /// with its localized price, title and description.
        /// </summary>
        public object metadata => null;
        public string receipt { get; internal set; }
        public string transactionID { get; internal set; }
        public bool hasReceipt => receipt != null;
        internal Product(string id) { definition = new ProductDefinition(id); }
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.Find(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product p) { purchasedProduct = p; }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> ids = new List<string>();
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type) { if (!ids.Contains(id)) ids.Add(id); return this; }
        /// <summary>
        /// The store IDs are ignored in this stub, so storeSpecificId always equals the product id;
        /// Unity IAP takes it from the IDs entry for the current store.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs) => AddProduct(id, type);
    }

    public static class UnityPurchasing
    {
        /// <summary>Test-only: makes the next InitiatePurchase succeed with a receipt. Resets itself.</summary>
        public static bool NextPurchasePaid;
        static int transactions;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener);
            foreach (var id in builder.ids) store.products.all.Add(new Product(id));
            Later(() => listener.OnInitialized(store, store));
        }

        static void Later(Action a) => Stubs.NextFrame.Run(a);

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; } = new ProductCollection();
            public Store(IStoreListener listener) { this.listener = listener; }
            public T GetExtension<T>() where T : IStoreExtension => this is T t ? t : default;
            /// <summary>
            /// Reports success on the next frame without replaying any purchase, unlike Unity IAP,
            /// which passes restored transactions to ProcessPurchase first.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) => Later(() => callback?.Invoke(true));

            public void InitiatePurchase(Product product, string payload)
            {
                bool paid = NextPurchasePaid;
                NextPurchasePaid = false;
                if (!paid) { Later(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined)); return; }
                var bought = new Product(product.definition.id) { transactionID = "TEST-" + ++transactions };
                string inner = System.Text.Json.JsonSerializer.Serialize(new Dictionary<string, string> {
                    ["json"] = "{\"orderId\":\"" + bought.transactionID + "\",\"productId\":\"" + bought.definition.id + "\"}", ["signature"] = "" });
                bought.receipt = System.Text.Json.JsonSerializer.Serialize(new Dictionary<string, string> {
                    ["Store"] = GooglePlay.Name, ["TransactionID"] = bought.transactionID, ["Payload"] = inner });
                Later(() => listener.ProcessPurchase(new PurchaseEventArgs(bought)));
            }
        }
    }
}
