using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A notice that shows one of its messages, picked by number: 1 get gems from the shop, 7 no video
/// ready, 8 this day can't be claimed, 13 no network.
/// </summary>
public class NotiControl : MonoBehaviour
{
    public Text T;
    public string[] messages;

    public void Init(int index)
    {
        T.text = messages[index];
        gameObject.SetActive(true);
    }
}
