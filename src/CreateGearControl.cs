using UnityEngine;

public class CreateGearControl : MonoBehaviour
{
    public static CreateGearControl Instance;
    // Gear names by id, one list for each type.
    public string[] ListNameWeapon;
    public string[] ListNameHelmet;
    public string[] ListNameBody;
    public string[] ListNameRing;
    public string[] ListNameWing;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// type: 0 weapon, 1 helmet, 2 body, 3 ring, 4 wing. The name comes from that type's list.
    /// </summary>
    public GearBase CreateGear(int id, int type, int level, int star)
    {
        string[][] names = { ListNameWeapon, ListNameHelmet, ListNameBody, ListNameRing, ListNameWing };
        return new GearBase { id = id, type = type, level = level, star = star, name = names[type][id] };
    }
}
