using System;
using System.Globalization;
using UnityEngine;

public class VipUIControl : MonoBehaviour
{
    public VipMark img;
    public ItemVipUi[] items;
    // One sprite for each tile.
    public Sprite[] sprVip;

    private void Start()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].Init(sprVip[i], this);
        }
    }

    /// <summary>
    /// True while today's VIP gems are not taken: "getvipdaily" is missing or was written on another
    /// day.
    /// </summary>
    public bool checkVip(VipInfo info)
    {
        return !PlayerPrefs.HasKey("getvipdaily") || Convert.ToDateTime(PlayerPrefs.GetString("getvipdaily"), CultureInfo.InvariantCulture).Date != DateTime.Now.Date;
    }
}
