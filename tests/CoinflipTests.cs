/*
 * Plays coinflips with a stake of two identical items. It joins offers until both a win and a loss
 * are seen, and also creates a game. It checks the value and chance texts, the details lists, that
 * a joined offer is replaced while its items stay in the round, and how the inventory changes.
 * Value repeats the game's price lookup for condition codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CoinflipTests {
  static double Value(Game game, IEnumerable<CoinflipWeapon> weps) {
    List<Price> prices = game.Get<prices>("prices").PricesDatabase;
    return weps.Sum(w => prices[w.id].p_price[(w.condition >= 5 ? 5 : 0) + 4 - w.condition % 5]);
  }

  [Fact]
  public void AJoinedOfferIsReplacedAndEndsInWinsAndLosses() {
    Game game = Play.Start(Play.Save(Enumerable.Repeat("88 5 0 0", 20).ToArray()));
    touchHandler h = game.handler;
    CoinflipScript f = h.coinflipScript.GetComponent<CoinflipScript>();
    game.Taps("JackpotText", "JackpotCoinflipButton");
    bool won = false, lost = false;
    // Up to 20 rounds, stopping once both a win and a loss have happened.
    for (int round = 0; round < 20 && !(won && lost); round++) {
      // Picks the offer whose value is nearest the fixed target.
      int offer = Enumerable.Range(0, 6).OrderBy(i => Math.Abs(Value(game, h.c_CflipWeapons[i]) - 112.04)).First();
      List<CoinflipWeapon> offered = h.c_CflipWeapons[offer].ToList();
      CoinflipOffer player = h.c_CflipPlayers[offer];
      int before = h.gameSave.Count;
      game.Taps("c_JoinButton" + offer);
      Assert.Contains(game.Get<names>("names").NamesDatabase[player.PName], game.Show("co_Confirm"));
      // Taps the first inventory tile twice, which the later checks count as two staked items,
      // then takes the CT side and accepts, so CT shows the player.
      game.Taps("CoinflipOfferJoinButton", "CoinflipInventory/0", "CoinflipInventory/0", "CoinflipButtonRight", "CoinCTIcon", "CoinflipSideAcceptButton");
      double ov = Value(game, offered);
      double pv = Value(game, f.c_CurrentPlayer.Select(o => new CoinflipWeapon(o.id, (o.stattrak ? 5 : 0) + o.worn)));
      Assert.Equal("$" + pv.ToString("F"), f.CTValue.text);
      Assert.Equal("Chance: " + (int)(pv / (pv + ov) * 100) + "%", f.CTChance.text);

      // With the player on CT, the T trigger opens the opponent's details and the CT trigger the
      // player's two items.
      game.Taps("CoinflipTriggerT");
      Assert.Equal(offered.Count, f.DetailsSkins.Count(t => t.text != ""));
      game.Taps("CoinflipMainDetailsButton", "CoinflipTriggerCT");
      Assert.Equal(2, f.DetailsSkins.Count(t => t.text != ""));
      game.Taps("CoinflipMainDetailsButton", "CoinflipMainStartButton");
      // Starting replaces the joined bot offer, yet the round keeps the items copied from it.
      Assert.NotSame(player, h.c_CflipPlayers[offer]);
      Assert.Equal(offered.Select(w => w.id), f.c_CurrentOpponentWeps.Select(w => w.id));
      // Four seconds outlasts the 3 s flip.
      game.Wait(4f);
      if (f.CoinflipResult.text.StartsWith("You won")) {
        won = true;
        // A win adds every offered item; a loss removes the two staked ones.
        Assert.Equal(before + offered.Count, h.gameSave.Count);
      }
      else {
        lost = true;
        Assert.Equal(before - 2, h.gameSave.Count);
      }
      game.Taps("CoinflipMainConfirmButton");
      // Confirming returns the camera to the coinflip screen's y of -40.
      Assert.Equal(-40f, Camera.main.transform.position.y);
    }
    Assert.True(won && lost);
  }

  [Fact]
  public void ACreatedGameIsJoinedByABotOfTheList() {
    Game game = Play.Start(Play.Save("88 5 0 0"));
    CoinflipScript f = game.handler.coinflipScript.GetComponent<CoinflipScript>();
    game.Taps("JackpotText", "JackpotCoinflipButton", "CoinflipCreateButton", "CoinflipInventory/0", "CoinflipButtonRight", "CoinTIcon", "CoinflipSideAcceptButton");
    // A created game takes its opponent from the offer at currentOffer. Picking T puts "You" on T.
    Assert.Equal(game.handler.c_CflipWeapons[f.currentOffer], f.c_CurrentOpponentWeps);
    Assert.Equal("You", f.TName.text);
    game.Taps("CoinflipMainStartButton");
    game.Wait(4f);
    Assert.Matches(" won \\$[0-9.]+!$", f.CoinflipResult.text);
    Assert.True(f.CoinflipMainConfirmButton.activeSelf);
  }
}
