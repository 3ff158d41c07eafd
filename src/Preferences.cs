/*
 * Holds the key names that the scripts share and reads and writes them through PlayerPrefs. The
 * first instance to wake becomes the static instance, through which the other scripts reach both
 * the keys and the storage.
 */
using UnityEngine;

public class Preferences : MonoBehaviour
{
    public static Preferences instance;

    public string NOADS = "NOADS";
    public string PLAYSTATION_SKIN = "PLAYSTATION_SKIN";
    public string XBOXONE_SKIN = "XBOXONE_SKIN";
    public string XBOX360_SKIN = "XBOX360_SKIN";
    public string WIIU_SKIN = "WIIU_SKIN";
    public string SWITCH_SKIN = "SWITCH_SKIN";
    public string PSVITA_SKIN = "PSVITA_SKIN";
    public string OUYA_SKIN = "OUYA_SKIN";
    public string SNES_SKIN = "SNES_SKIN";
    public string STEAM_SKIN = "STEAM_SKIN";
    public string SCORE = "SCORE";
    public string TOTAL_SCORE = "TOTAL_SCORE";
    public string ACTIVE_SKIN = "ACTIVE_SKIN";

    // In Awake, so that Skin and Score find the instance when their Start runs.
    void Awake()
    {
        MakeInstance();
    }

    void MakeInstance()
    {
        // Later copies run but leave the first instance in place.
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// A key never set reads as 0, which StoreController treats as not bought.
    /// </summary>
    public int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }
}
