/// <summary>
/// One saved item: unique id, item id, quality, worn value and StatTrak flag, as saveData writes
/// them per line.
/// </summary>
public class saveInfo {
  public int uniqueid;
  public int id;
  public int quality;
  public int worn;
  public bool stattrak;

  public saveInfo(int uniqueid, int id, int quality, int worn, bool stattrak) {
    this.uniqueid = uniqueid;
    this.id = id;
    this.quality = quality;
    this.worn = worn;
    this.stattrak = stattrak;
  }
}
