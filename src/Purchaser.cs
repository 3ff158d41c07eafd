using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.EventSystems;

/// <summary>
/// Listener for the Unity IAP store. It registers every product as non-consumable and grants a
/// product by writing its preference flag as 1. A restore reports its outcome after a fixed delay.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{

    /// <summary>
    /// Assigned in Start by the first Purchaser only; any later Purchaser leaves the first one in
    /// place.
    /// </summary>
    public static Purchaser instance;

    //Our store controller
    private static IStoreController m_StoreController;
    /// <summary>
    /// These references are static, so they outlive this component. A Purchaser created later finds
    /// m_StoreController set and does not initialize the store again.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// These ids must match the product ids set up in the store, and the ids compared in
    /// ProcessPurchase. PurchaserIAPComp repeats the same strings as case labels, so a changed id
    /// must be changed there too.
    /// </summary>
    public static string productNoAds = "noadsgph";
    public static string productPlaystationSkin = "playstationskin";
    public static string productXboxoneSkin = "xboxoneskin";
    public static string productXbox360Skin = "xbox360skin";
    public static string productWiiuSkin = "wiiuskin";
    public static string productSwitchSkin = "switchskin";
    public static string productPsvitaSkin = "psvitaskin";
    public static string productOuyaSkin = "ouyaskin";
    public static string productSnesSkin = "snesskin";
    public static string productSteamSkin = "steamskin";
    public static string productAllSkin = "allskin";

    /// <summary>
    /// Set by ProcessPurchase and read by ValidatePurchase two seconds after RestorePurchases
    /// starts.
    /// </summary>
    bool validPurchase;

    void Start()
    {
        // The instance is claimed before initialization starts, so other objects can reach it even
        // while the store is still connecting.
        MakeInstance();
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        //Adding the purchases to our list of possible purchases 
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Every product is NonConsumable, so the store keeps ownership and can restore it. allskin
        // is its own store product; it only unlocks the other skins through the flags set in
        // ProcessPurchase.
        builder.AddProduct(productPlaystationSkin, ProductType.NonConsumable);
        builder.AddProduct(productXboxoneSkin, ProductType.NonConsumable);
        builder.AddProduct(productXbox360Skin, ProductType.NonConsumable);
        builder.AddProduct(productWiiuSkin, ProductType.NonConsumable);
        builder.AddProduct(productSwitchSkin, ProductType.NonConsumable);
        builder.AddProduct(productPsvitaSkin, ProductType.NonConsumable);
        builder.AddProduct(productOuyaSkin, ProductType.NonConsumable);
        builder.AddProduct(productSnesSkin, ProductType.NonConsumable);
        builder.AddProduct(productSteamSkin, ProductType.NonConsumable);
        builder.AddProduct(productAllSkin, ProductType.NonConsumable);

        builder.AddProduct(productNoAds, ProductType.NonConsumable);

        // Initialization is asynchronous. Until OnInitialized runs, IsInitialized is false and
        // every buy call only logs.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuySkinPlaystation()
    {
        BuyProductID(productPlaystationSkin);
    }

    public void BuySkinXboxOne()
    {
        BuyProductID(productXboxoneSkin);
    }

    public void BuySkinXbox360()
    {
        BuyProductID(productXbox360Skin);
    }

    public void BuySkinWiiu()
    {
        BuyProductID(productWiiuSkin);
    }

    public void BuySkinSwitch()
    {
        BuyProductID(productSwitchSkin);
    }

    public void BuySkinPsVita()
    {
        BuyProductID(productPsvitaSkin);
    }

    public void BuySkinOuya()
    {
        BuyProductID(productOuyaSkin);
    }

    public void BuySkinSnes()
    {
        BuyProductID(productSnesSkin);
    }

    public void BuySkinSteam()
    {
        BuyProductID(productSteamSkin);
    }

    public void BuySkinAll()
    {
        BuyProductID(productAllSkin);
    }

    /// <summary>
    /// When NOADS is already 1, no store purchase starts and the no-ads panel opens instead, so the
    /// non-consumable is not bought twice.
    /// </summary>
    public void BuyNoAds()
    {
        if (Preferences.instance.GetInt(Preferences.instance.NOADS) == 1)
        {
            StoreController.instance.OpenNoAdsPurchase();
        }
        else
        {
            BuyProductID(productNoAds);
        }
    }

    /// <summary>
    /// All Buy methods go through here. Every failure path only writes a log, so the player sees
    /// nothing when the store is not ready or the id is unknown.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initialization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // Cleared first, so that only a ProcessPurchase call arriving within the next two seconds
        // turns the result into true.
        validPurchase = false;
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            // This return also skips ValidatePurchase, so neither restore panel opens when the
            // store is not initialized.
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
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
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }

        // Reached on Apple and non-Apple platforms alike. Where nothing is restored, the false
        // panel opens, unless a purchase happens to complete inside the wait.
        StartCoroutine(ValidatePurchase());
    }
    /// <summary>
    /// Restored products arrive one by one through ProcessPurchase, and nothing signals the last
    /// one. The result is whatever validPurchase holds after two seconds, so a restore that takes
    /// longer is reported as false.
    /// </summary>
    IEnumerator<WaitForSeconds> ValidatePurchase()
    {
        // WaitForSeconds runs on scaled time, so this wait does not end while Time.timeScale is 0.
        yield return new WaitForSeconds(2.0f);
        if (validPurchase)
        {
            StoreController.instance.OpenRestorePurchaseTrue();
        }
        else if (!validPurchase)
        {
            StoreController.instance.OpenRestorePurchaseFalse();
        }
    }

    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

    }


    /// <summary>
    /// Only logs. m_StoreController stays null, so the next Purchaser to run Start tries
    /// initializing again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Called for new purchases and once per restored product. Ids are compared case-sensitively.
    /// Each branch only sets flags to 1, so a product delivered twice is granted once. Complete is
    /// returned in every case, including unknown ids, and the store does not deliver that purchase
    /// again; the flags are already written before the return.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        if (string.Equals(args.purchasedProduct.definition.id, productPlaystationSkin, StringComparison.Ordinal))
        {

            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // Writing the flag first lets SetButton see the new ownership when it refreshes the
            // store buttons.
            Preferences.instance.SetInt(Preferences.instance.PLAYSTATION_SKIN, 1);
            StoreController.instance.SetButton();
            StoreController.instance.CloseBuyPanel();

            validPurchase = true;
        }

        else if (string.Equals(args.purchasedProduct.definition.id, productXboxoneSkin, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            Preferences.instance.SetInt(Preferences.instance.XBOXONE_SKIN, 1);
            StoreController.instance.SetButton();
            StoreController.instance.CloseBuyPanel();

            validPurchase = true;
        }
        else if (string.Equals(args.purchasedProduct.definition.id, productXbox360Skin, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            Preferences.instance.SetInt(Preferences.instance.XBOX360_SKIN, 1);
            StoreController.instance.SetButton();
            StoreController.instance.CloseBuyPanel();

            validPurchase = true;
        }
        else if (string.Equals(args.purchasedProduct.definition.id, productWiiuSkin, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            Preferences.instance.SetInt(Preferences.instance.WIIU_SKIN, 1);
            StoreController.instance.SetButton();
            StoreController.instance.CloseBuyPanel();

            validPurchase = true;
        }
        else if (string.Equals(args.purchasedProduct.definition.id, productSwitchSkin, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            Preferences.instance.SetInt(Preferences.instance.SWITCH_SKIN, 1);
            StoreController.instance.SetButton();
            StoreController.instance.CloseBuyPanel();

            validPurchase = true;
        }
        else if (string.Equals(args.purchasedProduct.definition.id, productPsvitaSkin, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            Preferences.instance.SetInt(Preferences.instance.PSVITA_SKIN, 1);
            StoreController.instance.SetButton();
            StoreController.instance.CloseBuyPanel();

            validPurchase = true;
        }
        else if (string.Equals(args.purchasedProduct.definition.id, productOuyaSkin, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            Preferences.instance.SetInt(Preferences.instance.OUYA_SKIN, 1);
            StoreController.instance.SetButton();
            StoreController.instance.CloseBuyPanel();

            validPurchase = true;
        }
        else if (string.Equals(args.purchasedProduct.definition.id, productSnesSkin, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            Preferences.instance.SetInt(Preferences.instance.SNES_SKIN, 1);
            StoreController.instance.SetButton();
            StoreController.instance.CloseBuyPanel();

            validPurchase = true;
        }
        else if (string.Equals(args.purchasedProduct.definition.id, productSteamSkin, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            Preferences.instance.SetInt(Preferences.instance.STEAM_SKIN, 1);
            StoreController.instance.SetButton();
            StoreController.instance.CloseBuyPanel();

            validPurchase = true;
        }
        else if (string.Equals(args.purchasedProduct.definition.id, productAllSkin, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // No separate flag is stored for allskin. Owning it is the same as owning each of the
            // nine skins one by one.
            Preferences.instance.SetInt(Preferences.instance.PLAYSTATION_SKIN, 1);
            Preferences.instance.SetInt(Preferences.instance.XBOXONE_SKIN, 1);
            Preferences.instance.SetInt(Preferences.instance.XBOX360_SKIN, 1);
            Preferences.instance.SetInt(Preferences.instance.WIIU_SKIN, 1);
            Preferences.instance.SetInt(Preferences.instance.SWITCH_SKIN, 1);
            Preferences.instance.SetInt(Preferences.instance.PSVITA_SKIN, 1);
            Preferences.instance.SetInt(Preferences.instance.OUYA_SKIN, 1);
            Preferences.instance.SetInt(Preferences.instance.SNES_SKIN, 1);
            Preferences.instance.SetInt(Preferences.instance.STEAM_SKIN, 1);
            StoreController.instance.SetButton();
            StoreController.instance.CloseBuyPanel();

            validPurchase = true;
        }
        else if (string.Equals(args.purchasedProduct.definition.id, productNoAds, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            Preferences.instance.SetInt(Preferences.instance.NOADS, 1);
            // The banner is removed at once. This branch does not call SetButton or CloseBuyPanel.
            AdsController.instance.DestroyBanner();

            validPurchase = true;
        }
        else
        {
            // An unknown id clears the flag. If it comes last in a restore, the restore reports
            // false even after other products were granted.
            validPurchase = false;
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, and when that save is delayed.     
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Logs the store-specific id, which can differ from the definition id used everywhere else.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    /// <summary>
    /// The first instance wins and later ones stay unregistered. Nothing here keeps the object
    /// alive across scene loads.
    /// </summary>
    void MakeInstance()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
}
