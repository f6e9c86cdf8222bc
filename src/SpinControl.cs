using UnityEngine;

/// <summary>
/// The lucky wheel.
/// </summary>
public class SpinControl : MonoBehaviour
{
    // Slot sprites by idItem.
    public Sprite[] Itemspr;
    public itemSpin[] items;

    /// <summary>
    /// Picks one slot at random and grants it.
    /// </summary>
    public void Spin()
    {
        items[Random.Range(0, items.Length)].HitMe();
    }
}
