using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game UI: its notice and the player's health.
/// </summary>
public class InitUIPlayerControl : MonoBehaviour
{
    public static InitUIPlayerControl Instance;
    public NotiControl notisl;
    public float health;
    public Text healthText;

    private void Awake()
    {
        Instance = this;
    }
}
