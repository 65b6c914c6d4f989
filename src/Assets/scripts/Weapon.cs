/// <summary>
/// An item definition of seven values: id, name, quality, crate, collection, type and the sprite
/// name as a string, all set by the constructor.
/// </summary>
public class Weapon {
  public int id;
  public string name;
  public int quality;
  public int crate;
  public int collection;
  public int type;
  public string sprite;

  public Weapon(int id, string name, int quality, int crate, int collection, int type, string sprite) {
    this.id = id;
    this.name = name;
    this.quality = quality;
    this.crate = crate;
    this.collection = collection;
    this.type = type;
    this.sprite = sprite;
  }
}
