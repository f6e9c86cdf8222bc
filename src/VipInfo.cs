/// <summary>
/// A serializable VIP id with its countGemDaily value, set per tile.
/// </summary>
[System.Serializable]
public class VipInfo
{
    public int idVip;
    public int countGemDaily;
}
