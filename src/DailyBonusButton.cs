using System;
using TMPro;
using UnityEngine;

/// <summary>
/// The menu's daily-bonus button.
/// </summary>
public class DailyBonusButton : MonoBehaviour
{
    public static DailyBonusButton Instance;
    public TextMeshProUGUI T;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // checkStart opens the calendar on its first call of the session only.
        DailyBonusControl.Instance.checkStart();
        Check();
    }

    public void Clickme()
    {
        DailyBonusControl.Instance.Active();
    }

    /// <summary>
    /// Shows today's reward, or, once it is claimed, the seconds GetString returns as a countdown to
    /// the next day, redrawn every second.
    /// </summary>
    public void Check()
    {
        string text = DailyBonusControl.Instance.GetString();
        double seconds;
        if (double.TryParse(text, out seconds))
        {
            T.text = TimeSpan.FromSeconds(seconds).ToString(@"hh\:mm\:ss");
            Invoke("Check", 1f);
        }
        else
        {
            T.text = text;
        }
    }
}
