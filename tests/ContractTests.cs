/*
 * Fills a save with 21 quality-2 items and trades up ten for one quality-3 item of collection 0.
 * Nine items don't finish the contract. A second contract adds another quality-3 item. Starting
 * again from the same save folder shows the saved inventory.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class ContractTests {
  [Fact]
  public void TenMilSpecItemsTradeUpForOneRestrictedItemOfTheirCollection() {
    // Ids 94 to 96 in turn, with wear i % 5.
    string save = Play.Save(Enumerable.Range(0, 21).Select(i => (94 + i % 3) + " 2 " + i % 5 + " 0").ToArray());
    Game game = Play.Start(save);
    touchHandler h = game.handler;
    game.Taps("ContractsText", "menu2");
    for (int i = 0; i < 10; i++) {
      game.Taps("ContractInventory/0");
    }
    // Tapping a contract tile takes one item back out, leaving nine, so the right button doesn't
    // finish.
    game.Taps("ContractTiles/3", "cButtonRight");
    Assert.False(h.cWinScreen.activeSelf);
    Assert.Equal(9, h.contractSelectedItems.Count);
    game.Taps("ContractInventory/0");
    List<int> ten = h.contractSelectedItems.Select(item => item.uniqueid).ToList();
    game.Taps("cButtonRight");

    Assert.True(h.cWinScreen.activeSelf);
    // 21 - 10 + 1 = 12.
    Assert.Equal(12, h.gameSave.Count);
    saveInfo result = h.gameSave.Last();
    Assert.Equal(3, result.quality);
    Assert.Equal(0, game.Get<itemsDatabase2>("itemsDatabase2").WeaponsDatabase[result.id].collection);
    Assert.Contains(game.Get<itemsDatabase2>("itemsDatabase2").WeaponsDatabase[result.id].name, game.Text("cwinFooter"));
    Assert.DoesNotContain(h.gameSave, item => ten.Contains(item.uniqueid));

    game.Taps("ContractMiddle", "menu2");
    for (int i = 0; i < 10; i++) {
      game.Taps("ContractInventory/0");
    }
    game.Taps("cButtonRight", "ContractMiddle");
    Assert.False(h.cWinScreen.activeSelf);
    Assert.Equal(2, h.gameSave.Count(item => item.quality == 3));

    // After two contracts, 21 - 20 + 2 = 3 items, and the first result keeps its unique id after
    // the restart.
    game = Play.Start(save);
    Assert.Equal(3, game.handler.gameSave.Count);
    Assert.Contains(game.handler.gameSave, item => item.uniqueid == result.uniqueid);
  }
}
