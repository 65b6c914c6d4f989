/// <summary>
/// Three integers for one coinflip offer: name index, picture index and item count.
/// </summary>
public class CoinflipOffer {
  public int PName;
  public int PPic;
  public int PItems;

  public CoinflipOffer(int nameIndex, int picIndex, int items) {
    PName = nameIndex;
    PPic = picIndex;
    PItems = items;
  }
}
