using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does and plays it by taps.
static class Play {
  // A save folder holding these items, each "id quality worn stattrak(0/1)".
  public static string Save(params string[] items) {
    // Each call gets its own folder, so tests never share a save.
    string dir = Path.Combine(Path.GetTempPath(), "cs2-" + Guid.NewGuid().ToString("N"));
    // With no items, the folder is not created and the game starts empty.
    if (items.Length > 0) {
      Directory.CreateDirectory(dir);
      // The first line holds the count; each item then gets its uniqueid from 1, so "13 5 0 0" is
      // written as "1 13 5 0 0".
      File.WriteAllLines(Path.Combine(dir, "save.txt"), new[] { items.Length.ToString() }.Concat(items.Select((item, i) => (i + 1) + " " + item)));
    }
    return dir;
  }

  public static Game Start(string save) {
    Game game = new Game(save);
    // Three seconds let the start fade end.
    game.Wait(3f);
    return game;
  }

  public static void Taps(this Game game, params string[] names) {
    foreach (string name in names) {
      // Tap gives null when a name is handled; any message fails the test.
      Assert.Null(game.Tap(name));
    }
  }

  public static string Text(this Game game, string name) {
    return game.Get<TextMesh>(name).text;
  }

  public static T Field<T>(object target, string name) {
    // This reads private instance fields; a wrong name makes GetField return null, so the cast
    // throws.
    return (T)target.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);
  }
}
