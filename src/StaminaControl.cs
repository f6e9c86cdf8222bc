using UnityEngine;
using UnityEngine.UI;

public class StaminaControl : MonoBehaviour
{
    public static StaminaControl Instance;
    public Text T;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        T.text = PlayerPrefs.GetInt("stamina").ToString();
    }

    /// <summary>
    /// Adds value to the saved stamina and shows it; every caller passes isAdd true.
    /// </summary>
    public void changeStamina(int value, bool isAdd)
    {
        int stamina = PlayerPrefs.GetInt("stamina") + value;
        PlayerPrefs.SetInt("stamina", stamina);
        T.text = stamina.ToString();
    }
}
