/*
 * Reads and writes save.txt in Application.persistentDataPath for the touchHandler on mainCamera:
 * Awake loads it and Save rewrites it. Line one is openedCases, and each later line is one item,
 * "uniqueid id quality worn stattrak", with stattrak as 1 or 0.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class saveData : MonoBehaviour {
  public GameObject mainCamera;

  string SavePath() {
    return Path.Combine(Application.persistentDataPath, "save.txt");
  }

  void Awake() {
    touchHandler handler = mainCamera.GetComponent<touchHandler>();
    // Without a file, the handler keeps its current values.
    if (!File.Exists(SavePath())) {
      return;
    }
    string[] lines = File.ReadAllLines(SavePath());
    for (int i = 0; i < lines.Length; i++) {
      string[] v = lines[i].Split(' ');
      if (i == 0) {
        handler.openedCases = int.Parse(v[0]);
      }
      else {
        // Items are appended to gameSave; a short or non-numeric line makes the indexing or
        // int.Parse throw.
        handler.gameSave.Add(new saveInfo(int.Parse(v[0]), int.Parse(v[1]), int.Parse(v[2]), int.Parse(v[3]), v[4] == "1"));
      }
    }
  }

  public void Save() {
    touchHandler handler = mainCamera.GetComponent<touchHandler>();
    List<string> lines = new List<string>();
    lines.Add(handler.openedCases.ToString());
    foreach (saveInfo item in handler.gameSave) {
      lines.Add(item.uniqueid + " " + item.id + " " + item.quality + " " + item.worn + " " + (item.stattrak ? "1" : "0"));
    }
    Directory.CreateDirectory(Application.persistentDataPath);
    File.WriteAllLines(SavePath(), lines);
  }
}
