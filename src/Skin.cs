/*
 * Swaps the button artwork for four player slots, A to D, to match a controller family named by a
 * stored string. On Start the component records itself in a static field and reads the active skin
 * name from Preferences. SetImages then looks up components on sixteen button objects. In the one
 * branch whose literal equals that name, it gives each slot's four objects the same sprite, puts a
 * texture on each player marker's material, and writes 1 under that console's own Preferences key.
 * Other scripts can re-skin at run time by calling SetActiveSkin or SetImages through the static
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no data of its own beyond inspector references; every sprite, texture and target object
/// must be wired in the editor before the scene runs.
/// </summary>
public class Skin : MonoBehaviour {

    // GameObjeccts for P1, P2, P3 and P4
    public GameObject playerButtonA;
    /// <summary>
    /// The four player objects each need a SpriteRenderer for the slot sprite and a Renderer whose
    /// material takes the marker texture.
    /// </summary>
    public GameObject playerButtonB;
    public GameObject playerButtonC;
    public GameObject playerButtonD;

    // Sprites for Xbox One console
    public Sprite xboxOneA;
    /// <summary>
    /// Each console group follows the same pattern: Sprites A to D go to the matching player slot,
    /// and the Textures ending in T go only to that slot's player marker material. All eight must
    /// be assigned for the branch that uses them.
    /// </summary>
    public Sprite xboxOneB;
    public Sprite xboxOneC;
    public Sprite xboxOneD;
    public Texture xboxOneAT;
    public Texture xboxOneBT;
    public Texture xboxOneCT;
    public Texture xboxOneDT;

    // Sprites for Xbox 360 console
    public Sprite xbox360A;
    /// <summary>
    /// The letter is the slot, not a face button; xbox360C ends up on every object of slot C.
    /// </summary>
    public Sprite xbox360B;
    public Sprite xbox360C;
    public Sprite xbox360D;
    public Texture xbox360AT;
    public Texture xbox360BT;
    public Texture xbox360CT;
    public Texture xbox360DT;

    // Sprites for Playstation console
    public Sprite playstationA;
    public Sprite playstationB;
    public Sprite playstationC;
    public Sprite playstationD;
    public Texture playstationAT;
    public Texture playstationBT;
    public Texture playstationCT;
    public Texture playstationDT;

    // Sprites for Ouya console
    public Sprite ouyaA;
    public Sprite ouyaB;
    public Sprite ouyaC;
    public Sprite ouyaD;
    public Texture ouyaAT;
    public Texture ouyaBT;
    public Texture ouyaCT;
    public Texture ouyaDT;

    // Sprites for SNES Classic console
    public Sprite snesA;
    public Sprite snesB;
    public Sprite snesC;
    public Sprite snesD;
    public Texture snesAT;
    public Texture snesBT;
    public Texture snesCT;
    public Texture snesDT;

    // Sprites for Steam Controller
    public Sprite steamA;
    public Sprite steamB;
    public Sprite steamC;
    public Sprite steamD;
    public Texture steamAT;
    public Texture steamBT;
    public Texture steamCT;
    public Texture steamDT;

    // Sprites for PSVITA Controller
    public Sprite psvitaA;
    public Sprite psvitaB;
    public Sprite psvitaC;
    public Sprite psvitaD;
    public Texture psvitaAT;
    public Texture psvitaBT;
    public Texture psvitaCT;
    public Texture psvitaDT;

    // Sprites for WiiU Controller
    public Sprite wiiuA;
    public Sprite wiiuB;
    public Sprite wiiuC;
    public Sprite wiiuD;
    public Texture wiiuAT;
    public Texture wiiuBT;
    public Texture wiiuCT;
    public Texture wiiuDT;

    // Sprites for nintendo switch Controller
    public Sprite switchA;
    public Sprite switchB;
    public Sprite switchC;
    public Sprite switchD;
    public Texture switchAT;
    public Texture switchBT;
    public Texture switchCT;
    public Texture switchDT;

    // GameObjects for Partys UI where DropButtons are
    public GameObject dropButtonA;
    /// <summary>
    /// The drop buttons need a SpriteRenderer, which SetImages fetches on every call.
    /// </summary>
    public GameObject dropButtonB;
    public GameObject dropButtonC;
    public GameObject dropButtonD;

    // GameObjects for first time UI where DropButtons are
    public GameObject dropButtonAFirstTime;
    /// <summary>
    /// The first-time drop buttons are separate objects from the party drop buttons but receive the
    /// same sprite per slot.
    /// </summary>
    public GameObject dropButtonBFirstTime;
    public GameObject dropButtonCFirstTime;
    public GameObject dropButtonDFirstTime;

    // GameObjects for first time UI where AlphaButtons are
    public GameObject alphaButtonA;
    /// <summary>
    /// The alpha buttons are UI elements, so their sprite goes through a UnityEngine.UI Image
    /// rather than a SpriteRenderer.
    /// </summary>
    public GameObject alphaButtonB;
    public GameObject alphaButtonC;
    public GameObject alphaButtonD;

    /// <summary>
    /// Static reference other scripts use to reach this component, for example to re-apply the skin
    /// after the active skin preference changes.
    /// </summary>
    public static Skin instance;

    string consoleSelected;

    // Inicializar la instancia de Skin
    void MakeInstance()
    {
        // Only fills the reference when it is empty, so the first Skin to start keeps it. Unity's
        // == also treats a destroyed object as null, so once that Skin is destroyed, the next one
        // to start takes over.
        if (instance == null)
        {
            instance = this;
        }
    }

    private void Start()
    {
        // The instance is recorded before the skin is applied, so the reference exists even if
        // applying the skin throws. Preferences.instance must already be set by the time this
        // Start runs.
        MakeInstance();
        // SetActiveSkin passes the string stored under ACTIVE_SKIN to SetImages unchanged. There
        // is no fallback: a value matching none of the literals, including a difference in case
        // such as "XboxOne", leaves every sprite and texture as it was and writes no preference.
        SetActiveSkin();
    }

    // Obtiene la skin activa y la aplica
    public void SetActiveSkin()
    {
        // Obtengo la skin de los jugadores
        string activeSkin = Preferences.instance.GetString(Preferences.instance.ACTIVE_SKIN);

        // Aplica la skin de los jugadores segun consola
        SetImages(activeSkin);
    }

    // Setea la imagen del jugador y los botones de los playerMarcadores de la Party scene
    public void SetImages(string console)
    {
        // Obtengo los spriteRenderes de DropButtons
        SpriteRenderer dropButtonASR = dropButtonA.GetComponent<SpriteRenderer>();
        // All component lookups run before the console check. Every referenced object must be
        // assigned and must carry its component even when the console string matches no branch.
        SpriteRenderer dropButtonBSR = dropButtonB.GetComponent<SpriteRenderer>();
        SpriteRenderer dropButtonCSR = dropButtonC.GetComponent<SpriteRenderer>();
        SpriteRenderer dropButtonDSR = dropButtonD.GetComponent<SpriteRenderer>();

        SpriteRenderer firstTimedropButtonASR = dropButtonAFirstTime.GetComponent<SpriteRenderer>();
        SpriteRenderer firstTimedropButtonBSR = dropButtonBFirstTime.GetComponent<SpriteRenderer>();
        SpriteRenderer firstTimedropButtonCSR = dropButtonCFirstTime.GetComponent<SpriteRenderer>();
        SpriteRenderer firstTimedropButtonDSR = dropButtonDFirstTime.GetComponent<SpriteRenderer>();

        // Obtengo las Images de AlphaButtons
        Image alphaButtonASR = alphaButtonA.GetComponent<Image>();
        // Image comes from UnityEngine.UI, which is why that namespace is imported.
        Image alphaButtonBSR = alphaButtonB.GetComponent<Image>();
        Image alphaButtonCSR = alphaButtonC.GetComponent<Image>();
        Image alphaButtonDSR = alphaButtonD.GetComponent<Image>();


        // Obtengo los spriteRenders de playerMarcador
        SpriteRenderer playerButtonASR = playerButtonA.GetComponent<SpriteRenderer>();
        // These SpriteRenderers receive the slot sprite; the Renderers fetched below receive the
        // marker texture.
        SpriteRenderer playerButtonBSR = playerButtonB.GetComponent<SpriteRenderer>();
        SpriteRenderer playerButtonCSR = playerButtonC.GetComponent<SpriteRenderer>();
        SpriteRenderer playerButtonDSR = playerButtonD.GetComponent<SpriteRenderer>();

        // Obtengo los renderers de playerMarcador
        Renderer playerButtonAMR = playerButtonA.GetComponent<Renderer>();
        // SpriteRenderer derives from Renderer, so GetComponent<Renderer> returns the first
        // Renderer on the object, which may be the same SpriteRenderer fetched above.
        Renderer playerButtonBMR = playerButtonB.GetComponent<Renderer>();
        Renderer playerButtonCMR = playerButtonC.GetComponent<Renderer>();
        Renderer playerButtonDMR = playerButtonD.GetComponent<Renderer>();

        // Carries one slot's sprite through its four assignments. In "a.sprite = spriteAux =
        // xboxOneA", the assignment to spriteAux runs first and its value is then stored on the
        // first-time renderer.
        Sprite spriteAux;

    
        // caso de console xboxOne
        if (console == "XBOXONE")
        {
            // Guardo skin default
            Preferences.instance.SetInt(Preferences.instance.XBOXONE_SKIN, 1);

            #region [First Time UI]
            // Cambio el sprite de los dropButtonFirtimeUI
            firstTimedropButtonASR.sprite = spriteAux = xboxOneA;
            // For the XBOXONE case, slot A traces as: spriteAux becomes xboxOneA, then the
            // first-time drop, alpha, player and party drop objects all show xboxOneA. A null
            // field here clears all four sprites of the slot.
            alphaButtonASR.sprite = spriteAux;
            playerButtonASR.sprite = spriteAux;
            dropButtonASR.sprite = spriteAux;

            firstTimedropButtonBSR.sprite = spriteAux = xboxOneB;
            // Slot B repeats the same four-object pattern with its own sprite; slots never share a
            // sprite inside one branch.
            alphaButtonBSR.sprite = spriteAux;
            playerButtonBSR.sprite = spriteAux;
            dropButtonBSR.sprite = spriteAux;

            firstTimedropButtonCSR.sprite = spriteAux = xboxOneC;
            alphaButtonCSR.sprite = spriteAux;
            playerButtonCSR.sprite = spriteAux;
            dropButtonCSR.sprite = spriteAux;

            firstTimedropButtonDSR.sprite = spriteAux = xboxOneD;
            alphaButtonDSR.sprite = spriteAux;
            playerButtonDSR.sprite = spriteAux;
            dropButtonDSR.sprite = spriteAux;
            #endregion

            // Setea las imagenes del marcador
            playerButtonAMR.material.SetTexture("_SourceNewTex_1", xboxOneAT);
            // Renderer.material gives this renderer its own material instance, so setting the
            // texture here does not change other objects that share the original material asset.
            // The material's shader must expose "_SourceNewTex_1" for the texture to show.
            playerButtonBMR.material.SetTexture("_SourceNewTex_1", xboxOneBT);
            playerButtonCMR.material.SetTexture("_SourceNewTex_1", xboxOneCT);
            // After this line nothing else runs; the if/else chain guarantees at most one
            // console's assets are applied per call.
            playerButtonDMR.material.SetTexture("_SourceNewTex_1", xboxOneDT);
        }

        // caso de consola Xbox360
        else if (console == "XBOX360")
        {
            // Guardo skin default
            Preferences.instance.SetInt(Preferences.instance.XBOX360_SKIN, 1);

            #region [First Time UI]
            // Cambio el sprite de los dropButtonFirtimeUI
            firstTimedropButtonASR.sprite = spriteAux = xbox360A;
            // Same steps as the XBOXONE branch. The preference written just above is XBOX360_SKIN,
            // so each console keeps its own stored flag.
            alphaButtonASR.sprite = spriteAux;
            playerButtonASR.sprite = spriteAux;
            dropButtonASR.sprite = spriteAux;

            firstTimedropButtonBSR.sprite = spriteAux = xbox360B;
            alphaButtonBSR.sprite = spriteAux;
            playerButtonBSR.sprite = spriteAux;
            dropButtonBSR.sprite = spriteAux;

            firstTimedropButtonCSR.sprite = spriteAux = xbox360C;
            alphaButtonCSR.sprite = spriteAux;
            playerButtonCSR.sprite = spriteAux;
            dropButtonCSR.sprite = spriteAux;

            firstTimedropButtonDSR.sprite = spriteAux = xbox360D;
            alphaButtonDSR.sprite = spriteAux;
            playerButtonDSR.sprite = spriteAux;
            dropButtonDSR.sprite = spriteAux;
            #endregion

            // Setea las imagenes del marcador
            playerButtonAMR.material.SetTexture("_SourceNewTex_1", xbox360AT);
            // Marker textures are set after the sprites and independently of them; a missing
            // texture does not stop the sprite swap already done.
            playerButtonBMR.material.SetTexture("_SourceNewTex_1", xbox360BT);
            playerButtonCMR.material.SetTexture("_SourceNewTex_1", xbox360CT);
            playerButtonDMR.material.SetTexture("_SourceNewTex_1", xbox360DT);
        }

        // caso de consola Playstation
        else if (console == "PLAYSTATION")
        {
            // Guardo skin default
            Preferences.instance.SetInt(Preferences.instance.PLAYSTATION_SKIN, 1);

            #region [First Time UI]
            // Cambio el sprite de los dropButtonFirtimeUI
            firstTimedropButtonASR.sprite = spriteAux = playstationA;
            // PLAYSTATION follows the identical slot-by-slot order: first-time drop, alpha,
            // player, party drop.
            alphaButtonASR.sprite = spriteAux;
            playerButtonASR.sprite = spriteAux;
            dropButtonASR.sprite = spriteAux;

            firstTimedropButtonBSR.sprite = spriteAux = playstationB;
            alphaButtonBSR.sprite = spriteAux;
            playerButtonBSR.sprite = spriteAux;
            dropButtonBSR.sprite = spriteAux;

            firstTimedropButtonCSR.sprite = spriteAux = playstationC;
            alphaButtonCSR.sprite = spriteAux;
            playerButtonCSR.sprite = spriteAux;
            dropButtonCSR.sprite = spriteAux;

            firstTimedropButtonDSR.sprite = spriteAux = playstationD;
            alphaButtonDSR.sprite = spriteAux;
            playerButtonDSR.sprite = spriteAux;
            dropButtonDSR.sprite = spriteAux;
            #endregion

            // Setea las imagenes del marcador
            playerButtonAMR.material.SetTexture("_SourceNewTex_1", playstationAT);
            // Slot B's marker gets playstationBT, keeping each texture paired with the slot whose
            // sprite was set above.
            playerButtonBMR.material.SetTexture("_SourceNewTex_1", playstationBT);
            playerButtonCMR.material.SetTexture("_SourceNewTex_1", playstationCT);
            playerButtonDMR.material.SetTexture("_SourceNewTex_1", playstationDT);
        }

        // caso de consola Ouya
        else if (console == "OUYA")
        {
            // Guardo skin default
            Preferences.instance.SetInt(Preferences.instance.OUYA_SKIN, 1);

            #region [First Time UI]
            // Cambio el sprite de los dropButtonFirtimeUI
            firstTimedropButtonASR.sprite = spriteAux = ouyaA;
            // In the OUYA branch each slot ends by storing the same spriteAux on the first-time
            // renderer again, so the final state equals that of the other branches.
            alphaButtonASR.sprite = spriteAux;
            playerButtonASR.sprite = spriteAux;
            dropButtonASR.sprite = spriteAux;
            firstTimedropButtonASR.sprite = spriteAux;

            firstTimedropButtonBSR.sprite = spriteAux = ouyaB;
            alphaButtonBSR.sprite = spriteAux;
            playerButtonBSR.sprite = spriteAux;
            dropButtonBSR.sprite = spriteAux;
            firstTimedropButtonBSR.sprite = spriteAux;

            firstTimedropButtonCSR.sprite = spriteAux = ouyaC;
            alphaButtonCSR.sprite = spriteAux;
            playerButtonCSR.sprite = spriteAux;
            dropButtonCSR.sprite = spriteAux;
            firstTimedropButtonCSR.sprite = spriteAux;

            firstTimedropButtonDSR.sprite = spriteAux = ouyaD;
            alphaButtonDSR.sprite = spriteAux;
            playerButtonDSR.sprite = spriteAux;
            dropButtonDSR.sprite = spriteAux;
            firstTimedropButtonDSR.sprite = spriteAux;
            #endregion

            // Setea las imagenes del marcador
            playerButtonAMR.material.SetTexture("_SourceNewTex_1", ouyaAT);
            // Marker textures for OUYA are applied exactly as in the other branches.
            playerButtonBMR.material.SetTexture("_SourceNewTex_1", ouyaBT);
            playerButtonCMR.material.SetTexture("_SourceNewTex_1", ouyaCT);
            playerButtonDMR.material.SetTexture("_SourceNewTex_1", ouyaDT);
        }

        // caso de consola SNES
        else if (console == "SNES")
        {
            // Guardo skin default
            Preferences.instance.SetInt(Preferences.instance.SNES_SKIN, 1);

            #region [First Time UI]
            // Cambio el sprite de los dropButtonFirtimeUI
            firstTimedropButtonASR.sprite = spriteAux = snesA;
            // SNES matches only the exact uppercase literal "SNES"; the stored skin name must be
            // written that way for this branch to run.
            alphaButtonASR.sprite = spriteAux;
            playerButtonASR.sprite = spriteAux;
            dropButtonASR.sprite = spriteAux;

            firstTimedropButtonBSR.sprite = spriteAux = snesB;
            alphaButtonBSR.sprite = spriteAux;
            playerButtonBSR.sprite = spriteAux;
            dropButtonBSR.sprite = spriteAux;

            firstTimedropButtonCSR.sprite = spriteAux = snesC;
            alphaButtonCSR.sprite = spriteAux;
            playerButtonCSR.sprite = spriteAux;
            dropButtonCSR.sprite = spriteAux;

            firstTimedropButtonDSR.sprite = spriteAux = snesD;
            alphaButtonDSR.sprite = spriteAux;
            playerButtonDSR.sprite = spriteAux;
            dropButtonDSR.sprite = spriteAux;
            #endregion

            // Setea las imagenes del marcador
            playerButtonAMR.material.SetTexture("_SourceNewTex_1", snesAT);
            // Each SetTexture call touches only that player's material instance, so the four
            // markers can show different textures.
            playerButtonBMR.material.SetTexture("_SourceNewTex_1", snesBT);
            playerButtonCMR.material.SetTexture("_SourceNewTex_1", snesCT);
            playerButtonDMR.material.SetTexture("_SourceNewTex_1", snesDT);
        }

        // caso de Steam Controller
        else if (console == "STEAM")
        {
            // Guardo skin default
            Preferences.instance.SetInt(Preferences.instance.STEAM_SKIN, 1);

            #region [First Time UI]
            // Cambio el sprite de los dropButtonFirtimeUI
            firstTimedropButtonASR.sprite = spriteAux = steamA;
            // The STEAM branch uses controller artwork but is chosen the same way as the console
            // branches, by the literal string.
            alphaButtonASR.sprite = spriteAux;
            playerButtonASR.sprite = spriteAux;
            dropButtonASR.sprite = spriteAux;

            firstTimedropButtonBSR.sprite = spriteAux = steamB;
            alphaButtonBSR.sprite = spriteAux;
            playerButtonBSR.sprite = spriteAux;
            dropButtonBSR.sprite = spriteAux;

            firstTimedropButtonCSR.sprite = spriteAux = steamC;
            alphaButtonCSR.sprite = spriteAux;
            playerButtonCSR.sprite = spriteAux;
            dropButtonCSR.sprite = spriteAux;

            firstTimedropButtonDSR.sprite = spriteAux = steamD;
            alphaButtonDSR.sprite = spriteAux;
            playerButtonDSR.sprite = spriteAux;
            dropButtonDSR.sprite = spriteAux;
            #endregion

            // Setea las imagenes del marcador
            playerButtonAMR.material.SetTexture("_SourceNewTex_1", steamAT);
            // Slot B marker texture for STEAM; same pairing of letter to slot as the sprites.
            playerButtonBMR.material.SetTexture("_SourceNewTex_1", steamBT);
            playerButtonCMR.material.SetTexture("_SourceNewTex_1", steamCT);
            playerButtonDMR.material.SetTexture("_SourceNewTex_1", steamDT);
        }

        // caso de consola PSVITA
        else if (console == "PSVITA")
        {
            // Guardo skin default
            Preferences.instance.SetInt(Preferences.instance.PSVITA_SKIN, 1);

            #region [First Time UI]
            // Cambio el sprite de los dropButtonFirtimeUI
            firstTimedropButtonASR.sprite = spriteAux = psvitaA;
            // PSVITA writes PSVITA_SKIN before swapping, so the flag is stored even if a later
            // assignment throws on a missing reference.
            alphaButtonASR.sprite = spriteAux;
            playerButtonASR.sprite = spriteAux;
            dropButtonASR.sprite = spriteAux;

            firstTimedropButtonBSR.sprite = spriteAux = psvitaB;
            alphaButtonBSR.sprite = spriteAux;
            playerButtonBSR.sprite = spriteAux;
            dropButtonBSR.sprite = spriteAux;

            firstTimedropButtonCSR.sprite = spriteAux = psvitaC;
            alphaButtonCSR.sprite = spriteAux;
            playerButtonCSR.sprite = spriteAux;
            dropButtonCSR.sprite = spriteAux;

            firstTimedropButtonDSR.sprite = spriteAux = psvitaD;
            alphaButtonDSR.sprite = spriteAux;
            playerButtonDSR.sprite = spriteAux;
            dropButtonDSR.sprite = spriteAux;
            #endregion

            // Setea las imagenes del marcador
            playerButtonAMR.material.SetTexture("_SourceNewTex_1", psvitaAT);
            // Marker textures for PSVITA follow the slot order A to D.
            playerButtonBMR.material.SetTexture("_SourceNewTex_1", psvitaBT);
            playerButtonCMR.material.SetTexture("_SourceNewTex_1", psvitaCT);
            playerButtonDMR.material.SetTexture("_SourceNewTex_1", psvitaDT);
        }

        // caso de consola WIIU
        else if (console == "WIIU")
        {
            // Guardo skin default
            Preferences.instance.SetInt(Preferences.instance.WIIU_SKIN, 1);

            #region [First Time UI]
            // Cambio el sprite de los dropButtonFirtimeUI
            firstTimedropButtonASR.sprite = spriteAux = wiiuA;
            // WIIU repeats the pattern; adding another console means a new branch with its own
            // eight fields, a key write and these sixteen sprite assignments.
            alphaButtonASR.sprite = spriteAux;
            playerButtonASR.sprite = spriteAux;
            dropButtonASR.sprite = spriteAux;

            firstTimedropButtonBSR.sprite = spriteAux = wiiuB;
            alphaButtonBSR.sprite = spriteAux;
            playerButtonBSR.sprite = spriteAux;
            dropButtonBSR.sprite = spriteAux;

            firstTimedropButtonCSR.sprite = spriteAux = wiiuC;
            alphaButtonCSR.sprite = spriteAux;
            playerButtonCSR.sprite = spriteAux;
            dropButtonCSR.sprite = spriteAux;

            firstTimedropButtonDSR.sprite = spriteAux = wiiuD;
            alphaButtonDSR.sprite = spriteAux;
            playerButtonDSR.sprite = spriteAux;
            dropButtonDSR.sprite = spriteAux;
            #endregion

            // Setea las imagenes del marcador
            playerButtonAMR.material.SetTexture("_SourceNewTex_1", wiiuAT);
            // As elsewhere, the texture goes to the renderer's material instance, not to the
            // sprite.
            playerButtonBMR.material.SetTexture("_SourceNewTex_1", wiiuBT);
            playerButtonCMR.material.SetTexture("_SourceNewTex_1", wiiuCT);
            playerButtonDMR.material.SetTexture("_SourceNewTex_1", wiiuDT);
        }

        // caso de consola SWITCH
        else if (console == "SWITCH")
        {
            // Guardo skin default
            Preferences.instance.SetInt(Preferences.instance.SWITCH_SKIN, 1);

            #region [First Time UI]
            // Cambio el sprite de los dropButtonFirtimeUI
            firstTimedropButtonASR.sprite = spriteAux = switchA;
            // SWITCH is the last literal checked; any other string falls through with no change.
            alphaButtonASR.sprite = spriteAux;
            playerButtonASR.sprite = spriteAux;
            dropButtonASR.sprite = spriteAux;

            firstTimedropButtonBSR.sprite = spriteAux = switchB;
            alphaButtonBSR.sprite = spriteAux;
            playerButtonBSR.sprite = spriteAux;
            dropButtonBSR.sprite = spriteAux;

            firstTimedropButtonCSR.sprite = spriteAux = switchC;
            alphaButtonCSR.sprite = spriteAux;
            playerButtonCSR.sprite = spriteAux;
            dropButtonCSR.sprite = spriteAux;

            firstTimedropButtonDSR.sprite = spriteAux = switchD;
            alphaButtonDSR.sprite = spriteAux;
            playerButtonDSR.sprite = spriteAux;
            dropButtonDSR.sprite = spriteAux;
            #endregion

            // Setea las imagenes del marcador
            playerButtonAMR.material.SetTexture("_SourceNewTex_1", switchAT);
            // Slot B's marker texture for SWITCH; slots C and D follow in the same order.
            playerButtonBMR.material.SetTexture("_SourceNewTex_1", switchBT);
            playerButtonCMR.material.SetTexture("_SourceNewTex_1", switchCT);
            // This is the last texture assignment; SetImages returns nothing and callers see the
            // result only through the changed sprites and materials.
            playerButtonDMR.material.SetTexture("_SourceNewTex_1", switchDT);
        }
    }
}
