/*
 * Tests case opening by taps. It checks that a won item lands in the inventory and its text, that
 * a knife slot becomes a knife of its pool, that a souvenir key opens a page, that each case holds
 * every grade its chances can roll, and that the item and price tables line up. Choose taps the
 * case icon and a case button with short waits for the screen changes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CaseTests {
  static readonly string[] Buttons = {
    "case1", "case2", "case3", "case4", "case5", "case6", "case7", "case8", "case9", "case10", "case11", "case12", "case13",
    "case14", "case15", "case16", "case17", "case18", "case19", "spec1", "spec2",
    "souvenir1", "souvenir2", "souvenir3", "souvenir4", "souvenir5", "souvenir6", "souvenir7" };

  static void Choose(Game game, string button) {
    game.Taps("selectCaseCaseIcon");
    game.Wait(0.5f);
    game.Taps(button);
    game.Wait(0.5f);
  }

  [Fact]
  public void OpeningACaseAddsTheWonItemToTheInventory() {
    // Save() with no items gives an empty inventory.
    Game game = Play.Start(Play.Save());
    touchHandler h = game.handler;
    Choose(game, "case1");
    Assert.Contains("Rare | Special item", game.Show("possibledrops"));
    game.Taps("startButton");
    game.Wait(10f);

    Assert.Single(h.gameSave);
    // The won id is looked up in the case's drop list and the item table.
    Weapon won = h.list.Concat(game.Get<itemsDatabase2>("itemsDatabase2").WeaponsDatabase).First(w => w.id == h.gameSave[0].id);
    Assert.Contains(won.name, game.Text("winFooter"));
    // The footer carries the StatTrak prefix exactly when the saved item is StatTrak.
    Assert.Equal(h.gameSave[0].stattrak, game.Text("winFooter").StartsWith("StatTrak™ "));
    Assert.Matches(" - (\\$[0-9.]+|n/a)$", game.Text("winWorn"));

    // The first tap after a win goes back to the start state, and the second opens another case,
    // so the inventory ends at 2 items.
    game.Taps("startButton");
    Assert.Equal("Open Case", game.Text("startButtonText"));
    game.Taps("startButton");
    game.Wait(10f);
    game.Taps("startButton", "InventoryText");
    Assert.Equal("ItemsText: 2 items", game.Show("ItemsText"));
  }

  [Fact]
  public void AWonKnifeSlotTurnsIntoAKnifeOfItsPool() {
    Game game = Play.Start(Play.Save());
    Choose(game, "case9");
    game.Taps("startButton");
    // Names child 17 of the drop strip "458" mid-spin. The checks below expect the saved item to
    // be a quality-6 item of collection 44.
    game.handler.dropStrip.transform.GetChild(17).name = "458";
    game.Wait(10f);
    Weapon knife = game.Get<itemsDatabase2>("itemsDatabase2").WeaponsDatabase[game.handler.gameSave[0].id];
    Assert.Equal(44, knife.collection);
    Assert.Equal(6, game.handler.gameSave[0].quality);
  }

  [Fact]
  public void ASouvenirKeyOpensTheMakersPage() {
    Game game = Play.Start(Play.Save());
    Choose(game, "souvenir1");
    Assert.Equal("Case Simulator 2", game.Text("selectCaseKeyIcon/itemName"));
    // Console output is captured to catch the line printed when the key is tapped, then restored.
    TextWriter console = System.Console.Out;
    StringWriter output = new StringWriter();
    System.Console.SetOut(output);
    game.Taps("selectCaseKeyIcon");
    System.Console.SetOut(console);
    Assert.Contains("Opening http://steamcommunity.com/", output.ToString());
  }

  [Fact]
  public void EveryCaseHoldsEachGradeItsChancesCanRoll() {
    Game game = Play.Start(Play.Save());
    foreach (string button in Buttons) {
      Choose(game, button);
      // Read by reflection. below is the sum of the chances before grade q. A grade is only
      // checked when its chance is positive and below is under 100000: with chances {60000, 50000,
      // 10}, grade 2 is skipped since below is 110000.
      int[] chances = Play.Field<int[]>(game.handler, "chances");
      Assert.True(game.handler.list.Count <= 20, button);
      for (int q = 0, below = 0; q < chances.Length; below += chances[q], q++) {
        if (chances[q] > 0 && below < 100000) {
          Assert.True(game.handler.list.Any(w => w.quality == q), button + " has no item of grade " + q);
        }
      }
    }
  }

  [Fact]
  public void EveryContractItemHasAnUpgradeAndEveryKnifePoolIsFilled() {
    Game game = Play.Start(Play.Save());
    List<Weapon> items = game.Get<itemsDatabase2>("itemsDatabase2").WeaponsDatabase;
    List<Price> prices = game.Get<prices>("prices").PricesDatabase;
    // Price names line up with item names and ids run 0 to n-1, so an id indexes both tables.
    Assert.Equal(prices.Select(p => p.name), items.Select(w => w.name));
    Assert.Equal(Enumerable.Range(0, items.Count), items.Select(w => w.id));
    int[] banned = Play.Field<int[]>(game.handler, "bannedWeapons");
    // Each case item below quality 5 that isn't banned needs an item one grade up in its
    // collection.
    foreach (Weapon w in items.Where(w => w.crate >= 0 && w.quality < 5 && !banned.Contains(w.id))) {
      Assert.True(items.Any(u => u.collection == w.collection && u.quality == w.quality + 1), w.name + " has no upgrade");
    }
    // Each of these pools must be non-empty and hold only quality-6 items.
    foreach (int pool in new[] { 41, 42, 43, 44, 50, 63 }) {
      Assert.Contains(items, w => w.collection == pool);
      Assert.All(items.Where(w => w.collection == pool), w => Assert.Equal(6, w.quality));
    }
  }
}
