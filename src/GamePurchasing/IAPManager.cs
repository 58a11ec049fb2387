using UnityEngine;
using UnityEngine.Purchasing;

namespace GamePurchasing
{
    /// <summary>
    /// The app store's products and purchases. Only what the main menu asks is here: a product is
    /// known once the store is open (_controller).
    /// </summary>
    public sealed class IAPManager : SingletonData<IAPManager>
    {
        private IStoreController _controller;

        /// <summary>
        /// Null until the store is open.
        /// </summary>
        public Product GetProduct(string id)
        {
            return _controller == null ? null : _controller.GetProduct(id);
        }

        public void PurchaseProduct(string productIdentifier)
        {
            if (_controller == null)
            {
                Debug.Log("IAPManager: the store is not open, " + productIdentifier + " not bought");
                return;
            }
            _controller.InitiatePurchase(productIdentifier);
        }
    }
}
