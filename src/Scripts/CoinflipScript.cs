/*
 * Runs the coinflip mode against bots. It shows the six bot offers kept by the touch handler, lets
 * the player pick inventory items as a stake, lays out both sides with their odds, and flips a
 * coin weighted by value. Every money figure comes from SkinPrice, which reads the price table by
 * item id, StatTrak flag and wear. CoinflipMainHandler fixes the opponent and opponentValue, and
 * refreshCoinflipContract sums the stake into playerValue. Both must run before CoinflipMainSetup
 * and CoinflipAnimation, which read those two totals. CoinflipJoining and currentOffer carry the
 * offer picked in the confirm box into the round.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class CoinflipScript : MonoBehaviour
{
    public GameObject itemdata;
    itemsDatabase2 itemz;

    public GameObject mainCamera;
    touchHandler handlerScript;

    public GameObject pricedata;
    prices pricez;

    public GameObject namesdata;
    names player_names;

    public GameObject jackpotdata;
    JackpotScript jackpotScript;

    /// <summary>
    /// The player's stake, which refreshCoinflipContract sums into playerValue. coinflipList is the
    /// pickable part of the inventory, rebuilt each time activateCoinflip(true) runs.
    /// </summary>
    public List<saveInfo> c_CurrentPlayer = new List<saveInfo>();
    public List<saveInfo> coinflipList = new List<saveInfo>();
    /// <summary>
    /// A separate list copied from the chosen offer, so if the handler later replaces or changes
    /// that offer's list, the items shown for the running round stay the same.
    /// </summary>
    public List<CoinflipWeapon> c_CurrentOpponentWeps = new List<CoinflipWeapon>();

    /// <summary>
    /// True puts the player on the T side and the opponent on CT, as CoinflipMainSetup lays them
    /// out.
    /// </summary>
    public bool CoinflipPlayerSide;
    /// <summary>
    /// When true, CoinflipMainHandler keeps the currentOffer set by c_UpdateOfferConfirm. Otherwise
    /// it draws a random offer.
    /// </summary>
    public bool CoinflipJoining;
    /// <summary>
    /// Index into the handler's c_CflipPlayers and c_CflipWeapons, which must line up entry for
    /// entry.
    /// </summary>
    public int currentOffer;
    /// <summary>
    /// Zero-based page of nine inventory tiles, clamped on every refresh.
    /// </summary>
    public int CoinflipcurrentPage;

    public GameObject CoinflipMainDetails;
    public GameObject co_Confirm;
    public GameObject co_CSelect;
    public GameObject CoinflipTiles;
    public GameObject CoinflipSideAcceptButton;
    public GameObject CoinCTIconHighlight;
    public GameObject CoinTIconHighlight;
    public GameObject CoinflipMain;
    public GameObject CoinflipMainStartBox;
    public GameObject CoinflipMainStarted;
    public GameObject CoinflipSide;
    public GameObject CoinflipGame;
    public GameObject CoinflipInventory;
    public GameObject CoinflipFadeLeft;
    public GameObject CoinflipFadeRight;
    public GameObject CoinflipInvInfoText;
    public GameObject CoinflipButtonRightGray;
    public GameObject CoinflipMainConfirmButton;
    public GameObject CoinCT;
    public GameObject CoinT;

    /// <summary>
    /// Kept so CoinflipMainSetup can kill the previous endless fade loops before starting new ones.
    /// </summary>
    public Tween CoinflipShadowCTTween;
    public Tween CoinflipShadowTTween;
    public SpriteRenderer CoinflipShadowCT;
    public SpriteRenderer CoinflipShadowT;

    /// <summary>
    /// Entry i shows handler offer i, so the handler needs at least six offers. A weapon list
    /// longer than ten lines shows only its first ten items.
    /// </summary>
    public GameObject[] CoinflipOffers = new GameObject[6];
    public TextMesh[] ConfirmSkins = new TextMesh[10];
    public TextMesh[] DetailsSkins = new TextMesh[10];

    public TextMesh ConfirmName;
    public SpriteRenderer ConfirmPic;
    public TextMesh ConfirmValue;
    public TextMesh CoinflipPlayerValue;
    public TextMesh CTName;
    public SpriteRenderer CTPic;
    public TextMesh CTValue;
    public TextMesh CTChance;
    public TextMesh TName;
    public SpriteRenderer TPic;
    public TextMesh TValue;
    public TextMesh TChance;
    public TextMesh CoinflipResult;
    public TextMesh DetailsHeader;

    /// <summary>
    /// Filled by CoinflipMainHandler. playerValue comes from refreshCoinflipContract.
    /// </summary>
    string opponentName;
    Sprite opponentPic;
    double playerValue;
    double opponentValue;

    Color32 c_buttongray = new Color32(93, 93, 93, 255);
    /// <summary>
    /// wornShort and wornNames are indexed by wear 0 to 4. rarity is indexed by weapon quality, so
    /// it covers qualities 0 to 6.
    /// </summary>
    string[] wornShort = { " (FN)", " (MW)", " (FT)", " (WW)", " (BS)" };
    string[] wornNames = { "Factory New", "Minimal Wear", "Field-Tested", "Well-Worn", "Battle-Scarred" };
    Color32[] rarity = { new Color32(125, 131, 138, 255), new Color32(109, 142, 179, 255), new Color32(44, 66, 179, 255), new Color32(94, 44, 179, 255), new Color32(178, 44, 123, 255), new Color32(176, 42, 42, 255), new Color32(184, 184, 7, 255) };

    /// <summary>
    /// Unity runs Awake before Start, so these components are cached before c_RefreshOffers first
    /// reads them.
    /// </summary>
    void Awake()
    {
        itemz = itemdata.GetComponent<itemsDatabase2>();
        pricez = pricedata.GetComponent<prices>();
        player_names = namesdata.GetComponent<names>();
        handlerScript = mainCamera.GetComponent<touchHandler>();
        jackpotScript = jackpotdata.GetComponent<JackpotScript>();
    }

    void Start()
    {
        c_RefreshOffers();
    }

    /// <summary>
    /// Each price row holds ten entries: non-StatTrak at 0 to 4 and StatTrak at 5 to 9, both in
    /// reverse wear order. Worn 0 without StatTrak reads index 4; StatTrak with worn 4 reads index
    /// 5.
    /// </summary>
    double SkinPrice(int id, bool stattrak, int worn)
    {
        return pricez.PricesDatabase[id].p_price[(stattrak ? 5 : 0) + 4 - worn];
    }

    /// <summary>
    /// Decodes each condition code: 7 means StatTrak with wear 2, which reads price index 5 + 4 - 2
    /// = 7. An empty list sums to 0.
    /// </summary>
    double OfferValue(List<CoinflipWeapon> weps)
    {
        return weps.Sum(w => SkinPrice(w.id, w.condition >= 5, w.condition % 5));
    }

    /// <summary>
    /// Builds a label such as the weapon name + " (MW) $" + price for wear 1. Format "F" prints
    /// fixed-point digits in the current culture.
    /// </summary>
    string SkinLabel(int id, bool stattrak, int worn)
    {
        return (stattrak ? "StatTrak™ " : string.Empty) + itemz.WeaponsDatabase[id].name + wornShort[worn] + " $" + SkinPrice(id, stattrak, worn).ToString("F");
    }

    /// <summary>
    /// Lines past the end of the list are blanked so entries from an earlier list don't linger.
    /// Items past the last line are not shown.
    /// </summary>
    void ShowWeapons(TextMesh[] lines, List<CoinflipWeapon> weps)
    {
        for (int i = 0; i < lines.Length; i++)
        {
            lines[i].text = i < weps.Count ? SkinLabel(weps[i].id, weps[i].condition >= 5, weps[i].condition % 5) : string.Empty;
        }
    }

    /// <summary>
    /// For each offer slot, it fills the children by name: Name, Pic (the sprite keyed by PPic as a
    /// string), Items (the PItems count) and Value (the offer's summed price). Children with any
    /// other name are left as they are.
    /// </summary>
    public void c_RefreshOffers()
    {
        for (int i = 0; i < CoinflipOffers.Length; i++)
        {
            foreach (Transform child in CoinflipOffers[i].transform)
            {
                if (child.name == "Name")
                {
                    child.GetComponent<TextMesh>().text = player_names.NamesDatabase[handlerScript.c_CflipPlayers[i].PName];
                }
                else if (child.name == "Pic")
                {
                    child.GetComponent<SpriteRenderer>().sprite = handlerScript.dictSprites[handlerScript.c_CflipPlayers[i].PPic.ToString()];
                }
                else if (child.name == "Items")
                {
                    child.GetComponent<TextMesh>().text = handlerScript.c_CflipPlayers[i].PItems + " items";
                }
                else if (child.name == "Value")
                {
                    child.GetComponent<TextMesh>().text = "$" + OfferValue(handlerScript.c_CflipWeapons[i]).ToString("F");
                }
            }
        }
    }

    /// <summary>
    /// Has the handler rebuild that one offer, then redraws all six slots, since the slot objects
    /// only change when c_RefreshOffers runs.
    /// </summary>
    public void c_OfferChanger(int id)
    {
        handlerScript.c_CreateOffer(id);
        c_RefreshOffers();
    }

    /// <summary>
    /// currentOffer is set here, so a join that follows with CoinflipJoining set uses this offer.
    /// </summary>
    public void c_UpdateOfferConfirm(int id)
    {
        currentOffer = id;
        co_Confirm.SetActive(true);
        ConfirmName.text = player_names.NamesDatabase[handlerScript.c_CflipPlayers[id].PName];
        ConfirmPic.sprite = handlerScript.dictSprites[handlerScript.c_CflipPlayers[id].PPic.ToString()];
        ConfirmValue.text = "$" + OfferValue(handlerScript.c_CflipWeapons[id]).ToString("F");
        ShowWeapons(ConfirmSkins, handlerScript.c_CflipWeapons[id]);
    }

    public void activateCoinflip(bool active)
    {
        if (active)
        {
            // Only items that pass the jackpot skin check and have a price above zero can be
            // staked.
            coinflipList = handlerScript.gameSave.Where(o => jackpotScript.JackpotCheckSkin(o.id) && SkinPrice(o.id, o.stattrak, o.worn) > 0).ToList();
            CoinflipInventory.SetActive(true);
            CoinflipcurrentPage = 0;
            refreshcoinflipInventory();
        }
        else
        {
            // Closing resets the page and grays the right button.
            CoinflipcurrentPage = 0;
            CoinflipInventory.SetActive(false);
            CoinflipButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
        }
    }

    public void CoinflipSelectSkins()
    {
        refreshcoinflipInventory();
    }

    void FillTile(Transform tile, saveInfo item)
    {
        Weapon weapon = itemz.WeaponsDatabase[item.id];
        // Splits the name around " | ". For "AK-47 | Redline", the weapon part is "AK-47" and the
        // skin part is "Redline". A StatTrak item gets the prefix on the weapon part.
        string weaponName = (item.stattrak ? "StatTrak™ " : string.Empty) + weapon.name.Substring(0, weapon.name.IndexOf("|") - 1);
        string skinName = weapon.name.Substring(weapon.name.IndexOf("|") + 2);
        foreach (Transform part in tile)
        {
            if (part.name == "itemName" || part.name == "itemNameShadow")
            {
                part.GetComponent<TextMesh>().text = weaponName;
            }
            else if (part.name == "itemSkin" || part.name == "itemSkinShadow")
            {
                part.GetComponent<TextMesh>().text = skinName;
            }
            else if (part.name == "itemPic")
            {
                part.GetComponent<SpriteRenderer>().sprite = handlerScript.dictSprites[weapon.sprite];
            }
            else if (part.name == "itemRarity")
            {
                part.GetComponent<SpriteRenderer>().color = rarity[weapon.quality];
            }
            else if (part.name == "itemQuality")
            {
                part.GetComponent<TextMesh>().text = wornNames[item.worn];
            }
            else if (part.name == "itemPrice" || part.name == "itemPriceShadow")
            {
                part.GetComponent<TextMesh>().text = "$" + SkinPrice(item.id, item.stattrak, item.worn).ToString("F");
            }
        }
    }

    // Shows the items from index on in the tiles of that tag, each tile named by its item's index.
    void FillTiles(GameObject tiles, string tag, List<saveInfo> items, int index)
    {
        // Children with another tag are skipped and don't use up an index, so the tags decide
        // which tiles count and in what order.
        foreach (Transform child in tiles.transform)
        {
            if (child.tag == tag)
            {
                if (index < items.Count)
                {
                    // The tile's name becomes the item's list index. Taps such as
                    // CoinflipInventory/0 in the tests address tiles by this name.
                    child.gameObject.name = index.ToString();
                    FillTile(child, items[index]);
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
                // The index advances for hidden tiles too, so tiles past the list's end stay off.
                index++;
            }
        }
    }

    public void refreshcoinflipInventory()
    {
        // Resorted by price on every refresh, most expensive first, so page 0 always opens with
        // the priciest items.
        coinflipList = coinflipList.OrderByDescending(o => SkinPrice(o.id, o.stattrak, o.worn)).ToList();
        CoinflipInvInfoText.SetActive(coinflipList.Count == 0);
        // Integer division truncates toward zero: 0 items give (0-1)/9 = 0, 9 items give 0, and 10
        // items give 1. An empty list still has page 0.
        int lastPage = (coinflipList.Count - 1) / 9;
        // Clamps a page left out of range by a shrunken list or a page button, first to the last
        // page and then to 0.
        if (CoinflipcurrentPage > lastPage)
        {
            CoinflipcurrentPage = lastPage;
        }
        if (CoinflipcurrentPage < 0)
        {
            CoinflipcurrentPage = 0;
        }
        CoinflipFadeLeft.SetActive(CoinflipcurrentPage > 0);
        CoinflipFadeRight.SetActive(CoinflipcurrentPage < lastPage);

        // Page 1 starts at item 9, and the tiles show up to the tile count from there.
        FillTiles(CoinflipInventory, "coinTile", coinflipList, CoinflipcurrentPage * 9);
    }

    public void refreshCoinflipContract()
    {
        FillTiles(CoinflipTiles, "coin2Tile", c_CurrentPlayer, 0);
        // Sets playerValue, which CoinflipMainSetup, the details view and CoinflipAnimation read
        // later.
        playerValue = c_CurrentPlayer.Sum(o => SkinPrice(o.id, o.stattrak, o.worn));
        CoinflipPlayerValue.text = "Value: $" + playerValue.ToString("F");
        // The right button stays gray while nothing is staked.
        CoinflipButtonRightGray.GetComponent<ButtonFader>().EnableGray(c_CurrentPlayer.Count == 0);
    }

    public void CoinflipMainHandler()
    {
        if (!CoinflipJoining)
        {
            // Random.Range with ints excludes the maximum, so it picks 0 to Count - 1.
            currentOffer = UnityEngine.Random.Range(0, handlerScript.c_CflipPlayers.Count);
        }
        c_CurrentOpponentWeps = new List<CoinflipWeapon>(handlerScript.c_CflipWeapons[currentOffer]);
        opponentName = player_names.NamesDatabase[handlerScript.c_CflipPlayers[currentOffer].PName];
        opponentPic = handlerScript.dictSprites[handlerScript.c_CflipPlayers[currentOffer].PPic.ToString()];
        opponentValue = OfferValue(c_CurrentOpponentWeps);

        CoinflipMain.SetActive(true);
        CoinflipSide.SetActive(true);
        CoinflipGame.SetActive(false);
        CoinflipMainDetails.SetActive(false);
        CoinCTIconHighlight.SetActive(false);
        CoinTIconHighlight.SetActive(false);
        // The accept button starts gray with its collider off, so taps don't reach it.
        CoinflipSideAcceptButton.GetComponent<SpriteRenderer>().color = c_buttongray;
        CoinflipSideAcceptButton.GetComponent<BoxCollider2D>().enabled = false;
    }

    public void CoinflipMainSetup()
    {
        // Chances are truncated by the int cast. Values 30 and 70 give 30% and 70%; 1 and 2 give
        // 33% and 66%, so the two can total less than 100.
        double total = playerValue + opponentValue;
        string playerChance = "Chance: " + (int)(playerValue / total * 100) + "%";
        string opponentChance = "Chance: " + (int)(opponentValue / total * 100) + "%";
        // With CoinflipPlayerSide true, CT shows the opponent and T shows "You"; with false, the
        // other way round. The player's picture is always sprite "89".
        CTName.text = CoinflipPlayerSide ? opponentName : "You";
        CTPic.sprite = CoinflipPlayerSide ? opponentPic : handlerScript.dictSprites["89"];
        CTValue.text = "$" + (CoinflipPlayerSide ? opponentValue : playerValue).ToString("F");
        CTChance.text = CoinflipPlayerSide ? opponentChance : playerChance;
        TName.text = CoinflipPlayerSide ? "You" : opponentName;
        TPic.sprite = CoinflipPlayerSide ? handlerScript.dictSprites["89"] : opponentPic;
        TValue.text = "$" + (CoinflipPlayerSide ? playerValue : opponentValue).ToString("F");
        TChance.text = CoinflipPlayerSide ? playerChance : opponentChance;

        CoinflipSide.SetActive(false);
        CoinflipGame.SetActive(true);
        CoinflipMainStartBox.SetActive(true);
        CoinflipMainStarted.SetActive(false);
        // Killing the old loops first keeps repeated setups from stacking fades on the same
        // shadows.
        CoinflipShadowCTTween.Kill();
        CoinflipShadowTTween.Kill();
        // Fades alpha to 0.2 over 0.8 s. SetLoops(-1, Yoyo) repeats it back and forth without end.
        CoinflipShadowCTTween = CoinflipShadowCT.DOFade(0.2f, 0.8f).SetLoops(-1, LoopType.Yoyo);
        CoinflipShadowTTween = CoinflipShadowT.DOFade(0.2f, 0.8f).SetLoops(-1, LoopType.Yoyo);
    }

    public void CoinflipMainDetailsShow(bool player)
    {
        CoinflipMainDetails.SetActive(true);
        DetailsHeader.text = (player ? "You" : opponentName) + ": $" + (player ? playerValue : opponentValue).ToString("F");
        // The player's saved items are turned into condition codes (StatTrak adds 5), so both
        // sides use the same label path.
        ShowWeapons(DetailsSkins, player ? c_CurrentPlayer.Select(o => new CoinflipWeapon(o.id, (o.stattrak ? 5 : 0) + o.worn)).ToList() : c_CurrentOpponentWeps);
    }

    public void CoinflipAnimation()
    {
        // A value-weighted draw: with values 30 and 70, the roll falls in 0 to 100 and the player
        // wins when it is below 30, about 30% of the time. The outcome is fixed and reported to
        // the handler before the animation starts.
        bool playerWon = UnityEngine.Random.Range(0f, (float)(playerValue + opponentValue)) < playerValue;
        // Names the winner by side: true means T won. A player on T (CoinflipPlayerSide true) who
        // wins gives true.
        bool winnerSide = playerWon ? CoinflipPlayerSide : !CoinflipPlayerSide;
        // The pot is computed here so the result text can show it.
        double pot = playerValue + opponentValue;
        if (playerWon)
        {
            handlerScript.CoinflipWon();
        }
        else
        {
            handlerScript.CoinflipLost();
        }

        // The result text is blanked and the confirm button hidden until the flip ends.
        CoinflipResult.text = string.Empty;
        CoinflipMainConfirmButton.SetActive(false);
        // Counts an int from 0 to 20 over 3 s with OutCubic easing, swapping the visible coin on
        // each step and slowing toward the end. At 20, an even number, CoinT shows exactly when
        // winnerSide is true.
        DOTween.To(() => 0, x => { CoinCT.SetActive((x % 2 == 0) != winnerSide); CoinT.SetActive((x % 2 == 0) == winnerSide); }, 20, 3f).SetEase(Ease.OutCubic).OnComplete(() =>
        {
            // Brings back the confirm button hidden at the flip's start, then plays the win or
            // loss sound and shows who took the pot.
            CoinflipMainConfirmButton.SetActive(true);
            if (playerWon)
            {
                handlerScript.PlayBragSound();
                handlerScript.unbox6.GetComponent<AudioSource>().Play();
                CoinflipResult.text = "You won $" + pot.ToString("F") + "!";
            }
            else
            {
                handlerScript.lose1.Play();
                CoinflipResult.text = opponentName + " won $" + pot.ToString("F") + "!";
            }
        });
    }
}
