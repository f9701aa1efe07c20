/*
 * Handles in-app purchases through Unity IAP. Start registers one consumable, one non-consumable
 * and one subscription product, and initializes the store with this object as the listener. The
 * store controller and extension provider arrive later in OnInitialized and are kept in static
 * fields; purchase calls made before then only log a failure. ProcessPurchase acts only on the
 * non-consumable product, telling AdsControl to remove ads, and completes every purchase.
 */
using UnityEngine;
using UnityEngine.Purchasing;


public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so every Purchaser instance shares the controller, and IsInitialized stays true
    /// after the first success.
    /// </summary>
    static private IStoreController m_StoreController;          // The Unity Purchasing system.
    static private IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    public string kProductIDConsumable = "consumable";
    public string kProductIDNonConsumable = "rabbit_remove_ads";
    public string kProductIDSubscription = "subscription";
    private string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    static System.Action<bool> cv;

    void Start()
    {
        InitializePurchasing();
    }

    public void InitializePurchasing()
    {
        // This guard only catches a finished initialization, because the fields are set later in
        // OnInitialized.
        if (IsInitialized())
        {
            return;
        }
 
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(kProductIDConsumable, ProductType.Consumable);
        builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);
 
        // The subscription has separate store-specific IDs for Apple and Google Play, both mapped
        // to the common product ID.
        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs()
        {
            { kProductNameAppleSubscription, AppleAppStore.Name },
            { kProductNameGooglePlaySubscription, GooglePlay.Name },
        });
 
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

 
    public void BuyConsumable()
    {
        BuyProductID(kProductIDConsumable);
    }
 
 
    public void BuyNonConsumable()
    {
        if (m_StoreController == null)
        {
            // Initialization finishes asynchronously, so the BuyProductID call just below still
            // logs "Not initialized" on this first attempt.
            InitializePurchasing();
        }

        print("Buy");

        BuyProductID(kProductIDNonConsumable);
    }

    public void BuySubscription()
    {
        BuyProductID(kProductIDSubscription);
    }
 

    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);
 
            // The product must exist in the store catalog and be available for purchase; otherwise
            // only a log line results.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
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

        print("ReIAB");

        if (!IsInitialized())
        {
            return;
        }

 
        // Restore runs only on iPhone and macOS players; on any other platform the method does
        // nothing after the log.
        if (Application.platform == RuntimePlatform.IPhonePlayer || 
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            IAppleExtensions apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            // The callback result only reports whether the restore request finished. Restored
            // items are delivered through ProcessPurchase.
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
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
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    //執行購買動作
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The consumable and subscription branches are empty, so these purchases grant nothing
        // here but are still completed.
        if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable))
        {
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable))
        {
            print("購買了非消耗商品");
            //有購買
            AdsControl Ads_Control = FindObjectOfType<AdsControl>();
            // AdsControl is looked up at purchase time, and restored purchases also reach this
            // branch, so ad removal is applied again after a restore.
            Ads_Control.IAPRemoveAds();
        }
        else if (string.Equals(args.purchasedProduct.definition.id, kProductIDSubscription))
        {
        }
        // Complete tells the store the purchase is finished, so it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
