/*
 * Runs the whole case-opening simulator screen by screen. Start caches components, loads sprites
 * and builds six random coinflip offers; after that, Update plays the strip tick sound, culls
 * strip tiles and turns each new first touch into a 2D raycast whose hit object's tag or name
 * picks a handler. The handlers move saveInfo items between the gameSave inventory, the conSorted
 * candidate list and the contractSelectedItems picks, which the contract, jackpot and coinflip
 * screens share. Every change this class makes to gameSave is followed by saveData.Save. Opening a
 * case runs in order: a case button fills the drop pool and quality weights through refreshCases,
 * the start button rolls and tweens the strip, and spinFinish reads the tile under the marker and
 * records the prize.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;

public class touchHandler : MonoBehaviour {
  /// <summary>
  /// Weapon ids that refreshConInventory removes from the contract candidate list, whatever their
  /// quality or stattrak flag.
  /// </summary>
  private int[] bannedWeapons = { 28, 43, 44, 64, 65, 49, 0, 1, 73, 13 };
  public int[] bannedWeaponsJackpot = { };
  /// <summary>
  /// Running counter raised before every gameSave.Add in this class and passed as the first
  /// saveInfo constructor argument; nothing here lowers it, not even selling.
  /// </summary>
  public int openedCases;
  /// <summary>
  /// True from the moment the start button launches a spin until the player taps it again to
  /// confirm, so it stays true while the win screen shows; Update uses it for the tick sound and
  /// culling, and the start button uses it to choose between spinning and confirming.
  /// </summary>
  public bool spinning;
  public bool contractStatTrak;
  public bool ContractActive;
  /// <summary>
  /// Crate id last passed to refreshCases, or -1 before any case is chosen; the start button reads
  /// it to decide whether slots may get the stattrak prefix.
  /// </summary>
  public int currentCase;
  /// <summary>
  /// Strip index that Update computed on the previous frame; when the new value differs, one tick
  /// of the scroll sound plays.
  /// </summary>
  private int snd;
  private int oldsnd;
  /// <summary>
  /// Length of list after refreshCases, counting the placeholder entry; it bounds the loops over
  /// itemIconPic, so it must not exceed that array's 20 slots.
  /// </summary>
  public int itemsamount;
  /// <summary>
  /// Zero-based inventory page of 12 tiles; the arrow handlers step it without limits and
  /// refreshInventory clamps it into range.
  /// </summary>
  public int currentPage;
  /// <summary>
  /// uniqueid of the highlighted inventory tile, or -1 when nothing is selected; the sell button
  /// looks the item up by this value.
  /// </summary>
  public int selectedItem;
  /// <summary>
  /// Quality that contract candidates must have; the menu0 to menu8 buttons set it together with
  /// contractStatTrak.
  /// </summary>
  public int contractQuality;
  /// <summary>
  /// Which filter dropdown was opened last (0 special, 1 type, 2 rarity); the option buttons write
  /// into FilterData at this index.
  /// </summary>
  private int FilterOpened;
  /// <summary>
  /// Zero-based contract candidate page of 9 tiles, clamped by refreshConInventory.
  /// </summary>
  public int ccurrentPage;
  /// <summary>
  /// Frame counter that limits tile culling in Update to one pass every sixth frame; the start
  /// button sets it to 10 so the first frame of a spin culls at once.
  /// </summary>
  private int nextCheck = 10;
  /// <summary>
  /// Scene objects wired in the Inspector; Start caches components from several of them, and the
  /// touch handlers show, hide and tint them.
  /// </summary>
  public GameObject cameraa;
  public GameObject headerPointer;
  public GameObject fade;
  public GameObject possibledrops;
  public GameObject caseicon;
  public GameObject keyicon;
  public GameObject background;
  public GameObject startButtonText;
  public GameObject startButtonTextShadow;
  public GameObject startButtonGray;
  public GameObject selectCase;
  public GameObject spinWheel;
  public GameObject dropStrip;
  public GameObject winScreen;
  public GameObject winPic;
  public GameObject winFooter;
  public GameObject winFooterShadow;
  public GameObject bigSeal;
  public GameObject smallSeal;
  /// <summary>
  /// Sound objects; Start copies each one's AudioSource into the matching field ending in 1, so
  /// handlers can call Play without a lookup.
  /// </summary>
  public GameObject bclick;
  public GameObject beep;
  public GameObject swoosh;
  public GameObject coin;
  public GameObject lose;
  public GameObject brollover;
  public GameObject crateopen;
  public GameObject cratescroll;
  public GameObject crateselect;
  public GameObject pagescroll;
  /// <summary>
  /// Win sounds chosen by item quality on the case and contract win screens: unbox1 serves
  /// qualities 0 and 1, and unbox2 to unbox6 serve qualities 2 to 6.
  /// </summary>
  public GameObject unbox1;
  public GameObject unbox2;
  public GameObject unbox3;
  public GameObject unbox4;
  public GameObject unbox5;
  public GameObject unbox6;
  /// <summary>
  /// Page label and item count of the inventory, rewritten by each refreshInventory.
  /// </summary>
  public GameObject PageText;
  public GameObject ItemsText;
  public GameObject InventoryTiles;
  /// <summary>
  /// Inventory arrows; refreshInventory hides the left one on page 0 and the right one on the last
  /// page, and their object names route taps to the page handlers.
  /// </summary>
  public GameObject FadeLeft;
  public GameObject FadeRight;
  public GameObject ButtonMiddle;
  public GameObject ButtonMiddleGray;
  public GameObject ContractInventory;
  public GameObject ContractMenu;
  public GameObject cWinScreen;
  public GameObject ContractFadeLeft;
  public GameObject ContractFadeRight;
  public GameObject cButtonLeftGray;
  public GameObject cButtonRightGray;
  public GameObject ContractTiles;
  public GameObject cwinHeader;
  public GameObject cwinHeaderShadow;
  public GameObject cwinPic;
  public GameObject cwinFooter;
  public GameObject cwinFooterShadow;
  public GameObject cbigSeal;
  public GameObject csmallSeal;
  public GameObject ContractMiddle;
  public GameObject ContractMiddleGray;
  public GameObject containerInfo;
  public GameObject WelcomeScreen;
  public GameObject winWorn;
  public GameObject winWornShadow;
  public GameObject cwinWorn;
  public GameObject cwinWornShadow;
  public GameObject saveScript;
  public GameObject selectCaseStar;
  public GameObject FilterQuality;
  public GameObject FilterQuality1;
  public GameObject FilterQuality2;
  public GameObject FilterQualityText;
  public GameObject FilterQualityText1;
  public GameObject FilterQualityText2;
  public GameObject casesBackground;
  public GameObject adsHandler;
  public GameObject caseInfoText;
  public GameObject InventoryInfoText;
  public GameObject ContractsInfoText;
  public GameObject ConInvInfoText;
  public GameObject winScreenHeader;
  public GameObject winScreenFooter;
  public GameObject cwinScreenHeader;
  public GameObject cwinScreenFooter;
  public GameObject pSparkles;
  public GameObject cpSparkles;
  public GameObject Coinflip;
  public GameObject JackpotCoinflip;
  /// <summary>
  /// Highlight on the select-case icon; Start gives it an endless fade loop, and tapping the icon
  /// kills that tween before hiding it.
  /// </summary>
  public SpriteRenderer selectCaseIconHighlight;
  /// <summary>
  /// Full-screen overlay that fades out once at Start and is then deactivated.
  /// </summary>
  public SpriteRenderer startFade;
  /// <summary>
  /// While true, Update gives the jackpot script's strip the same tick sound and culling as the
  /// case strip.
  /// </summary>
  public bool jackpotSpinning;
  private TextMesh FilterText;
  private TextMesh FilterText1;
  private TextMesh FilterText2;
  private Color32 c_buttongray = new Color32(93, 93, 93, 255);
  /// <summary>
  /// Green tint for the coinflip side-accept button, applied once a side is picked.
  /// </summary>
  private Color32 c_buttongreen = new Color32(91, 184, 93, 255);

  /// <summary>
  /// Start assigns these from the matching sound objects, so any Inspector values set here are
  /// replaced.
  /// </summary>
  public AudioSource bclick1;
  public AudioSource brollover1;
  public AudioSource crateopen1;
  public AudioSource cratescroll1;
  public AudioSource crateselect1;
  public AudioSource pagescroll1;
  public AudioSource beep1;
  public AudioSource swoosh1;
  public AudioSource lose1;
  public AudioSource coin1;

  /// <summary>
  /// Header tabs; DisableMenu greys their text and switches off their colliders so the touch
  /// raycast cannot hit them.
  /// </summary>
  public GameObject CasesText;
  public GameObject InventoryText;
  public GameObject ContractsText;
  public GameObject JackpotText;
  public GameObject HeaderPointer;
  private TextMesh CasesTextMesh;
  private TextMesh InventoryTextMesh;
  private TextMesh ContractsTextMesh;
  private TextMesh JackpotTextMesh;
  private BoxCollider2D CasesTextCollider;
  private BoxCollider2D InventoryTextCollider;
  private BoxCollider2D ContractsTextCollider;
  private BoxCollider2D JackpotTextCollider;
  private SpriteRenderer HeaderPointerRenderer;

  /// <summary>
  /// The player's inventory; items are matched by uniqueid, and each change made here is followed
  /// by saveData.Save.
  /// </summary>
  public List<saveInfo> gameSave = new List<saveInfo>();
  /// <summary>
  /// Candidates shown in the contract or jackpot picker, limited to one quality and stattrak kind;
  /// a tapped tile moves its item into contractSelectedItems, and a tap on a picked tile moves it
  /// back.
  /// </summary>
  public List<saveInfo> conSorted = new List<saveInfo>();
  /// <summary>
  /// Items picked as a contract or jackpot stake; the tap handlers cap it at 10, and the contract
  /// confirm button is only ungreyed at exactly 10.
  /// </summary>
  public List<saveInfo> contractSelectedItems = new List<saveInfo>();
  /// <summary>
  /// Drop pool of the current case, filled by refreshCases in quality order with the case's
  /// placeholder entry appended; the start button draws slot contents from it.
  /// </summary>
  public List<Weapon> list = new List<Weapon>();
  /// <summary>
  /// Sprites from the Resources folder Icons2, keyed by sprite name; Weapon.sprite strings index
  /// it, so a missing name throws KeyNotFoundException.
  /// </summary>
  public Dictionary<string, Sprite> dictSprites = new Dictionary<string, Sprite>();

  /// <summary>
  /// Inventory filter state: slot 0 is stattrak (0 any, 1 only, 2 none), slot 1 is compared with
  /// Weapon.type (0 any), and slot 2 is rarity stored as quality plus one (0 any).
  /// </summary>
  int[] FilterData = new int[3];
  /// <summary>
  /// Chooses what the jackpot tab opens: true for the jackpot screen, false for coinflip, with
  /// JackpotTextMesh relabelled to match.
  /// </summary>
  public bool jackpotEnabled = true;
	/// <summary>
	/// Runs once before the first Update. The order matters: refreshInventory, refreshConInventory
	/// and c_CreateOffer read itemz, pricez and jackpotScript, which are fetched further down.
	/// </summary>
	void Start () {

    CasesTextMesh = CasesText.GetComponent<TextMesh>();
    InventoryTextMesh = InventoryText.GetComponent<TextMesh>();
    ContractsTextMesh = ContractsText.GetComponent<TextMesh>();
    JackpotTextMesh = JackpotText.GetComponent<TextMesh>();
    CasesTextCollider = CasesText.GetComponent<BoxCollider2D>();
    InventoryTextCollider = InventoryText.GetComponent<BoxCollider2D>();
    ContractsTextCollider = ContractsText.GetComponent<BoxCollider2D>();
    JackpotTextCollider = JackpotText.GetComponent<BoxCollider2D>();
    HeaderPointerRenderer = HeaderPointer.GetComponent<SpriteRenderer>();

    FilterText = FilterQualityText.GetComponent<TextMesh>(); 
    FilterText1 = FilterQualityText1.GetComponent<TextMesh>(); 
    FilterText2 = FilterQualityText2.GetComponent<TextMesh>(); 

    bclick1 = bclick.GetComponent<AudioSource>();
    beep1 = beep.GetComponent<AudioSource>();
    lose1 = lose.GetComponent<AudioSource>();
    coin1 = coin.GetComponent<AudioSource>();
    swoosh1 = swoosh.GetComponent<AudioSource>();
    brollover1 = brollover.GetComponent<AudioSource>();
    crateopen1 = crateopen.GetComponent<AudioSource>();
    cratescroll1 = cratescroll.GetComponent<AudioSource>();
    crateselect1 = crateselect.GetComponent<AudioSource>();
    pagescroll1 = pagescroll.GetComponent<AudioSource>();

    // Collects the itemPic renderer of each possible-drops tile in hierarchy order; the array has
    // 20 slots, so the panel may hold at most 20 such pictures.
    int a = 0;
    foreach (Transform child in possibledrops.transform) {
      foreach (Transform grandchild in child) {
        if (grandchild.name == "itemPic") {
          itemIconPic[a] = grandchild.GetComponent<SpriteRenderer>();
          a++;
        }
      }
    }

    // Six placeholder offers and six empty weapon lists are created first, because c_CreateOffer
    // assigns by index and needs the slots to exist.
    for (int l = 0; l < 6; l++) {
      c_CflipPlayers.Add(new CoinflipOffer(0,0,0));
    }

    for (int l = 0; l < 6; l++) {
      c_CflipWeapons.Add(new List<CoinflipWeapon>());
    }

    // Caches the strip tiles so Update can test their x positions without walking the hierarchy;
    // the array holds 27, so the strip may not have more children.
    for (int i = 0, icnt = dropStrip.transform.childCount; i < icnt; i++) {
      spinGameObjects[i] = dropStrip.transform.GetChild(i);
    }

    

    // The true argument includes inactive objects, which matters because Update deactivates
    // off-screen tiles whose colliders spinFinish must still switch back on.
    spincolliders = dropStrip.GetComponentsInChildren<BoxCollider2D>(true);

    // Fades the highlight to alpha 0 over one second and back, forever: -1 loops, and Yoyo
    // reverses each cycle.
    selectCaseIconHighlight.DOFade(0f, 1f).SetLoops(-1, LoopType.Yoyo);
    startFade.gameObject.SetActive(true);
    // After a 0.5 second delay the overlay fades over 2 seconds with an OutQuint ease and is then
    // turned off.
    startFade.DOFade(0f, 2f).SetEase(Ease.OutQuint).SetDelay(0.5f).OnComplete(() => { startFade.gameObject.SetActive(false); });
    // Starts zoomed in at size 3 and eases out to 5 over 1.3 seconds, starting with the same 0.5
    // second delay as the overlay.
    Camera.main.orthographicSize = 3f;
    Camera.main.DOOrthoSize(5f, 1.3f).SetEase(Ease.OutQuint).SetEase(Ease.OutQuint).SetDelay(0.5f);

    // Keeps the device screen from dimming while the app runs.
    Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
    // Loads every sprite under Icons2 once; Add throws if two sprites share a name.
    Sprite[] tempSprites = Resources.LoadAll<Sprite>("Icons2/");
    foreach (Sprite temp in tempSprites) {
      dictSprites.Add(temp.name, temp);
    }
		currentPage = 0;
    ccurrentPage = 0;

    // These lookups must come before the refresh calls and the offer loop below, all of which read
    // them.
    itemz = itemdata.GetComponent<itemsDatabase2>();
    pricez = pricedata.GetComponent<prices>();
    jackpotScript = Jackpot.GetComponent<JackpotScript>();
    namesScript = namez.GetComponent<names>();
    cScr = coinflipScript.GetComponent<CoinflipScript>();

    spinning = false;
    // -1 marks that no case is loaded yet; being below 15, it still counts as stattrak-eligible in
    // the start button.
    currentCase = -1;
    // Builds the inventory tiles from whatever gameSave holds now; conSorted is still empty, so
    // the contract list comes out blank.
    refreshInventory();
    refreshConInventory();

    // Fills all six offer slots with fresh bot offers.
    for (int l = 0; l < c_CflipWeapons.Count(); l++) {
      c_CreateOffer(l);
    }
	}

  /// <summary>
  /// Replaces offer slot id with a bot that stakes random skins. The offer gets three random
  /// values, and its PItems gives how many weapons to draw. Each weapon is redrawn until
  /// JackpotCheckSkin accepts it and its price at the chosen condition lies strictly inside the
  /// price band picked once for the whole offer. Example: with priceindex 1, only prices above 0.2
  /// and below 50 are accepted.
  /// </summary>
  public void c_CreateOffer(int id) {
    c_CflipWeapons[id].Clear();
    // One price band per offer, 0 to 4; the integer form of Random.Range excludes the upper bound.
    int priceindex = Random.Range(0, 5);
    // The upper bounds are exclusive, so the three values fall in 0 to 1134, 1 to 86 and 1 to 10.
    c_CflipPlayers[id] = new CoinflipOffer(Random.Range(0, 1135), Random.Range(1, 87), Random.Range(1, 11));
    for (int l = 0; l < c_CflipPlayers[id].PItems; l++) {
      int pval = Random.Range(0, pricez.PricesDatabase.Count);
      // Rolled once per weapon; a retry of the outer loop keeps the current value, and only the
      // stattrak roll below changes it.
      int condition = Random.Range(0, 5);
      do {
        do {
          pval = Random.Range(0, pricez.PricesDatabase.Count);
        }
        while (!this.jackpotScript.JackpotCheckSkin(pval));

        // Conditions 5 to 9 mark stattrak copies and double as the p_price index.
        if (Random.Range(0, 100) < 20) {//20% chance for StatTrak
          condition = Random.Range(0, 5) + 5;
        }

        // A stattrak copy with no listed price falls back to the plain condition; for example, 7
        // becomes 2.
        if (condition >= 5 && pricez.PricesDatabase[pval].p_price[condition] <= 0.0) {
          condition -= 5;
        }
        
      } while (pricez.PricesDatabase[pval].p_price[condition] <= c_PricesRange[priceindex, 0] ||
      pricez.PricesDatabase[pval].p_price[condition] >= c_PricesRange[priceindex, 1]);
      
      // The condition is stored as the raw p_price index 0 to 9; CoinflipWon splits it back into
      // wear and stattrak.
      c_CflipWeapons[id].Add(new CoinflipWeapon(pval, condition));
    }
  }

  /// <summary>
  /// Five price bands as min and max; c_CreateOffer accepts a price only when it is strictly above
  /// min and strictly below max.
  /// </summary>
  float[,] c_PricesRange = new float[,] {{0.01f / 1.0f, 10.00f},
                                         {0.2f / 1.0f, 50.00f},
                                         {0.5f / 1.0f, 200.00f},
                                         {1.0f / 1.0f, 500.00f},
                                         {5.0f / 1.0f, 6000.00f} };

  /// <summary>
  /// Parallel lists indexed by offer slot 0 to 5: the offer header here, and the weapons it stakes
  /// in c_CflipWeapons.
  /// </summary>
  public List<CoinflipOffer> c_CflipPlayers = new List<CoinflipOffer>();
  public List<List<CoinflipWeapon>> c_CflipWeapons = new List<List<CoinflipWeapon>>();


  /// <summary>
  /// Linear search of gameSave by uniqueid; returns the index of the first match, or -1 when
  /// nothing matches. Callers pass the result straight to RemoveAt.
  /// </summary>
  int FindWeaponIndex(saveInfo data) {
    for (int i = 0; i < gameSave.Count; i++) {
      if (gameSave[i].uniqueid == data.uniqueid) {
        return i;
      }
    }

    return -1;
  }


  /// <summary>
  /// Locks or unlocks the header while a flow must finish. True greys all four tabs and the pointer
  /// to 128 gray, disables the tab colliders so taps miss them, and hides JackpotCoinflip; false
  /// restores white text, colliders and JackpotCoinflip.
  /// </summary>
  void DisableMenu(bool disable) {
    if (disable) {
      CasesTextMesh.color = new Color32(128, 128, 128, 255);
      InventoryTextMesh.color = new Color32(128, 128, 128, 255);
      ContractsTextMesh.color = new Color32(128, 128, 128, 255);
      JackpotTextMesh.color = new Color32(128, 128, 128, 255);
      CasesTextCollider.enabled = false;
      InventoryTextCollider.enabled = false;
      ContractsTextCollider.enabled = false;
      JackpotTextCollider.enabled = false;
      HeaderPointerRenderer.color = new Color32(128, 128, 128, 255);
      JackpotCoinflip.SetActive(false);
    }
    else {

      CasesTextMesh.color = new Color32(255, 255, 255, 255);
      InventoryTextMesh.color = new Color32(255, 255, 255, 255);
      ContractsTextMesh.color = new Color32(255, 255, 255, 255);
      JackpotTextMesh.color = new Color32(255, 255, 255, 255);
      CasesTextCollider.enabled = true;
      InventoryTextCollider.enabled = true;
      ContractsTextCollider.enabled = true;
      JackpotTextCollider.enabled = true;
      HeaderPointerRenderer.color = new Color32(255, 255, 255, 255);
      JackpotCoinflip.SetActive(true);
    }
  }

  /// <summary>
  /// The same greying as DisableMenu, but only for the jackpot tab; the start button uses it while
  /// a case spin runs.
  /// </summary>
  void DisableJackpot(bool disable) {
    if (disable) {
      JackpotTextMesh.color = new Color32(128, 128, 128, 255);
      JackpotTextCollider.enabled = false;
    }
    else {
      JackpotTextMesh.color = new Color32(255, 255, 255, 255);
      JackpotTextCollider.enabled = true;
    }
  }

  /// <summary>
  /// Picks one of the first 19 brag sounds, since the upper bound 19 is exclusive; bragsounds
  /// therefore needs at least 19 entries.
  /// </summary>
  public void PlayBragSound() {
    int brag = Random.Range(0, 19);
    bragsounds[brag].GetComponent<AudioSource>().Play();
  }

  /// <summary>
  /// Opens or closes the contract picker. Opening rebuilds conSorted from gameSave for the current
  /// contractQuality and contractStatTrak, then lets refreshConInventory drop banned ids and draw
  /// the tiles. Closing returns to the menu, greys both contract arrows and hides the selection
  /// hint.
  /// </summary>
  void activateContract(bool active) {
    if (active) {
      ContractActive = true;
      var contractWeapons =
        from weapons in gameSave
        where weapons.quality == contractQuality && weapons.stattrak == contractStatTrak
        orderby weapons.id descending
        select weapons;

      // ToList gives conSorted its own list, so later RemoveAt and Add calls on it leave gameSave
      // untouched.
      conSorted = contractWeapons.ToList();

      
      ContractInventory.gameObject.SetActive(true);
      ContractMenu.gameObject.SetActive(false);
      refreshConInventory();
      ccurrentPage = 0;
    }
    else {
      ContractActive = false;
      ccurrentPage = 0;
      ContractInventory.gameObject.SetActive(false);
      ContractMenu.gameObject.SetActive(true);
      // Greys both arrows; the tap handler ungreys the right one once 10 items are picked.
      cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
      cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(true);
      ContractsInfoText.SetActive(false);
    }
  }

  

  /// <summary>
  /// Redraws the picked-items row from contractSelectedItems. Each tile tagged con2Tile takes the
  /// next item and is renamed to that item's index, which the con2Tile tap handler parses to send
  /// the item back to conSorted. Tiles beyond the item count are hidden.
  /// </summary>
  void refreshContract() {
    int amount = 0;
    // The hint shows only while nothing is picked.
    if (contractSelectedItems.Count() == 0) {
      ContractsInfoText.SetActive(true);
    }
    else {
      ContractsInfoText.SetActive(false);
    }
    foreach (Transform child in ContractTiles.transform) {
      if (child.tag == "con2Tile") {
        if (amount < contractSelectedItems.Count) {
          child.gameObject.SetActive(true);
          child.gameObject.name = amount.ToString();
          foreach (Transform grandchild in child.transform) {

            if (grandchild.name == "itemName") {
              // Display names have the form "Weapon | Skin", and the weapon part is everything
              // before the space ahead of the bar. For "Knife | Blue" the bar is at 6, so
              // Substring(0, 5) gives "Knife"; a name without a bar makes IndexOf return -1, and
              // Substring then throws.
              grandchild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[amount].id].name.Substring(0, itemz.WeaponsDatabase[contractSelectedItems[amount].id].name.IndexOf("|") - 1);
              if (contractSelectedItems[amount].stattrak == true) {
                // Stattrak items get the prefix on both the name and its shadow.
                grandchild.GetComponent<TextMesh>().text = "StatTrak™ " + grandchild.GetComponent<TextMesh>().text;
              }
            }
            else if (grandchild.name == "itemNameShadow") {
              grandchild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[amount].id].name.Substring(0, itemz.WeaponsDatabase[contractSelectedItems[amount].id].name.IndexOf("|") - 1);
              if (contractSelectedItems[amount].stattrak == true) {
                grandchild.GetComponent<TextMesh>().text = "StatTrak™ " + grandchild.GetComponent<TextMesh>().text;
              }
            }
            else if (grandchild.name == "itemSkin") {
              // The skin part starts two characters after the bar and runs to the end: for "Knife
              // | Blue" this is Substring(8, 12 - 6 - 2), which gives "Blue".
              grandchild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[amount].id].name.Substring(itemz.WeaponsDatabase[contractSelectedItems[amount].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[contractSelectedItems[amount].id].name.Length - itemz.WeaponsDatabase[contractSelectedItems[amount].id].name.IndexOf("|") - 2);
            }
            else if (grandchild.name == "itemSkinShadow") {
              grandchild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[contractSelectedItems[amount].id].name.Substring(itemz.WeaponsDatabase[contractSelectedItems[amount].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[contractSelectedItems[amount].id].name.Length - itemz.WeaponsDatabase[contractSelectedItems[amount].id].name.IndexOf("|") - 2);
            }
            else if (grandchild.name == "itemPic") {
              grandchild.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[contractSelectedItems[amount].id].sprite];
            }
            else if (grandchild.name == "itemRarity") {
              // Rarity stripe colour by database quality 0 to 6; any other quality leaves the
              // previous colour in place.
              if (itemz.WeaponsDatabase[contractSelectedItems[amount].id].quality == 0) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(125, 131, 138, 255);
              }
              else if (itemz.WeaponsDatabase[contractSelectedItems[amount].id].quality == 1) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(109, 142, 179, 255);
              }
              else if (itemz.WeaponsDatabase[contractSelectedItems[amount].id].quality == 2) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(44, 66, 179, 255);
              }
              else if (itemz.WeaponsDatabase[contractSelectedItems[amount].id].quality == 3) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(94, 44, 179, 255);
              }
              else if (itemz.WeaponsDatabase[contractSelectedItems[amount].id].quality == 4) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(178, 44, 123, 255);
              }
              else if (itemz.WeaponsDatabase[contractSelectedItems[amount].id].quality == 5) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(176, 42, 42, 255);
              }
              else if (itemz.WeaponsDatabase[contractSelectedItems[amount].id].quality == 6) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(184, 184, 7, 255);
              }
            }
            else if (grandchild.name == "itemQuality") {
              // Wear labels for worn 0 to 4; any other value leaves the previous text in place.
              if (contractSelectedItems[amount].worn == 0) {
                grandchild.GetComponent<TextMesh>().text = "Factory New";
              }
              if (contractSelectedItems[amount].worn == 1) {
                grandchild.GetComponent<TextMesh>().text = "Minimal Wear";
              }
              if (contractSelectedItems[amount].worn == 2) {
                grandchild.GetComponent<TextMesh>().text = "Field-Tested";
              }
              if (contractSelectedItems[amount].worn == 3) {
                grandchild.GetComponent<TextMesh>().text = "Well-Worn";
              }
              if (contractSelectedItems[amount].worn == 4) {
                grandchild.GetComponent<TextMesh>().text = "Battle-Scarred";
              }
            }
          }
        }
        else {
          child.gameObject.SetActive(false);
        }
        // Only con2Tile children are counted, so other children of ContractTiles do not use up
        // items.
        amount++;
      }
    }
  }

  /// <summary>
  /// Redraws the contract candidate tiles from conSorted. It re-sorts conSorted by weapon id,
  /// descending, keeps only the current quality and stattrak kind, and removes banned ids. It then
  /// clamps the page and fills the nine tiles; each tile's name is the item's absolute index in
  /// conSorted, which the conTile tap handler parses. It also resets selectedItem to -1.
  /// </summary>
  void refreshConInventory() {
    // Filtering conSorted rather than gameSave keeps items already moved into
    // contractSelectedItems out of the list, and puts items sent back from the picked row back
    // into sorted order.
    var contractWeapons =
      from weapons in conSorted
      where weapons.quality == contractQuality && weapons.stattrak == contractStatTrak
      orderby weapons.id descending
      select weapons;

    conSorted = contractWeapons.ToList();
    // Walks backwards so RemoveAt does not shift entries that still have to be checked.
    for (int r = conSorted.Count - 1; r >= 0; r--) {
      for (int i = 0; i < bannedWeapons.Length; i++) {
        if (conSorted[r].id == bannedWeapons[i]) {
          conSorted.RemoveAt(r);
          break;
        }
      }
    }
      

    // The empty-list hint appears only while the picker is open, that is, while the menu is
    // hidden.
    if (conSorted.Count() == 0 && ContractMenu.activeSelf == false) {
      ConInvInfoText.SetActive(true);
    }
    else {
      ConInvInfoText.SetActive(false);
    }
    selectedItem = -1;
    int itemsAmount = conSorted.Count;
    // Nine tiles per page. With 20 items lastPage is 19 / 9 = 2; with none it is -1 / 9, which
    // truncates to 0.
    int lastPage = (itemsAmount - 1) / 9;
    if (ccurrentPage > lastPage) {
      ccurrentPage = lastPage;
    }

    if (ccurrentPage < 0) {
      ccurrentPage = 0;
    }

    if (ccurrentPage == 0) {
      ContractFadeLeft.gameObject.SetActive(false);
    }
    else {
      ContractFadeLeft.gameObject.SetActive(true);
    }

    if (ccurrentPage == lastPage) {
      ContractFadeRight.gameObject.SetActive(false);
    }
    else {
      ContractFadeRight.gameObject.SetActive(true);
    }

    // Index of the first item on this page; page 2 starts at 18.
    int page = ccurrentPage * 9;
    // The itemNameShadow branch sets this, and the price branches of the same tile read it, so
    // itemNameShadow must come before itemPrice and itemPriceShadow in each tile's hierarchy.
    int stattrakOffset = 0;
    foreach (Transform child in ContractInventory.transform) {
      if (child.tag == "conTile") {
        if (page < itemsAmount) {
          // The tile stays inactive while it is filled and is switched on at the end.
          child.gameObject.SetActive(false);
          child.gameObject.name = (page).ToString();
          foreach (Transform grandchild in child.transform) {
            if (grandchild.name == "itemName") {
              grandchild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[page].id].name.Substring(0, itemz.WeaponsDatabase[conSorted[page].id].name.IndexOf("|") - 1);
              if (conSorted[page].stattrak == true) {
                grandchild.GetComponent<TextMesh>().text = "StatTrak™ " + grandchild.GetComponent<TextMesh>().text;
              }
            }
            else if (grandchild.name == "itemNameShadow") {
              grandchild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[page].id].name.Substring(0, itemz.WeaponsDatabase[conSorted[page].id].name.IndexOf("|") - 1);
              if (conSorted[page].stattrak == true) {
                grandchild.GetComponent<TextMesh>().text = "StatTrak™ " + grandchild.GetComponent<TextMesh>().text;
                stattrakOffset = 5;
              }
              else {
                stattrakOffset = 0;
              }
            }
            else if (grandchild.name == "itemSkin") {
              grandchild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[page].id].name.Substring(itemz.WeaponsDatabase[conSorted[page].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[conSorted[page].id].name.Length - itemz.WeaponsDatabase[conSorted[page].id].name.IndexOf("|") - 2);
            }
            else if (grandchild.name == "itemSkinShadow") {
              grandchild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[conSorted[page].id].name.Substring(itemz.WeaponsDatabase[conSorted[page].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[conSorted[page].id].name.Length - itemz.WeaponsDatabase[conSorted[page].id].name.IndexOf("|") - 2);
            }
            else if (grandchild.name == "itemPic") {
              grandchild.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[conSorted[page].id].sprite];
            }
            else if (grandchild.name == "itemRarity") {
              if (itemz.WeaponsDatabase[conSorted[page].id].quality == 0) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(125, 131, 138, 255);
              }
              else if (itemz.WeaponsDatabase[conSorted[page].id].quality == 1) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(109, 142, 179, 255);
              }
              else if (itemz.WeaponsDatabase[conSorted[page].id].quality == 2) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(44, 66, 179, 255);
              }
              else if (itemz.WeaponsDatabase[conSorted[page].id].quality == 3) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(94, 44, 179, 255);
              }
              else if (itemz.WeaponsDatabase[conSorted[page].id].quality == 4) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(178, 44, 123, 255);
              }
              else if (itemz.WeaponsDatabase[conSorted[page].id].quality == 5) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(176, 42, 42, 255);
              }
              else if (itemz.WeaponsDatabase[conSorted[page].id].quality == 6) {
                grandchild.GetComponent<SpriteRenderer>().color = new Color32(184, 184, 7, 255);
              }
            }
            else if (grandchild.name == "itemQuality") {
              if (conSorted[page].worn == 0) {
                grandchild.GetComponent<TextMesh>().text = "Factory New";
              }
              if (conSorted[page].worn == 1) {
                grandchild.GetComponent<TextMesh>().text = "Minimal Wear";
              }
              if (conSorted[page].worn == 2) {
                grandchild.GetComponent<TextMesh>().text = "Field-Tested";
              }
              if (conSorted[page].worn == 3) {
                grandchild.GetComponent<TextMesh>().text = "Well-Worn";
              }
              if (conSorted[page].worn == 4) {
                grandchild.GetComponent<TextMesh>().text = "Battle-Scarred";
              }
            }
            else if (grandchild.name == "itemPrice") {
              // The price index is stattrakOffset + 4 - worn: stattrak Minimal Wear (worn 1) reads
              // slot 8, and plain Factory New (worn 0) reads slot 4. A price of zero or less shows
              // no label.
              if (pricez.PricesDatabase[conSorted[page].id].p_price[stattrakOffset + 4 - conSorted[page].worn] > 0.0) {
                grandchild.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[conSorted[page].id].p_price[stattrakOffset + 4 - conSorted[page].worn].ToString("F");
              }
              else {
                grandchild.GetComponent<TextMesh>().text = string.Empty;
              }
            }
            else if (grandchild.name == "itemPriceShadow") {
              if (pricez.PricesDatabase[conSorted[page].id].p_price[stattrakOffset + 4 - conSorted[page].worn] > 0.0) {
                grandchild.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[conSorted[page].id].p_price[stattrakOffset + 4 - conSorted[page].worn].ToString("F");
              }
              else {
                grandchild.GetComponent<TextMesh>().text = string.Empty;
              }
            }
          }
          child.gameObject.SetActive(true);
        }
        else {
          child.gameObject.SetActive(false);
        }
        // Advances only for conTile children, keeping the item index in step with the tiles.
        page++;
      }
    }
  }

  /// <summary>
  /// Redraws the inventory grid from gameSave through the three filters in FilterData. Each of the
  /// eight combinations of zero and non-zero filters queries gameSave sorted by quality, then by
  /// the price of the item's own condition, both descending. The type filter is applied afterwards
  /// by removing mismatches. The method then clamps currentPage, writes the page and count labels,
  /// and fills 12 tiles, naming each tile by its item's uniqueid for the select and sell handlers.
  /// </summary>
  void refreshInventory() {
    List<saveInfo> product = new List<saveInfo>();
    int itemsAmount = 0;
    // No filter: the whole inventory, sorted.
    if (FilterData[0] == 0 && FilterData[1] == 0 && FilterData[2] == 0) {
      product = (from o in gameSave
                 orderby o.quality descending,
                 pricez.PricesDatabase[o.id].p_price[((o.stattrak ? 5 : 0) + (4 - o.worn))] descending
                 select o).ToList();
      itemsAmount = product.Count();
    }
    else if (FilterData[0] != 0 && FilterData[1] == 0 && FilterData[2] == 0) {
      // A stattrak filter value other than 1 or 2 matches neither inner branch, so product stays
      // empty and the grid shows nothing.
      if (FilterData[0] == 1) {
        product = (from o in gameSave
                   orderby o.quality descending,
                   pricez.PricesDatabase[o.id].p_price[((o.stattrak ? 5 : 0) + (4 - o.worn))] descending
                   where o.stattrak == true
                   select o).ToList();
        itemsAmount = product.Count();
      }
      else if (FilterData[0] == 2) {
        product = (from o in gameSave
                   orderby o.quality descending,
                   pricez.PricesDatabase[o.id].p_price[((o.stattrak ? 5 : 0) + (4 - o.worn))] descending
                   where o.stattrak == false
                   select o).ToList();
        itemsAmount = product.Count();
      }
    }
    else if (FilterData[0] == 0 && FilterData[1] != 0 && FilterData[2] == 0) {
      product = (from o in gameSave
                 orderby o.quality descending,
                 pricez.PricesDatabase[o.id].p_price[((o.stattrak ? 5 : 0) + (4 - o.worn))] descending
                 select o).ToList();
      itemsAmount = product.Count();
      // Backward removal keeps the indices still to be checked stable; this branch needs
      // FilterData[1] to be non-zero, so type 0 never reaches it.
      for (int i = itemsAmount - 1; i >= 0; i--) {
        if (itemz.WeaponsDatabase[product[i].id].type != FilterData[1]) {
          product.RemoveAt(i);
        }
      }
      itemsAmount = product.Count();
    }
    else if (FilterData[0] == 0 && FilterData[1] == 0 && FilterData[2] != 0) {
      // The rarity slot stores quality plus one, so value 1 selects quality 0 and value 3 selects
      // quality 2.
      product = (from o in gameSave
                 orderby o.quality descending,
                 pricez.PricesDatabase[o.id].p_price[((o.stattrak ? 5 : 0) + (4 - o.worn))] descending
                 where o.quality == FilterData[2] - 1
                 select o).ToList();
      itemsAmount = product.Count();
    }
    else if (FilterData[0] != 0 && FilterData[1] != 0 && FilterData[2] == 0) {
      // Stattrak and type together: the query applies the stattrak test, then the loop below
      // removes the other types.
      if (FilterData[0] == 1) {
        product = (from o in gameSave
                   orderby o.quality descending,
                   pricez.PricesDatabase[o.id].p_price[((o.stattrak ? 5 : 0) + (4 - o.worn))] descending
                   where o.stattrak == true
                   select o).ToList();
        itemsAmount = product.Count();
      }
      else if (FilterData[0] == 2) {
        product = (from o in gameSave
                   orderby o.quality descending,
                   pricez.PricesDatabase[o.id].p_price[((o.stattrak ? 5 : 0) + (4 - o.worn))] descending
                   where o.stattrak == false
                   select o).ToList();
        itemsAmount = product.Count();
      }
      for (int i = itemsAmount - 1; i >= 0; i--) {
        if (itemz.WeaponsDatabase[product[i].id].type != FilterData[1]) {
          product.RemoveAt(i);
        }
      }
      itemsAmount = product.Count();
    }
    else if (FilterData[0] != 0 && FilterData[1] == 0 && FilterData[2] != 0) {
      // Stattrak and rarity together fit in one where clause, so no removal pass follows.
      if (FilterData[0] == 1) {
        product = (from o in gameSave
                   orderby o.quality descending,
                   pricez.PricesDatabase[o.id].p_price[((o.stattrak ? 5 : 0) + (4 - o.worn))] descending
                   where o.stattrak == true && o.quality == FilterData[2] - 1
                   select o).ToList();
        itemsAmount = product.Count();
      }
      else if (FilterData[0] == 2) {
        product = (from o in gameSave
                   orderby o.quality descending,
                   pricez.PricesDatabase[o.id].p_price[((o.stattrak ? 5 : 0) + (4 - o.worn))] descending
                   where o.stattrak == false && o.quality == FilterData[2] - 1
                   select o).ToList();
        itemsAmount = product.Count();
      }
    }
    else if (FilterData[0] == 0 && FilterData[1] != 0 && FilterData[2] != 0) {
      // Rarity is applied in the query and type by the removal loop.
      product = (from o in gameSave
                 orderby o.quality descending,
                 pricez.PricesDatabase[o.id].p_price[((o.stattrak ? 5 : 0) + (4 - o.worn))] descending
                 where o.quality == FilterData[2] - 1
                 select o).ToList();
      itemsAmount = product.Count();
      for (int i = itemsAmount - 1; i >= 0; i--) {
        if (itemz.WeaponsDatabase[product[i].id].type != FilterData[1]) {
          product.RemoveAt(i);
        }
      }
      itemsAmount = product.Count();
    }
    else if (FilterData[0] != 0 && FilterData[1] != 0 && FilterData[2] != 0) {
      // All three filters: stattrak and rarity in the query, then type by removal.
      if (FilterData[0] == 1) {
        product = (from o in gameSave
                   orderby o.quality descending,
                   pricez.PricesDatabase[o.id].p_price[((o.stattrak ? 5 : 0) + (4 - o.worn))] descending
                   where o.stattrak == true && o.quality == FilterData[2] - 1
                   select o).ToList();
        itemsAmount = product.Count();
      }
      else if (FilterData[0] == 2) {
        product = (from o in gameSave
                   orderby o.quality descending,
                   pricez.PricesDatabase[o.id].p_price[((o.stattrak ? 5 : 0) + (4 - o.worn))] descending
                   where o.stattrak == false && o.quality == FilterData[2] - 1
                   select o).ToList();
        itemsAmount = product.Count();
      }
      for (int i = itemsAmount - 1; i >= 0; i--) {
        if (itemz.WeaponsDatabase[product[i].id].type != FilterData[1]) {
          product.RemoveAt(i);
        }
      }
      itemsAmount = product.Count();
    }

    // The empty hint shows whenever the filtered list is empty, whether or not filters are set.
    if (itemsAmount == 0) {
      InventoryInfoText.SetActive(true);
    }
    else {
      InventoryInfoText.SetActive(false);
    }
    // The selection is cleared below, so the sell button stays greyed until a tile is tapped
    // again.
    ButtonMiddleGray.GetComponent<ButtonFader>().EnableGray(true);
    selectedItem = -1;
    // Twelve tiles per page. With 25 items lastPage is 24 / 12 = 2, so a currentPage of 5 is
    // clamped to 2 and the labels read "Page 3/3" and "25 items".
    int lastPage = (itemsAmount - 1) / 12;
    if (currentPage > lastPage) {
      currentPage = lastPage;
    }

    if (currentPage < 0) {
      currentPage = 0;
    }

    if (currentPage == 0) {
      FadeLeft.gameObject.SetActive(false);
    }
    else {
      FadeLeft.gameObject.SetActive(true);
    }

    if (currentPage == lastPage) {
      FadeRight.gameObject.SetActive(false);
    }
    else {
      FadeRight.gameObject.SetActive(true);
    }

    // Index of the first item on this page; it is 24 on page 2 in the example above.
    int page = currentPage * 12;
    int stattrakOffset = 0;
    PageText.GetComponent<TextMesh>().text = "Page " + (currentPage + 1) + "/" + (lastPage + 1);
    ItemsText.GetComponent<TextMesh>().text = itemsAmount + " items";
    foreach (Transform child in InventoryTiles.transform) {
      if (page < itemsAmount) {
        child.gameObject.SetActive(false);
        // The tile's name holds the item's uniqueid, which the invTile handler stores in
        // selectedItem and the sell button looks up.
        child.gameObject.name = (product[page].uniqueid).ToString();
        foreach (Transform grandchild in child.transform) {
          // Clears any highlight left over from the previous draw.
          if (grandchild.name == "itemHighlight") {
            grandchild.gameObject.SetActive(false);
          }
          else if (grandchild.name == "itemName") {
            grandchild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[product[page].id].name.Substring(0, itemz.WeaponsDatabase[product[page].id].name.IndexOf("|") - 1);
            if (product[page].stattrak == true) {
              grandchild.GetComponent<TextMesh>().text = "StatTrak™ " + grandchild.GetComponent<TextMesh>().text;
            }
          }
          else if (grandchild.name == "itemNameShadow") {
            grandchild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[product[page].id].name.Substring(0, itemz.WeaponsDatabase[product[page].id].name.IndexOf("|") - 1);
            if (product[page].stattrak == true) {
              grandchild.GetComponent<TextMesh>().text = "StatTrak™ " + grandchild.GetComponent<TextMesh>().text;
              // As in the contract list, the price branches rely on this offset having been set
              // earlier in the same tile.
              stattrakOffset = 5;
            }
            else {
              stattrakOffset = 0;
            }
          }
          else if (grandchild.name == "itemSkin") {
            grandchild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[product[page].id].name.Substring(itemz.WeaponsDatabase[product[page].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[product[page].id].name.Length - itemz.WeaponsDatabase[product[page].id].name.IndexOf("|") - 2);
          }
          else if (grandchild.name == "itemSkinShadow") {
            grandchild.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[product[page].id].name.Substring(itemz.WeaponsDatabase[product[page].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[product[page].id].name.Length - itemz.WeaponsDatabase[product[page].id].name.IndexOf("|") - 2);
          }
          else if (grandchild.name == "itemPic") {
            grandchild.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[product[page].id].sprite];
          }
          else if (grandchild.name == "itemRarity") {
            if (itemz.WeaponsDatabase[product[page].id].quality == 0) {
              grandchild.GetComponent<SpriteRenderer>().color = new Color32(125, 131, 138, 255);
            }
            else if (itemz.WeaponsDatabase[product[page].id].quality == 1) {
              grandchild.GetComponent<SpriteRenderer>().color = new Color32(109, 142, 179, 255);
            }
            else if (itemz.WeaponsDatabase[product[page].id].quality == 2) {
              grandchild.GetComponent<SpriteRenderer>().color = new Color32(44, 66, 179, 255);
            }
            else if (itemz.WeaponsDatabase[product[page].id].quality == 3) {
              grandchild.GetComponent<SpriteRenderer>().color = new Color32(94, 44, 179, 255);
            }
            else if (itemz.WeaponsDatabase[product[page].id].quality == 4) {
              grandchild.GetComponent<SpriteRenderer>().color = new Color32(178, 44, 123, 255);
            }
            else if (itemz.WeaponsDatabase[product[page].id].quality == 5) {
              grandchild.GetComponent<SpriteRenderer>().color = new Color32(176, 42, 42, 255);
            }
            else if (itemz.WeaponsDatabase[product[page].id].quality == 6) {
              grandchild.GetComponent<SpriteRenderer>().color = new Color32(184, 184, 7, 255);
            }
          }
          else if (grandchild.name == "itemQuality") {
            if (product[page].worn == 0) {
              grandchild.GetComponent<TextMesh>().text = "Factory New";
            }
            if (product[page].worn == 1) {
              grandchild.GetComponent<TextMesh>().text = "Minimal Wear";
            }
            if (product[page].worn == 2) {
              grandchild.GetComponent<TextMesh>().text = "Field-Tested";
            }
            if (product[page].worn == 3) {
              grandchild.GetComponent<TextMesh>().text = "Well-Worn";
            }
            if (product[page].worn == 4) {
              grandchild.GetComponent<TextMesh>().text = "Battle-Scarred";
            }
          }
          else if (grandchild.name == "itemPrice") {
            // Uses the same price index as the sort key; a price of zero or less shows no label.
            if (pricez.PricesDatabase[product[page].id].p_price[stattrakOffset + 4 - product[page].worn] > 0.0) {
              grandchild.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[product[page].id].p_price[stattrakOffset + 4 - product[page].worn].ToString("F");
            }
            else {
              grandchild.GetComponent<TextMesh>().text = string.Empty;
            }
          }
          else if (grandchild.name == "itemPriceShadow") {
            if (pricez.PricesDatabase[product[page].id].p_price[stattrakOffset + 4 - product[page].worn] > 0.0) {
              grandchild.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[product[page].id].p_price[stattrakOffset + 4 - product[page].worn].ToString("F");
            }
            else {
              grandchild.GetComponent<TextMesh>().text = string.Empty;
            }
          }
        }
        child.gameObject.SetActive(true);
      }
      else {
        child.gameObject.SetActive(false);
      }
      // Every child of InventoryTiles counts as a slot here, unlike the tagged tiles of the
      // contract lists.
      page++;
    }
  }

  /// <summary>
  /// Called when the strip tween ends. It switches the strip colliders back on and casts a ray at
  /// the marker to find the winning tile. The weapon id comes from the tile's name, and stattrak
  /// from the tile's text. Placeholder ids are swapped for a random real weapon, a wear is rolled,
  /// and the item is added to gameSave and saved. Finally the win screen is filled and coloured by
  /// quality.
  /// </summary>
  void spinFinish() {
    // The start button switched these off for the spin; the raycast below cannot hit a disabled
    // collider.
    for (int i = 0; i < spincolliders.Length; i++) {
      spincolliders[i].enabled = true;
    }
    bool stattrak = false;
    // The Vector3 arguments convert to Vector2 by dropping z, so the ray starts at (0.023, 3); the
    // tile lying there is taken as the prize.
    RaycastHit2D hit = Physics2D.Raycast(new Vector3(0.023f, 3.0f, -10.0f), new Vector3(0.023f, 3.0f, 1.0f));
    // The start button set each slot's name to its weapon id, so parsing the name gives the landed
    // weapon.
    int itemId = int.Parse(hit.transform.gameObject.name);
    foreach (Transform child in hit.transform) {
      // Stattrak is read back from the prefix that the start button added to the tile's itemName.
      if (child.name == "itemName" && child.GetComponent<TextMesh>().text.IndexOf("StatTrak") != -1) {
        stattrak = true;
      }
    }

    // Placeholder ids stand for pools: 455, 456, 457, 458, 490 and 572 each draw uniformly from
    // collections 41, 42, 43, 44, 50 and 63 respectively.
    if (itemId == 455) {
      List<Weapon> tempList = new List<Weapon>();
      var itemsTodisplay = from weapons in itemz.WeaponsDatabase
                           where weapons.collection == 41
                           select weapons;
      tempList = itemsTodisplay.ToList();
      int number = Random.Range(0, tempList.Count);
      itemId = tempList[number].id;
    }
    else if (itemId == 456) {
      List<Weapon> tempList = new List<Weapon>();
      var itemsTodisplay = from weapons in itemz.WeaponsDatabase
                           where weapons.collection == 42
                           select weapons;
      tempList = itemsTodisplay.ToList();
      int number = Random.Range(0, tempList.Count);
      itemId = tempList[number].id;
    }
    else if (itemId == 457) {
      List<Weapon> tempList = new List<Weapon>();
      var itemsTodisplay = from weapons in itemz.WeaponsDatabase
                           where weapons.collection == 43
                           select weapons;
      tempList = itemsTodisplay.ToList();
      int number = Random.Range(0, tempList.Count);
      itemId = tempList[number].id;
    }
    else if (itemId == 458) {
      List<Weapon> tempList = new List<Weapon>();
      var itemsTodisplay = from weapons in itemz.WeaponsDatabase
                           where weapons.collection == 44
                           select weapons;
      tempList = itemsTodisplay.ToList();
      int number = Random.Range(0, tempList.Count);
      itemId = tempList[number].id;
    }
    else if (itemId == 490) {
      List<Weapon> tempList = new List<Weapon>();
      var itemsTodisplay = from weapons in itemz.WeaponsDatabase
                           where weapons.collection == 50
                           select weapons;
      tempList = itemsTodisplay.ToList();
      int number = Random.Range(0, tempList.Count);
      itemId = tempList[number].id;
    }
    else if (itemId == 572) {
      List<Weapon> tempList = new List<Weapon>();
      var itemsTodisplay = from weapons in itemz.WeaponsDatabase
                           where weapons.collection == 63
                           select weapons;
      tempList = itemsTodisplay.ToList();
      int number = Random.Range(0, tempList.Count);
      itemId = tempList[number].id;
    }
    else if (itemId == 592) {
      // Placeholder 592 instead draws from quality 6 weapons whose names contain one of six listed
      // finish names.
      List<Weapon> tempList = new List<Weapon>();
      var itemsTodisplay = from weapons in itemz.WeaponsDatabase
                           where weapons.quality == 6
                           where weapons.name.Contains("Damascus Steel") || weapons.name.Contains("Doppler") || weapons.name.Contains("Marble Fade") || weapons.name.Contains("Tiger Tooth") || weapons.name.Contains("Rust Coat") || weapons.name.Contains("Ultraviolet")
                           select weapons;
      tempList = itemsTodisplay.ToList();
      int number = Random.Range(0, tempList.Count);
      itemId = tempList[number].id;
    }
    

    // The win screen and both seals are shown first and then filled below.
    winScreen.SetActive(true);
    smallSeal.SetActive(true);
    bigSeal.SetActive(true);
    winPic.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[itemId].sprite];

    // Wear 0 to 4 is rolled here, independent of the strip; the same value goes into the saved
    // item.
    int condition = Random.Range(0, 5);
    // 5 for stattrak items shifts the price lookup into the stattrak half of p_price.
    int stattrakOffset = 0;
    if (stattrak == false) {
      winFooter.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[itemId].name;
      winFooterShadow.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[itemId].name;
      stattrakOffset = 0;
    }
    else {
      string stattracked = "StatTrak™ " + itemz.WeaponsDatabase[itemId].name;
      winFooter.GetComponent<TextMesh>().text = stattracked;
      winFooterShadow.GetComponent<TextMesh>().text = stattracked;
      stattrakOffset = 5;
    }

    if (condition == 0) {
      winWorn.GetComponent<TextMesh>().text = "Factory New";
      winWornShadow.GetComponent<TextMesh>().text = "Factory New";
    }
    else if (condition == 1) {
      winWorn.GetComponent<TextMesh>().text = "Minimal Wear";
      winWornShadow.GetComponent<TextMesh>().text = "Minimal Wear";
    }
    else if (condition == 2) {
      winWorn.GetComponent<TextMesh>().text = "Field-Tested";
      winWornShadow.GetComponent<TextMesh>().text = "Field-Tested";
    }
    else if (condition == 3) {
      winWorn.GetComponent<TextMesh>().text = "Well-Worn";
      winWornShadow.GetComponent<TextMesh>().text = "Well-Worn";
    }
    else if (condition == 4) {
      winWorn.GetComponent<TextMesh>().text = "Battle-Scarred";
      winWornShadow.GetComponent<TextMesh>().text = "Battle-Scarred";
    }

    // Worked lookup: stattrak with condition 2 reads p_price[5 + 4 - 2], which is p_price[7]; a
    // price that is not positive shows n/a.
    if (pricez.PricesDatabase[itemId].p_price[stattrakOffset + 4 - condition] > 0.0) {
      winWorn.GetComponent<TextMesh>().text += " - $" + pricez.PricesDatabase[itemId].p_price[stattrakOffset + 4 - condition].ToString("F");
      winWornShadow.GetComponent<TextMesh>().text += " - $" + pricez.PricesDatabase[itemId].p_price[stattrakOffset + 4 - condition].ToString("F");
    }
    else {
      winWorn.GetComponent<TextMesh>().text += " - n/a";
      winWornShadow.GetComponent<TextMesh>().text += " - n/a";
    }
    // The counter rises before the add, so the new item carries the raised value.
    openedCases++;
    gameSave.Add(new saveInfo(openedCases, itemz.WeaponsDatabase[itemId].id, itemz.WeaponsDatabase[itemId].quality, condition, stattrak));
    // The prize is saved before the win screen is dismissed.
    saveScript.GetComponent<saveData>().Save();

    // Quality drives the sound, the sparkles (on for quality 3 and up), the seal colours and the
    // header and footer tints; qualities 4 to 6 also play a brag sound.
    int quality = itemz.WeaponsDatabase[itemId].quality;
    if (quality == 0) {
      unbox1.GetComponent<AudioSource>().Play();
      pSparkles.SetActive(false);
      smallSeal.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
      // The big seal uses the same colour as the small one but with alpha 110.
      bigSeal.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 110);
      winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
      winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
    }
    else if (quality == 1) {
      unbox1.GetComponent<AudioSource>().Play();
      pSparkles.SetActive(false);
      smallSeal.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
      bigSeal.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 110);
      winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
      winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
    }
    else if (quality == 2) {
      unbox2.GetComponent<AudioSource>().Play();
      pSparkles.SetActive(false);
      smallSeal.GetComponent<SpriteRenderer>().color = new Color32(25, 59, 182, 255);
      bigSeal.GetComponent<SpriteRenderer>().color = new Color32(25, 59, 182, 110);
      winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(80, 100, 150, 255);
      winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(80, 100, 150, 255);
    }
    else if (quality == 3) {
      unbox3.GetComponent<AudioSource>().Play();
      pSparkles.SetActive(true);
      smallSeal.GetComponent<SpriteRenderer>().color = new Color32(123, 53, 201, 255);
      bigSeal.GetComponent<SpriteRenderer>().color = new Color32(123, 53, 201, 110);
      winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(150, 120, 150, 255);
      winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(150, 120, 150, 255);
    }
    else if (quality == 4) {
      PlayBragSound();
      unbox4.GetComponent<AudioSource>().Play();
      pSparkles.SetActive(true);
      smallSeal.GetComponent<SpriteRenderer>().color = new Color32(177, 55, 89, 255);
      bigSeal.GetComponent<SpriteRenderer>().color = new Color32(177, 55, 89, 110);
      winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(150, 100, 100, 255);
      winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(150, 100, 100, 255);
    }
    else if (quality == 5) {
      PlayBragSound();
      unbox5.GetComponent<AudioSource>().Play();
      pSparkles.SetActive(true);
      smallSeal.GetComponent<SpriteRenderer>().color = new Color32(193, 38, 38, 255);
      bigSeal.GetComponent<SpriteRenderer>().color = new Color32(193, 38, 38, 110);
      winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(197, 61, 61, 255);
      winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(197, 61, 61, 255);
    }
    else if (quality == 6) {
      PlayBragSound();
      unbox6.GetComponent<AudioSource>().Play();
      pSparkles.SetActive(true);
      smallSeal.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 0, 255);
      bigSeal.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 0, 110);
      winScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
      winScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
    }
  }

  /// <summary>
  /// Each frame: strip sound and culling while a case or jackpot spin runs, then touch handling.
  /// </summary>
  void Update() {
    if (spinning) {
      // Maps the strip's x to a tile index: x plus 0.83, divided by 1.742469213, with the int cast
      // truncating toward zero. At x = -6.0 this is -5.17 / 1.742 ≈ -2.97, which gives -2; at x =
      // -6.5 it gives -3, so one tick plays between them.
      snd = (int)((spinGameObjects[0].position.x + 0.83) / 1.742469213);
      if (snd != oldsnd) {
        oldsnd = snd;
        cratescroll1.Play();
      }
      nextCheck++;
      // Runs every sixth frame; tiles with x strictly between -3 and 4 stay active, and the rest
      // are turned off along with their colliders.
      if (nextCheck > 5) {
        for (int i = 0; i < spinGameObjects.Length; i++) {
          if (spinGameObjects[i].position.x > -3f && spinGameObjects[i].position.x < 4f) {
            spinGameObjects[i].gameObject.SetActive(true);
          }
          else {
            spinGameObjects[i].gameObject.SetActive(false);
          }
          // The reset sits inside the loop, but the loop still finishes, so the effect is the same
          // as resetting once.
          nextCheck = 0;
        }
      }
    }

    // The same logic for the jackpot script's strip; it shares snd, oldsnd and nextCheck with the
    // case strip.
    if (jackpotSpinning) {
      snd = (int)((jackpotScript.jackpotSpinGameObjectz[0].position.x + 0.83) / 1.742469213);
      if (snd != oldsnd) {
        oldsnd = snd;
        cratescroll1.Play();
      }
      nextCheck++;
      if (nextCheck > 5) {
        for (int i = 0; i < jackpotScript.jackpotSpinGameObjectz.Length; i++) {
          if (jackpotScript.jackpotSpinGameObjectz[i].position.x > -3f && jackpotScript.jackpotSpinGameObjectz[i].position.x < 4f) {
            jackpotScript.jackpotSpinGameObjectz[i].gameObject.SetActive(true);
          }
          else {
            jackpotScript.jackpotSpinGameObjectz[i].gameObject.SetActive(false);
          }
          nextCheck = 0;
        }
      }
    }

    // Only the first finger counts, and only on the frame it touches down, so holding or dragging
    // triggers nothing.
    if (Input.touchCount > 0) {
      if (Input.GetTouch(0).phase == TouchPhase.Began) {
        // A zero direction makes the raycast a point test at the touch's world position.
        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position), Vector2.zero);
        if (hit) {
          GameObject hitObject = hit.transform.gameObject;

          // The tag handlers run first as separate ifs. Then the picks decide the button states,
          // then come the invTile and sell checks, and finally the long else-if chain on the
          // object's name.
          if (hitObject.tag == "conTile") {
            // The tile name is an index into conSorted; the item is added to the picks before
            // RemoveAt, so the index still points at it. Ten picks is the cap, and beyond it only
            // the click sound plays.
            if (contractSelectedItems.Count < 10) {
              brollover1.Play();
              contractSelectedItems.Add(conSorted[int.Parse(hitObject.name)]);
              conSorted.RemoveAt(int.Parse(hitObject.name));
              refreshContract();
              refreshConInventory();
            }
            else {
              bclick1.Play();
            }
          }
          // The same move for the jackpot picker, which shares conSorted and contractSelectedItems
          // but redraws through jackpotScript.
          if (hitObject.tag == "jackTile") {
            if (contractSelectedItems.Count < 10) {
              brollover1.Play();
              contractSelectedItems.Add(conSorted[int.Parse(hitObject.name)]);
              conSorted.RemoveAt(int.Parse(hitObject.name));
              jackpotScript.refreshJackpotContract();
              jackpotScript.refreshJackpotInventory();
            }
            else {
              bclick1.Play();
            }
          }
          // Coinflip stake picker: moves an item from the coinflip script's list into
          // c_CurrentPlayer, capped at 10.
          if (hitObject.tag == "coinTile") {
            if (cScr.c_CurrentPlayer.Count < 10) {
              brollover1.Play();
              cScr.c_CurrentPlayer.Add(cScr.coinflipList[int.Parse(hitObject.name)]);
              cScr.coinflipList.RemoveAt(int.Parse(hitObject.name));
              cScr.refreshCoinflipContract();
              cScr.refreshcoinflipInventory();
            }
            else {
              bclick1.Play();
            }
          }
          // Returns a staked coinflip item to the list, found by its index in c_CurrentPlayer.
          if (hitObject.tag == "coin2Tile" && cScr.c_CurrentPlayer.Count > 0) {
            brollover1.Play();
            cScr.coinflipList.Add(cScr.c_CurrentPlayer[int.Parse(hitObject.name)]);
            cScr.c_CurrentPlayer.RemoveAt(int.Parse(hitObject.name));
            cScr.refreshCoinflipContract();
            cScr.refreshcoinflipInventory();
          }
          // Returns a jackpot pick to conSorted by its index in contractSelectedItems.
          if (hitObject.tag == "jack2Tile" && contractSelectedItems.Count > 0) {
            brollover1.Play();
            conSorted.Add(contractSelectedItems[int.Parse(hitObject.name)]);
            contractSelectedItems.RemoveAt(int.Parse(hitObject.name));
            jackpotScript.refreshJackpotContract();
            jackpotScript.refreshJackpotInventory();
          }
          // Returns a contract pick; refreshConInventory re-sorts conSorted, so the item goes back
          // to its sorted place.
          if (hitObject.tag == "con2Tile" && contractSelectedItems.Count > 0) {
            brollover1.Play();
            conSorted.Add(contractSelectedItems[int.Parse(hitObject.name)]);
            contractSelectedItems.RemoveAt(int.Parse(hitObject.name));
            refreshContract();
            refreshConInventory();
          }

          // Runs after any hit. Exactly 10 picks ungreys the contract confirm; 1 to 9 ungrey the
          // jackpot confirm and grey the contract one; none greys both. At 10 the jackpot button
          // keeps its previous state.
          if (contractSelectedItems.Count == 10) {
            cButtonRightGray.GetComponent<ButtonFader>().EnableGray(false);
          }
          else if (contractSelectedItems.Count > 0) {
            jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(false);
            cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
          }
          else {
            cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
            jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
          }

          // Only one tile can be highlighted: every other highlight is cleared, then this tile's
          // highlight toggles.
          if (hitObject.tag == "invTile") {
            foreach (Transform tile in InventoryTiles.transform) {
              foreach (Transform part in tile) {
                if (part.name == "itemHighlight" && tile != hit.transform) {
                  part.gameObject.SetActive(false);
                }
              }
            }
            bclick1.Play();
            // Set before the toggle; if the tile was already highlighted, the toggle turns it off
            // and sets -1 again.
            selectedItem = int.Parse(hitObject.name);
            foreach (Transform part in hit.transform) {
              if (part.name == "itemHighlight") {
                if (!part.gameObject.activeSelf) {
                  part.gameObject.SetActive(true);
                  ButtonMiddleGray.GetComponent<ButtonFader>().EnableGray(false);
                }
                else {
                  part.gameObject.SetActive(false);
                  ButtonMiddleGray.GetComponent<ButtonFader>().EnableGray(true);
                  selectedItem = -1;
                }
              }
            }
          }

          // Sell: Single requires exactly one gameSave entry with this uniqueid, and the sell
          // button is ungreyed only while a tile is highlighted.
          if (hitObject.name == "ButtonMiddle") {
            brollover1.Play();
            saveInfo soldItem = gameSave.Single(r => r.uniqueid == selectedItem);
            gameSave.Remove(soldItem);
            saveScript.GetComponent<saveData>().Save();
            refreshInventory();
          }

          // Page arrows only move the index; refreshInventory clamps it, so pressing left on the
          // first page stays on page 0.
          if (hitObject.name == "FadeLeft") {
            pagescroll1.Play();
            currentPage--;
            refreshInventory();
          }
          else if (hitObject.name == "JackpotConfirmButton") {
            bclick1.Play();
            jackpotScript.JackpotListPage = 0;
            adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
            DisableMenu(false);
            contractSelectedItems.Clear();
            jackpotScript.JackpotList.Clear();
            jackpotScript.JackpotEnded.SetActive(false);
            jackpotScript.JackpotButtonPanel.SetActive(true);
            jackpotScript.activateJackpot(false);
            jackpotScript.UpdateButtons();
            jackpotScript.UpdateList();
            jackpotScript.JackpotStar2.GetComponent<SpriteRenderer>().color = new Color32(12, 9, 10, 255);
            jackpotScript.JackpotSkinsAmount.text = "0/50";
            jackpotScript.JackpotChance.text = "Chance: 0%";
            jackpotScript.JackpotTotalPrice.text = "Total: $0.00";
            jackpotScript.JackpotDropStrip.transform.localPosition = new Vector3(-2.49f, 0f, 0f);
          }
          else if (hitObject.name == "JackpotAddButton") {
            bclick1.Play();
            contractSelectedItems.Clear();
            jackpotScript.activateJackpot(true);
            jackpotScript.refreshJackpotContract();
            jackpotScript.JackpotSelectSkins();
            jackpotScript.JackpotTiles.SetActive(true);
            casesBackground.SetActive(true);
            jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
          }
          else if (hitObject.name == "JackpotDiffButton") {
            bclick1.Play();
            jackpotScript.difficulty++;
            if (jackpotScript.difficulty > 5) {
              jackpotScript.difficulty = 0;
            }
            jackpotScript.UpdateButtons();
          }
          else if (hitObject.name == "CoinflipTriggerCT") {
            bclick1.Play();
            if (!cScr.CoinflipPlayerSide) {
              cScr.CoinflipMainDetailsShow(true);
            }
            else {
              cScr.CoinflipMainDetailsShow(false);
            }
          }
          else if (hitObject.name == "CoinflipTriggerT") {
            bclick1.Play();
            if (!cScr.CoinflipPlayerSide) {
              cScr.CoinflipMainDetailsShow(false);
            }
            else {
              cScr.CoinflipMainDetailsShow(true);
            }
          }
          else if (hitObject.name == "CoinflipMainDetailsButton") {
            bclick1.Play();
            cScr.CoinflipMainDetails.SetActive(false);
          }
          else if (hitObject.name == "c_JoinButton0") {
            bclick1.Play();
            cScr.c_UpdateOfferConfirm(0);
            Debug.Log("c_JoinButton0");
          }
          else if (hitObject.name == "c_JoinButton1") {
            bclick1.Play();
            cScr.c_UpdateOfferConfirm(1);
            Debug.Log("c_JoinButton1");
          }
          else if (hitObject.name == "c_JoinButton2") {
            bclick1.Play();
            cScr.c_UpdateOfferConfirm(2);
            Debug.Log("c_JoinButton2");
          }
          else if (hitObject.name == "c_JoinButton3") {
            bclick1.Play();
            cScr.c_UpdateOfferConfirm(3);
            Debug.Log("c_JoinButton3");
          }
          else if (hitObject.name == "c_JoinButton4") {
            bclick1.Play();
            cScr.c_UpdateOfferConfirm(4);
            Debug.Log("c_JoinButton4");
          }
          else if (hitObject.name == "c_JoinButton5") {
            bclick1.Play();
            cScr.c_UpdateOfferConfirm(5);
            Debug.Log("c_JoinButton5");
          }
          else if (hitObject.name == "CoinflipJackpotBackButton") {
            bclick1.Play();
            jackpotEnabled = true;
            JackpotTextMesh.text = "JACKPOT";
            Coinflip.SetActive(false);
            ContractTiles.SetActive(false);
            ContractInventory.SetActive(false);
            ContractMenu.SetActive(false);
            FadeLeft.SetActive(false);
            FadeRight.SetActive(false);
            InventoryTiles.SetActive(false);
            bclick1.Play();
            headerPointer.transform.DOLocalMoveX(0.128f, 0.5f).SetEase(Ease.OutCubic);
            Jackpot.SetActive(true);
            jackpotScript.JackpotStar.SetActive(true);
            jackpotScript.JackpotBox.SetActive(true);
            jackpotScript.JackpotChance.gameObject.SetActive(true);
            jackpotScript.JackpotList.Clear();
            // An emptied jackpot list is drawn, and the buttons are updated to match.
            jackpotScript.UpdateList();
            jackpotScript.UpdateButtons();
            casesBackground.SetActive(false);
            Camera.main.transform.position = new Vector3(0f, -20f, -9f);
          }
          else if (hitObject.name == "CoinflipOfferLeaveButton") {
            bclick1.Play();
            cScr.co_Confirm.SetActive(false);
          }
          else if (hitObject.name == "JackpotCoinflipButton") {
            bclick1.Play();
            Jackpot.SetActive(false);
            Coinflip.SetActive(true);
            casesBackground.SetActive(true);
            Camera.main.transform.position = new Vector3(0f, -40f, -9f);
            jackpotEnabled = false;
            JackpotTextMesh.text = "COINFLIP";
          }
          else if (hitObject.name == "CoinflipOfferJoinButton") {
            bclick1.Play();
            cScr.CoinflipJoining = true;
            cScr.c_CurrentPlayer.Clear();
            cScr.activateCoinflip(true);
            cScr.co_CSelect.SetActive(true);
            cScr.refreshCoinflipContract();
            cScr.CoinflipSelectSkins();
            cScr.CoinflipTiles.SetActive(true);
            DisableMenu(true);
          }
          else if (hitObject.name == "CoinflipCreateButton") {
            bclick1.Play();
            cScr.CoinflipJoining = false;
            cScr.c_CurrentPlayer.Clear();
            cScr.activateCoinflip(true);
            cScr.co_CSelect.SetActive(true);
            cScr.refreshCoinflipContract();
            cScr.CoinflipSelectSkins();
            cScr.CoinflipTiles.SetActive(true);
            DisableMenu(true);
          }
          else if (hitObject.name == "CoinflipButtonLeft") {
            bclick1.Play();
            Camera.main.transform.position = new Vector3(0f, -40f, -9f);
            cScr.co_CSelect.SetActive(false);
            cScr.activateCoinflip(false);
            DisableMenu(false);
          }
          else if (hitObject.name == "CoinflipButtonRight") {
            bclick1.Play();
            Camera.main.transform.position = new Vector3(0f, -70f, -9f);
            cScr.co_CSelect.SetActive(false);
            cScr.activateCoinflip(false);
            cScr.CoinflipMainHandler();
          }
          else if (hitObject.name == "CoinCTIcon") {
            bclick1.Play();
            cScr.CoinflipPlayerSide = false;
            cScr.CoinflipSideAcceptButton.GetComponent<SpriteRenderer>().color = c_buttongreen;
            cScr.CoinflipSideAcceptButton.GetComponent<BoxCollider2D>().enabled = true;
            cScr.CoinCTIconHighlight.SetActive(true);
            cScr.CoinTIconHighlight.SetActive(false);
          }
          else if (hitObject.name == "CoinTIcon") {
            bclick1.Play();
            cScr.CoinflipPlayerSide = true;
            cScr.CoinflipSideAcceptButton.GetComponent<SpriteRenderer>().color = c_buttongreen;
            cScr.CoinflipSideAcceptButton.GetComponent<BoxCollider2D>().enabled = true;
            cScr.CoinCTIconHighlight.SetActive(false);
            cScr.CoinTIconHighlight.SetActive(true);
          }
          else if (hitObject.name == "CoinflipSideLeaveButton") {
            bclick1.Play();
            cScr.CoinflipMain.SetActive(false);
            Camera.main.transform.position = new Vector3(0f, -40f, -9f);
            DisableMenu(false);
          }
          else if (hitObject.name == "CoinflipMainLeaveButton") {
            bclick1.Play();
            cScr.CoinflipShadowCTTween.Kill();
            cScr.CoinflipShadowTTween.Kill();
            cScr.CoinflipMain.SetActive(false);
            Camera.main.transform.position = new Vector3(0f, -40f, -9f);
            DisableMenu(false);
          }
          else if (hitObject.name == "CoinflipMainConfirmButton") {
            bclick1.Play();
            cScr.CoinflipMain.SetActive(false);
            Camera.main.transform.position = new Vector3(0f, -40f, -9f);
            cScr.co_Confirm.SetActive(false);
            DisableMenu(false);
            adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
          }
          else if (hitObject.name == "CoinflipSideAcceptButton") {
            bclick1.Play();
            cScr.CoinflipMainSetup();
          }
          else if (hitObject.name == "CoinflipMainStartButton") {
            bclick1.Play();
            cScr.CoinflipMainStartBox.SetActive(false);
            cScr.CoinflipMainStarted.SetActive(true);
            cScr.c_OfferChanger(cScr.currentOffer);
            cScr.CoinflipAnimation();
          }
          else if (hitObject.name == "selectCaseKeyIcon") {
            foreach (Transform part in hit.transform) {
              if (part.name == "itemName" && part.gameObject.GetComponent<TextMesh>().text == "Case Simulator 2") {
                Application.OpenURL("http://steamcommunity.com/profiles/00000000000000000");
              }
            }
            bclick1.Play();
          }
          else if (hitObject.name == "menu0") {
            contractQuality = 1;
            contractStatTrak = false;
            activateContract(true);
            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
            bclick1.Play();
          }
          else if (hitObject.name == "menu1") {
            contractQuality = 1;
            contractStatTrak = true;
            activateContract(true);
            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
            bclick1.Play();
          }
          else if (hitObject.name == "menu2") {
            contractQuality = 2;
            contractStatTrak = false;
            activateContract(true);
            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
            bclick1.Play();
          }
          else if (hitObject.name == "menu3") {
            contractQuality = 2;
            contractStatTrak = true;
            activateContract(true);
            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
            bclick1.Play();
          }
          else if (hitObject.name == "menu4") {
            contractQuality = 3;
            contractStatTrak = false;
            activateContract(true);
            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
            bclick1.Play();
          }
          else if (hitObject.name == "menu5") {
            contractQuality = 3;
            contractStatTrak = true;
            activateContract(true);
            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
            bclick1.Play();
          }
          else if (hitObject.name == "menu6") {
            contractQuality = 4;
            contractStatTrak = false;
            activateContract(true);
            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
            bclick1.Play();
          }
          else if (hitObject.name == "menu7") {
            contractQuality = 4;
            contractStatTrak = true;
            activateContract(true);
            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
            bclick1.Play();
          }
          else if (hitObject.name == "menu8") {
            contractQuality = 0;
            contractStatTrak = false;
            activateContract(true);
            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(false);
            bclick1.Play();
          }
          else if (hitObject.name == "FadeRight") {
            pagescroll1.Play();
            currentPage++;
            refreshInventory();
          }
          else if (hitObject.name == "ContractFadeLeft") {
            // Contract candidate pages step the same way and are clamped by refreshConInventory.
            pagescroll1.Play();
            ccurrentPage--;
            refreshConInventory();
          }
          else if (hitObject.name == "ContractFadeRight") {
            pagescroll1.Play();
            ccurrentPage++;
            refreshConInventory();
          }
          else if (hitObject.name == "JackpotFadeLeft") {
            pagescroll1.Play();
            jackpotScript.JackpotcurrentPage--;
            jackpotScript.refreshJackpotInventory();
          }
          else if (hitObject.name == "JackpotFadeRight") {
            pagescroll1.Play();
            jackpotScript.JackpotcurrentPage++;
            jackpotScript.refreshJackpotInventory();
          }
          else if (hitObject.name == "CoinflipFadeLeft") {
            pagescroll1.Play();
            cScr.CoinflipcurrentPage--;
            cScr.refreshcoinflipInventory();
          }
          else if (hitObject.name == "CoinflipFadeRight") {
            pagescroll1.Play();
            cScr.CoinflipcurrentPage++;
            cScr.refreshcoinflipInventory();
          }
          else if (hitObject.name == "cButtonLeft") {
            bclick1.Play();
            activateContract(false);
            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(true);
            contractSelectedItems.Clear();
            conSorted.Clear();
            refreshContract();
            ConInvInfoText.SetActive(false);
          }
          else if (hitObject.name == "JackpotButtonLeft") {
            bclick1.Play();
            jackpotScript.activateJackpot(false);
            contractSelectedItems.Clear();
            conSorted.Clear();
            jackpotScript.JackpotList.Clear();
            jackpotScript.UpdateButtons();
            jackpotScript.JackpotInvInfoText.SetActive(false);
            jackpotScript.JackpotBox.SetActive(true);
            jackpotScript.JackpotStar.SetActive(true);
            jackpotScript.UpdateList();
            Camera.main.transform.position = new Vector3(0f, -20f, -9f);
            jackpotScript.JackpotSelect.SetActive(false);
            casesBackground.SetActive(false);
          }
          else if (hitObject.name == "ContractMiddle") {
            ContractMiddleGray.GetComponent<SpriteRenderer>().color = new Color32(0, 0, 0, 187);
            ContractMiddleGray.GetComponent<BoxCollider2D>().enabled = true;
            ContractsInfoText.SetActive(false);
            bclick1.Play();
            cWinScreen.SetActive(false);
            csmallSeal.SetActive(false);
            cbigSeal.SetActive(false);
            activateContract(false);
            contractSelectedItems.Clear();
            conSorted.Clear();
            refreshContract();
            adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
          }
          else if (hitObject.name == "cButtonRight") {
            bclick1.Play();
            cButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
            int rnd = Random.Range(0, 10);
            var upgrades = from weapons in itemz.WeaponsDatabase
                           where weapons.collection == itemz.WeaponsDatabase[contractSelectedItems[rnd].id].collection && weapons.quality == contractSelectedItems[rnd].quality + 1
                           select weapons;
            List<Weapon> upgradeList = upgrades.ToList();
            // Count() runs the query again; it matches upgradeList.Count because the database does
            // not change in between.
            rnd = Random.Range(0, upgrades.Count());
            // The reward is added before the inputs are removed; FindWeaponIndex finds the inputs
            // by uniqueid, so their shifted positions do not matter.
            openedCases++;
            int condition = Random.Range(0, 5);
            gameSave.Add(new saveInfo(openedCases, upgradeList[rnd].id, upgradeList[rnd].quality, condition, contractStatTrak));
            for (int i = 0; i < contractSelectedItems.Count; i++) {
              gameSave.RemoveAt(FindWeaponIndex(contractSelectedItems[i]));
            }
            // The inputs and the reward are saved together.
            saveScript.GetComponent<saveData>().Save();
            cWinScreen.SetActive(true);
            csmallSeal.SetActive(true);
            cbigSeal.SetActive(true);
            cwinPic.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[upgradeList[rnd].id].sprite];
            int stattrakOffset = 0;
            if (!contractStatTrak) {
              cwinFooter.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[upgradeList[rnd].id].name;
              cwinFooterShadow.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[upgradeList[rnd].id].name;
              stattrakOffset = 0;
            }
            else {
              string stattracked = "StatTrak™ " + itemz.WeaponsDatabase[upgradeList[rnd].id].name;
              cwinFooter.GetComponent<TextMesh>().text = stattracked;
              cwinFooterShadow.GetComponent<TextMesh>().text = stattracked;
              stattrakOffset = 5;
            }

            if (condition == 0) {
              cwinWorn.GetComponent<TextMesh>().text = "Factory New";
              cwinWornShadow.GetComponent<TextMesh>().text = "Factory New";
            }
            else if (condition == 1) {
              cwinWorn.GetComponent<TextMesh>().text = "Minimal Wear";
              cwinWornShadow.GetComponent<TextMesh>().text = "Minimal Wear";
            }
            else if (condition == 2) {
              cwinWorn.GetComponent<TextMesh>().text = "Field-Tested";
              cwinWornShadow.GetComponent<TextMesh>().text = "Field-Tested";
            }
            else if (condition == 3) {
              cwinWorn.GetComponent<TextMesh>().text = "Well-Worn";
              cwinWornShadow.GetComponent<TextMesh>().text = "Well-Worn";
            }
            else if (condition == 4) {
              cwinWorn.GetComponent<TextMesh>().text = "Battle-Scarred";
              cwinWornShadow.GetComponent<TextMesh>().text = "Battle-Scarred";
            }

            if (pricez.PricesDatabase[upgradeList[rnd].id].p_price[stattrakOffset + 4 - condition] > 0.0) {
              cwinWorn.GetComponent<TextMesh>().text += " - $" + pricez.PricesDatabase[upgradeList[rnd].id].p_price[stattrakOffset + 4 - condition].ToString("F");
              cwinWornShadow.GetComponent<TextMesh>().text += " - $" + pricez.PricesDatabase[upgradeList[rnd].id].p_price[stattrakOffset + 4 - condition].ToString("F");
            }
            else {
              cwinWorn.GetComponent<TextMesh>().text += " - n/a";
              cwinWornShadow.GetComponent<TextMesh>().text += " - n/a";
            }

            // The same quality styling as spinFinish, but on the contract win screen and without a
            // brag sound.
            int quality = itemz.WeaponsDatabase[upgradeList[rnd].id].quality;
            if (quality == 0) {
              unbox1.GetComponent<AudioSource>().Play();
              cpSparkles.SetActive(false);
              csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
              cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 110);
              cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
              cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
            }
            else if (quality == 1) {
              unbox1.GetComponent<AudioSource>().Play();
              cpSparkles.SetActive(false);
              csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
              cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 110);
              cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
              cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(80, 106, 132, 255);
            }
            else if (quality == 2) {
              unbox2.GetComponent<AudioSource>().Play();
              cpSparkles.SetActive(false);
              csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(25, 59, 182, 255);
              cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(25, 59, 182, 110);
              cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(80, 100, 150, 255);
              cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(80, 100, 150, 255);
            }
            else if (quality == 3) {
              unbox3.GetComponent<AudioSource>().Play();
              cpSparkles.SetActive(true);
              csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(123, 53, 201, 255);
              cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(123, 53, 201, 110);
              cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(150, 120, 150, 255);
              cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(150, 120, 150, 255);
            }
            else if (quality == 4) {
              unbox4.GetComponent<AudioSource>().Play();
              cpSparkles.SetActive(true);
              csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(177, 55, 89, 255);
              cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(177, 55, 89, 110);
              cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(150, 100, 100, 255);
              cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(150, 100, 100, 255);
            }
            else if (quality == 5) {
              unbox5.GetComponent<AudioSource>().Play();
              cpSparkles.SetActive(true);
              csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(193, 38, 38, 255);
              cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(193, 38, 38, 110);
              cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(197, 61, 61, 255);
              cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(197, 61, 61, 255);
            }
            else if (quality == 6) {
              unbox6.GetComponent<AudioSource>().Play();
              cpSparkles.SetActive(true);
              csmallSeal.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 0, 255);
              cbigSeal.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 0, 110);
              cwinScreenHeader.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
              cwinScreenFooter.GetComponent<SpriteRenderer>().color = new Color32(68, 68, 68, 255);
            }
          }
          else if (hitObject.name == "JackpotButtonRight") {
            bclick1.Play();
            casesBackground.SetActive(false);
            jackpotScript.JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
            jackpotScript.JackpotSelect.SetActive(false);
            jackpotScript.JackpotList.Clear();
            for (int i = 0; i < contractSelectedItems.Count; i++) {
              // The price index is (stattrak ? 5 : 0) + 4 - worn, the same rule the inventory
              // uses.
              jackpotScript.JackpotList.Add(new JackpotSkin(contractSelectedItems[i].uniqueid, contractSelectedItems[i].id, contractSelectedItems[i].worn, pricez.PricesDatabase[contractSelectedItems[i].id].p_price[(contractSelectedItems[i].stattrak ? 5 : 0) + 4 - contractSelectedItems[i].worn], contractSelectedItems[i].stattrak));
            }
            jackpotScript.JackpotList = jackpotScript.JackpotList.OrderByDescending(o => o.price).ToList();
            jackpotScript.UpdateList();
            jackpotScript.UpdateButtons();
            jackpotScript.JackpotBox.SetActive(true);
            jackpotScript.JackpotStar.SetActive(true);
            Camera.main.transform.position = new Vector3(0f, -20f, -9f);
          }
          else if (hitObject.name == "JackpotStartButton") {
            bclick1.Play();
            DisableMenu(true);
            jackpotScript.JackpotAddSkins(0);
            jackpotScript.JackpotButtonPanel.SetActive(false);
            jackpotScript.JackpotStarting.SetActive(true);
          }
          else if (hitObject.name == "CasesText") {
            ContractTiles.SetActive(false);
            ContractInventory.SetActive(false);
            ContractMenu.SetActive(false);
            FadeLeft.SetActive(false);
            FadeRight.SetActive(false);
            InventoryTiles.SetActive(false);
            Coinflip.SetActive(false);
            for (int i = 0; i < itemsamount; i++) {
              itemIconPic[i].enabled = false;
              itemIconPic[i].enabled = true;
            }
            bclick1.Play();
            cameraa.transform.position = new Vector3(0f, 0f, -10f);
            headerPointer.transform.DOLocalMoveX(-0.128f, 0.5f).SetEase(Ease.OutCubic);
            Jackpot.SetActive(false);
            casesBackground.SetActive(true);
          }
          else if (hitObject.name == "InventoryText") {
            ContractTiles.SetActive(false);
            ContractInventory.SetActive(false);
            ContractMenu.SetActive(false);
            Coinflip.SetActive(false);
            FadeLeft.SetActive(true);
            FadeRight.SetActive(true);
            InventoryTiles.SetActive(true);
            bclick1.Play();
            cameraa.transform.position = new Vector3(0f, 10f, -10f);
            headerPointer.transform.DOLocalMoveX(-0.0424f, 0.5f).SetEase(Ease.OutCubic);
            FilterQuality.SetActive(false);
            FilterQuality1.SetActive(false);
            FilterQuality2.SetActive(false);
            refreshInventory();
            Jackpot.SetActive(false);
            casesBackground.SetActive(true);
          }
          else if (hitObject.name == "ContractsText") {
            ContractTiles.SetActive(true);
            ContractInventory.SetActive(true);
            activateContract(false);
            cButtonLeftGray.GetComponent<ButtonFader>().EnableGray(true);
            contractSelectedItems.Clear();
            conSorted.Clear();
            refreshContract();
            ConInvInfoText.SetActive(false);
            ContractMenu.SetActive(true);
            FadeLeft.SetActive(false);
            FadeRight.SetActive(false);
            Coinflip.SetActive(false);
            InventoryTiles.SetActive(false);
            bclick1.Play();
            cameraa.transform.position = new Vector3(0f, 20f, -10f);
            headerPointer.transform.DOLocalMoveX(0.0424f, 0.5f).SetEase(Ease.OutCubic);
            refreshContract();
            refreshConInventory();
            Jackpot.SetActive(false);
            casesBackground.SetActive(true);
          }
          else if (hitObject.name == "JackpotText") {
            if (jackpotEnabled) {
              ContractTiles.SetActive(false);
              ContractInventory.SetActive(false);
              ContractMenu.SetActive(false);
              FadeLeft.SetActive(false);
              FadeRight.SetActive(false);
              Coinflip.SetActive(false);
              InventoryTiles.SetActive(false);
              bclick1.Play();
              cameraa.transform.position = new Vector3(0f, -20f, -10f);
              headerPointer.transform.DOLocalMoveX(0.128f, 0.5f).SetEase(Ease.OutCubic);
              Jackpot.SetActive(true);
              jackpotScript.JackpotStar.SetActive(true);
              jackpotScript.JackpotBox.SetActive(true);
              jackpotScript.JackpotChance.gameObject.SetActive(true);
              jackpotScript.JackpotList.Clear();
              jackpotScript.UpdateList();
              jackpotScript.UpdateButtons();
              casesBackground.SetActive(false);
            }
            else {
              bclick1.Play();
              headerPointer.transform.DOLocalMoveX(0.128f, 0.5f).SetEase(Ease.OutCubic);
              Jackpot.SetActive(false);
              Coinflip.SetActive(true);
              casesBackground.SetActive(true);
              Camera.main.transform.position = new Vector3(0f, -40f, -9f);
            }
          }
          else if (hitObject.name == "selectCaseCaseIcon") {
            selectCaseIconHighlight.DOKill();
            selectCaseIconHighlight.gameObject.SetActive(false);
            bclick1.Play();
            fade.gameObject.SetActive(true);
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
          }
          else if (hitObject.name == "fade") {
            bclick1.Play();
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
          }
          else if (hitObject.name == "JackpotBackgroundCollider") {
            bclick1.Play();
            if ((1 + jackpotScript.JackpotListPage) * 16 < jackpotScript.JackpotList.Count) {
              jackpotScript.JackpotListPage++;
            }
            else {
              jackpotScript.JackpotListPage = 0;
            }
            jackpotScript.UpdateList();
          }
          else if (hitObject.name == "startButton") {
            bclick1.Play();
            if (!spinning) {
              DisableJackpot(true);
              // The strip colliders stay off while the strip moves; spinFinish turns them back on
              // before its raycast.
              for (int i = 0; i < spincolliders.Length; i++) {
                spincolliders[i].enabled = false;
              }
              crateopen1.Play();
              startButtonText.GetComponent<TextMesh>().text = "Confirm";
              startButtonTextShadow.GetComponent<TextMesh>().text = "Confirm";
              nextCheck = 10;
              containerInfo.SetActive(true);
              // Resets the strip to its start x of -2.49 before refilling it.
              dropStrip.transform.localPosition = new Vector3(-2.49f, 0f, 0f);
              // Each slot gets a weighted quality roll, then a uniform pick from the drop pool at
              // that quality; its name is set to the weapon id for spinFinish.
              foreach (Transform slot in dropStrip.transform) {
                List<int> candidates = new List<int>();
                // Weighted roll out of 100000, with the chances summed into running thresholds.
                // With case weights 0, 0, 77600, 17500, 3300, 1250, 350, a roll of 80000 passes
                // 77600 and stops below 95100, giving quality 3.
                int roll = Random.Range(0, 100000);
                int rolledQuality = -1;
                int threshold = 0;
                for (int q = 0; q < chances.Length; q++) {
                  threshold += chances[q];
                  if (roll < threshold) {
                    rolledQuality = q;
                    break;
                  }
                }
                // If the weights sum to less than 100000, a high roll matches nothing;
                // rolledQuality stays -1 and the slot keeps its previous weapon and name. The
                // default weights sum to 99600.
                if (rolledQuality >= 0) {
                  for (int i = 0; i < list.Count; i++) {
                    if (list[i].quality == rolledQuality) {
                      candidates.Add(list[i].id);
                    }
                  }
                  // The pick is uniform among drop pool entries of the rolled quality; the
                  // placeholder entry appended by refreshCases takes part if its quality matches.
                  int pick = Random.Range(0, candidates.Count);
                  setItemIcon(slot.gameObject, candidates[pick]);
                  slot.gameObject.name = candidates[pick].ToString();
                  candidates.Clear();
                }

                // Each slot has an 85 in 1000 (8.5%) chance of the stattrak prefix, but crates 15
                // to 21 and 23 never get it; spinFinish later reads the prefix back.
                if (Random.Range(0, 1000) < 85) {
                  if (currentCase < 15 || (currentCase > 21 && currentCase != 23)) {
                    foreach (Transform part in slot.transform) {
                      if (part.name == "itemName") {
                        part.GetComponent<TextMesh>().text = "StatTrak™ " + part.GetComponent<TextMesh>().text;
                      }
                      else if (part.name == "itemNameShadow") {
                        part.GetComponent<TextMesh>().text = "StatTrak™ " + part.GetComponent<TextMesh>().text;
                      }
                    }
                  }
                }
              }
              startButtonGray.GetComponent<ButtonFader>().EnableGray(true);
              selectCase.gameObject.SetActive(false);
              spinWheel.gameObject.SetActive(true);
              caseInfoText.SetActive(false);
              // Tweens the strip to a random x between -30.03 and -28.91 over 9 seconds with an
              // OutCubic ease, then calls spinFinish.
              dropStrip.transform.DOLocalMoveX(Random.Range(-28.91f, -30.03f), 9f).SetEase(Ease.OutCubic).OnComplete(() => { spinFinish(); });
              // Set after the tween is scheduled; Update starts ticking and culling on the next
              // frame.
              spinning = true;
            }
            else {
              DisableJackpot(false);
              winScreen.SetActive(false);
              smallSeal.SetActive(false);
              bigSeal.SetActive(false);
              startButtonText.GetComponent<TextMesh>().text = "Open Case";
              startButtonTextShadow.GetComponent<TextMesh>().text = "Open Case";
              selectCase.gameObject.SetActive(true);
              spinWheel.gameObject.SetActive(false);
              caseInfoText.SetActive(true);
              spinning = false;
              refreshInventory();
              for (int i = 0; i < itemsamount; i++) {
                itemIconPic[i].enabled = false;
                itemIconPic[i].enabled = true;
              }
              adsHandler.GetComponent<AdmobAdManager>().CheckInterstital();
            }
          }
          else if (hitObject.name == "FilterQualityMain") {
            bclick1.Play();
            if (FilterQuality.activeSelf) {
              FilterQuality.SetActive(false);
            }
            else {
              FilterQuality.SetActive(true);
              FilterQuality1.SetActive(false);
              FilterQuality2.SetActive(false);
              FilterOpened = 0;
            }
          }
          else if (hitObject.name == "FilterQualityMain1") {
            bclick1.Play();
            if (FilterQuality1.activeSelf) {
              FilterQuality1.SetActive(false);
            }
            else {
              FilterQuality.SetActive(false);
              FilterQuality1.SetActive(true);
              FilterQuality2.SetActive(false);
              FilterOpened = 1;
            }
          }
          else if (hitObject.name == "FilterQualityMain2") {
            bclick1.Play();
            if (FilterQuality2.activeSelf) {
              FilterQuality2.SetActive(false);
            }
            else {
              FilterQuality.SetActive(false);
              FilterQuality1.SetActive(false);
              FilterQuality2.SetActive(true);
              FilterOpened = 2;
            }
          }
          else if (hitObject.name == "FilterQuality1") {
            bclick1.Play();
            FilterData[FilterOpened] = 0;
            FilterQuality.SetActive(false);
            FilterQuality1.SetActive(false);
            FilterQuality2.SetActive(false);
            if (FilterOpened == 0) {
              FilterText.text = "Special";
            }
            else if (FilterOpened == 1) {
              FilterText1.text = "Type";
            }
            else if (FilterOpened == 2) {
              FilterText2.text = "Rarity";
            }
            refreshInventory();
          }
          else if (hitObject.name == "FilterQuality2") {
            bclick1.Play();
            // Value 1 means stattrak only, pistols, or rarity quality 0, depending on the open
            // dropdown.
            FilterData[FilterOpened] = 1;
            FilterQuality.SetActive(false);
            FilterQuality1.SetActive(false);
            FilterQuality2.SetActive(false);
            if (FilterOpened == 0) {
              FilterText.text = "Stattraks";
            }
            else if (FilterOpened == 1) {
              FilterText1.text = "Pistols";
            }
            else if (FilterOpened == 2) {
              FilterText2.text = "White";
            }
            refreshInventory();
          }
          else if (hitObject.name == "FilterQuality3") {
            bclick1.Play();
            FilterData[FilterOpened] = 2;
            FilterQuality.SetActive(false);
            FilterQuality1.SetActive(false);
            FilterQuality2.SetActive(false);
            if (FilterOpened == 0) {
              FilterText.text = "Non-Stattraks";
            }
            else if (FilterOpened == 1) {
              FilterText1.text = "Rifles";
            }
            else if (FilterOpened == 2) {
              FilterText2.text = "Light Blue";
            }
            refreshInventory();
          }
          else if (hitObject.name == "FilterQuality4") {
            bclick1.Play();
            FilterData[FilterOpened] = 3;
            FilterQuality.SetActive(false);
            FilterQuality1.SetActive(false);
            FilterQuality2.SetActive(false);
            // Options 4 to 8 relabel only the type and rarity dropdowns; with the special dropdown
            // open, they still store 3 to 7 in slot 0.
            if (FilterOpened == 1) {
              FilterText1.text = "Sniper Rifles";
            }
            else if (FilterOpened == 2) {
              FilterText2.text = "Blue";
            }
            refreshInventory();
          }
          else if (hitObject.name == "FilterQuality5") {
            bclick1.Play();
            FilterData[FilterOpened] = 4;
            FilterQuality.SetActive(false);
            FilterQuality1.SetActive(false);
            FilterQuality2.SetActive(false);
            if (FilterOpened == 1) {
              FilterText1.text = "SMGs";
            }
            else if (FilterOpened == 2) {
              FilterText2.text = "Purple";
            }
            refreshInventory();
          }
          else if (hitObject.name == "FilterQuality6") {
            bclick1.Play();
            FilterData[FilterOpened] = 5;
            FilterQuality.SetActive(false);
            FilterQuality1.SetActive(false);
            FilterQuality2.SetActive(false);
            if (FilterOpened == 1) {
              FilterText1.text = "Shotguns";
            }
            else if (FilterOpened == 2) {
              FilterText2.text = "Pink";
            }
            refreshInventory();
          }
          else if (hitObject.name == "FilterQuality7") {
            bclick1.Play();
            FilterData[FilterOpened] = 6;
            FilterQuality.SetActive(false);
            FilterQuality1.SetActive(false);
            FilterQuality2.SetActive(false);
            if (FilterOpened == 1) {
              FilterText1.text = "Machineguns";
            }
            else if (FilterOpened == 2) {
              FilterText2.text = "Red";
            }
            refreshInventory();
          }
          else if (hitObject.name == "FilterQuality8") {
            bclick1.Play();
            FilterData[FilterOpened] = 7;
            FilterQuality.SetActive(false);
            FilterQuality1.SetActive(false);
            FilterQuality2.SetActive(false);
            if (FilterOpened == 1) {
              FilterText1.text = "Knives";
            }
            else if (FilterOpened == 2) {
              FilterText2.text = "Gold";
            }
            refreshInventory();
          }
          else if (hitObject.name == "case1") {
            // All case buttons follow one pattern: fade the case list away, ungrey the start
            // button, show the case and key icons, load the quality weights and call refreshCases
            // with the crate id and placeholder kind.
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 288);
            setItemIcon(keyicon, 310);
            // Qualities 0 and 1 never drop; the seven weights sum to 100000.
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            // Crate 0 with placeholder kind 1, which adds id 455.
            refreshCases(0, 1);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case2") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 289);
            setItemIcon(keyicon, 311);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            refreshCases(5, 1);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case3") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 290);
            setItemIcon(keyicon, 310);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            refreshCases(1, 1);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case4") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 291);
            setItemIcon(keyicon, 310);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            refreshCases(10, 1);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case5") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 292);
            setItemIcon(keyicon, 312);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            refreshCases(14, 1);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case6") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 293);
            setItemIcon(keyicon, 311);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            refreshCases(6, 1);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case7") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 294);
            setItemIcon(keyicon, 310);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            refreshCases(2, 1);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case8") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 295);
            setItemIcon(keyicon, 313);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            refreshCases(12, 1);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case9") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 296);
            setItemIcon(keyicon, 314);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            // Placeholder kind 4 adds id 458 to this case.
            refreshCases(9, 4);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case10") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 297);
            setItemIcon(keyicon, 315);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            // Placeholder kind 2 adds id 456.
            refreshCases(11, 2);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case11") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 298);
            setItemIcon(keyicon, 311);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            refreshCases(7, 1);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case12") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 299);
            setItemIcon(keyicon, 316);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            refreshCases(13, 1);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case13") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 300);
            setItemIcon(keyicon, 317);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            refreshCases(3, 1);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case14") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 301);
            setItemIcon(keyicon, 318);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            refreshCases(4, 1);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case15") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 302);
            setItemIcon(keyicon, 319);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            // Placeholder kind 3 adds id 457.
            refreshCases(8, 3);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case16") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 459);
            setItemIcon(keyicon, 460);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            // Placeholder kind 5 adds id 490.
            refreshCases(22, 5);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case17") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 522);
            setItemIcon(keyicon, 523);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            refreshCases(24, 1);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case18") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 570);
            setItemIcon(keyicon, 571);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            // Placeholder kind 6 adds id 572.
            refreshCases(31, 6);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "case19") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 590);
            setItemIcon(keyicon, 591);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77600;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            chances[6] = 350;
            // Placeholder kind 7 adds id 592, whose pool spinFinish builds from quality 6 names.
            refreshCases(32, 7);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "spec1") {
            // Only chances[0] to chances[5] are set here and in the souvenir buttons, but these
            // six already sum to 100000, so every roll stops before chances[6].
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 524);
            setItemIcon(keyicon, 320);
            chances[0] = 65400;
            chances[1] = 16700;
            chances[2] = 10000;
            chances[3] = 5500;
            chances[4] = 2000;
            chances[5] = 400;
            // The start button excludes crate 23 from the stattrak roll; kind 0 adds no
            // placeholder.
            refreshCases(23, 0);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "spec2") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(caseicon, 540);
            setItemIcon(keyicon, 314);
            chances[0] = 0;
            chances[1] = 0;
            chances[2] = 77450;
            chances[3] = 17500;
            chances[4] = 3300;
            chances[5] = 1250;
            // Quality 6 weight is 500 instead of 350; quality 2 gives up the 150, so the total
            // stays 100000.
            chances[6] = 500;
            refreshCases(30, 4);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "souvenir1") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(keyicon, 320);
            setItemIcon(caseicon, 303);
            // Souvenir crates 15 to 21 get no placeholder and never stattrak; each of their weight
            // sets sums to 100000.
            chances[0] = 42000;
            chances[1] = 31000;
            chances[2] = 16000;
            chances[3] = 11000;
            chances[4] = 0;
            chances[5] = 0;
            refreshCases(15, 0);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "souvenir2") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(keyicon, 320);
            setItemIcon(caseicon, 304);
            chances[0] = 80000;
            chances[1] = 13000;
            chances[2] = 7000;
            chances[3] = 0;
            chances[4] = 0;
            chances[5] = 0;
            refreshCases(16, 0);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "souvenir3") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(keyicon, 320);
            setItemIcon(caseicon, 305);
            chances[0] = 75000;
            chances[1] = 13000;
            chances[2] = 7000;
            chances[3] = 5000;
            chances[4] = 0;
            chances[5] = 0;
            refreshCases(17, 0);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "souvenir4") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(keyicon, 320);
            setItemIcon(caseicon, 306);
            chances[0] = 75000;
            chances[1] = 13000;
            chances[2] = 7000;
            chances[3] = 5000;
            chances[4] = 0;
            chances[5] = 0;
            refreshCases(18, 0);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "souvenir5") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(keyicon, 320);
            setItemIcon(caseicon, 307);
            chances[0] = 0;
            chances[1] = 85500;
            chances[2] = 9000;
            chances[3] = 5500;
            chances[4] = 0;
            chances[5] = 0;
            refreshCases(19, 0);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "souvenir6") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(keyicon, 320);
            setItemIcon(caseicon, 308);
            chances[0] = 75000;
            chances[1] = 11000;
            chances[2] = 7000;
            chances[3] = 5000;
            chances[4] = 2000;
            chances[5] = 0;
            refreshCases(20, 0);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
          else if (hitObject.name == "souvenir7") {
            fade.gameObject.GetComponent<CaseScreenFade>().ScreenFadeOut();
            startButtonGray.GetComponent<ButtonFader>().EnableGray(false);
            setItemIcon(keyicon, 320);
            setItemIcon(caseicon, 309);
            chances[0] = 75300;
            chances[1] = 11000;
            chances[2] = 7000;
            chances[3] = 4500;
            chances[4] = 2000;
            chances[5] = 200;
            refreshCases(21, 0);
            crateselect1.Play();
            selectCaseStar.SetActive(false);
            WelcomeScreen.SetActive(false);
            caseInfoText.SetActive(false);
            caseInfoText.SetActive(true);
          }
        }
      }
    }
  }

  /// <summary>
  /// Jackpot win: removes the staked picks from gameSave by uniqueid, then adds every JackpotList
  /// entry as a new item with its id, database quality, wear and stattrak, and saves.
  /// </summary>
  public void JackpotWon() {
    for (int i = 0; i < contractSelectedItems.Count(); i++) {
      gameSave.RemoveAt(FindWeaponIndex(contractSelectedItems[i]));
    }
    contractSelectedItems.Clear();

    for (int i = 0; i < jackpotScript.JackpotList.Count(); i++) {
      // Each added item takes the next counter value.
      openedCases++;
      gameSave.Add(new saveInfo(openedCases, jackpotScript.JackpotList[i].id, itemz.WeaponsDatabase[jackpotScript.JackpotList[i].id].quality, jackpotScript.JackpotList[i].worn, jackpotScript.JackpotList[i].stattrak));
    }
    saveScript.GetComponent<saveData>().Save();
  }
  /// <summary>
  /// Jackpot loss: the staked picks leave gameSave, and the result is saved.
  /// </summary>
  public void JackpotLost() {
    for (int i = 0; i < contractSelectedItems.Count(); i++) {
      gameSave.RemoveAt(FindWeaponIndex(contractSelectedItems[i]));
    }

    contractSelectedItems.Clear();
    saveScript.GetComponent<saveData>().Save();
  }

  /// <summary>
  /// Coinflip win: adds each opponent weapon and decodes its condition; 5 to 9 mean stattrak with
  /// worn = condition - 5, so 7 gives worn 2, and 0 to 4 are plain wear.
  /// </summary>
  public void CoinflipWon() {
    for (int i = 0; i < cScr.c_CurrentOpponentWeps.Count; i++) {
      openedCases++;
      bool stattrak = false;
      int worn = 0;
      if (cScr.c_CurrentOpponentWeps[i].condition >= 5) {
        stattrak = true;
        worn = cScr.c_CurrentOpponentWeps[i].condition - 5;
      }
      else {
        stattrak = false;
        worn = cScr.c_CurrentOpponentWeps[i].condition;
      }
      gameSave.Add(new saveInfo(openedCases, cScr.c_CurrentOpponentWeps[i].id, itemz.WeaponsDatabase[cScr.c_CurrentOpponentWeps[i].id].quality, worn, stattrak));
    }
    saveScript.GetComponent<saveData>().Save();
  }

  /// <summary>
  /// Coinflip loss: removes each staked item by uniqueid, clears the stake and saves.
  /// </summary>
  public void CoinflipLost() {
    for (int i = 0; i < cScr.c_CurrentPlayer.Count(); i++) {

      gameSave.RemoveAt(FindWeaponIndex(cScr.c_CurrentPlayer[i]));
    }

    cScr.c_CurrentPlayer.Clear();
    saveScript.GetComponent<saveData>().Save();
  }

  /// <summary>
  /// Loads crate id as the current case. list gets the crate's weapons in ascending quality, and
  /// the possible-drops tiles show them in order, followed by one tile for the placeholder chosen
  /// by knife: 1 to 7 map to 455, 456, 457, 458, 490, 572 and 592, and 0 adds none. The placeholder
  /// weapon is also appended to list so a spin can land on it. Tiles after the placeholder keep
  /// what they showed before. Example: a crate of 15 weapons with knife 1 fills tiles 0 to 14,
  /// shows 455 on tile 15, and sets itemsamount to 16.
  /// </summary>
  public void refreshCases(int id, int knife) {
    currentCase = id;
		var itemsTodisplay = 
			from weapons in itemz.WeaponsDatabase
      where weapons.crate == id
			orderby weapons.quality
			select weapons;
		list = itemsTodisplay.ToList();
		int loopID = 0;
    foreach (Transform child in possibledrops.transform) {
      if (loopID < list.Count) {
        setItemIcon(child.gameObject, list[loopID].id);
        loopID++;
      }
      else if (loopID == list.Count) {
        if (knife == 1) {
          setItemIcon(child.gameObject, 455);
          loopID++;
        }
        else if (knife == 2) {
          setItemIcon(child.gameObject, 456);
          loopID++;
        }
        else if (knife == 3) {
          setItemIcon(child.gameObject, 457);
          loopID++;
        }
        else if (knife == 4) {
          setItemIcon(child.gameObject, 458);
          loopID++;
        }
        else if (knife == 5) {
          setItemIcon(child.gameObject, 490);
          loopID++;
        }
        else if (knife == 6) {
          setItemIcon(child.gameObject, 572);
          loopID++;
        }
        else if (knife == 7) {
          setItemIcon(child.gameObject, 592);
          loopID++;
        }
      }
    }

    if (knife > 0) {
      loopID++;
    }
		
		if (knife == 1) {
			list.Add (itemz.WeaponsDatabase [455]);
		}
    if (knife == 2) {
			list.Add (itemz.WeaponsDatabase [456]);
		}
    if (knife == 3) {
			list.Add (itemz.WeaponsDatabase [457]);
		}
    if (knife == 4) {
			list.Add (itemz.WeaponsDatabase [458]);
		}
    if (knife == 5) {
			list.Add (itemz.WeaponsDatabase [490]);
		}
    if (knife == 6) {
			list.Add (itemz.WeaponsDatabase [572]);
		}
    if (knife == 7) {
			list.Add (itemz.WeaponsDatabase [592]);
		}
    // The count includes the placeholder entry.
    itemsamount = list.Count;
    // The panel is turned off and on again after its tiles change.
    possibledrops.gameObject.SetActive(false);
    possibledrops.gameObject.SetActive(true);
  }

	/// <summary>
	/// Fills a tile's children by name from database entry id: the name and skin split at the bar,
	/// the sprite, the rarity colour and a price. The price label uses p_price[0], which under the
	/// 4 - worn rule used elsewhere is the plain Battle-Scarred price; a price of zero or less
	/// shows nothing.
	/// </summary>
	public void setItemIcon(GameObject obj, int id){
		foreach (Transform child in obj.transform){
      if (child.name == "itemName"){
        child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[id].name.Substring(0, itemz.WeaponsDatabase[id].name.IndexOf("|") - 1);
      }
      else if (child.name == "itemNameShadow"){
        child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[id].name.Substring(0, itemz.WeaponsDatabase[id].name.IndexOf("|") - 1);
      }
      else if (child.name == "itemSkin"){
        child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[id].name.Substring(itemz.WeaponsDatabase[id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[id].name.Length - itemz.WeaponsDatabase[id].name.IndexOf("|") - 2);
      }
      else if (child.name == "itemSkinShadow"){
        child.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[id].name.Substring(itemz.WeaponsDatabase[id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[id].name.Length - itemz.WeaponsDatabase[id].name.IndexOf("|") - 2);
      }
      else if (child.name == "itemPic"){
        child.GetComponent<SpriteRenderer>().sprite = dictSprites[itemz.WeaponsDatabase[id].sprite];
      }
      else if (child.name == "itemRarity"){
        if (itemz.WeaponsDatabase[id].quality == 0) {
          child.GetComponent<SpriteRenderer>().color = new Color32(125, 131, 138, 255);
				}
				else if (itemz.WeaponsDatabase [id].quality == 1) {
          child.GetComponent<SpriteRenderer>().color = new Color32(109, 142, 179, 255);
				}
				else if (itemz.WeaponsDatabase [id].quality == 2) {
          child.GetComponent<SpriteRenderer>().color = new Color32(44, 66, 179, 255);
				}
				else if (itemz.WeaponsDatabase [id].quality == 3) {
          child.GetComponent<SpriteRenderer>().color = new Color32(94, 44, 179, 255);
				}
				else if (itemz.WeaponsDatabase [id].quality == 4) {
          child.GetComponent<SpriteRenderer>().color = new Color32(178, 44, 123, 255);
				}
				else if (itemz.WeaponsDatabase [id].quality == 5) {
          child.GetComponent<SpriteRenderer>().color = new Color32(176, 42, 42, 255);
				}
				else if (itemz.WeaponsDatabase [id].quality == 6) {
          child.GetComponent<SpriteRenderer>().color = new Color32(184, 184, 7, 255);
				}
      }
      else if (child.name == "itemRarityTint"){

      }
			else if (child.name == "itemPrice"){
        if (pricez.PricesDatabase[id].p_price[0] > 0.0) 
          child.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[id].p_price[0].ToString("F");
        else
          child.GetComponent<TextMesh>().text = string.Empty;
      }
      else if (child.name == "itemPriceShadow"){
        if (pricez.PricesDatabase[id].p_price[0] > 0.0)
          child.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[id].p_price[0].ToString("F");
        else
          child.GetComponent<TextMesh>().text = string.Empty;
      }
		}
	}
  /// <summary>
  /// Drop icon pictures collected in Start; 20 slots.
  /// </summary>
  SpriteRenderer[] itemIconPic = new SpriteRenderer[20];
  /// <summary>
  /// Strip tiles cached in Start; 27 slots.
  /// </summary>
  Transform[] spinGameObjects = new Transform[27];
  public List<GameObject> bragsounds = new List<GameObject>();
  /// <summary>
  /// Per-quality weights out of 100000, rewritten by each case button; the defaults sum to 99600.
  /// </summary>
  int[] chances = { 0, 0, 80000, 15500, 3100, 1000, 0 };
  /// <summary>
  /// Every collider under the strip, inactive ones included, as gathered in Start.
  /// </summary>
  BoxCollider2D[] spincolliders;

  public GameObject itemdata;
  /// <summary>
  /// Weapon database component from itemdata; this class indexes WeaponsDatabase with weapon ids
  /// throughout.
  /// </summary>
  itemsDatabase2 itemz;

  public GameObject pricedata;
  /// <summary>
  /// Prices component; PricesDatabase is indexed by weapon id, and this class reads p_price slots 0
  /// to 9.
  /// </summary>
  prices pricez;

  public GameObject Jackpot;
  /// <summary>
  /// Jackpot screen script, fetched from Jackpot in Start.
  /// </summary>
  JackpotScript jackpotScript;

  GameObject lasthit;
  names namesScript;

  public GameObject namez;

  public GameObject coinflipScript;
  /// <summary>
  /// Coinflip script, fetched in Start; its lists hold the coinflip candidates and the player's
  /// stake.
  /// </summary>
  CoinflipScript cScr;
}
