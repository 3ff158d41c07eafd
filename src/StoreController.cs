/*
 * Opens and closes the store's panels and shows or hides the buy button of each skin. A panel
 * changes only when a caller asks. SetButton reads each skin's flag through Preferences.instance,
 * so Preferences needs an instance before SetButton runs. Preferences sets its instance in Awake,
 * and Awake runs before Start. The static instance here is set in Start to the first controller
 * that starts, and callers such as the tests reach the panels through it.
 */
using UnityEngine;

public class StoreController : MonoBehaviour
{
    public static StoreController instance;

    public GameObject buyPanel;
    public GameObject noAdsPanel;
    public GameObject restorePurchaseTruePanel;
    public GameObject restorePurchaseFalsePanel;

    // Buy buttons of the skins
    public GameObject playstationSkinButton;
    public GameObject xboxoneSkinButton;
    public GameObject xbox360SkinButton;
    public GameObject wiiuSkinButton;
    public GameObject switchSkinButton;
    public GameObject psvitaSkinButton;
    public GameObject ouyaSkinButton;
    public GameObject snesSkinButton;
    public GameObject steamSkinButton;

    void Start()
    {
        MakeInstance();
    }

    void MakeInstance()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void CloseBuyPanel()
    {
        buyPanel.SetActive(false);
    }

    public void OpenNoAdsPurchase()
    {
        noAdsPanel.SetActive(true);
    }

    public void OpenRestorePurchaseTrue()
    {
        restorePurchaseTruePanel.SetActive(true);
    }

    public void OpenRestorePurchaseFalse()
    {
        restorePurchaseFalsePanel.SetActive(true);
    }

    // Shows the buy button of each skin not bought yet
    public void SetButton()
    {
        // Any flag but 1 leaves the button showing. With SNES_SKIN at 1 and STEAM_SKIN never set,
        // snesSkinButton hides and steamSkinButton stays active.
        playstationSkinButton.SetActive(Preferences.instance.GetInt(Preferences.instance.PLAYSTATION_SKIN) != 1);
        xboxoneSkinButton.SetActive(Preferences.instance.GetInt(Preferences.instance.XBOXONE_SKIN) != 1);
        xbox360SkinButton.SetActive(Preferences.instance.GetInt(Preferences.instance.XBOX360_SKIN) != 1);
        wiiuSkinButton.SetActive(Preferences.instance.GetInt(Preferences.instance.WIIU_SKIN) != 1);
        switchSkinButton.SetActive(Preferences.instance.GetInt(Preferences.instance.SWITCH_SKIN) != 1);
        psvitaSkinButton.SetActive(Preferences.instance.GetInt(Preferences.instance.PSVITA_SKIN) != 1);
        ouyaSkinButton.SetActive(Preferences.instance.GetInt(Preferences.instance.OUYA_SKIN) != 1);
        snesSkinButton.SetActive(Preferences.instance.GetInt(Preferences.instance.SNES_SKIN) != 1);
        steamSkinButton.SetActive(Preferences.instance.GetInt(Preferences.instance.STEAM_SKIN) != 1);
    }
}
