/*
 * A jackpot player's name and sprite, stored as the constructor gets them.
 */
using UnityEngine;

public class JackpotPlayer {
  public string name;
  public Sprite pic;

  public JackpotPlayer(string name, Sprite pic) {
    this.name = name;
    this.pic = pic;
  }
}
