/// <summary>
/// A price record with id, name and an array of prices; the array is kept by reference.
/// </summary>
public class Price {
  public int id;
  public string name;
  public double[] p_price;

  public Price(int id, string name, double[] prices) {
    this.id = id;
    this.name = name;
    p_price = prices;
  }
}
