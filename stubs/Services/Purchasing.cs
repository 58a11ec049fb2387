// Stand-in for Unity IAP (UnityEngine.Purchasing): a store with the configured products that
// answers every purchase unpaid. Only a test's own call to SetPaidForTests makes it pay.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason { PurchasingUnavailable, ProductUnavailable, UserCancelled, PaymentDeclined }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; } = new ProductDefinition();
        public ProductMetadata metadata { get; } = new ProductMetadata();
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
        void ProcessPurchase(Product product);
    }

    public interface IStoreController
    {
        Product GetProduct(string id);
        void InitiatePurchase(string productId);
    }

    public static class UnityPurchasing
    {
        private static bool _paidForTests;

        /// <summary>Opens the store with the given product ids and their prices.</summary>
        public static void Initialize(IStoreListener listener, IDictionary<string, decimal> products)
        {
            // The listener is told at once, inside this call; Unity IAP initializes asynchronously
            // and may call OnInitializeFailed instead.
            listener.OnInitialized(new Store(listener, products));
        }

        /// <summary>For tests only: makes the next purchases pay.</summary>
        public static void SetPaidForTests(bool paid) => _paidForTests = paid;

        private class Store : IStoreController
        {
            private readonly IStoreListener _listener;
            private readonly Dictionary<string, Product> _products = new Dictionary<string, Product>();

            public Store(IStoreListener listener, IDictionary<string, decimal> products)
            {
                _listener = listener;
                foreach (var kv in products)
                {
                    var p = new Product();
                    p.definition.id = kv.Key;
                    // The price string is always dollars with two decimals in this stub, whereas
                    // Unity IAP gives the store's localized price.
                    p.metadata.localizedPriceString = "$" + kv.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                    _products[kv.Key] = p;
                }
            }

            public Product GetProduct(string id) => id != null && _products.TryGetValue(id, out Product p) ? p : null;

            public void InitiatePurchase(string productId)
            {
                Product product = GetProduct(productId);
                if (product == null)
                {
                    _listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                }
                else if (!_paidForTests)
                {
                    _listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                }
                else
                {
                    _listener.ProcessPurchase(product);
                }
            }
        }
    }
}
