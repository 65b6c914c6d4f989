/// <summary>
/// One jackpot skin: unique id, item id, worn value, price and StatTrak flag, copied from the
/// constructor arguments.
/// </summary>
public class JackpotSkin {
  public int uniqueid;
  public int id;
  public int worn;
  public double price;
  public bool stattrak;

  public JackpotSkin(int uniqueid, int id, int worn, double price, bool stattrak) {
    this.uniqueid = uniqueid;
    this.id = id;
    this.worn = worn;
    this.price = price;
    this.stattrak = stattrak;
  }
}
