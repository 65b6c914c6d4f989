/*
 * Checks the start state and the screen switches made by the menu taps, and that the console host
 * rejects a non-numeric wait and keeps reading.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests {
  [Fact]
  public void StartsOnTheWelcomeScreenAndSwitchesScreens() {
    Game game = Play.Start(Play.Save());
    touchHandler h = game.handler;
    Assert.False(h.startFade.gameObject.activeSelf);
    Assert.Equal(5f, Camera.main.orthographicSize, 3);
    // Six bot offers exist from the start, each with PItems equal to its item count.
    Assert.Equal(6, h.c_CflipPlayers.Count);
    for (int i = 0; i < 6; i++) {
      Assert.Equal(h.c_CflipPlayers[i].PItems, h.c_CflipWeapons[i].Count);
    }

    // Tapping start on the welcome screen doesn't spin.
    game.Taps("startButton");
    Assert.False(h.spinning);
    Assert.True(h.WelcomeScreen.activeSelf);

    game.Taps("selectCaseCaseIcon");
    game.Wait(1f);
    Assert.True(h.fade.activeSelf);
    game.Taps("fade");
    game.Wait(1f);
    Assert.False(h.fade.activeSelf);

    game.Taps("InventoryText");
    // Each menu moves the camera to its own y: inventory 10, contracts 20, jackpot -20, cases 0.
    Assert.Equal(10f, Camera.main.transform.position.y);
    Assert.Equal("ItemsText: 0 items", game.Show("ItemsText"));
    game.Taps("ContractsText");
    Assert.Equal(20f, Camera.main.transform.position.y);
    game.Taps("JackpotText");
    Assert.Equal(-20f, Camera.main.transform.position.y);
    game.Taps("CasesText");
    Assert.Equal(0f, Camera.main.transform.position.y);
  }

  [Fact]
  public void TheHostRejectsAWaitThatIsNoNumberAndPlaysOn() {
    TextWriter console = Console.Out;
    StringWriter output = new StringWriter();
    // A bad wait prints its message, and the later lines still run.
    Console.SetIn(new StringReader("wait abc\nwait 3\nshow ItemsText\n"));
    Console.SetOut(output);
    Program.Main(new[] { Play.Save() });
    Console.SetOut(console);
    Assert.Equal("not a number: abc\nItemsText: 0 items\n", output.ToString().Replace("\r", ""));
  }
}
