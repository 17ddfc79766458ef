/// <summary>
/// A weapon as the store shows it. The price is kept as text and parsed when bought.
/// </summary>
[System.Serializable]
public class Weapon
{
    public string name;
    public string price;
    public Attributes weaponAtributes;
}
