/*
 * Runs a simulated jackpot round. The player picks inventory items whose summed price becomes
 * their stake. Bot skins are then added to the pot one at a time on timed tweens until it holds
 * 50. After that, a 59-slot strip is filled with win or bot entries and scrolled to reveal the
 * result. Awake and Start cache child renderers and text meshes by name, so those arrays must be
 * filled before any refresh method runs. refreshJackpotContract writes the stake into
 * playerChance, UpdateList turns it into the percentage playerChances against totalPrice, and
 * JackpotAddSkins reads that percentage when it builds the strip; the inventory and selection
 * lists live on the touchHandler component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class JackpotScript : MonoBehaviour
{
    public GameObject itemdata;
    itemsDatabase2 itemz;

    public GameObject mainCamera;
    touchHandler handlerScript;

    public GameObject pricedata;
    prices pricez;

    public GameObject namesdata;
    names player_names;

	public Tween AddSkinTween;

    public GameObject JackpotStar;
    public GameObject JackpotStar2;
    public GameObject JackpotBox;
    public GameObject JackpotSelect;

    public GameObject JackpotButtonPanel;

    public GameObject JackpotStarting;
    public GameObject JackpotRunning;
    public GameObject JackpotEnded;
    public GameObject JackpotWheel;
    public GameObject JackpotDropStrip;

    public GameObject JackpotInvInfoText;
    public GameObject JackpotFadeLeft;
    public GameObject JackpotFadeRight;
    public GameObject JackpotContractInventory;

    public GameObject JackpotInfoText;
    public GameObject JackpotTiles;
    public GameObject JackpotButtonRightGray;
    public GameObject JackpotButtonLeftGray;

    public int JackpotselectedItem;
    public int JackpotcurrentPage;

    public int JackpotListPage;

    public int difficulty;

    /// <summary>
    /// An amount in dollars, not a percentage: the summed price of the player's selected items,
    /// written by refreshJackpotContract and divided by totalPrice in UpdateList.
    /// </summary>
    private double playerChance;
    /// <summary>
    /// The player's share in percent, playerChance / totalPrice * 100, recomputed by UpdateList.
    /// Each strip slot compares it against a 0–99 roll. It can exceed 100 when the stake is larger
    /// than the bots' total, because totalPrice does not include the stake.
    /// </summary>
    public double playerChances;
    /// <summary>
    /// Sum of the bot skins' prices in JackpotList; the player's stake is not part of it.
    /// </summary>
    public double totalPrice;

    /// <summary>
    /// Number of bots in the current round, drawn from 5 to 9 when the round starts.
    /// </summary>
    private int playersAmount;

    public TextMesh JackpotChance;
    public TextMesh JackpotSkinsAmount;
    public TextMesh JackpotTotalPrice;
    public TextMesh JackpotPotHeader;
    public TextMesh JackpotRunningChance;
    public TextMesh JackpotRunningPot;
    public TextMesh JackpotEndedText;

    /// <summary>
    /// Slot transforms of the scrolling strip, filled in Start in child order. JackpotAddSkins
    /// writes to all 59 slots, so the strip needs 59 children, each with itemPic, itemName and
    /// itemRarity children.
    /// </summary>
    public Transform[] jackpotSpinGameObjectz = new Transform[59];
    SpriteRenderer[] jackpotSpinitemPic = new SpriteRenderer[59];
    SpriteRenderer[] jackpotSpinitemRarity = new SpriteRenderer[59];
    TextMesh[] jackpotSpinitemName = new TextMesh[59];

    /// <summary>
    /// Price-database indices that the bot skin picker never accepts; JackpotCheckSkin scans this
    /// array linearly.
    /// </summary>
    public int[] JackpotbannedWeapons = { 288, 289, 290, 291, 292, 293, 294, 295, 296, 297, 298, 299, 300, 301, 302, 303, 304, 305, 306, 307, 308, 309, 310, 311, 312, 313, 314, 315, 316, 317, 318, 319, 320, 455, 456, 457, 458, 459, 460, 490, 522, 523, 524, 540, 570, 571, 572, 590, 591, 592 };

    /// <summary>
    /// Rarity colors for qualities 0 to 6, plus the button gray and green; green and red also mark
    /// win and bot slots on the strip and the end screen.
    /// </summary>
    public Color32 c_gray = new Color32(125, 131, 138, 255);
    Color32 c_lblue = new Color32(109, 142, 179, 255);
    Color32 c_blue = new Color32(44, 66, 179, 255);
    Color32 c_violet = new Color32(94, 44, 179, 255);
    Color32 c_purple = new Color32(178, 44, 123, 255);
    public Color32 c_red = new Color32(176, 42, 42, 255);
    Color32 c_gold = new Color32(184, 184, 7, 255);
    Color32 c_buttongray = new Color32(93, 93, 93, 255);
    Color32 c_buttongreen = new Color32(91, 184, 93, 255);

    /// <summary>
    /// Bot skins in the pot, re-sorted by price descending after each addition; reaching 50 entries
    /// ends the filling phase.
    /// </summary>
    public List<JackpotSkin> JackpotList = new List<JackpotSkin>();
    public List<JackpotSkin> JackpotDrops = new List<JackpotSkin>();

    /// <summary>
    /// Bots for the current round, rebuilt when filling ends; each index matches the same index in
    /// jackpotPlayersChances.
    /// </summary>
    public List<JackpotPlayer> JackpotPlayers = new List<JackpotPlayer>();
    /// <summary>
    /// Cumulative upper bounds on a 0–100 scale, one per bot. The last bound is topped up to 100,
    /// so every roll below 100 maps to some bot.
    /// </summary>
    public List<float> jackpotPlayersChances = new List<float>();

    /// <summary>
    /// The 16 tiles of one pot list page; Awake caches their child components in the four parallel
    /// arrays below, by tile index.
    /// </summary>
    public GameObject[] JackpotItems = new GameObject[16];
    SpriteRenderer[] JackpotBorder = new SpriteRenderer[16];
    SpriteRenderer[] JackpotRarity = new SpriteRenderer[16];
    TextMesh[] JackpotSkin = new TextMesh[16];
    TextMesh[] JackpotPrice = new TextMesh[16];
    
    /// <summary>
    /// Three buttons whose child sprite, collider and text Awake caches by index; UpdateButtons
    /// uses index 1 for the enabled state and index 2 for the difficulty label.
    /// </summary>
    public GameObject[] JackpotButtons = new GameObject[3];
    SpriteRenderer[] JackpotButton = new SpriteRenderer[3];
    TextMesh[] JackpotButtonText = new TextMesh[3];
    BoxCollider2D[] JackpotButtonCollider = new BoxCollider2D[3];

    /// <summary>
    /// Resolves the data components and caches per-tile child components by child name. Children
    /// with other names are ignored. A tile without one of the named children leaves a null entry
    /// that later writes will reach.
    /// </summary>
    void Awake()
    {
        itemz = itemdata.GetComponent<itemsDatabase2>();
        pricez = pricedata.GetComponent<prices>();
        player_names = namesdata.GetComponent<names>();
        handlerScript = mainCamera.GetComponent<touchHandler>();

        // JackpotList is public and may hold inspector values, so it is cleared here so each scene
        // starts with an empty pot.
        JackpotList.Clear();

        for (int i = 0; i < JackpotItems.Length; i++)
        {
            foreach (Transform child in JackpotItems[i].transform)
            {
                if (child.name == "Border")
                {
                    JackpotBorder[i] = child.gameObject.GetComponent<SpriteRenderer>();
                }
                else if (child.name == "Rarity")
                {
                    JackpotRarity[i] = child.gameObject.GetComponent<SpriteRenderer>();
                }
                else if (child.name == "Skin")
                {
                    JackpotSkin[i] = child.gameObject.GetComponent<TextMesh>();
                }
                else if (child.name == "Price")
                {
                    JackpotPrice[i] = child.gameObject.GetComponent<TextMesh>();
                }
            }
        }
        for (int h = 0; h < JackpotButtons.Length; h++)
        {
            foreach (Transform child in JackpotButtons[h].transform)
            {
                // Sprite and collider come from the same child, whichever of the three button
                // names it carries; if a button has more than one such child, the last one found
                // is kept.
                if (child.name == "JackpotAddButton" || child.name == "JackpotStartButton" || child.name == "JackpotDiffButton")
                {
                    JackpotButton[h] = child.gameObject.GetComponent<SpriteRenderer>();
                }
                if (child.name == "JackpotAddButton" || child.name == "JackpotStartButton" || child.name == "JackpotDiffButton")
                {
                    JackpotButtonCollider[h] = child.gameObject.GetComponent<BoxCollider2D>();
                }
                if (child.name == "Text")
                {
                    JackpotButtonText[h] = child.gameObject.GetComponent<TextMesh>();
                }
            }
        }
    }
    /// <summary>
    /// Runs after every Awake, so handlerScript and the button arrays are ready when UpdateButtons
    /// runs at the end.
    /// </summary>
    void Start()
    {
        // -36000 degrees over 1800 seconds turns the star at 20 degrees per second; SetLoops(-1)
        // repeats the tween without end.
        JackpotStar2.transform.DORotate(new Vector3(0, 0, -36000f), 1800f, RotateMode.WorldAxisAdd).SetLoops(-1);

        // Slot order follows child order under the strip, so the 57th child is the slot 56 that
        // JackpotAddSkins reads for the result.
        int childs = JackpotDropStrip.transform.childCount;
        for (int i = 0; i < childs; i++)
        {
            jackpotSpinGameObjectz[i] = JackpotDropStrip.transform.GetChild(i);
            foreach (Transform child in JackpotDropStrip.transform.GetChild(i))
            {
                if (child.gameObject.name == "itemPic")
                    jackpotSpinitemPic[i] = child.gameObject.GetComponent<SpriteRenderer>();
                if (child.gameObject.name == "itemName")
                    jackpotSpinitemName[i] = child.gameObject.GetComponent<TextMesh>();
                if (child.gameObject.name == "itemRarity")
                    jackpotSpinitemRarity[i] = child.gameObject.GetComponent<SpriteRenderer>();
            }
        }

        UpdateButtons();
    }

    /// <summary>
    /// Returns false when id appears in JackpotbannedWeapons and true otherwise, including when the
    /// array is empty.
    /// </summary>
    public bool JackpotCheckSkin(int id)
    {
        for (int i = 0; i < JackpotbannedWeapons.Length; i++)
        {
            if (id == JackpotbannedWeapons[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Fills the pot one bot skin per step, then runs the round. With fewer than 50 skins it starts
    /// a short tween that adds one skin on completion and calls this method again, so one outside
    /// call keeps adding until the pot is full. The setter writes the tweened value back into nr,
    /// so nr has grown by one when OnComplete runs, and the recursive call passes that new value
    /// on.
    /// </summary>
    public void JackpotAddSkins(int nr)
    {
		// The check runs at the start of each step, so the round begins on the call that follows
		// the fiftieth addition, not on the one that adds it.
		if (JackpotList.Count >= 50)
        {
            JackpotStarting.SetActive(false);
			JackpotRunning.SetActive(true);
			JackpotWheel.SetActive(true);
			// Puts the strip back at its start x before each round, so every round scrolls from
			// the same place.
			JackpotDropStrip.transform.localPosition = new Vector3(-2.49f, 0, 0);

			JackpotStar.SetActive(false);

			handlerScript.crateopen1.Play();
			// Set here and cleared only in the innermost completion callback, so it stays true for
			// both scroll stages, about 18.2 seconds.
			handlerScript.jackpotSpinning = true;

			JackpotRunning.SetActive(true);
            // Percent is truncated to an int: a $30 stake against a $45 pot is 66.66..., shown as
            // 66%.
            JackpotRunningChance.text = "Chance: " + (int)((playerChance / totalPrice) * 100) + "%";
            JackpotRunningPot.text = "Pot: $" + totalPrice.ToString("F");

            JackpotPlayers.Clear();
            jackpotPlayersChances.Clear();

            // The integer Random.Range excludes its maximum, so 5 to 9 bots.
            playersAmount = UnityEngine.Random.Range(5, 10);
            // Chance mass not yet handed to a bot; it starts at the full 100.
            float lastChance = 100;

            for (int i = 0; i < playersAmount; i++)
            {
                // Each bot draws up to a third of what is left, so earlier bots tend to get more.
                // Example: with 100 left a draw of 30 leaves 70, and the next draw is at most
                // 23.33.
                float newChance = UnityEngine.Random.Range(0, lastChance / 3);
                // Name is drawn from the whole names list, and the picture from sprite keys "1" to
                // "86", because the integer range excludes 87.
                JackpotPlayers.Add(new JackpotPlayer(
                    player_names.NamesDatabase[UnityEngine.Random.Range(0, player_names.NamesDatabase.Count)],
                    handlerScript.dictSprites[UnityEngine.Random.Range(1, 87).ToString()]));
                // Stores running totals, not single shares: draws of 30, 10 and 20 give bounds 30,
                // 40 and 60.
                if (i == 0)
                {
                    jackpotPlayersChances.Add(newChance);
                }
                else
                    jackpotPlayersChances.Add(newChance + jackpotPlayersChances[i - 1]);
                lastChance -= newChance;
            }
            // The last bound equals the sum of all draws, so adding the leftover makes it 100 up
            // to float rounding. Example: draws summing to 60 leave 40, and the last bound goes
            // from 60 to 100.
            jackpotPlayersChances[jackpotPlayersChances.Count - 1] += lastChance;

            // Each of the 59 slots is rolled on its own. A slot is the player's when its 0–99
            // integer roll is below playerChances; at 25 percent that is 25 of the 100 possible
            // rolls.
            for (int i = 0; i < jackpotSpinGameObjectz.Length; i++)
            {
                var rand = UnityEngine.Random.Range(0, 100);
                if (rand < playerChances)
                {
                    jackpotSpinitemName[i].text = "You win";
                    jackpotSpinitemRarity[i].color = c_buttongreen;
                    jackpotSpinitemPic[i].sprite = handlerScript.dictSprites["89"];
                }
                else
                {
                    // Picks a bot by the bounds: playerIndex ends one past the last bound strictly
                    // below the roll. With bounds 30, 40, 60, 100, a roll of 45 passes 30 and 40
                    // and gives index 2, and a roll of exactly 30 gives 0. The last bound is 100
                    // and the roll is at most 99, so the index stays below playersAmount.
                    var rand2 = UnityEngine.Random.Range(0, 100);
                    var playerIndex = 0;
                    for(int j = 0; j < playersAmount; j++)
                    {
                        if(rand2>jackpotPlayersChances[j])
                        {
                            playerIndex = j + 1;
                        }
                    }
                    jackpotSpinitemName[i].text = JackpotPlayers[playerIndex].name;
                    jackpotSpinitemRarity[i].color = c_red;
                    jackpotSpinitemPic[i].sprite = JackpotPlayers[playerIndex].pic;

                }
            }

			// The outcome is fixed from slot 56 before any scrolling, and touchHandler is told at
			// once; the animation that follows only reveals it.
			if(jackpotSpinitemName[56].text == "You win")
			{
				handlerScript.JackpotWon();
			}
			else
				handlerScript.JackpotLost();

			// Two stages: 9.2 seconds at constant speed to x = -50.6, then 9 seconds easing out to
			// a random x between -66.43 and -67.57. The random end only moves the stop point
			// slightly and has no effect on the result.
			JackpotDropStrip.transform.DOLocalMoveX(-50.6f, 9.2f).SetEase(Ease.Linear).OnComplete(() =>
			{
				JackpotDropStrip.transform.DOLocalMoveX(UnityEngine.Random.Range(-66.43f, -67.57f), 9f).SetEase(Ease.OutCubic).OnComplete(() =>
				{
					// Runs once both stages finish; it hides the wheel and shows the star again
					// before switching to the end screen.
					handlerScript.jackpotSpinning = false;
					JackpotWheel.SetActive(false);
					JackpotStar.SetActive(true);
					if (jackpotSpinitemName[56].text == "You win")
					{
						handlerScript.PlayBragSound();
						handlerScript.unbox6.GetComponent<AudioSource>().Play();
                        JackpotRunning.SetActive(false);
                        JackpotEnded.SetActive(true);
                        JackpotSkinsAmount.text = "WIN!";
                        JackpotStar2.GetComponent<SpriteRenderer>().color = c_buttongreen;
                        // A win reports totalPrice, the bots' total; the player's own stake is not
                        // added to the amount shown.
                        JackpotEndedText.text = "You won $" + totalPrice.ToString("F") + " pot!";
                    }
                    else
                    {
						handlerScript.lose1.Play();
                        JackpotRunning.SetActive(false);
                        JackpotEnded.SetActive(true);
                        JackpotSkinsAmount.text = "LOSE";
                        JackpotStar2.GetComponent<SpriteRenderer>().color = c_red;
                        // A loss reports playerChance, which is the player's stake in dollars.
                        JackpotEndedText.text = "You lost $" + playerChance.ToString("F") + "!";
					}
				});
			});
		}
		else
		AddSkinTween = DOTween.To(() => nr, x => nr = x, nr + 1, UnityEngine.Random.Range(0.2f, 1f)).OnComplete(
             () =>
             {
				handlerScript.beep1.Play();
				// First draw. Every difficulty branch below overwrites skin, worn and StatTrak, so
				// these values are used as drawn only when difficulty is outside 0 to 5.
				int skin = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
				int worn = UnityEngine.Random.Range(0, 5);

				var StatTrak = false;

				// The price index is (StatTrak ? 5 : 0) + 4 - worn: worn 0 reads index 4 and worn
				// 4 reads 0 for normal skins, with 5 to 9 for StatTrak; StatTrak at worn 1 reads
				// index 8. Every loop below repeats until it accepts. The price database therefore
				// needs at least one unbanned entry inside the chosen difficulty's range.
				if (difficulty == 0)
				{
					// Very easy: the middle loop repeats while the price exceeds a fresh integer
					// cap from 1 to 4, and the outer loop then rejects prices of 0 or less. The
					// cap is re-rolled at every test, so a $3 skin passes against 3 or 4 and is
					// redrawn against 1 or 2.
					do
					{
						do
						{
							do
							{
								// The innermost loop redraws only the skin, until its index is not
								// in JackpotbannedWeapons.
								skin = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
							} while (!JackpotCheckSkin(skin));

							worn = UnityEngine.Random.Range(0, 5);

							StatTrak = false;
							// About one draw in five asks for StatTrak, which is granted only when
							// that wear has a StatTrak price above 0.
							if (UnityEngine.Random.Range(0, 100) < 20)
							{
								if (pricez.PricesDatabase[skin].p_price[5 + 4 - worn] > 0)
									StatTrak = true;
								else
									StatTrak = false;
							}

						} while (pricez.PricesDatabase[skin].p_price[((StatTrak == true) ? 5 : 0) + 4 - worn] > UnityEngine.Random.Range(1, 5));

					} while (pricez.PricesDatabase[skin].p_price[((StatTrak == true) ? 5 : 0) + 4 - worn] <= 0);
				}
				else if (difficulty == 1)
				{
					// Easy: the loops are the other way round. The middle loop rejects prices of 0
					// or less, and the outer loop rejects prices above a fresh cap from 5 to 12,
					// so a rejection there redraws skin, wear and StatTrak together.
					do
					{
						do
						{
							do
							{
								skin = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
							} while (!JackpotCheckSkin(skin));

							worn = UnityEngine.Random.Range(0, 5);

							StatTrak = false;
							if (UnityEngine.Random.Range(0, 100) < 20)
							{
								if (pricez.PricesDatabase[skin].p_price[5 + 4 - worn] > 0)
									StatTrak = true;
								else
									StatTrak = false;
							}

						} while (pricez.PricesDatabase[skin].p_price[((StatTrak == true) ? 5 : 0) + 4 - worn] <= 0);

					} while (pricez.PricesDatabase[skin].p_price[((StatTrak == true) ? 5 : 0) + 4 - worn] > UnityEngine.Random.Range(5, 13));
				}
				else if (difficulty == 2)
				{
					// Medium: same shape as Easy, with the cap drawn from 15 to 49.
					do
					{
						do
						{
							do
							{
								skin = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
							} while (!JackpotCheckSkin(skin));

							worn = UnityEngine.Random.Range(0, 5);

							StatTrak = false;
							if (UnityEngine.Random.Range(0, 100) < 20)
							{
								if (pricez.PricesDatabase[skin].p_price[5 + 4 - worn] > 0)
									StatTrak = true;
								else
									StatTrak = false;
							}

						} while (pricez.PricesDatabase[skin].p_price[((StatTrak == true) ? 5 : 0) + 4 - worn] <= 0);

					} while (pricez.PricesDatabase[skin].p_price[((StatTrak == true) ? 5 : 0) + 4 - worn] > UnityEngine.Random.Range(15, 50));
				}
				else if (difficulty == 3)
				{
					// Hard: the middle loop rejects prices at or below a float floor from 0 to
					// 0.2, so very cheap skins can be turned away, and the cap is drawn from 50 to
					// 84.
					do
					{
						do
						{
							do
							{
								skin = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
							} while (!JackpotCheckSkin(skin));

							worn = UnityEngine.Random.Range(0, 5);

							StatTrak = false;
							if (UnityEngine.Random.Range(0, 100) < 20)
							{
								if (pricez.PricesDatabase[skin].p_price[5 + 4 - worn] > 0)
									StatTrak = true;
								else
									StatTrak = false;
							}

						} while (pricez.PricesDatabase[skin].p_price[((StatTrak == true) ? 5 : 0) + 4 - worn] <= UnityEngine.Random.Range(0.0f, 0.2f));

					} while (pricez.PricesDatabase[skin].p_price[((StatTrak == true) ? 5 : 0) + 4 - worn] > UnityEngine.Random.Range(50, 85));
				}
				else if (difficulty == 4)
				{
					// Very hard: floor drawn from 0 to 0.5, cap from 80 to 199.
					do
					{
						do
						{
							do
							{
								skin = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
							} while (!JackpotCheckSkin(skin));

							worn = UnityEngine.Random.Range(0, 5);

							StatTrak = false;
							if (UnityEngine.Random.Range(0, 100) < 20)
							{
								if (pricez.PricesDatabase[skin].p_price[5 + 4 - worn] > 0)
									StatTrak = true;
								else
									StatTrak = false;
							}

						} while (pricez.PricesDatabase[skin].p_price[((StatTrak == true) ? 5 : 0) + 4 - worn] <= UnityEngine.Random.Range(0.0f, 0.5f));

					} while (pricez.PricesDatabase[skin].p_price[((StatTrak == true) ? 5 : 0) + 4 - worn] > UnityEngine.Random.Range(80, 200));
				}
				else if (difficulty == 5)
				{
					// Impossible: floor drawn from 0 to 1 and a fixed cap of 6000.
					do
					{
						do
						{
							do
							{
								skin = UnityEngine.Random.Range(0, pricez.PricesDatabase.Count);
							} while (!JackpotCheckSkin(skin));

							worn = UnityEngine.Random.Range(0, 5);

							StatTrak = false;
							if (UnityEngine.Random.Range(0, 100) < 20)
							{
								if (pricez.PricesDatabase[skin].p_price[5 + 4 - worn] > 0)
									StatTrak = true;
								else
									StatTrak = false;
							}

						} while (pricez.PricesDatabase[skin].p_price[((StatTrak == true) ? 5 : 0) + 4 - worn] <= UnityEngine.Random.Range(0.0f, 1f));

					} while (pricez.PricesDatabase[skin].p_price[((StatTrak == true) ? 5 : 0) + 4 - worn] > 6000f);
				}

				// The first argument counts up from handlerScript.openedCases. With openedCases 10
				// and an outside call made with nr 0, the tween has raised nr to 1, so the first
				// skin gets 12, the next 13, and so on.
				JackpotList.Add(new JackpotSkin(handlerScript.openedCases + 1 + nr, skin, worn, pricez.PricesDatabase[skin].p_price[((StatTrak == true) ? 5 : 0) + 4 - worn], StatTrak));

				// Sorting after each addition keeps the most expensive skin first on page 0 of the
				// pot list.
				JackpotList = JackpotList.OrderByDescending(o => o.price).ToList<JackpotSkin>();

				UpdateList();
                UpdateButtons();

				// Recurses with the advanced nr; the call after the fiftieth skin takes the round
				// branch above instead.
				JackpotAddSkins(nr);
			});
	}

	/// <summary>
	/// Moves the main camera to (0, -30, -9), swaps the star and box for the selection view, and
	/// lays out the inventory from whatever conSorted currently holds.
	/// </summary>
	public void JackpotSelectSkins()
    {
        Camera.main.transform.position = new Vector3(0f, -30f, -9f);
        JackpotStar.SetActive(false);
        JackpotBox.SetActive(false);
        JackpotSelect.SetActive(true);
        refreshJackpotInventory();
    }
    /// <summary>
    /// true rebuilds conSorted from the whole save, sorted by price, and shows it; false closes the
    /// inventory, grays the right button and hides the info text. Both paths leave the page at 0,
    /// but on the true path the reset comes after refreshJackpotInventory, so that refresh lays out
    /// the page held before.
    /// </summary>
    public void activateJackpot(bool active)
    {
        if (active)
        {
            // Sorts by the same price index used everywhere else: (stattrak ? 5 : 0) + 4 - worn.
            handlerScript.conSorted = handlerScript.gameSave.OrderByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]).ToList();
            JackpotContractInventory.gameObject.SetActive(true);
            refreshJackpotInventory();
            JackpotcurrentPage = 0;
        }
        else
        {
            JackpotcurrentPage = 0;
            JackpotContractInventory.gameObject.SetActive(false);
            JackpotButtonRightGray.GetComponent<ButtonFader>().EnableGray(true);
            JackpotInfoText.SetActive(false);
        }
    }

    /// <summary>
    /// Lays out the player's selected items on the children of JackpotTiles tagged jack2Tile, and
    /// sums their prices into the pot. Tiles are matched to contractSelectedItems by their order
    /// among tagged children. Untagged children are skipped and do not advance the counter, and
    /// tagged tiles beyond the selection are hidden.
    /// </summary>
    public void refreshJackpotContract()
    {
        var counter = 0;
        double contractPot = 0;
        if (handlerScript.contractSelectedItems.Count() == 0)
        {
            JackpotInfoText.SetActive(true);
        }
        else
        {
            JackpotInfoText.SetActive(false);
        }
        foreach (Transform child in JackpotTiles.transform)
        {
            if (child.tag == "jack2Tile")
            {
                if (counter < handlerScript.contractSelectedItems.Count)
                {
                    child.gameObject.SetActive(true);
                    // Renames the tile to its index in contractSelectedItems, so the tile's name
                    // points back to the selected item.
                    child.gameObject.name = counter.ToString();
                    // Items priced at 0 or less are still shown but add nothing to the pot.
                    if (pricez.PricesDatabase[handlerScript.contractSelectedItems[counter].id].p_price[(handlerScript.contractSelectedItems[counter].stattrak ? 5 : 0) + 4 - handlerScript.contractSelectedItems[counter].worn] > 0)
                    {
                        contractPot += pricez.PricesDatabase[handlerScript.contractSelectedItems[counter].id].p_price[(handlerScript.contractSelectedItems[counter].stattrak ? 5 : 0) + 4 - handlerScript.contractSelectedItems[counter].worn];
                    }

                    foreach (Transform child2 in child.transform)
                    {
                        if (child2.name == "itemName")
                        {
                            // The weapon part is the text before the '|' minus the space ahead of
                            // it; the skin part starts two characters after the '|'. For a name
                            // "Pistol | Blue" that gives "Pistol" here and "Blue" for itemSkin. A
                            // name without '|' makes IndexOf return -1 and Substring throw.
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].name.Substring(0, itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].name.IndexOf("|") - 1);
                            if (handlerScript.contractSelectedItems[counter].stattrak)
                            {
                                child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                            }
                        }
                        else if (child2.name == "itemNameShadow")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].name.Substring(0, itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].name.IndexOf("|") - 1);
                            if (handlerScript.contractSelectedItems[counter].stattrak)
                            {
                                child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                            }
                        }
                        else if (child2.name == "itemSkin")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].name.Substring(itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].name.Length - itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].name.IndexOf("|") - 2);
                        }
                        else if (child2.name == "itemSkinShadow")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].name.Substring(itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].name.Length - itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].name.IndexOf("|") - 2);
                        }
                        else if (child2.name == "itemPic")
                        {
                            child2.GetComponent<SpriteRenderer>().sprite = handlerScript.dictSprites[itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].sprite];
                        }
                        else if (child2.name == "itemRarity")
                        {
                            // Qualities 0 to 6 map from gray to gold; any other value keeps the
                            // renderer's previous color.
                            if (itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].quality == 0)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_gray;
                            }
                            else if (itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].quality == 1)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_lblue;
                            }
                            else if (itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].quality == 2)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_blue;
                            }
                            else if (itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].quality == 3)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_violet;
                            }
                            else if (itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].quality == 4)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_purple;
                            }
                            else if (itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].quality == 5)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_red;
                            }
                            else if (itemz.WeaponsDatabase[handlerScript.contractSelectedItems[counter].id].quality == 6)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_gold;
                            }
                        }
                        else if (child2.name == "itemQuality")
                        {
                            // Wear 0 to 4 maps to a label; any other value leaves the previous
                            // text on the tile.
                            if (handlerScript.contractSelectedItems[counter].worn == 0)
                            {
                                child2.GetComponent<TextMesh>().text = "Factory New";
                            }
                            if (handlerScript.contractSelectedItems[counter].worn == 1)
                            {
                                child2.GetComponent<TextMesh>().text = "Minimal Wear";
                            }
                            if (handlerScript.contractSelectedItems[counter].worn == 2)
                            {
                                child2.GetComponent<TextMesh>().text = "Field-Tested";
                            }
                            if (handlerScript.contractSelectedItems[counter].worn == 3)
                            {
                                child2.GetComponent<TextMesh>().text = "Well-Worn";
                            }
                            if (handlerScript.contractSelectedItems[counter].worn == 4)
                            {
                                child2.GetComponent<TextMesh>().text = "Battle-Scarred";
                            }
                        }
                    }
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
                counter++;
            }
        }
        // Shows the sum in dollars with two decimals.
        JackpotPotHeader.text = "POT: $" + contractPot.ToString("F");
        // The selection total becomes the stake that UpdateList divides by totalPrice, so this
        // must run before UpdateList for the shown chance to match the selection.
        playerChance = contractPot;
    }

    /// <summary>
    /// Re-sorts and filters conSorted in place, clamps the page, and fills the nine jackTile tiles
    /// for that page. Each tile is named with its index into conSorted, and JackpotselectedItem is
    /// reset to -1 so no tile stays selected.
    /// </summary>
    public void refreshJackpotInventory()
    {
        handlerScript.conSorted = handlerScript.conSorted.OrderByDescending(o => pricez.PricesDatabase[o.id].p_price[(o.stattrak ? 5 : 0) + 4 - o.worn]).ToList();
        // Walks backwards so RemoveAt does not shift entries still to be checked, and break stops
        // the inner scan once entry i is gone. The price test sits inside the loop over
        // bannedWeaponsJackpot, so it only runs when that array has entries.
        for (int i = handlerScript.conSorted.Count - 1; i >= 0; i--)
        {
            for (int j = 0; j < handlerScript.bannedWeaponsJackpot.Length; j++)
            {
                if (handlerScript.conSorted[i].id == handlerScript.bannedWeaponsJackpot[j] || pricez.PricesDatabase[handlerScript.conSorted[i].id].p_price[(handlerScript.conSorted[i].stattrak ? 5 : 0) + 4 - handlerScript.conSorted[i].worn] <= 0f)
                {
                    handlerScript.conSorted.RemoveAt(i);
                    break;
                }
            }
        }
        if (handlerScript.conSorted.Count() == 0)
        {
            JackpotInvInfoText.SetActive(true);
        }
        else
        {
            JackpotInvInfoText.SetActive(false);
        }
        JackpotselectedItem = -1;

        var itemStart = 0;
        var listSize = handlerScript.conSorted.Count;
        // Integer division with nine per page: 20 items give 19 / 9 = 2, pages 0 to 2; 9 items
        // give 0. An empty list gives -1 / 9 = 0, because C# truncates toward zero.
        var maxPages = (listSize - 1) / 9;
        if (JackpotcurrentPage > maxPages)
        {
            JackpotcurrentPage = maxPages;
        }
        if (JackpotcurrentPage < 0)
        {
            JackpotcurrentPage = 0;
        }

        // Fade markers appear only on sides that have more pages; with a single page both are
        // hidden.
        if (JackpotcurrentPage == 0)
        {
            JackpotFadeLeft.gameObject.SetActive(false);
        }
        else
        {
            JackpotFadeLeft.gameObject.SetActive(true);
        }

        if (JackpotcurrentPage == maxPages)
        {
            JackpotFadeRight.gameObject.SetActive(false);
        }
        else
        {
            JackpotFadeRight.gameObject.SetActive(true);
        }

        // First conSorted index on this page; it advances once per tagged tile, so it always runs
        // one ahead per tile in order.
        itemStart = JackpotcurrentPage * 9;

        foreach (Transform child in JackpotContractInventory.transform)
        {
            if (child.tag == "jackTile")
            {
                if (itemStart < listSize)
                {
                    // The tile is hidden while its children are rewritten and shown again after
                    // all of them are set.
                    child.gameObject.SetActive(false);
                    child.gameObject.name = itemStart.ToString();
                    foreach (Transform child2 in child.transform)
                    {
                        if (child2.name == "itemName")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].name.Substring(0, itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].name.IndexOf("|") - 1);
                            if (handlerScript.conSorted[itemStart].stattrak)
                            {
                                child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                            }
                        }
                        else if (child2.name == "itemNameShadow")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].name.Substring(0, itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].name.IndexOf("|") - 1);
                            if (handlerScript.conSorted[itemStart].stattrak)
                            {
                                child2.GetComponent<TextMesh>().text = "StatTrak™ " + child2.GetComponent<TextMesh>().text;
                            }
                        }
                        else if (child2.name == "itemSkin")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].name.Substring(itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].name.Length - itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].name.IndexOf("|") - 2);
                        }
                        else if (child2.name == "itemSkinShadow")
                        {
                            child2.GetComponent<TextMesh>().text = itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].name.Substring(itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].name.IndexOf("|") + 2, itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].name.Length - itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].name.IndexOf("|") - 2);
                        }
                        else if (child2.name == "itemPic")
                        {
                            child2.GetComponent<SpriteRenderer>().sprite = handlerScript.dictSprites[itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].sprite];
                        }
                        else if (child2.name == "itemRarity")
                        {
                            if (itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].quality == 0)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_gray;
                            }
                            else if (itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].quality == 1)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_lblue;
                            }
                            else if (itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].quality == 2)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_blue;
                            }
                            else if (itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].quality == 3)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_violet;
                            }
                            else if (itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].quality == 4)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_purple;
                            }
                            else if (itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].quality == 5)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_red;
                            }
                            else if (itemz.WeaponsDatabase[handlerScript.conSorted[itemStart].id].quality == 6)
                            {
                                child2.GetComponent<SpriteRenderer>().color = c_gold;
                            }
                        }
                        else if (child2.name == "itemQuality")
                        {
                            if (handlerScript.conSorted[itemStart].worn == 0)
                            {
                                child2.GetComponent<TextMesh>().text = "Factory New";
                            }
                            if (handlerScript.conSorted[itemStart].worn == 1)
                            {
                                child2.GetComponent<TextMesh>().text = "Minimal Wear";
                            }
                            if (handlerScript.conSorted[itemStart].worn == 2)
                            {
                                child2.GetComponent<TextMesh>().text = "Field-Tested";
                            }
                            if (handlerScript.conSorted[itemStart].worn == 3)
                            {
                                child2.GetComponent<TextMesh>().text = "Well-Worn";
                            }
                            if (handlerScript.conSorted[itemStart].worn == 4)
                            {
                                child2.GetComponent<TextMesh>().text = "Battle-Scarred";
                            }
                        }
                        else if (child2.name == "itemPrice")
                        {
                            // A price of 0 or less shows no price text.
                            if (pricez.PricesDatabase[handlerScript.conSorted[itemStart].id].p_price[(handlerScript.conSorted[itemStart].stattrak ? 5 : 0) + 4 - handlerScript.conSorted[itemStart].worn] > 0)
                            {
                                child2.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[handlerScript.conSorted[itemStart].id].p_price[(handlerScript.conSorted[itemStart].stattrak ? 5 : 0) + 4 - handlerScript.conSorted[itemStart].worn].ToString("F");
                            }
                            else
                            {
                                child2.GetComponent<TextMesh>().text = String.Empty;
                            }
                        }
                        else if (child2.name == "itemPriceShadow")
                        {
                            if (pricez.PricesDatabase[handlerScript.conSorted[itemStart].id].p_price[(handlerScript.conSorted[itemStart].stattrak ? 5 : 0) + 4 - handlerScript.conSorted[itemStart].worn] > 0)
                            {
                                child2.GetComponent<TextMesh>().text = "$" + pricez.PricesDatabase[handlerScript.conSorted[itemStart].id].p_price[(handlerScript.conSorted[itemStart].stattrak ? 5 : 0) + 4 - handlerScript.conSorted[itemStart].worn].ToString("F");
                            }
                            else
                            {
                                child2.GetComponent<TextMesh>().text = String.Empty;
                            }
                        }
                    }
                    child.gameObject.SetActive(true);
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
                itemStart++;
            }
        }
    }

    /// <summary>
    /// Button 1 is green, with opaque text and its collider on, only while the pot holds at least
    /// one skin. Otherwise it is gray with half-transparent text and its collider is off, so taps
    /// do not hit it. Button 2's label names difficulty 0 to 5; any other value leaves the label
    /// unchanged.
    /// </summary>
    public void UpdateButtons()
    {
        if (JackpotList.Count > 0)
        {
            JackpotButton[1].color = c_buttongreen;
            JackpotButtonText[1].color = new Color32(255, 255, 255, 255);
            JackpotButtonCollider[1].enabled = true;
        }
        else
        {
            JackpotButton[1].color = c_buttongray;
            JackpotButtonText[1].color = new Color32(255, 255, 255, 128);
            JackpotButtonCollider[1].enabled = false;
        }

        if (difficulty == 0)
        {
            JackpotButtonText[2].text = "Very easy";
        }
        else if (difficulty == 1)
        {
            JackpotButtonText[2].text = "Easy";
        }
        else if (difficulty == 2)
        {
            JackpotButtonText[2].text = "Medium";
        }
        else if (difficulty == 3)
        {
            JackpotButtonText[2].text = "Hard";
        }
        else if (difficulty == 4)
        {
            JackpotButtonText[2].text = "Very Hard";
        }
        else if (difficulty == 5)
        {
            JackpotButtonText[2].text = "Impossible";
        }
    }

    /// <summary>
    /// Recomputes totalPrice and playerChances from JackpotList and playerChance, then fills the 16
    /// tiles of page JackpotListPage. Tile i shows entry i + 16 × page, so tile 3 of page 1 shows
    /// entry 19, and tiles past the end of the list are hidden.
    /// </summary>
    public void UpdateList()
    {
        totalPrice = 0;
        playerChances = 0;
        for (int i = 0; i < JackpotList.Count; i++)
        {
            // StatTrak entries look their price up again at index 5 + 4 - worn, the same index
            // their stored price was read from when they were added; other entries use the stored
            // price.
            if (JackpotList[i].stattrak)
            {
                totalPrice += pricez.PricesDatabase[JackpotList[i].id].p_price[((JackpotList[i].stattrak == true) ? 5 : 0) + 4 - JackpotList[i].worn];
            }
            else
                totalPrice += JackpotList[i].price;
        }
        JackpotTotalPrice.text = "Total: $" + totalPrice.ToString("F");
        // Shows how full the pot is against the 50 entries that start the round.
        JackpotSkinsAmount.text = JackpotList.Count.ToString() + "/50";
        // With an empty pot the division is skipped and playerChances stays 0, so no strip slot
        // could become a win.
        if (totalPrice > 0)
        {
            JackpotChance.text = "Chance: " + ((int)((playerChance / totalPrice) * 100)).ToString() + "%";
            // Example: a $30 stake over a $120 pot gives 25.
            playerChances = ((playerChance / totalPrice) * 100);
            Debug.Log(totalPrice);
            Debug.Log(playerChance);
        }
        else
            JackpotChance.text = "No weapons!";

        for (int i = 0; i < JackpotItems.Length; i++)
        {
            if (i + JackpotListPage * 16 < JackpotList.Count)
            {
                if (itemz.WeaponsDatabase[JackpotList[i + JackpotListPage * 16].id].quality == 0)
                {
                    JackpotRarity[i].color = c_gray;
                }
                else if (itemz.WeaponsDatabase[JackpotList[i + JackpotListPage * 16].id].quality == 1)
                {
                    JackpotRarity[i].color = c_lblue;
                }
                else if (itemz.WeaponsDatabase[JackpotList[i + JackpotListPage * 16].id].quality == 2)
                {
                    JackpotRarity[i].color = c_blue;
                }
                else if (itemz.WeaponsDatabase[JackpotList[i + JackpotListPage * 16].id].quality == 3)
                {
                    JackpotRarity[i].color = c_violet;
                }
                else if (itemz.WeaponsDatabase[JackpotList[i + JackpotListPage * 16].id].quality == 4)
                {
                    JackpotRarity[i].color = c_purple;
                }
                else if (itemz.WeaponsDatabase[JackpotList[i + JackpotListPage * 16].id].quality == 5)
                {
                    JackpotRarity[i].color = c_red;
                }
                else if (itemz.WeaponsDatabase[JackpotList[i + JackpotListPage * 16].id].quality == 6)
                {
                    JackpotRarity[i].color = c_gold;
                }

                // The label is built from an optional StatTrak prefix, the full database name, and
                // a short wear tag for worn 0 to 4.
                if (JackpotList[i + JackpotListPage * 16].stattrak)
                {
                    JackpotSkin[i].text = "StatTrak™ ";
                }
                else
                    JackpotSkin[i].text = string.Empty;

                JackpotSkin[i].text += itemz.WeaponsDatabase[JackpotList[i + JackpotListPage * 16].id].name;


                if (JackpotList[i + JackpotListPage * 16].worn == 0)
                {
                    JackpotSkin[i].text += " (FN)";
                }
                else if (JackpotList[i + JackpotListPage * 16].worn == 1)
                {
                    JackpotSkin[i].text += " (MW)";
                }
                else if (JackpotList[i + JackpotListPage * 16].worn == 2)
                {
                    JackpotSkin[i].text += " (FT)";
                }
                else if (JackpotList[i + JackpotListPage * 16].worn == 3)
                {
                    JackpotSkin[i].text += " (WW)";
                }
                else if (JackpotList[i + JackpotListPage * 16].worn == 4)
                {
                    JackpotSkin[i].text += " (BS)";
                }

                // The price is shown from the stored value with two decimals, even for StatTrak
                // entries that the total looks up again.
                JackpotPrice[i].text = "$" + JackpotList[i + JackpotListPage * 16].price.ToString("F");

                JackpotItems[i].SetActive(true);
            }
            else
                JackpotItems[i].SetActive(false);
        }
    }

}
