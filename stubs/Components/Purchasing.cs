// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that answers from the next frame, offers the configured products with stand-in prices and declines every purchase (nobody pays) unless a test grants it; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
    }

    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
        public ProductType type;
    }

    public class ProductMetadata
    {
        public string localizedPriceString, localizedTitle, localizedDescription, isoCurrencyCode = "USD";
        public decimal localizedPrice;
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        public bool availableToPurchase { get; internal set; } = true;
        public bool hasReceipt { get; internal set; }
        public string receipt { get; internal set; }
        internal Product(string id, ProductType type)
        {
            // Prices are fixed here: 4.99 for a subscription and 0.99 for anything else, shown as
            // a dollar string. Unity IAP fills the metadata from the store.
            var price = type == ProductType.Subscription ? 4.99m : 0.99m;
            definition = new ProductDefinition { id = id, storeSpecificId = id, type = type };
            metadata = new ProductMetadata { localizedPrice = price, localizedPriceString = "$" + price.ToString(System.Globalization.CultureInfo.InvariantCulture), localizedTitle = id, localizedDescription = "stand-in " + type + " " + id };
        }
        public override string ToString() => definition.id;
    }

    public class ProductCollection
    {
        internal readonly List<Product> list = new List<Product>();
        public Product[] all => list.ToArray();
        public Product WithID(string id) => list.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }
        public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
        public override string ToString() => "PurchaseEventArgs(" + purchasedProduct + ")";
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<(string id, ProductType type)> products = new List<(string, ProductType)>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type) { products.Add((id, type)); return this; }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) => StandInStore.Initialize(listener, builder);
    }

    // Stand-in only: the store side, which tests drive.
    public static class StandInStore
    {
        class Controller : IStoreController, IExtensionProvider, IAppleExtensions
        {
            public ProductCollection products { get; } = new ProductCollection();
            public void InitiatePurchase(string productId) => InitiatePurchase(Find(productId));
            public void InitiatePurchase(Product product)
            {
                Debug.Log("[IAP] purchase of " + product + " asked: declined, nobody pays");
                var l = listener;
                StandInLater.Run(() => l.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled));
            }
            public T GetExtension<T>() where T : IStoreExtension => this is T t ? t : default;
            /// <summary>
            /// Restore always reports false here, whereas Unity IAP passes true when the store's
            /// restore succeeds.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) { Debug.Log("[IAP] restore asked: nothing restored"); StandInLater.Run(() => callback(false)); }
            internal Product Find(string id)
            {
                var p = products.WithID(id);
                // An id that was never configured is added here as a Consumable, so a purchase of
                // it still reaches OnPurchaseFailed. Unity IAP does not add products at purchase
                // time.
                if (p == null) products.list.Add(p = new Product(id, ProductType.Consumable));
                return p;
            }
        }

        static IStoreListener listener;
        static Controller controller;
        static readonly Dictionary<string, string> grants = new Dictionary<string, string>();
        public static IStoreListener Listener => listener;
        public static bool Initialized => controller != null;

        internal static void Initialize(IStoreListener l, ConfigurationBuilder builder)
        {
            listener = l;
            var c = new Controller();
            foreach (var (id, type) in builder.products)
                if (c.products.WithID(id) == null) c.products.list.Add(new Product(id, type) { hasReceipt = grants.ContainsKey(id), receipt = grants.TryGetValue(id, out var r) ? r : null });
            Debug.Log("[IAP] Initialize: " + c.products.list.Count + " products");
            // OnInitialized is called here even when no products were configured. Unity IAP
            // reports OnInitializeFailed with NoProductsAvailable when none are available.
            StandInLater.Run(() => { if (listener != l) return; controller = c; l.OnInitialized(c, c); });
        }

        // The only way to get a product paid: marks it bought and, once the store is initialized, calls ProcessPurchase at once.
        // Before that, the product simply has its receipt when the store initializes (like a purchase made earlier).
        public static PurchaseProcessingResult? GrantPurchase(string productId, string receipt = "stand-in-receipt")
        {
            grants[productId] = receipt;
            if (controller == null || listener == null) return null;
            var p = controller.Find(productId);
            p.hasReceipt = true; p.receipt = receipt;
            return listener.ProcessPurchase(new PurchaseEventArgs(p));
        }

        public static void Reset() { listener = null; controller = null; grants.Clear(); StandInLater.Reset(); }
    }
}
