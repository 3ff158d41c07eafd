/*
 * Grants in-game unlocks for store products and reports the outcome of a restore on Apple
 * platforms. Fulfill turns each recognised product id into saved preference flags and store UI
 * updates, and sets validPurchase. RestoreTransactions asks the Apple extension to replay past
 * purchases. Its callback starts ValidatePurchase, which waits two seconds and then opens the
 * success or failure restore panel depending on whether validPurchase is true at that moment.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public class PurchaserIAPComp : MonoBehaviour
{
    /// <summary>
    /// Product identifiers. The case labels in Fulfill repeat these same literal strings, so
    /// changing an id here also requires changing the matching case.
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
    /// Set true by every recognised product in Fulfill and read by ValidatePurchase. Nothing in
    /// this class sets it back to false, so once true it stays true for the component's lifetime.
    /// </summary>
    bool validPurchase;

    /// <summary>
    /// Grants the unlock for one product. A null product, or an id that matches no case, does
    /// nothing and leaves validPurchase as it was.
    /// </summary>
    public void Fulfill(Product product)
    {
        if (product != null) {
            // Switch on string uses an ordinal match on the definition id. Each single-skin case
            // sets its own preference key to 1, refreshes the store buttons and closes the buy
            // panel.
            switch (product.definition.id)
            {
                case "playstationskin":
                    Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", product.definition.id));

                    Preferences.instance.SetInt(Preferences.instance.PLAYSTATION_SKIN, 1);
                    StoreController.instance.SetButton();
                    StoreController.instance.CloseBuyPanel();

                    validPurchase = true;
                    break;
                case "xboxoneskin":
                    Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", product.definition.id));

                    Preferences.instance.SetInt(Preferences.instance.XBOXONE_SKIN, 1);
                    StoreController.instance.SetButton();
                    StoreController.instance.CloseBuyPanel();

                    validPurchase = true;
                    break;
                case "xbox360skin":
                    Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", product.definition.id));

                    Preferences.instance.SetInt(Preferences.instance.XBOX360_SKIN, 1);
                    StoreController.instance.SetButton();
                    StoreController.instance.CloseBuyPanel();

                    validPurchase = true;
                    break;
                case "wiiuskin":
                    Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", product.definition.id));

                    Preferences.instance.SetInt(Preferences.instance.WIIU_SKIN, 1);
                    StoreController.instance.SetButton();
                    StoreController.instance.CloseBuyPanel();

                    validPurchase = true;
                    break;
                case "switchskin":
                    Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", product.definition.id));

                    Preferences.instance.SetInt(Preferences.instance.SWITCH_SKIN, 1);
                    StoreController.instance.SetButton();
                    StoreController.instance.CloseBuyPanel();

                    validPurchase = true;
                    break;
                case "psvitaskin":
                    Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", product.definition.id));

                    Preferences.instance.SetInt(Preferences.instance.PSVITA_SKIN, 1);
                    StoreController.instance.SetButton();
                    StoreController.instance.CloseBuyPanel();

                    validPurchase = true;
                    break;

                case "ouyaskin":
                    Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", product.definition.id));

                    Preferences.instance.SetInt(Preferences.instance.OUYA_SKIN, 1);
                    StoreController.instance.SetButton();
                    StoreController.instance.CloseBuyPanel();

                    validPurchase = true;
                    break;
                case "snesskin":
                    Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", product.definition.id));

                    Preferences.instance.SetInt(Preferences.instance.SNES_SKIN, 1);
                    StoreController.instance.SetButton();
                    StoreController.instance.CloseBuyPanel();

                    validPurchase = true;
                    break;
                case "steamskin":
                    Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", product.definition.id));

                    Preferences.instance.SetInt(Preferences.instance.STEAM_SKIN, 1);
                    StoreController.instance.SetButton();
                    StoreController.instance.CloseBuyPanel();

                    validPurchase = true;
                    break;

                // The bundle sets all nine single-skin keys rather than a key of its own, so any
                // later check of an individual skin sees it as owned.
                case "allskin":
                    Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", product.definition.id));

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
                    break;
                // Ad removal sets the NOADS key and removes the banner. It leaves the store
                // buttons and buy panel alone, unlike the skin cases.
                case "noadsgph":
                    Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", product.definition.id));

                    Preferences.instance.SetInt(Preferences.instance.NOADS, 1);
                    AdsController.instance.DestroyBanner();

                    validPurchase = true;
                    break;
            }
        }
    }

    public void RestoreTransactions()
    {
        // On any other platform the method returns without doing anything, so
        // OnTransactionsRestored never runs and no restore panel is shown.
        if (Application.platform == RuntimePlatform.OSXPlayer ||
            Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.tvOS)
        {
            // The extension provider comes from the codeless IAP listener's singleton, so that
            // listener must already be initialised before this is called.
            IAppleExtensions apple =
                CodelessIAPStoreListener.Instance.ExtensionProvider.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions(OnTransactionsRestored);
        }
    }

    /// <summary>
    /// The success value is only logged. Which panel opens depends on validPurchase instead.
    /// </summary>
    void OnTransactionsRestored(bool success)
    {
        Debug.Log("Transactions restored " + success.ToString());
        StartCoroutine(ValidatePurchase());
    }

    IEnumerator<WaitForSeconds> ValidatePurchase()
    {
        // The flag is read two seconds after the callback. Only a fulfilment that sets it within
        // that window makes the success panel open.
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
}
