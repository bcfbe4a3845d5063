using System;
using UnityEngine;
using UnityEngine.Purchasing;

namespace IAP
{
    /// <summary>
    /// Registers four products with Unity IAP, maps each generic id to per-store ids, and receives
    /// the store's callbacks.
    /// </summary>
    public class InAppManager : MonoBehaviour, IStoreListener  {
        /// <summary>
        /// These are static, so a later instance of this component sees the store as already
        /// initialized and skips initializing again.
        /// </summary>
        private static IStoreController m_StoreController;
        private static IExtensionProvider m_StoreExtensionProvider;

        public const string pBomb100 = "bomb_100";
        public const string pMobyDick20 = "moby_dick_20";
        public const string pKraken20 = "kraken_20";
        public const string pNoAds = "no_ads";

        // Appstore
        public const string pBomb100AppStore = "app_bomb_100";
        public const string pMobyDick20AppStore = "app_moby_dick_20";
        public const string pKraken20AppStore = "app_kraken_20";
        public const string pNoAdsAppStore = "app_no_ads";

        // GooglePlay
        public const string pBomb100GooglePlay = "gp_bomb_100";
        public const string pMobyDick20GooglePlay = "gp_moby_dick_20";
        public const string pKraken20GooglePlay = "gp_kraken_20";
        public const string pNoAdsGooglePlay = "gp_no_ads";
        

        private void Start () {
            if (m_StoreController == null) { InitializePurchasing(); }
        }

        public void InitializePurchasing() {
            if (IsInitialized()) { return;}

            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // The generic id is the one passed to BuyProductID and compared in ProcessPurchase.
            // The store-specific ids are what each store knows.
            builder.AddProduct(pBomb100, ProductType.Consumable, new IDs { { pBomb100AppStore, AppleAppStore.Name }, { pBomb100GooglePlay, GooglePlay.Name } });
            builder.AddProduct(pMobyDick20, ProductType.Consumable, new IDs { { pMobyDick20AppStore, AppleAppStore.Name }, { pMobyDick20GooglePlay, GooglePlay.Name } });
            builder.AddProduct(pKraken20, ProductType.Consumable, new IDs { { pKraken20AppStore, AppleAppStore.Name }, { pKraken20GooglePlay, GooglePlay.Name } });
            // A non-consumable stays owned in the store. It can be restored, which means
            // ProcessPurchase may be called for it again.
            builder.AddProduct(pNoAds, ProductType.NonConsumable, new IDs { { pNoAdsAppStore, AppleAppStore.Name }, { pNoAdsGooglePlay, GooglePlay.Name } });

            // Initialization is asynchronous. Until OnInitialized runs, IsInitialized is false and
            // BuyProductID only logs.
            UnityPurchasing.Initialize(this, builder);
        }

        private bool IsInitialized()
        {
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }

        public void BuyProductID(string productId) {
            // The click sound plays even when the purchase cannot start.
            AudioManager._AudioManager.onPlaySoundButtonsClickButtonMenu();
            try {
                if (IsInitialized()) {
                    Product product = m_StoreController.products.WithID(productId);

                    if (product != null && product.availableToPurchase) {
                        Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                        // The outcome arrives later through ProcessPurchase or OnPurchaseFailed,
                        // not here.
                        m_StoreController.InitiatePurchase(product);
                    } else   {
                        Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    }
                } else   {
                    Debug.Log("BuyProductID FAIL. Not initialized.");
                }
            } catch (Exception e) {
                Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
            }
        }

        // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. Apple currently requires explicit purchase restoration for IAP.
        public void RestorePurchases() {
            // If Purchasing has not yet been set up ...
            if (!IsInitialized()) {
                // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                return;
            }

            // If we are running on an Apple device ... 
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer) {
                // ... begin restoring purchases
                Debug.Log("RestorePurchases started ...");

                // Fetch the Apple store-specific subsystem.
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

                // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
                // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
                apple.RestoreTransactions((result) => {
                    // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                    // no purchases are available to be restored.
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                });
            } else {
                // We are not running on an Apple device. No work is necessary to restore purchases.
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            }
        }

        // IStoreListener
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
            Debug.Log("OnInitialized: Completed!");

            // These references are set only here, and they are what makes IsInitialized true.
            m_StoreController = controller;
            m_StoreExtensionProvider = extensions;
        }

        public void OnInitializeFailed(InitializationFailureReason error) {
            // On failure both references stay null. Buying stays unavailable until
            // InitializePurchasing is called again and succeeds.
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // Ids are compared ordinally, so they must match the generic constants exactly,
            // including case.
            if (String.Equals(args.purchasedProduct.definition.id, pBomb100, StringComparison.Ordinal)) { 
            }

            // ###################### Отключение рекламы
            else if (String.Equals(args.purchasedProduct.definition.id, pNoAds, StringComparison.Ordinal)) {
                // This branch can run again when purchases are restored, so saving the flag and
                // removing the banner must both tolerate repeats.
                classProcedures.SaveSafeNoAds();
                AdmobSet._AdmobSet.RemoveBanner();
            }

            else if (String.Equals(args.purchasedProduct.definition.id, pMobyDick20, StringComparison.Ordinal))
            {
            }

            else if (String.Equals(args.purchasedProduct.definition.id, pKraken20, StringComparison.Ordinal))
            {
            }


            // Complete tells Unity IAP the purchase is finished, so it is not delivered again on
            // the next launch.
            return PurchaseProcessingResult.Complete;
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
            // This logs the store-specific id, not the generic one used elsewhere.
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        }

        public void ViewGemsPurchaseComplete(int _iGems)
        {
        }
    }
}
