/// <summary>
/// Serializable weapon stats, filled from GamePlayScene's weapon tables for the store.
/// </summary>
[System.Serializable]
public class Attributes
{
    public int DAMAGE;
    public int ZOOM;
    public int CLIPSIZE;
}
