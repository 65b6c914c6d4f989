// Starts the game and plays it from standard input: `tap NAME`, `wait SECONDS`, `show NAME`.
// The first argument is the save folder (default: ./save).
using System;
using System.Globalization;

public static class Program {
  public static void Main(string[] args) {
    // The save folder is the first argument and defaults to "save" in the working folder.
    Game game = new Game(args.Length > 0 ? args[0] : "save");
    string line;
    while ((line = Console.ReadLine()) != null) {
      // Splitting in two keeps everything after the first space as the argument, so names with
      // spaces work; a line with one word is skipped.
      string[] words = line.Trim().Split(' ', 2);
      if (words.Length < 2) {
        continue;
      }
      string said = null;
      if (words[0] == "tap") {
        said = game.Tap(words[1]);
      }
      else if (words[0] == "wait") {
        float seconds;
        // The invariant culture reads "0.5" the same on every machine; AllowThousands also accepts
        // "1,000" as 1000.
        if (float.TryParse(words[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out seconds)) {
          game.Wait(seconds);
        }
        else {
          said = "not a number: " + words[1];
        }
      }
      else if (words[0] == "show") {
        said = game.Show(words[1]);
      }
      else {
        said = "unknown command: " + words[0];
      }
      // A command that returns null or an empty string prints nothing.
      if (!string.IsNullOrEmpty(said)) {
        Console.WriteLine(said);
      }
    }
  }
}
