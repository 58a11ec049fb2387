using System;
using System.Collections.Generic;
using System.Globalization;
using GameLib.NotificationCenter;
using UnityEngine;
using UnityEngine.Purchasing;

namespace GamePurchasing
{
    /// <summary>
    /// The app store's products and purchases. The store opens with the shop's products when this
    /// is first used; a product is known once it is open (_controller). A paid purchase grants its
    /// reward, then "BuyProductResultFollowup" tells the shop (UserInfo: the product's config); a
    /// refused one posts "PurchaseFailed" (Source: the product, UserInfo: the reason).
    /// </summary>
    public sealed class IAPManager : SingletonData<IAPManager>, IStoreListener
    {
        /// <summary>
        /// Where the player's feedback goes.
        /// </summary>
        public const string SupportMail = "support@example.com";

        private IStoreController _controller;

        protected override void OnInit()
        {
            Dictionary<string, decimal> products = new Dictionary<string, decimal>();
            foreach (ShopProductData data in DataHandler<ShopDataHandler>.Instance.shopProductDatas.Values)
            {
                products[data.config.ProductIdentifier] = decimal.Parse(data.config.Price, CultureInfo.InvariantCulture);
            }
            UnityPurchasing.Initialize(this, products);
        }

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

        /// <summary>
        /// Only Apple's store needs the player to ask for earlier purchases again; the others send
        /// them by themselves when the store opens.
        /// </summary>
        public bool NeedRestoreButton()
        {
            return Application.platform == RuntimePlatform.IPhonePlayer;
        }

        /// <summary>
        /// The store stand-in keeps no earlier purchases to send again: the callback only learns
        /// whether the store is open.
        /// </summary>
        public void RestorePurchasedProducts(Action<bool> callback)
        {
            callback(_controller != null);
        }

        /// <summary>
        /// Hands a mail to the support address to the device's mail app: the subject, and the body
        /// above the details. The button titles belong to the mail dialog of platforms that ask
        /// first; this one has none.
        /// </summary>
        public void SendMail(string subject, string body, string details, string okTitle, string cancelTitle, string defaultTitle)
        {
            Application.OpenURL(string.Format("mailto:{0}?subject={1}&body={2}", SupportMail,
                Uri.EscapeDataString(subject), Uri.EscapeDataString(body + "\n\n" + details)));
        }

        public void OnInitialized(IStoreController controller)
        {
            _controller = controller;
            NotificationCenter.Default.Post("PurchaseInitialized");
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            NotificationCenter.Default.Post("PurchaseFailed", product, reason);
        }

        public void ProcessPurchase(Product product)
        {
            foreach (ShopProductData data in DataHandler<ShopDataHandler>.Instance.shopProductDatas.Values)
            {
                if (data.config.ProductIdentifier == product.definition.id)
                {
                    EducationUI.EducationNode.Instance.mainData.claimShopProductReward(data.config);
                    NotificationCenter.Default.Post(ShopNotification.BuyProductResultFollowup, product, data.config);
                    return;
                }
            }
        }
    }
}
