/*
 * Drives the scripts through one shared Scene and checks the saved prefs and the scene objects.
 * Each test's constructor clears PlayerPrefs, turns payment off and puts the platform back, so
 * every test starts with nothing bought. Panels and the banner persist between tests, so a test
 * sets each one it checks. Purchases go through Scene.Call, while the codeless tests hand products
 * to Fulfill directly.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The game's jobs, through the example's scene. The scripts keep static instances, as in the game, so
// the scene is built once and the tests, all in this class, run one at a time.
public class GameTests
{
    /// <summary>
    /// A second Scene would make new objects, but each script's instance field would keep the first
    /// one.
    /// </summary>
    static readonly Scene scene = new Scene();
    /// <summary>
    /// Captured before any test changes it, so the constructor can restore it.
    /// </summary>
    static readonly RuntimePlatform platform = Application.platform;
    static readonly PurchaserIAPComp codeless = GameObject.sceneObjects.Find(gameObject => gameObject.name == "PurchaserIAPComp").GetComponent<PurchaserIAPComp>();

    // Builds the scene above before any test's fields read it.
    static GameTests()
    {
    }

    Preferences prefs = Preferences.instance;
    StoreController store = StoreController.instance;
    string[] skins;

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Store.paid = false;
        Application.platform = platform;
        skins = new[] { prefs.PLAYSTATION_SKIN, prefs.XBOXONE_SKIN, prefs.XBOX360_SKIN, prefs.WIIU_SKIN, prefs.SWITCH_SKIN,
            prefs.PSVITA_SKIN, prefs.OUYA_SKIN, prefs.SNES_SKIN, prefs.STEAM_SKIN };
    }

    [Fact]
    public void BuyingASkinSavesItOnlyWhenPaid()
    {
        // Opened first, so the test can tell that a declined purchase leaves the panel open and a
        // paid one closes it.
        store.buyPanel.SetActive(true);
        scene.Call("Purchaser.BuySkinSnes");
        Assert.Equal(0, prefs.GetInt(prefs.SNES_SKIN));
        Assert.True(store.buyPanel.activeSelf);

        Store.paid = true;
        // With payment on, the store records the product and hands it to ProcessPurchase. SNES's
        // button then hides while Steam's stays.
        scene.Call("Purchaser.BuySkinSnes");
        Assert.Equal(1, prefs.GetInt(prefs.SNES_SKIN));
        Assert.False(store.snesSkinButton.activeSelf);
        Assert.True(store.steamSkinButton.activeSelf);
        Assert.False(store.buyPanel.activeSelf);
    }

    [Fact]
    public void BuyingAllSkinsSavesTheNine()
    {
        Store.paid = true;
        scene.Call("Purchaser.BuySkinAll");
        Assert.All(skins, key => Assert.Equal(1, prefs.GetInt(key)));
    }

    [Fact]
    public void NoAdsOpensItsPanelWhenBoughtElseBuysAndDropsTheBanner()
    {
        // A fresh banner each time, because an earlier test may already have destroyed the last
        // one.
        GameObject banner = AdsController.instance.banner = new GameObject("banner");
        Store.paid = true;
        prefs.SetInt(prefs.NOADS, 1);
        store.noAdsPanel.SetActive(false);
        scene.Call("Purchaser.BuyNoAds");
        Assert.True(store.noAdsPanel.activeSelf);
        Assert.Contains(banner, GameObject.sceneObjects);

        prefs.SetInt(prefs.NOADS, 0);
        scene.Call("Purchaser.BuyNoAds");
        Assert.Equal(1, prefs.GetInt(prefs.NOADS));
        Assert.DoesNotContain(banner, GameObject.sceneObjects);
    }

    [Fact]
    public void RestoreOpensThePanelForItsResultAfterTheWait()
    {
        store.restorePurchaseFalsePanel.SetActive(false);
        // StartCoroutine sleeps through each WaitForSeconds, so the elapsed time shows that the
        // wait ran before the panel opened.
        Stopwatch wait = Stopwatch.StartNew();
        scene.Call("Purchaser.RestorePurchases");
        Assert.True(wait.Elapsed.TotalSeconds >= 2);
        Assert.True(store.restorePurchaseFalsePanel.activeSelf);

        Store.paid = true;
        // Owned in the store and then wiped from the prefs, so the OUYA flag must come back from
        // the restore.
        scene.Call("Purchaser.BuySkinOuya");
        PlayerPrefs.DeleteAll();
        Application.platform = RuntimePlatform.IPhonePlayer;
        store.restorePurchaseTruePanel.SetActive(false);
        scene.Call("Purchaser.RestorePurchases");
        Assert.Equal(1, prefs.GetInt(prefs.OUYA_SKIN));
        Assert.True(store.restorePurchaseTruePanel.activeSelf);
    }

    [Fact]
    public void CodelessFulfilmentSavesWhatWasBought()
    {
        GameObject banner = AdsController.instance.banner = new GameObject("banner");
        ProductCollection products = Store.instance.products;
        // The product comes from the collection the store was initialised with. Store.paid stays
        // false.
        codeless.Fulfill(products.WithID(PurchaserIAPComp.productPsvitaSkin));
        Assert.Equal(1, prefs.GetInt(prefs.PSVITA_SKIN));
        Assert.Equal(0, prefs.GetInt(prefs.SNES_SKIN));

        codeless.Fulfill(products.WithID(PurchaserIAPComp.productAllSkin));
        Assert.All(skins, key => Assert.Equal(1, prefs.GetInt(key)));

        codeless.Fulfill(products.WithID(PurchaserIAPComp.productNoAds));
        Assert.Equal(1, prefs.GetInt(prefs.NOADS));
        Assert.DoesNotContain(banner, GameObject.sceneObjects);
    }

    [Fact]
    public void CodelessRestoreOpensItsPanelOnlyOnApple()
    {
        store.restorePurchaseTruePanel.SetActive(false);
        store.restorePurchaseFalsePanel.SetActive(false);
        codeless.Fulfill(Store.instance.products.WithID(PurchaserIAPComp.productSnesSkin));
        // On the machine's platform neither panel should open; on tvOS the true panel should.
        scene.Call("PurchaserIAPComp.RestoreTransactions");
        Assert.False(store.restorePurchaseTruePanel.activeSelf || store.restorePurchaseFalsePanel.activeSelf);

        Application.platform = RuntimePlatform.tvOS;
        scene.Call("PurchaserIAPComp.RestoreTransactions");
        Assert.True(store.restorePurchaseTruePanel.activeSelf);
    }

    [Fact]
    public void ScoreGrowsWithTheComboAndAMissHidesIt()
    {
        Score score = Score.instance;
        // Score.instance keeps its hits across tests. With TOTAL_SCORE at 100, the total shown
        // should be 100 plus the points.
        score.hits = 0;
        prefs.SetInt(prefs.TOTAL_SCORE, 100);
        // hit: points so far and the combo showing
        Dictionary<int, (int points, string combo)> edges = new Dictionary<int, (int, string)>
        {
            // Hits 1–15 score 1 each, making 15. Hits 16–60 score 2 each, making 15+90=105. Hits
            // 61–120 score 3 each, making 105+180=285. Hit 121 scores 4, making 289.
            [15] = (15, null), [16] = (17, "x2"), [60] = (105, "x2"), [61] = (108, "x3"), [120] = (285, "x3"), [121] = (289, "x4")
        };
        for (int hit = 1; hit <= 121; hit++)
        {
            scene.Call("Score.MakeScore");
            if (edges.TryGetValue(hit, out var edge))
            {
                Assert.Equal(edge.points.ToString(), score.score.text);
                Assert.Equal((100 + edge.points).ToString(), score.totalScore.text);
                Assert.Equal(edge.combo != null, score.scoreCombo.activeSelf);
                if (edge.combo != null)
                {
                    Assert.Equal(edge.combo, score.scoreCombo.GetComponent<Text>().text);
                }
            }
        }
        scene.Call("Score.ScoreComboMissed");
        Assert.False(score.scoreCombo.activeSelf);
    }

    [Theory]
    [InlineData("XBOXONE", "xboxOne")]
    [InlineData("XBOX360", "xbox360")]
    [InlineData("PLAYSTATION", "playstation")]
    [InlineData("OUYA", "ouya")]
    [InlineData("SNES", "snes")]
    [InlineData("STEAM", "steam")]
    [InlineData("PSVITA", "psvita")]
    [InlineData("WIIU", "wiiu")]
    [InlineData("SWITCH", "switch")]
    public void SkinPutsTheConsoleArtOnEveryButtonAndSavesIt(string console, string art)
    {
        // The console word becomes the method's string argument. The key checked is the
        // Preferences field named console plus _SKIN.
        scene.Call("Skin.SetImages " + console);
        AssertArt(art);
        Assert.Equal(1, prefs.GetInt((string)typeof(Preferences).GetField(console + "_SKIN").GetValue(prefs)));
    }

    [Fact]
    public void SkinAppliesTheSavedSkinAndKeepsItsArtForAnUnknownConsole()
    {
        // Called directly rather than through Call, so no Update follows.
        PlayerPrefs.SetString(prefs.ACTIVE_SKIN, "STEAM");
        Skin.instance.SetActiveSkin();
        AssertArt("steam");

        scene.Call("Skin.SetImages GAMECUBE");
        AssertArt("steam");
    }

    static void AssertArt(string art)
    {
        // Scene names each Sprite and Texture after the field it fills, so a name shows which
        // field was copied. For Steam, slot A must carry steamA, and the player button's marker
        // must be steamAT.
        foreach (string slot in new[] { "A", "B", "C", "D" })
        {
            foreach (string button in new[] { "playerButton" + slot, "dropButton" + slot, "dropButton" + slot + "FirstTime" })
            {
                Assert.Equal(art + slot, Button(button).GetComponent<SpriteRenderer>().sprite.name);
            }
            Assert.Equal(art + slot, Button("alphaButton" + slot).GetComponent<Image>().sprite.name);
            Assert.Equal(art + slot + "T", Button("playerButton" + slot).GetComponent<Renderer>().material.GetTexture("_SourceNewTex_1").name);
        }
    }

    static GameObject Button(string field)
    {
        return (GameObject)typeof(Skin).GetField(field).GetValue(Skin.instance);
    }
}
