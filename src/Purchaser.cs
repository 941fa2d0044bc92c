/*
 * Handles in-app purchasing for a no-ads product, a subscription and a numbered set of characters,
 * and turns store callbacks into saved flags and UI changes. InitializePurchasing registers
 * products and starts asynchronous setup. The store then calls OnInitialized, which keeps the
 * controller references, syncs the subscription and no-ads flags from receipts, and may start the
 * game. Buy methods only start a purchase; the result comes later through ProcessPurchase or
 * OnPurchaseFailed, and both end in HideProgressPanel. Character purchases are passed to listeners
 * through BoughtEvent.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Analytics;
using Doozy.Engine;

public partial class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so the references outlive any one instance; Start skips setup once any instance has
    /// completed it.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    // Product identifiers for all products capable of being purchased
    // "convenience" general identifiers for use with Purchasing, and their store-specific identifier
    // counterparts for use with and outside of Unity Purchasing. Define store-specific identifiers
    // also on each platform's publisher dashboard (iTunes Connect, Google Play Developer Console, etc.)

    // General product identifiers for the consumable, non-consumable, and subscription products.
    // Use these handles in the code to reference which product to purchase. Also use these values
    // when defining the Product Identifiers on the store.

    static public string kProductIDNoAds = "com.prinorix.axeclimber.no.ad";
    static public string kProductIDSub = "com.prinorix.axeclimber.weekly.subscription";
    static public string kProductIDNoAdsBanner = "com.prinorix.axeclimber.no.ads.banner";

    /// <summary>
    /// Prefix for character products; InitializePurchasing appends 1 to 19, so BuyChar(7) requests
    /// the prefix followed by 7.
    /// </summary>
    static public string kProductIDChar = "com.prinorix.axeclimber.char";

    /// <summary>
    /// Raised with the full product id when a character is bought and with null when any purchase
    /// fails.
    /// </summary>
    public delegate void CharBought(string id);
    public event CharBought BoughtEvent;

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
        
        builder.AddProduct(kProductIDNoAds, ProductType.NonConsumable);
        builder.AddProduct(kProductIDSub, ProductType.Subscription);
        for (int i = 1; i < 20; i++) builder.AddProduct(kProductIDChar + i, ProductType.NonConsumable);

        // Setup is asynchronous: the store later calls OnInitialized or OnInitializeFailed on this
        // object.
        UnityPurchasing.Initialize(this, builder);
    }


    /// <summary>
    /// Both references are assigned together in OnInitialized, so either being null means setup has
    /// not finished.
    /// </summary>
    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuyNoAds()
    {
        BuyProductID(kProductIDNoAds);
    }

    public void BuySub()
    {
        BuyProductID(kProductIDSub);
    }

    public void BuyNoAdsBanner()
    {
        BuyProductID(kProductIDNoAdsBanner);
    }

    public void BuyChar(int charIndex)
    {
        BuyProductID(kProductIDChar + charIndex);
    }

    /// <summary>
    /// Returns the store's localized price text, or null before setup finishes or when the store
    /// does not know the id.
    /// </summary>
    public string GetProductCost(string productId)
    {
        if (IsInitialized() == false)
        {
            return null;
        }
        // Look up our Product reference with the product identifier.
        Product product = m_StoreController.products.WithID(productId);



        // If the look up found a product for this device's store ... 
        if (product != null)
        {
            return product.metadata.localizedPriceString;
        }

        return null;
    }


    /// <summary>
    /// Only starts the purchase; success arrives in ProcessPurchase and failure in
    /// OnPurchaseFailed. If the purchase cannot start, the progress panel is hidden at once.
    /// </summary>
    public void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized() == true)
        {
            // Look up our Product reference with the product identifier and purchase the corresponding product.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase == true)
            {
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise tidy up the app's UI.
            else
            {
                HideProgressPanel();
            }
        }
        else
        {
            // Store purchasing is not present, show an appropriate message to the user:
            HideProgressPanel();
        }
    }

    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");

            HideProgressPanel();
            return;
        }

        // Only Apple platforms restore; on any other platform the method just logs and returns.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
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

                HideProgressPanel();
            });
        }
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS "+ ObscuredPrefs.GetBool("sub"));

        // Purchasing has succeeded initializing. Collect our Purchasing references.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        Product product = m_StoreController.products.WithID(kProductIDSub);


        ObscuredPrefs.SetString("subPrice", product.metadata.localizedPriceString);


        // A saved sub flag with no receipt now means the subscription lapsed; wasSub records this
        // and is never cleared here, so the subscription offer does not appear on its own again.
        if (!product.hasReceipt && ObscuredPrefs.GetBool("sub"))
        {
            ObscuredPrefs.SetBool("wasSub", true);
        }
        Debug.Log("Product: " + product.metadata.localizedDescription+ "   HAs receipt? " + product.hasReceipt);
        // The receipt now decides the sub flag, overriding the saved value.
        ObscuredPrefs.SetBool("sub", product.hasReceipt);

        if (ObscuredPrefs.GetBool("sub"))
        {
            EnableSub();
        }
        else
        {
            // The offer appears only for users who never subscribed, while the loading screen is
            // still up and the config_sub flag is on.
            if (!ObscuredPrefs.GetBool("wasSub") && Camera.main.GetComponent<UIManager>().loadingScreen.activeSelf && ObscuredPrefs.GetBool("config_sub"))
            {
                Camera.main.GetComponent<UIManager>().ShowSubscriptionScreen(product.metadata.localizedPriceString);

            }
            // Without a subscription, characters 12 to 14 are locked again; EnableSub unlocks the
            // same three.
            CharacterPicker.DisableCharacter(14);
            CharacterPicker.DisableCharacter(13);
            CharacterPicker.DisableCharacter(12);

            product = m_StoreController.products.WithID(kProductIDNoAds);

            // No-ads is synced from its receipt only in this branch; with a subscription,
            // EnableSub has already set it.
            ObscuredPrefs.SetBool("noads", product.hasReceipt);
        }

        // The game starts here only if configuration has already loaded and the loading screen is
        // still showing.
        GlobalManager.loadedIAP = true;

        if (GlobalManager.loadedConfig && Camera.main.GetComponent<UIManager>().loadingScreen.activeSelf)
        {
            Camera.main.GetComponent<UIManager>().loadingScreen.SetActive(false);
            Camera.main.GetComponent<LevelManager>().StartGame();
        }

    }

    bool IsSubActive()
    {
        bool active = false;

       
        return active;
    }

    /// <summary>
    /// Grants every subscription perk in one place; it runs both at startup when a receipt exists
    /// and right after a subscription purchase, so the two paths give the same result.
    /// </summary>
    void EnableSub()
    {
        CharacterPicker.makeCharAvailable(12);
        CharacterPicker.makeCharAvailable(13);
        CharacterPicker.makeCharAvailable(14);

        ObscuredPrefs.SetBool("noads", true);
        ObscuredPrefs.SetBool("sub", true);
        Camera.main.GetComponent<UIManager>().panelSubscription.SetActive(false);
        Camera.main.GetComponent<LevelManager>().revives = 3;
        Camera.main.GetComponent<UIManager>().iconShield.SetActive(true);

        GlobalManager.HideBanner();
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);

        // Both loaded flags are set even though setup failed, so code waiting on them is not left
        // blocked; the game is not started from here.
        GlobalManager.loadedIAP = true;
        GlobalManager.loadedConfig = true;
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        // Or ... a non-consumable product has been purchased, or ...
        // Or ... a subscription product has been purchased by this user.
        Debug.Log("PurchaseProcessingResult.. ");
        Debug.Log("PurchaseProcessingResult..... " + args + "   "+args.purchasedProduct);

        // The panel is hidden before the product is examined, so it closes for every delivered
        // purchase, including restored and unrecognized ones.
        HideProgressPanel();

        // Ids are compared exactly and ordinally; both no-ads ids lead to the same result.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDNoAds, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, kProductIDNoAdsBanner, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchaseNoAds: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            ObscuredPrefs.SetBool("noads", true);

            Analytics.CustomEvent("NoAdsBought");

            // buyingNoAdsFromBanner only picks the event name; the event is sent only when
            // config_trackAmplitude is set.
            if (buyingNoAdsFromBanner)
            {
                if (ObscuredPrefs.GetBool("config_trackAmplitude"))
                {
                    Amplitude.Instance.logEvent("premium_banner_bought");
                }
            }
            else
            {
                if (ObscuredPrefs.GetBool("config_trackAmplitude"))
                {
                    Amplitude.Instance.logEvent("premium_bought");
                }
            }

            Camera.main.GetComponent<UIManager>().bannerNoAds.SetActive(false);

        }


        // or ... a subscription product has been purchased by this user.
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDSub, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchaseSubscription: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            EnableSub();

            
            Analytics.CustomEvent("SubBought");

            if (ObscuredPrefs.GetBool("config_trackAmplitude"))
            {
                Amplitude.Instance.logEvent("sub_bought");
            }
            Camera.main.GetComponent<UIManager>().progressPanel.SetActive(false);
        }

        //Active Characters
        else if (args.purchasedProduct.definition.id.Contains(kProductIDChar))
        {
            if (BoughtEvent != null)
            {
                BoughtEvent(args.purchasedProduct.definition.id);
            }
        }
        // Or ... an unknown product has been purchased by this user.
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }


        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, and when that save is delayed.
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        HideProgressPanel();

        if (BoughtEvent != null)
        {
            // Null tells listeners that a purchase failed, whatever product it was for.
            BoughtEvent(null);
        }

        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));



    }

    /// <summary>
    /// Runs after every purchase result: objToHide must be assigned, and OnPurchaseFinished is sent
    /// to the components on the main camera's object.
    /// </summary>
    private void HideProgressPanel()
    {
        Debug.Log("Hide Progress pan, "+objToHide);

        

        objToHide.SetActive(false);

        Camera.main.SendMessage("OnPurchaseFinished");
    }


    /// <summary>
    /// Does the same logging and panel hiding as the restore callback in RestorePurchases.
    /// </summary>
    private void ProcessRestore(bool result)
    {
        Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");

        HideProgressPanel();
    }

}

public partial class Purchaser
{
    /// <summary>
    /// Panel that HideProgressPanel hides after each purchase or restore result.
    /// </summary>
    public GameObject objToHide;
    /// <summary>
    /// Chooses between the banner and the regular event name when a no-ads purchase completes.
    /// </summary>
    public bool buyingNoAdsFromBanner;
}
