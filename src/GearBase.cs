/// <summary>
/// A piece of gear: what it was created with, and its name.
/// </summary>
[System.Serializable]
public class GearBase
{
    public int id;
    public int type;
    public int level;
    public int star;
    public string name;
}
