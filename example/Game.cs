// The host of the game: builds the scene that the Unity editor held (engine scenes are not kept as
// files here), runs its frames on the engine stand-in and taps objects as a finger would.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Build creates every object in code and wires the references the scripts expect. Callers then
/// drive the game through Tap and Wait, which step PlayerLoop frames, and read its state through
/// Show, Named, Get and handler.
/// </summary>
public class Game {
  /// <summary>
  /// Length of one simulated frame in seconds, about 0.0333. Tap runs one such frame after its
  /// touch, and Wait runs them in a loop.
  /// </summary>
  public const float FrameTime = 1f / 30f;
  /// <summary>
  /// The touchHandler on the main camera, set during Build so that callers can read the game state
  /// it holds.
  /// </summary>
  public touchHandler handler;

  /// <summary>
  /// The order matters. The engine loop is cleared before anything is built. persistentDataPath is
  /// set before Build and Load because saveData forms its save path from it in Awake. Load follows
  /// Build so the whole scene exists, and the closing Frame(0f) runs a first frame without
  /// advancing time.
  /// </summary>
  public Game(string saveFolder) {
    PlayerLoop.Clear();
    Application.persistentDataPath = saveFolder;
    Build();
    PlayerLoop.Load();
    PlayerLoop.Frame(0f);
  }

  // Touches the active object of that name ("parent/name" picks among equal names) where it shows.
  public string Tap(string name) {
    // The matches are turned into a list once because they are checked three times below; Named is
    // lazy and would search PlayerLoop.objects again each time.
    List<GameObject> found = Named(name).ToList();
    if (found.Count == 0) {
      return "no " + name;
    }
    // Three failures are told apart: no object of that name, only hidden ones, or visible ones
    // that all lie off screen.
    GameObject shown = found.FirstOrDefault(o => o.activeInHierarchy);
    if (shown == null) {
      return name + " is hidden";
    }
    // Each active match is tried in order, and the first whose projected point lies inside the
    // screen gets the touch. For example, Tap("fade/case3") considers only case3 objects whose
    // parent is named fade.
    foreach (GameObject o in found.Where(o => o.activeInHierarchy)) {
      Vector3 p = Camera.main.WorldToScreenPoint(o.transform.position);
      // The bounds are inclusive, so a point exactly on the screen edge still counts; the z of the
      // projected point is not checked.
      if (p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height) {
        Input.SimulateTouch(p);
        // One frame after the touch lets the scripts react to it before Tap returns.
        PlayerLoop.Frame(FrameTime);
        // null means the tap happened; every other return is a message saying why it did not.
        return null;
      }
    }
    return name + " is off screen";
  }

  /// <summary>
  /// Runs whole frames until their total reaches seconds. Zero or less runs none, and 0.5 runs
  /// about 15, since t is summed in float steps of FrameTime and may land just under or over the
  /// limit.
  /// </summary>
  public void Wait(float seconds) {
    for (float t = 0; t < seconds; t += FrameTime) {
      PlayerLoop.Frame(FrameTime);
    }
  }

  // The active texts under the object: a line for each object that holds texts.
  public string Show(string name) {
    // Only the first active match is shown. Unlike Tap, a name with no match at all also reports
    // hidden.
    GameObject o = Named(name).FirstOrDefault(g => g.activeInHierarchy);
    if (o == null) {
      return name + " is hidden";
    }
    List<string> lines = new List<string>();
    ShowTexts(o.transform, lines);
    // An object with no non-empty texts beneath it gives an empty string.
    return string.Join("\n", lines);
  }

  /// <summary>
  /// Adds one line for t when it or its leaf children hold text, then recurses into active children
  /// that have children of their own, so each group gets its own line in depth-first order. For
  /// example, startButton with its two text children yields "startButton: Open Case", and the
  /// Shadow copy is dropped.
  /// </summary>
  void ShowTexts(Transform t, List<string> lines) {
    List<string> texts = new List<string>();
    TextMesh own = t.GetComponent<TextMesh>();
    // The object's own text comes first. Header buttons such as CasesText hold their TextMesh
    // directly, giving "CasesText: CASES".
    if (own != null && own.text != "") {
      texts.Add(own.text);
    }
    foreach (Transform child in t) {
      TextMesh text = child.GetComponent<TextMesh>();
      // activeSelf is enough because t itself was reached only through active objects. Children
      // with their own children are skipped here and get their own line below. Names ending in
      // Shadow are left out, which drops copies like startButtonTextShadow.
      if (child.gameObject.activeSelf && child.childCount == 0 && text != null && text.text != "" && !child.name.EndsWith("Shadow")) {
        texts.Add(text.text);
      }
    }
    if (texts.Count > 0) {
      lines.Add(t.name + ": " + string.Join(" | ", texts));
    }
    // Recursion enters only active children that have children, such as labelled buttons whose
    // label is a child named Text. Show("fade") therefore gives "fade: Tap here to close" and then
    // one line per case button, like "case1: case1".
    foreach (Transform child in t) {
      if (child.gameObject.activeSelf && child.childCount > 0) {
        ShowTexts(child, lines);
      }
    }
  }

  /// <summary>
  /// Only the first and last parts of the path are used: "a/b" matches objects named b whose direct
  /// parent is named a, and a middle part, as in "a/x/b", is not checked. The result is lazy, so it
  /// reflects PlayerLoop.objects at each enumeration, hidden objects included.
  /// </summary>
  public IEnumerable<GameObject> Named(string name) {
    string[] path = name.Split('/');
    return PlayerLoop.objects.Where(o => o.name == path[path.Length - 1] &&
      (path.Length == 1 || (o.transform.parent != null && o.transform.parent.name == path[0])));
  }

  /// <summary>
  /// First throws when no object has the name. The match may be inactive, and the first one in
  /// PlayerLoop.objects order wins.
  /// </summary>
  public T Get<T>(string name) where T : Component {
    return Named(name).First().GetComponent<T>();
  }

  // Scene building
  static GameObject Obj(string name, Transform parent, float x, float y, float z = 0f) {
    GameObject o = new GameObject(name);
    if (parent != null) {
      o.transform.SetParent(parent);
    }
    o.transform.localPosition = new Vector3(x, y, z);
    return o;
  }

  /// <summary>
  /// Screen roots sit at separate heights along y: Cases at 0, Inventory at 10, Contracts at 20,
  /// Jackpot at -20, Coinflip at -40 and Data at 100.
  /// </summary>
  static GameObject Root(string name, float y) {
    return Obj(name, null, 0f, y);
  }

  /// <summary>
  /// Text defaults to empty, which ShowTexts skips.
  /// </summary>
  static GameObject Text(string name, Transform parent, float x, float y, string text = "") {
    GameObject o = Obj(name, parent, x, y);
    o.AddComponent<TextMesh>().text = text;
    return o;
  }

  /// <summary>
  /// Only the SpriteRenderer is added and no sprite is set; Gray and the fade covers give it a
  /// color.
  /// </summary>
  static GameObject Pic(string name, Transform parent, float x, float y, float z = 0f) {
    GameObject o = Obj(name, parent, x, y, z);
    o.AddComponent<SpriteRenderer>();
    return o;
  }

  /// <summary>
  /// The collider is w by h world units, and z defaults to -0.5. A label becomes a child named
  /// Text, so Show lists a labelled button on its own line, for example "cButtonRight: Sign
  /// contract".
  /// </summary>
  static GameObject Button(string name, Transform parent, float x, float y, float w, float h, string label = null, float z = -0.5f) {
    GameObject o = Pic(name, parent, x, y, z);
    o.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
    if (label != null) {
      Text("Text", o.transform, 0f, 0f, label);
    }
    return o;
  }

  /// <summary>
  /// A cover the size of the button it sits on, black at alpha 187 of 255, which is the level
  /// ButtonFader fades to. It therefore starts out gray with its collider on, and EnableGray(false)
  /// fades it clear and turns the collider off.
  /// </summary>
  static GameObject Gray(string name, Transform parent, float x, float y, float w, float h, float z) {
    GameObject o = Button(name, parent, x, y, w, h, null, z);
    o.GetComponent<SpriteRenderer>().color = new Color32(0, 0, 0, 187);
    o.AddComponent<ButtonFader>();
    return o;
  }

  /// <summary>
  /// A tile is an unlabelled Button plus the same set of item children. The optional itemHighlight
  /// starts inactive, and the Shadow texts share the positions of their main texts but are left out
  /// by Show.
  /// </summary>
  static GameObject Tile(string name, string tag, Transform parent, float x, float y, float w, float h, bool highlight = false) {
    GameObject o = Button(name, parent, x, y, w, h);
    o.tag = tag;
    if (highlight) {
      Pic("itemHighlight", o.transform, 0f, 0f, 0.1f).SetActive(false);
    }
    Text("itemName", o.transform, 0f, 0.45f);
    Text("itemNameShadow", o.transform, 0f, 0.45f);
    Text("itemSkin", o.transform, 0f, 0.25f);
    Text("itemSkinShadow", o.transform, 0f, 0.25f);
    Pic("itemPic", o.transform, 0f, 0f);
    Pic("itemRarity", o.transform, 0f, -0.3f);
    Text("itemQuality", o.transform, 0f, -0.35f);
    Text("itemPrice", o.transform, 0f, -0.5f);
    Text("itemPriceShadow", o.transform, 0f, -0.5f);
    return o;
  }

  /// <summary>
  /// Lays out count tiles named "0", "1" and so on in rows of columns, centred on x 0 with a 0.08
  /// gap. For 3 columns of width 1.75, x is (i%3 - 1) * 1.83, giving -1.83, 0 and 1.83; with h 1.4,
  /// the row for i = 3 to 5 sits 1.48 below top. Equal names across grids are told apart by their
  /// parent, as in Tap("InventoryTiles/0").
  /// </summary>
  static List<GameObject> Grid(string tag, Transform parent, int count, int columns, float top, float w, float h, bool highlight = false) {
    List<GameObject> tiles = new List<GameObject>();
    for (int i = 0; i < count; i++) {
      float x = (i % columns - (columns - 1) / 2f) * (w + 0.08f);
      tiles.Add(Tile(i.ToString(), tag, parent, x, top - (i / columns) * (h + 0.08f), w, h, highlight));
    }
    return tiles;
  }

  static GameObject Sound(string name, Transform parent) {
    GameObject o = Obj(name, parent, 0f, 0f);
    o.AddComponent<AudioSource>();
    return o;
  }

  static TextMesh TextOf(GameObject o) {
    return o.GetComponent<TextMesh>();
  }

  /// <summary>
  /// Data objects come first so the handler fields can point at them. The camera then gets
  /// touchHandler and its wiring, followed by the sounds, the header and last the five screens.
  /// </summary>
  void Build() {
    GameObject data = Root("Data", 100f);
    GameObject pricesObj = Obj("prices", data.transform, 0f, 0f);
    pricesObj.AddComponent<prices>();
    GameObject itemsObj = Obj("itemsDatabase2", data.transform, 0f, 0f);
    itemsObj.AddComponent<itemsDatabase2>();
    GameObject namesObj = Obj("names", data.transform, 0f, 0f);
    namesObj.AddComponent<names>();
    GameObject saveObj = Obj("saveData", data.transform, 0f, 0f);
    saveData save = saveObj.AddComponent<saveData>();
    GameObject ads = Obj("adsHandler", data.transform, 0f, 0f);
    ads.AddComponent<AdmobAdManager>();

    GameObject cam = Root("Main Camera", 0f);
    // Tap projects through Camera.main, which Unity finds by this tag.
    cam.tag = "MainCamera";
    // The camera sits 10 units toward negative z, in front of the screen roots built at z 0.
    cam.transform.position = new Vector3(0f, 0f, -10f);
    cam.AddComponent<Camera>();
    touchHandler h = cam.AddComponent<touchHandler>();
    handler = h;
    // saveData.Awake and Save fetch touchHandler from this object, so the link must be set before
    // Awake runs.
    save.mainCamera = cam;
    h.cameraa = cam;
    h.saveScript = saveObj;
    h.adsHandler = ads;
    h.itemdata = itemsObj;
    h.pricedata = pricesObj;
    h.namez = namesObj;

    // sounds
    GameObject sounds = Obj("Sounds", data.transform, 0f, 0f);
    h.bclick = Sound("bclick", sounds.transform);
    h.beep = Sound("beep", sounds.transform);
    h.swoosh = Sound("swoosh", sounds.transform);
    h.coin = Sound("coin", sounds.transform);
    h.lose = Sound("lose", sounds.transform);
    h.brollover = Sound("brollover", sounds.transform);
    h.crateopen = Sound("crateopen", sounds.transform);
    h.cratescroll = Sound("cratescroll", sounds.transform);
    h.crateselect = Sound("crateselect", sounds.transform);
    h.pagescroll = Sound("pagescroll", sounds.transform);
    h.unbox1 = Sound("unbox1", sounds.transform);
    h.unbox2 = Sound("unbox2", sounds.transform);
    h.unbox3 = Sound("unbox3", sounds.transform);
    h.unbox4 = Sound("unbox4", sounds.transform);
    h.unbox5 = Sound("unbox5", sounds.transform);
    h.unbox6 = Sound("unbox6", sounds.transform);
    // Nineteen sounds, named brag0 to brag18, are appended to bragsounds.
    for (int i = 0; i < 19; i++) {
      h.bragsounds.Add(Sound("brag" + i, sounds.transform));
    }

    // the header menu and the covers that move with the camera
    Transform c = cam.transform;
    h.casesBackground = Pic("casesBackground", c, 0f, 0f, 30f);
    // startFade starts as opaque black.
    h.startFade = Pic("startFade", c, 0f, 0f, 1f).GetComponent<SpriteRenderer>();
    h.startFade.color = new Color32(0, 0, 0, 255);
    h.CasesText = Button("CasesText", c, -2.1f, 4.5f, 1.3f, 0.6f, null, 2f);
    h.InventoryText = Button("InventoryText", c, -0.7f, 4.5f, 1.3f, 0.6f, null, 2f);
    h.ContractsText = Button("ContractsText", c, 0.7f, 4.5f, 1.3f, 0.6f, null, 2f);
    h.JackpotText = Button("JackpotText", c, 2.1f, 4.5f, 1.3f, 0.6f, null, 2f);
    // These four buttons hold their TextMesh on themselves rather than on a child, so Show reads
    // it as their own text, for example "JackpotText: JACKPOT".
    h.CasesText.AddComponent<TextMesh>().text = "CASES";
    h.InventoryText.AddComponent<TextMesh>().text = "INVENTORY";
    h.ContractsText.AddComponent<TextMesh>().text = "CONTRACTS";
    h.JackpotText.AddComponent<TextMesh>().text = "JACKPOT";
    h.HeaderPointer = Pic("HeaderPointer", c, -0.128f, 4.1f, 2f);
    // Both fields refer to the same object.
    h.headerPointer = h.HeaderPointer;

    // BuildJackpot must precede BuildCoinflip, which reads h.Jackpot.
    BuildCases(h);
    BuildInventory(h);
    BuildContracts(h);
    BuildJackpot(h, cam, itemsObj, pricesObj, namesObj);
    BuildCoinflip(h, cam, itemsObj, pricesObj, namesObj);
  }

  void BuildCases(touchHandler h) {
    Transform s = Root("CasesScreen", 0f).transform;
    // selectCase groups the case and key icons and the 20 possible-drop tiles.
    h.selectCase = Obj("selectCase", s, 0f, 0f);
    Transform sc = h.selectCase.transform;
    h.caseicon = Tile("selectCaseCaseIcon", "Untagged", sc, -1.3f, 3.1f, 1.6f, 1.4f);
    // The highlight is a child of the case icon tile; the field keeps only its SpriteRenderer.
    h.selectCaseIconHighlight = Pic("selectCaseIconHighlight", h.caseicon.transform, 0f, 0f, 0.1f).GetComponent<SpriteRenderer>();
    h.keyicon = Tile("selectCaseKeyIcon", "Untagged", sc, 1.3f, 3.1f, 1.6f, 1.4f);
    h.selectCaseStar = Pic("selectCaseStar", sc, 0f, 3.1f);
    h.possibledrops = Obj("possibledrops", sc, 0f, 0f);
    for (int i = 0; i < 20; i++) {
      // Four tiles per row, at x -2.1, -0.7, 0.7 or 2.1. Each of the five rows is 1 unit lower
      // than the last, starting at 1.7, so drop7 sits at (2.1, 0.7).
      Tile("drop" + i, "Untagged", h.possibledrops.transform, -2.1f + (i % 4) * 1.4f, 1.7f - (i / 4) * 1.0f, 1.3f, 0.9f);
    }
    // The true argument includes inactive objects, so afterwards none of the drop tiles has an
    // enabled collider.
    foreach (BoxCollider2D box in h.possibledrops.GetComponentsInChildren<BoxCollider2D>(true)) {
      box.enabled = false;
    }
    h.caseInfoText = Text("caseInfoText", sc, 0f, -2.95f, "Tap the case to choose one");

    h.spinWheel = Obj("spinWheel", s, 0f, 3f);
    h.dropStrip = Obj("dropStrip", h.spinWheel.transform, -2.49f, 0f);
    // 27 tiles whose width equals their spacing, 1.742469213, so they touch edge to edge along the
    // strip, which starts at x -2.49 inside spinWheel.
    for (int i = 0; i < 27; i++) {
      Tile(i.ToString(), "Untagged", h.dropStrip.transform, i * 1.742469213f, 0f, 1.742469213f, 1f);
    }
    Pic("spinMarker", h.spinWheel.transform, 0.023f, 0f, -1f);
    h.spinWheel.SetActive(false);

    // winScreen and its parts start hidden, as do both seals and containerInfo.
    h.winScreen = Obj("winScreen", s, 0f, 0f, -1f);
    Transform w = h.winScreen.transform;
    h.winScreenHeader = Pic("winScreenHeader", w, 0f, 3.6f);
    h.winPic = Pic("winPic", w, 0f, 1.2f);
    h.winScreenFooter = Pic("winScreenFooter", w, 0f, -1f);
    h.winFooter = Text("winFooter", w, 0f, -0.8f);
    h.winFooterShadow = Text("winFooterShadow", w, 0f, -0.8f);
    h.winWorn = Text("winWorn", w, 0f, -1.3f);
    h.winWornShadow = Text("winWornShadow", w, 0f, -1.3f);
    h.pSparkles = Pic("pSparkles", w, 0f, 1.2f);
    h.winScreen.SetActive(false);
    h.bigSeal = Pic("bigSeal", s, 0f, 1.2f, -0.5f);
    h.smallSeal = Pic("smallSeal", s, 0f, 1.2f, -0.6f);
    h.bigSeal.SetActive(false);
    h.smallSeal.SetActive(false);
    h.containerInfo = Text("containerInfo", s, 0f, -2.4f, "Good luck!");
    h.containerInfo.SetActive(false);

    GameObject start = Button("startButton", s, 0f, -3.9f, 2.4f, 0.8f);
    h.startButtonText = Text("startButtonText", start.transform, 0f, 0f, "Open Case");
    h.startButtonTextShadow = Text("startButtonTextShadow", start.transform, 0f, 0f, "Open Case");
    // The gray cover sits exactly over the Open Case button and starts gray.
    h.startButtonGray = Gray("startButtonGray", s, 0f, -3.9f, 2.4f, 0.8f, 0f);
    h.WelcomeScreen = Button("WelcomeScreen", s, 0f, -3.6f, 5.6f, 1.6f, "Welcome! Choose a case first", -1f);

    h.fade = Pic("fade", s, 0f, -4.4f, -3f);
    // Fully transparent at first; CaseScreenFade fades it to 187 of 255 when shown.
    h.fade.GetComponent<SpriteRenderer>().color = new Color32(0, 0, 0, 0);
    // fade sits low at y -4.4, but its collider is offset by +4.4, so the 5.625 by 10 box is
    // centred on the screen root at y 0 and spans y -5 to 5.
    BoxCollider2D fadeBox = h.fade.AddComponent<BoxCollider2D>();
    fadeBox.size = new Vector2(5.625f, 10f);
    fadeBox.offset = new Vector2(0f, 4.4f);
    h.fade.AddComponent<CaseScreenFade>();
    Text("fadeText", h.fade.transform, 0f, 0f, "Tap here to close");
    // 28 names: case1 to case19 at indices 0 to 18, spec1 and spec2 at 19 and 20, then souvenir1
    // to souvenir7 at 21 to 27.
    string[] cases = new string[28];
    for (int i = 0; i < 19; i++) {
      cases[i] = "case" + (i + 1);
    }
    cases[19] = "spec1";
    cases[20] = "spec2";
    for (int i = 0; i < 7; i++) {
      cases[21 + i] = "souvenir" + (i + 1);
    }
    for (int i = 0; i < cases.Length; i++) {
      // Each case button is labelled with its own name, four per row from y 8 down in steps of 1.1
      // relative to fade. The seventh row (i from 24 to 27) therefore sits at 1.4, which is world
      // y -3.0.
      Button(cases[i], h.fade.transform, -2.1f + (i % 4) * 1.4f, 8f - (i / 4) * 1.1f, 1.3f, 1f, cases[i]);
    }
    // The picker starts hidden; CaseScreenFade.ScreenFadeOut activates it on its first call.
    h.fade.SetActive(false);
  }

  void BuildInventory(touchHandler h) {
    Transform s = Root("InventoryScreen", 10f).transform;
    // The Button made inline is not stored; the handler keeps only its text, which is the label
    // shown on it.
    h.FilterQualityText = Text("FilterQualityText", Button("FilterQualityMain", s, -1.9f, 3.6f, 1.7f, 0.6f).transform, 0f, 0f, "Special");
    h.FilterQualityText1 = Text("FilterQualityText1", Button("FilterQualityMain1", s, 0f, 3.6f, 1.7f, 0.6f).transform, 0f, 0f, "Type");
    h.FilterQualityText2 = Text("FilterQualityText2", Button("FilterQualityMain2", s, 1.9f, 3.6f, 1.7f, 0.6f).transform, 0f, 0f, "Rarity");
    // Three dropdown lists sit under the filter buttons at the same x, and all start hidden.
    h.FilterQuality = FilterList("FilterQuality", s, -1.9f, "All", "Stattraks", "Non-Stattraks");
    h.FilterQuality1 = FilterList("FilterQualityType", s, 0f, "All", "Pistols", "Rifles", "Sniper Rifles", "SMGs", "Shotguns", "Machineguns", "Knives");
    h.FilterQuality2 = FilterList("FilterQualityRarity", s, 1.9f, "All", "White", "Light Blue", "Blue", "Purple", "Pink", "Red", "Gold");

    h.InventoryTiles = Obj("InventoryTiles", s, 0f, 0f);
    // 12 tiles in 3 columns make four rows, each tile with an inactive itemHighlight.
    Grid("invTile", h.InventoryTiles.transform, 12, 3, 2.4f, 1.75f, 1.4f, true);
    h.InventoryInfoText = Text("InventoryInfoText", s, 0f, 0.5f, "No items");
    h.PageText = Text("PageText", s, 0f, -3.05f);
    h.ItemsText = Text("ItemsText", s, 0f, -3.4f);
    h.FadeLeft = Button("FadeLeft", s, -2.2f, -4.2f, 1f, 0.8f, "<");
    h.FadeRight = Button("FadeRight", s, 2.2f, -4.2f, 1f, 0.8f, ">");
    h.ButtonMiddle = Button("ButtonMiddle", s, 0f, -4.2f, 2.4f, 0.8f, "Sell");
    // The gray cover over Sell starts gray.
    h.ButtonMiddleGray = Gray("ButtonMiddleGray", s, 0f, -4.2f, 2.4f, 0.8f, -1f);
  }

  /// <summary>
  /// Option buttons are named FilterQuality1 onward in every list, so the same name occurs in all
  /// three lists; Tap("FilterQualityType/FilterQuality8") picks the Knives option by its parent.
  /// Each option sits 0.6 lower than the last, starting at 3.0.
  /// </summary>
  static GameObject FilterList(string name, Transform s, float x, params string[] options) {
    GameObject list = Obj(name, s, x, 0f, -2f);
    for (int i = 0; i < options.Length; i++) {
      Button("FilterQuality" + (i + 1), list.transform, 0f, 3.0f - i * 0.6f, 1.7f, 0.55f, options[i]);
    }
    list.SetActive(false);
    return list;
  }

  void BuildContracts(touchHandler h) {
    Transform s = Root("ContractsScreen", 20f).transform;
    h.ContractMenu = Obj("ContractMenu", s, 0f, 0f);
    // Nine labels, taken in order by the menu buttons menu0 to menu8, three per row.
    string[] grades = { "Industrial", "StatTrak Industrial", "Mil-Spec", "StatTrak Mil-Spec", "Restricted", "StatTrak Restricted", "Classified", "StatTrak Classified", "Consumer" };
    for (int i = 0; i < 9; i++) {
      // x runs -1.85, 0, 1.85 and y runs 2.6, 1.4, 0.2, so menu4 is the centre button, labelled
      // Restricted.
      Button("menu" + i, h.ContractMenu.transform, -1.85f + (i % 3) * 1.85f, 2.6f - (i / 3) * 1.2f, 1.75f, 1f, grades[i]);
    }
    h.ContractInventory = Obj("ContractInventory", s, 0f, 0f);
    Grid("conTile", h.ContractInventory.transform, 9, 3, 2.6f, 1.75f, 1.25f);
    h.ContractFadeLeft = Button("ContractFadeLeft", h.ContractInventory.transform, -2.3f, 3.7f, 0.8f, 0.6f, "<");
    h.ContractFadeRight = Button("ContractFadeRight", h.ContractInventory.transform, 2.3f, 3.7f, 0.8f, 0.6f, ">");
    h.ConInvInfoText = Text("ConInvInfoText", s, 0f, 1.2f, "No items of this grade");
    h.ContractInventory.SetActive(false);

    h.ContractTiles = Obj("ContractTiles", s, 0f, 0f);
    // Ten slots in two rows of five, at x -2.24 to 2.24 in steps of 1.12 and at y -1.35 and -2.4.
    Grid("con2Tile", h.ContractTiles.transform, 10, 5, -1.35f, 1.04f, 0.97f);
    h.ContractsInfoText = Text("ContractsInfoText", h.ContractTiles.transform, 0f, -1.9f, "Choose ten items");
    Button("cButtonLeft", h.ContractTiles.transform, -1.6f, -3.8f, 2f, 0.8f, "Back");
    Button("cButtonRight", h.ContractTiles.transform, 1.6f, -3.8f, 2f, 0.8f, "Sign contract");
    // Both contract buttons have gray covers that start gray.
    h.cButtonLeftGray = Gray("cButtonLeftGray", h.ContractTiles.transform, -1.6f, -3.8f, 2f, 0.8f, -1f);
    h.cButtonRightGray = Gray("cButtonRightGray", h.ContractTiles.transform, 1.6f, -3.8f, 2f, 0.8f, -1f);

    // cWinScreen is an unlabelled full-screen Button of 5.6 by 8.4 that holds the result pictures
    // and texts; it starts hidden.
    h.cWinScreen = Button("cWinScreen", s, 0f, 0f, 5.6f, 8.4f, null, -3f);
    Transform w = h.cWinScreen.transform;
    h.cwinScreenHeader = Pic("cwinScreenHeader", w, 0f, 3.6f);
    h.cwinHeader = Text("cwinHeader", w, 0f, 3.6f, "Contract signed");
    h.cwinHeaderShadow = Text("cwinHeaderShadow", w, 0f, 3.6f, "Contract signed");
    h.cwinPic = Pic("cwinPic", w, 0f, 1.2f);
    h.cwinScreenFooter = Pic("cwinScreenFooter", w, 0f, -1f);
    h.cwinFooter = Text("cwinFooter", w, 0f, -0.8f);
    h.cwinFooterShadow = Text("cwinFooterShadow", w, 0f, -0.8f);
    h.cwinWorn = Text("cwinWorn", w, 0f, -1.3f);
    h.cwinWornShadow = Text("cwinWornShadow", w, 0f, -1.3f);
    h.cpSparkles = Pic("cpSparkles", w, 0f, 1.2f);
    // The Close button and its gray cover share one spot, and the gray cover is created first.
    h.ContractMiddleGray = Gray("ContractMiddleGray", w, 0f, -3.8f, 2.4f, 0.8f, -0.5f);
    h.ContractMiddle = Button("ContractMiddle", w, 0f, -3.8f, 2.4f, 0.8f, "Close", -1f);
    h.cWinScreen.SetActive(false);
    h.cbigSeal = Pic("cbigSeal", s, 0f, 1.2f, -3.5f);
    h.csmallSeal = Pic("csmallSeal", s, 0f, 1.2f, -3.6f);
    h.cbigSeal.SetActive(false);
    h.csmallSeal.SetActive(false);
  }

  void BuildJackpot(touchHandler h, GameObject cam, GameObject itemsObj, GameObject pricesObj, GameObject namesObj) {
    // The Jackpot root holds the JackpotScript itself, given the same data objects and camera as
    // the handler.
    GameObject root = Root("Jackpot", -20f);
    Transform s = root.transform;
    h.Jackpot = root;
    JackpotScript j = root.AddComponent<JackpotScript>();
    j.itemdata = itemsObj;
    j.pricedata = pricesObj;
    j.namesdata = namesObj;
    j.mainCamera = cam;

    j.JackpotStar = Pic("JackpotStar", s, 0f, 1.5f, 1f);
    j.JackpotStar2 = Pic("JackpotStar2", s, 0f, 1.5f, 1.1f);
    j.JackpotBox = Obj("JackpotBox", s, 0f, 0f);
    Button("JackpotBackgroundCollider", j.JackpotBox.transform, 0f, 0.8f, 5.4f, 5.2f, null, 1f);
    for (int i = 0; i < 16; i++) {
      // 16 entries in two columns at x -1.4 and 1.4, in eight rows from y 3.2 down in steps of
      // 0.6, so JackpotItem15 is at (1.4, -1.0).
      GameObject item = Obj("JackpotItem" + i, j.JackpotBox.transform, -1.4f + (i % 2) * 2.8f, 3.2f - (i / 2) * 0.6f);
      Pic("Border", item.transform, 0f, 0f);
      Pic("Rarity", item.transform, -1.2f, 0f);
      Text("Skin", item.transform, 0f, 0.1f);
      Text("Price", item.transform, 0f, -0.15f);
      j.JackpotItems[i] = item;
    }
    j.JackpotSkinsAmount = TextOf(Text("JackpotSkinsAmount", s, -1.8f, -2.4f, "0/50"));
    j.JackpotTotalPrice = TextOf(Text("JackpotTotalPrice", s, 0f, -2.4f, "Total: $0.00"));
    j.JackpotChance = TextOf(Text("JackpotChance", s, 1.8f, -2.4f, "Chance: 0%"));

    j.JackpotButtonPanel = Obj("JackpotButtonPanel", s, 0f, -3.6f);
    string[] buttons = { "JackpotAddButton", "JackpotStartButton", "JackpotDiffButton" };
    string[] labels = { "Add skins", "Start", "" };
    for (int i = 0; i < 3; i++) {
      // Each holder is named by dropping "Button", for example JackpotStart, and holds the Button
      // plus a sibling Text with the label. The third label is empty, so Show lists nothing for
      // that holder.
      GameObject holder = Obj(buttons[i].Replace("Button", ""), j.JackpotButtonPanel.transform, -1.85f + i * 1.85f, 0f);
      Button(buttons[i], holder.transform, 0f, 0f, 1.75f, 0.8f);
      Text("Text", holder.transform, 0f, 0f, labels[i]);
      j.JackpotButtons[i] = holder;
    }
    j.JackpotStarting = Text("JackpotStarting", s, 0f, -3.6f, "Waiting for players...");
    j.JackpotStarting.SetActive(false);
    j.JackpotRunning = Obj("JackpotRunning", s, 0f, -3.6f);
    j.JackpotRunningChance = TextOf(Text("JackpotRunningChance", j.JackpotRunning.transform, -1.3f, 0f));
    j.JackpotRunningPot = TextOf(Text("JackpotRunningPot", j.JackpotRunning.transform, 1.3f, 0f));
    j.JackpotRunning.SetActive(false);
    j.JackpotEnded = Obj("JackpotEnded", s, 0f, -3.6f);
    j.JackpotEndedText = TextOf(Text("JackpotEndedText", j.JackpotEnded.transform, 0f, 0.4f));
    Button("JackpotConfirmButton", j.JackpotEnded.transform, 0f, -0.4f, 2.4f, 0.6f, "Confirm");
    j.JackpotEnded.SetActive(false);

    j.JackpotWheel = Obj("JackpotWheel", s, 0f, 2f, -1f);
    j.JackpotDropStrip = Obj("JackpotDropStrip", j.JackpotWheel.transform, -2.49f, 0f);
    for (int i = 0; i < 59; i++) {
      // 59 slots spaced 67/56 apart, about 1.196, starting from x -2.49 inside the wheel, which
      // starts hidden.
      GameObject slot = Obj("slot" + i, j.JackpotDropStrip.transform, i * 67f / 56f, 0f);
      Pic("itemPic", slot.transform, 0f, 0f);
      Text("itemName", slot.transform, 0f, -0.5f);
      Pic("itemRarity", slot.transform, 0f, -0.7f);
    }
    j.JackpotWheel.SetActive(false);

    h.JackpotCoinflip = Obj("JackpotCoinflip", s, 0f, 0f);
    Button("JackpotCoinflipButton", h.JackpotCoinflip.transform, 2.1f, -4.5f, 1.2f, 0.5f, "Coinflip");

    // JackpotSelect sits 10 below the Jackpot root, at world y -30, and starts hidden.
    j.JackpotSelect = Obj("JackpotSelect", s, 0f, -10f);
    Transform sel = j.JackpotSelect.transform;
    j.JackpotContractInventory = Obj("JackpotContractInventory", sel, 0f, 0f);
    Grid("jackTile", j.JackpotContractInventory.transform, 9, 3, 2.6f, 1.75f, 1.25f);
    j.JackpotFadeLeft = Button("JackpotFadeLeft", sel, -2.3f, 3.7f, 0.8f, 0.6f, "<");
    j.JackpotFadeRight = Button("JackpotFadeRight", sel, 2.3f, 3.7f, 0.8f, 0.6f, ">");
    j.JackpotInvInfoText = Text("JackpotInvInfoText", sel, 0f, 1.2f, "No skins to bet");
    j.JackpotTiles = Obj("JackpotTiles", sel, 0f, 0f);
    Grid("jack2Tile", j.JackpotTiles.transform, 10, 5, -1.35f, 1.04f, 0.97f);
    j.JackpotInfoText = Text("JackpotInfoText", sel, 0f, -1.9f, "Choose your skins");
    j.JackpotPotHeader = TextOf(Text("JackpotPotHeader", sel, 0f, -3.05f, "POT: $0.00"));
    Button("JackpotButtonLeft", sel, -1.6f, -3.8f, 2f, 0.8f, "Back");
    Button("JackpotButtonRight", sel, 1.6f, -3.8f, 2f, 0.8f, "Bet");
    j.JackpotButtonRightGray = Gray("JackpotButtonRightGray", sel, 1.6f, -3.8f, 2f, 0.8f, -1f);
    j.JackpotSelect.SetActive(false);
  }

  void BuildCoinflip(touchHandler h, GameObject cam, GameObject itemsObj, GameObject pricesObj, GameObject namesObj) {
    GameObject root = Root("Coinflip", -40f);
    Transform s = root.transform;
    h.Coinflip = root;
    // Created as a root of its own rather than under Coinflip, so hiding the Coinflip root at the
    // end leaves this object active.
    GameObject scriptObj = Obj("CoinflipScript", null, 0f, 0f);
    h.coinflipScript = scriptObj;
    CoinflipScript f = scriptObj.AddComponent<CoinflipScript>();
    f.itemdata = itemsObj;
    f.pricedata = pricesObj;
    f.namesdata = namesObj;
    // Needs h.Jackpot, so BuildJackpot must have run first.
    f.jackpotdata = h.Jackpot;
    f.mainCamera = cam;

    for (int i = 0; i < 6; i++) {
      // Six offer rows from y 3.3 down in steps of 1.1, each with a Join button named
      // c_JoinButton0 to c_JoinButton5.
      GameObject offer = Obj("CoinflipOffer" + i, s, 0f, 3.3f - i * 1.1f);
      Pic("Pic", offer.transform, -2.2f, 0f);
      Text("Name", offer.transform, -1.2f, 0.2f);
      Text("Items", offer.transform, -1.2f, -0.2f);
      Text("Value", offer.transform, 0.6f, 0f);
      Button("c_JoinButton" + i, offer.transform, 2.0f, 0f, 1.2f, 0.8f, "Join");
      f.CoinflipOffers[i] = offer;
    }
    Button("CoinflipCreateButton", s, -1.3f, -3.8f, 2.2f, 0.8f, "Create game");
    Button("CoinflipJackpotBackButton", s, 1.3f, -3.8f, 2.2f, 0.8f, "Jackpot");

    // co_Confirm is an unlabelled full-screen Button at z -1 that holds the offer details; it
    // starts hidden.
    f.co_Confirm = Button("co_Confirm", s, 0f, 0f, 5.6f, 8.4f, null, -1f);
    Transform co = f.co_Confirm.transform;
    f.ConfirmPic = Pic("ConfirmPic", co, -1.8f, 3.3f).GetComponent<SpriteRenderer>();
    f.ConfirmName = TextOf(Text("ConfirmName", co, 0f, 3.5f));
    f.ConfirmValue = TextOf(Text("ConfirmValue", co, 0f, 3.0f));
    for (int i = 0; i < 10; i++) {
      f.ConfirmSkins[i] = TextOf(Text("ConfirmSkin" + i, co, 0f, 2.3f - i * 0.45f));
    }
    Button("CoinflipOfferJoinButton", co, -1.3f, -3.8f, 2.2f, 0.8f, "Join", -0.5f);
    Button("CoinflipOfferLeaveButton", co, 1.3f, -3.8f, 2.2f, 0.8f, "Leave", -0.5f);
    f.co_Confirm.SetActive(false);

    // co_CSelect is the skin picker, another full-screen Button, at z -2.
    f.co_CSelect = Button("co_CSelect", s, 0f, 0f, 5.6f, 8.4f, null, -2f);
    Transform cs = f.co_CSelect.transform;
    f.CoinflipInventory = Obj("CoinflipInventory", cs, 0f, 0f);
    Grid("coinTile", f.CoinflipInventory.transform, 9, 3, 2.6f, 1.75f, 1.25f);
    f.CoinflipFadeLeft = Button("CoinflipFadeLeft", f.CoinflipInventory.transform, -2.3f, 3.7f, 0.8f, 0.6f, "<");
    f.CoinflipFadeRight = Button("CoinflipFadeRight", f.CoinflipInventory.transform, 2.3f, 3.7f, 0.8f, 0.6f, ">");
    f.CoinflipInvInfoText = Text("CoinflipInvInfoText", f.CoinflipInventory.transform, 0f, 1.2f, "No skins to bet");
    f.CoinflipTiles = Obj("CoinflipTiles", cs, 0f, 0f);
    Grid("coin2Tile", f.CoinflipTiles.transform, 10, 5, -1.35f, 1.04f, 0.97f);
    f.CoinflipPlayerValue = TextOf(Text("CoinflipPlayerValue", cs, 0f, -3.05f));
    Button("CoinflipButtonLeft", cs, -1.6f, -3.8f, 2f, 0.8f, "Back");
    Button("CoinflipButtonRight", cs, 1.6f, -3.8f, 2f, 0.8f, "Next");
    f.CoinflipButtonRightGray = Gray("CoinflipButtonRightGray", cs, 1.6f, -3.8f, 2f, 0.8f, -1f);
    f.co_CSelect.SetActive(false);

    // CoinflipMain sits 30 below the root, at world y -70, and holds the side choice, the game and
    // the details cover.
    f.CoinflipMain = Obj("CoinflipMain", s, 0f, -30f);
    Transform m = f.CoinflipMain.transform;
    f.CoinflipSide = Obj("CoinflipSide", m, 0f, 0f);
    Transform side = f.CoinflipSide.transform;
    Text("CoinflipSideText", side, 0f, 3f, "Choose your side");
    Button("CoinCTIcon", side, -1.3f, 1f, 1.5f, 1.5f, "CT");
    Button("CoinTIcon", side, 1.3f, 1f, 1.5f, 1.5f, "T");
    f.CoinCTIconHighlight = Pic("CoinCTIconHighlight", side, -1.3f, 1f, 0.5f);
    f.CoinTIconHighlight = Pic("CoinTIconHighlight", side, 1.3f, 1f, 0.5f);
    f.CoinflipSideAcceptButton = Button("CoinflipSideAcceptButton", side, -1.3f, -3.8f, 2.2f, 0.8f, "Accept");
    Button("CoinflipSideLeaveButton", side, 1.3f, -3.8f, 2.2f, 0.8f, "Leave");

    f.CoinflipGame = Obj("CoinflipGame", m, 0f, 0f);
    Transform g = f.CoinflipGame.transform;
    f.CoinflipShadowCT = Pic("CoinflipShadowCT", g, -1.4f, 2.2f, 1f).GetComponent<SpriteRenderer>();
    f.CoinflipShadowT = Pic("CoinflipShadowT", g, 1.4f, 2.2f, 1f).GetComponent<SpriteRenderer>();
    // Unlabelled trigger areas of 2.6 by 2.4 over each side's picture and texts.
    Button("CoinflipTriggerCT", g, -1.4f, 2.2f, 2.6f, 2.4f, null, 0.5f);
    Button("CoinflipTriggerT", g, 1.4f, 2.2f, 2.6f, 2.4f, null, 0.5f);
    f.CTPic = Pic("CTPic", g, -1.4f, 3.0f).GetComponent<SpriteRenderer>();
    f.CTName = TextOf(Text("CTName", g, -1.4f, 2.2f));
    f.CTValue = TextOf(Text("CTValue", g, -1.4f, 1.8f));
    f.CTChance = TextOf(Text("CTChance", g, -1.4f, 1.4f));
    f.TPic = Pic("TPic", g, 1.4f, 3.0f).GetComponent<SpriteRenderer>();
    f.TName = TextOf(Text("TName", g, 1.4f, 2.2f));
    f.TValue = TextOf(Text("TValue", g, 1.4f, 1.8f));
    f.TChance = TextOf(Text("TChance", g, 1.4f, 1.4f));
    f.CoinflipMainStartBox = Obj("CoinflipMainStartBox", g, 0f, -1.5f);
    Button("CoinflipMainStartButton", f.CoinflipMainStartBox.transform, 0f, 0f, 2.4f, 0.8f, "Start");
    // The started view, with both coin pictures at the same spot, starts hidden.
    f.CoinflipMainStarted = Obj("CoinflipMainStarted", g, 0f, -1f);
    Transform st = f.CoinflipMainStarted.transform;
    f.CoinCT = Pic("CoinCT", st, 0f, 0f);
    f.CoinT = Pic("CoinT", st, 0f, 0f);
    f.CoinflipResult = TextOf(Text("CoinflipResult", st, 0f, -1.2f));
    f.CoinflipMainConfirmButton = Button("CoinflipMainConfirmButton", st, 0f, -2f, 2.4f, 0.6f, "Confirm");
    f.CoinflipMainStarted.SetActive(false);
    Button("CoinflipMainLeaveButton", g, 0f, -3.8f, 2.4f, 0.8f, "Leave");

    // The details cover holds ten skin texts from y 2.6 down in steps of 0.45 and starts hidden.
    f.CoinflipMainDetails = Button("CoinflipMainDetails", m, 0f, 0f, 5.6f, 8.4f, null, -2f);
    Transform d = f.CoinflipMainDetails.transform;
    f.DetailsHeader = TextOf(Text("DetailsHeader", d, 0f, 3.3f));
    for (int i = 0; i < 10; i++) {
      f.DetailsSkins[i] = TextOf(Text("DetailsSkin" + i, d, 0f, 2.6f - i * 0.45f));
    }
    Button("CoinflipMainDetailsButton", d, 0f, -3.8f, 2.4f, 0.8f, "Close", -0.5f);
    f.CoinflipMainDetails.SetActive(false);
    // Every part of the coinflip screen ends inactive, the root too, so Tap reports its objects as
    // hidden until a script activates them.
    f.CoinflipMain.SetActive(false);
    root.SetActive(false);
  }
}
