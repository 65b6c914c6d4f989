/*
 * Checks the inventory's paging, selling and quality filters, and that the changes survive a
 * restart from the same save folder.
 */
using System.Linq;
using Xunit;

public class InventoryTests {
  /// <summary>
  /// Three distinct items, then eleven copies of id 94 with wears cycling 0 to 4.
  /// </summary>
  static string SaveOfFourteen() {
    return Play.Save(new[] { "13 5 0 0", "321 6 2 0", "96 2 1 1" }.Concat(Enumerable.Range(0, 11).Select(i => "94 2 " + i % 5 + " 0")).ToArray());
  }

  [Fact]
  public void TheInventorySurvivesARestartAndASoldItemStaysGone() {
    string save = SaveOfFourteen();
    Game game = Play.Start(save);
    game.Taps("InventoryText");
    Assert.Equal("ItemsText: 14 items", game.Show("ItemsText"));
    Assert.Equal("PageText: Page 1/2", game.Show("PageText"));
    game.Taps("FadeRight");
    Assert.Equal("PageText: Page 2/2", game.Show("PageText"));
    game.Taps("FadeLeft");

    // ButtonMiddle with nothing selected sells nothing.
    game.Taps("ButtonMiddle");
    Assert.Equal(14, game.handler.gameSave.Count);
    // Tapping a tile twice leaves nothing selected, so nothing is sold; one tap and ButtonMiddle
    // sells the item.
    game.Taps("InventoryTiles/1", "InventoryTiles/1", "ButtonMiddle");
    Assert.Equal(14, game.handler.gameSave.Count);
    game.Taps("InventoryTiles/1", "ButtonMiddle");
    Assert.Equal("ItemsText: 13 items", game.Show("ItemsText"));
    string shown = game.Show("InventoryTiles");
    Assert.DoesNotContain("Dragon Lore", shown);

    // A fresh start from the same folder shows the same tiles, and the sold item with unique id 1
    // stays gone.
    game = Play.Start(save);
    game.Taps("InventoryText");
    Assert.Equal(shown, game.Show("InventoryTiles"));
    Assert.Equal(14, game.handler.openedCases);
    Assert.DoesNotContain(game.handler.gameSave, item => item.uniqueid == 1);
  }

  [Fact]
  public void FiltersNarrowTheListAndAllRestoresIt() {
    Game game = Play.Start(SaveOfFourteen());
    game.Taps("InventoryText");
    // Each filter pick narrows the list to the counts asserted. Picking FilterQuality1 on the
    // third menu brings all 14 back.
    game.Taps("FilterQualityMain", "FilterQuality2");
    Assert.Equal("ItemsText: 1 items", game.Show("ItemsText"));
    Assert.Contains("StatTrak™ MP7", game.Show("InventoryTiles"));
    game.Taps("FilterQualityMain", "FilterQuality3", "FilterQualityMain1", "FilterQuality3");
    Assert.Equal("ItemsText: 11 items", game.Show("ItemsText"));
    game.Taps("FilterQualityMain1", "FilterQuality8");
    Assert.Equal("ItemsText: 1 items", game.Show("ItemsText"));
    game.Taps("FilterQualityMain", "FilterQuality2");
    Assert.Equal("ItemsText: 0 items", game.Show("ItemsText"));
    game.Taps("FilterQualityMain", "FilterQuality1");
    Assert.Equal("ItemsText: 1 items", game.Show("ItemsText"));
    game.Taps("FilterQualityMain1", "FilterQuality1", "FilterQualityMain2", "FilterQuality7");
    Assert.Equal("ItemsText: 1 items", game.Show("ItemsText"));
    Assert.Contains("Dragon Lore", game.Show("InventoryTiles"));
    game.Taps("FilterQualityMain2", "FilterQuality1");
    Assert.Equal("ItemsText: 14 items", game.Show("ItemsText"));
  }
}
