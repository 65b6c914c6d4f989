/// <summary>
/// One offered item: its id and a condition code, StatTrak from five up.
/// </summary>
public class CoinflipWeapon {
  public int id;
  public int condition;

  public CoinflipWeapon(int id, int condition) {
    this.id = id;
    this.condition = condition;
  }
}
