public class CoinflipWeapon {
  public int id2;
  public int quality2;

  public CoinflipWeapon(int id, int condition) {
    id2 = id;
    quality2 = condition;
  }
}
