/*
 * Plays jackpot rounds with one bet skin. It checks the inventory after wins and losses, the
 * chance and pot texts, paging of the skin list, the Impossible difficulty, how often bot skins
 * are StatTrak, and the switch to the coinflip.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JackpotTests {
  // Bets the skin of that place in the list on that difficulty and waits for the fiftieth skin.
  static JackpotScript Bet(Game game, int skin, int difficulty) {
    // Each tap on the difficulty button moves one step; five taps reach Impossible. The wait stops
    // at 50 skins or after 120 s.
    JackpotScript j = game.handler.Jackpot.GetComponent<JackpotScript>();
    game.Taps("JackpotText");
    for (int i = 0; i < difficulty; i++) {
      game.Taps("JackpotDiffButton");
    }
    game.Taps("JackpotAddButton", "JackpotContractInventory/" + skin, "JackpotButtonRight", "JackpotStartButton");
    for (int i = 0; i < 120 && j.JackpotList.Count < 50; i++) {
      game.Wait(1f);
    }
    return j;
  }

  [Fact]
  public void RoundsEndInWinsAndLossesThatTheInventoryKeeps() {
    string save = Play.Save(Enumerable.Repeat("88 5 0 0", 20).ToArray());
    Game game = Play.Start(save);
    bool won = false, lost = false;
    for (int round = 0; round < 20 && !(won && lost); round++) {
      int before = game.handler.gameSave.Count;
      JackpotScript j = Bet(game, 0, 0);
      // Twenty more seconds let the round end.
      game.Wait(20f);
      Assert.True(j.JackpotEnded.activeSelf);
      if (game.Show("JackpotSkinsAmount") == "JackpotSkinsAmount: WIN!") {
        won = true;
        // A win returns the 50 pot skins for the one bet; a loss only removes the bet.
        Assert.Equal(before - 1 + 50, game.handler.gameSave.Count);
        Assert.Equal("You won $" + j.totalPrice.ToString("F") + " pot!", j.JackpotEndedText.text);
      }
      else {
        lost = true;
        Assert.Equal(before - 1, game.handler.gameSave.Count);
        Assert.Equal("You lost $56.02!", j.JackpotEndedText.text);
      }
      game.Taps("JackpotConfirmButton");
    }
    Assert.True(won && lost);
    // A restart from the save folder shows the same count, so each round's result was saved.
    Assert.Equal(game.handler.gameSave.Count, Play.Start(save).handler.gameSave.Count);
  }

  [Fact]
  public void TheChanceIsTheShareOfThePotsValue() {
    Game game = Play.Start(Play.Save("13 5 0 0", "23 0 4 0"));
    JackpotScript j = Bet(game, 0, 0);
    Assert.True(j.playerChances > 80 && j.playerChances < 100, "Dragon Lore on Very easy: " + j.playerChances);
    // The chance is the bet's share of the pot, truncated to a whole percent.
    Assert.Equal("Chance: " + (int)(1424.19 / j.totalPrice * 100) + "%", j.JackpotRunningChance.text);
    Assert.Equal("Pot: $" + j.totalPrice.ToString("F"), j.JackpotRunningPot.text);

    // Tapping the background moves the list to page 1, whose first item is list index 16.
    game.Taps("JackpotBackgroundCollider");
    Assert.Equal(1, j.JackpotListPage);
    Assert.Contains(game.Get<itemsDatabase2>("itemsDatabase2").WeaponsDatabase[j.JackpotList[16].id].name, game.Text("JackpotItem0/Skin"));

    game = Play.Start(Play.Save("13 5 0 0", "23 0 4 0"));
    j = Bet(game, 1, 5);
    Assert.Equal("Impossible", game.Text("JackpotDiff/Text"));
    Assert.True(j.playerChances < 1, "P90 | Storm on Impossible: " + j.playerChances);
    // The last player's name must be among the spin's item names.
    Assert.Contains(Play.Field<TextMesh[]>(j, "jackpotSpinitemName"), name => name.text == j.JackpotPlayers.Last().name);
  }

  [Fact]
  public void BotSkinsAreStatTrakOnlyByTheirOwnRoll() {
    int stattrak = 0;
    for (int round = 0; round < 8; round++) {
      stattrak += Bet(Play.Start(Play.Save("13 5 0 0")), 0, 0).JackpotList.Count(skin => skin.stattrak);
    }
    // about 5 of the 49 bot skins a round on Very easy; a flag kept from an earlier reroll makes it 13
    Assert.True(stattrak < 70, "StatTrak bot skins in 8 rounds: " + stattrak);
  }

  [Fact]
  public void TheCoinflipButtonSwitchesToTheCoinflipAndBack() {
    Game game = Play.Start(Play.Save());
    game.Taps("JackpotText", "JackpotCoinflipButton");
    Assert.Equal(-40f, Camera.main.transform.position.y);
    Assert.Equal("COINFLIP", game.Text("JackpotText"));
    game.Taps("CoinflipJackpotBackButton");
    Assert.Equal(-20f, Camera.main.transform.position.y);
    Assert.Equal("JACKPOT", game.Text("JackpotText"));
  }
}
