using UnityEngine;

/// <summary>
/// The mark on the current VIP's tile.
/// </summary>
public class VipMark : MonoBehaviour
{
    public void init(Transform tile)
    {
        transform.parent = tile;
        transform.localPosition = Vector3.zero;
        gameObject.SetActive(true);
    }
}
