/*
 * Fills an experience bar and writes an "EXP: current/max" label, shortening large numbers with K,
 * M, B or T suffixes. Awake stores the latest instance in a static field so other code can reach
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpPlayerControl : MonoBehaviour
{
    public static ExpPlayerControl Instance;
    public Text t;
    public Image bar;

    private void Awake()
    {
        Instance = this;
    }

    public void change(float value, float cur, float Ori)
    {
        bar.fillAmount = value;
        t.text = "EXP: " + GetString(cur) + "/" + GetString(Ori);
    }

    private string GetString(float value)
    {
        if (value < 10000)
        {
            // Under 10000 the cast drops any fraction, so 9999.7 shows as 9999.
            return ((int)value).ToString();
        }
        else if (value >= 10000 && value < 1000000)
        {
            value /= 1000;
            // For example, 12345 becomes 12.345 and prints as 12.3K.
            return value.ToString("F1") + "K";
        }
        else if (value >= 1000000 && value < 1000000000)
        {
            value /= 1000000;
            return value.ToString("F1") + "M";
        }
        else if (value >= 1000000000 && value < 1000000000000)
        {
            value /= 1000000000;
            return value.ToString("F1") + "B";
        }
        else
        {
            value /= 1000000000000;
            return value.ToString("F1") + "T";
        }

    }
}
