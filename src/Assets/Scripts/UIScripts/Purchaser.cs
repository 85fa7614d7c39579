/*
 * Sets up Unity IAP with one non-consumable no-ads product and one non-consumable product for each
 * skin unlocked with money, then buys, restores and fulfils them. The store controller and
 * extensions are static and set only in OnInitialized, so every buy or restore call checks them
 * first. ProcessPurchase matches the product id. The no-ads id turns ads off and reports the
 * purchase to AppsFlyerController. A skin's PayKey claims the skin, notifies SkinInfoScreen and
 * reports the purchase. Every purchase is confirmed to the store as Complete.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
public class Purchaser : Singletone<Purchaser>, IStoreListener
{
    public string noAdsKeyIos;
    public string noAdsKeyAndroid;
    public string noAdsKeyDesktop;

    public string noAdsCost;

    public string NoAdsKey
    {
        get
        {
            // Returns the Android key on every platform, and the same value is registered and
            // matched below.
            return noAdsKeyAndroid;
        }

    }

    /// <summary>
    /// Static, so a later Purchaser instance sees an existing store and Start skips initialization.
    /// </summary>
    static IStoreController m_StoreController;
    static IExtensionProvider m_StoreExtensionProvider;

    public List<Skin> Skins
    {
        get
        {
            return GameSettings.Data.customization.skins.objectsList;
        }
    }

    void Start()
    {
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add products to be purchased
        builder.AddProduct(NoAdsKey, ProductType.NonConsumable);

        for (int i = 0; i < Skins.Count; i++)
        {
            // Only money skins become store products, so buying another skin's key fails the
            // availability check.
            if (Skins[i].method == OpenMethod.Money)
                builder.AddProduct(Skins[i].PayKey, ProductType.NonConsumable);
        }

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Both are assigned together only in OnInitialized.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuySkin(string skinKey)
    {
        BuyProductID(skinKey);

    }

    public void BuyNoAds()
    {
        BuyProductID(NoAdsKey);
    }

    private void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            // WithID gives null for an id missing from the configuration, and that case is logged
            // instead of bought.
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The outcome arrives later in ProcessPurchase or OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // Restore runs only on iOS and macOS players; restored products come back through
        // ProcessPurchase.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Leaves the controller null, so later buys log "Not initialized" until
        // InitializePurchasing succeeds.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Exact ordinal match on the store product id.
        if (string.Equals(args.purchasedProduct.definition.id, NoAdsKey, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. NoAds: '{0}'", args.purchasedProduct.definition.id));
            CustomService.AdsController.NoADS = true;
            AppsFlyerController.Purchase(NoAdsKey, "NoAds", noAdsCost);

        }
        else
        {
            // The first money skin whose PayKey matches is claimed; an id that matches nothing
            // changes no state.
            for (int i = 0; i < Skins.Count; i++)
            {
                if (Skins[i].method == OpenMethod.Money)
                {
                    if (string.Equals(args.purchasedProduct.definition.id, Skins[i].PayKey, StringComparison.Ordinal))
                    {
                        Skins[i].ClaimReward(OpenMethod.Money);

                        GameSettings.UI.GetScreen<SkinInfoScreen>().TransactionComplete();
                        AppsFlyerController.Purchase(Skins[i].PayKey, "Skins", Skins[i].payCost);
                        break;
                    }
                }

            }
        }

        // Complete tells the store the purchase is delivered, even when no product matched.
        return PurchaseProcessingResult.Complete;

    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Only logs, so SkinInfoScreen gets no TransactionComplete on failure.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

    }

}
