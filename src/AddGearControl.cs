using UnityEngine;

public class AddGearControl
{
    /// <summary>
    /// Adds the gear to the saved inventory, "inventory", as one "id,type,level,star;" entry.
    /// </summary>
    public static void AddGear(GearBase gear)
    {
        PlayerPrefs.SetString("inventory", PlayerPrefs.GetString("inventory") + gear.id + "," + gear.type + "," + gear.level + "," + gear.star + ";");
    }
}
