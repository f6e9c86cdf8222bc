/*
 * Runs a daily login reward cycle of up to 30 days, kept in PlayerPrefs as a UTC timestamp
 * ("dailybonus"), a day counter ("getdaily") and per-day "CollectDay" flags. checkStart, Active
 * and GetString each repeat the same step that advances the counter on a new day and copies it
 * into indextime. checkStart and Active then put a highlight effect on the current day's grid
 * cell, scroll to it, initialise every item and swap the network-dependent objects. checkStart
 * does this once per run and shows the panel only while today's reward is uncollected. Collect and
 * rewarded act on item[indextime - 1], so one of the three must run first.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class DailyBonusControl : MonoBehaviour
{
    public static DailyBonusControl Instance;
    public ItemDailyBonusControl[] item;
    /// <summary>
    /// Static, so it is shared by all instances and keeps its value across scene loads for the life
    /// of the process; this is what limits checkStart to one run.
    /// </summary>
    public static bool FirstShow;
    /// <summary>
    /// One-based day of the cycle, from 1 to 30 after the wrap below. It is used as the suffix of
    /// the "CollectDay" key and, minus one, as the index into item and the children of Grid.
    /// </summary>
    public int indextime;
    public GameObject EfXoay;
    public GameObject EfXoay1;
    public Transform Grid;
    public ScrollRect scr;
    public GameObject ibj;
    public GameObject objnotnetwork;
    private void Awake()
    {
        Instance = this;
    }
    public void checkStart()
    {
        if (!FirstShow)
        {
            FirstShow = true;
            // A missing or empty stamp starts a new cycle at day 1, stamped with the current time.
            if (!PlayerPrefs.HasKey("dailybonus") || PlayerPrefs.GetString("dailybonus") == string.Empty)
            {
                PlayerPrefs.SetString("dailybonus", DateTime.UtcNow.ToString(CultureInfo.InvariantCulture));
                PlayerPrefs.SetInt("getdaily", 1);
                indextime = 1;
            }
            else
            {
                // Written and parsed in the invariant culture, so a change of the device's language
                // keeps the stored date readable.
                DateTime Times = System.Convert.ToDateTime(PlayerPrefs.GetString("dailybonus"), CultureInfo.InvariantCulture);

                // The counter moves only when the stamp is earlier than now and its day of the
                // month differs. For example, a stamp at 23:50 on the 4th and a check at 00:10 on
                // the 5th moves it once, and a gap of several days still moves it by only one.
                if (DateTime.Compare(Times, DateTime.UtcNow) < 0)
                {
                    if (Times.Day != DateTime.UtcNow.Day)
                    {
                        PlayerPrefs.SetString("dailybonus", DateTime.UtcNow.ToString(CultureInfo.InvariantCulture));
                        PlayerPrefs.SetInt("getdaily", PlayerPrefs.GetInt("getdaily")+1);
                        // After day 30 the counter goes back to 1, and flags 0 to 30 are cleared
                        // so the new cycle starts with nothing collected.
                        if(PlayerPrefs.GetInt("getdaily") >= 31)
                        {
                            PlayerPrefs.SetInt("getdaily", 1);
                            for (int i=0;i<31;i++)
                            {
                                PlayerPrefs.SetInt("CollectDay" + i, 0);
                            }
                        }
                    }
                }
                indextime = PlayerPrefs.GetInt("getdaily");
            }
            // The CollectDay check below decides final visibility: the panel is turned back on
            // whenever today's reward is uncollected, even with no network.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("CollectDay" + indextime) == 0)
            {
                gameObject.SetActive(true);
                // Days 5, 10, 15, 20, 25 and 30 get EfXoay1 and all other days get EfXoay. The
                // unused effect is hidden so that only one of them shows.
                if (indextime% 5 == 0)
                {
                    EfXoay1.SetActive(true);
                    // Reparenting and then zeroing localPosition centres the effect on the cell.
                    // This needs Grid to have at least indextime children.
                    EfXoay1.transform.parent = Grid.GetChild(indextime - 1);

                    EfXoay1.transform.localPosition = Vector3.zero;
                    EfXoay.SetActive(false);
                }
                else
                {
                    EfXoay.SetActive(true);
                    EfXoay.transform.parent = Grid.GetChild(indextime - 1);

                    EfXoay.transform.localPosition = Vector3.zero;
                    EfXoay1.SetActive(false);
                }
                // The current cell's vertical distance from child 1 is divided by the distance
                // from child 1 to child 29, then subtracted from 1. If children sat 100 units
                // apart downward from 0, day 15 gives 1 - 1300/2800, about 0.54.
                scr.normalizedPosition = new Vector2(0, 1 - Mathf.Abs(Grid.GetChild(indextime - 1).localPosition.y - Grid.GetChild(1).localPosition.y) / Mathf.Abs(Grid.GetChild(1).localPosition.y - Grid.GetChild(29).localPosition.y));
                for (int i = 0; i < item.Length; i++)
                {
                    item[i].Init(indextime);
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
            // Only one of objnotnetwork and ibj is active, chosen by reachability at this moment.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                objnotnetwork.SetActive(true);
                ibj.SetActive(false);
            }
            else
            {
                objnotnetwork.SetActive(false);
                ibj.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Does the same work as checkStart, but without the FirstShow guard or the CollectDay check,
    /// so it always shows the panel.
    /// </summary>
    public void Active()
    {
        if (!PlayerPrefs.HasKey("dailybonus") || PlayerPrefs.GetString("dailybonus") == string.Empty)
        {
            PlayerPrefs.SetString("dailybonus", DateTime.UtcNow.ToString(CultureInfo.InvariantCulture));
            PlayerPrefs.SetInt("getdaily", 1);
            indextime = 1;
        }
        else
        {
            DateTime Times = Convert.ToDateTime(PlayerPrefs.GetString("dailybonus"), CultureInfo.InvariantCulture);
            if (DateTime.Compare(Times, DateTime.UtcNow) < 0)
            {
                if (Times.Day != DateTime.UtcNow.Day)
                {
                    PlayerPrefs.SetString("dailybonus", DateTime.UtcNow.ToString(CultureInfo.InvariantCulture));
                    PlayerPrefs.SetInt("getdaily", PlayerPrefs.GetInt("getdaily") + 1);

                    if (PlayerPrefs.GetInt("getdaily") >= 31)
                    {
                        PlayerPrefs.SetInt("getdaily", 1);
                        for (int i = 0; i < 31; i++)
                        {
                            PlayerPrefs.SetInt("CollectDay" + i, 0);
                        }
                    }
                    Debug.Log(3);
                }
            }
            indextime = PlayerPrefs.GetInt("getdaily");
        }
        gameObject.SetActive(true);
        if (indextime % 5 == 0)
        {
            EfXoay1.SetActive(true);
            EfXoay1.transform.parent = Grid.GetChild(indextime - 1);

            EfXoay1.transform.localPosition = Vector3.zero;
            EfXoay.SetActive(false);
        }
        else
        {
            EfXoay.SetActive(true);
            EfXoay.transform.parent = Grid.GetChild(indextime - 1);

            EfXoay.transform.localPosition = Vector3.zero;
            EfXoay1.SetActive(false);
        }
        scr.normalizedPosition = new Vector2(0, 1 - Mathf.Abs(Grid.GetChild(indextime - 1).localPosition.y - Grid.GetChild(1).localPosition.y) / Mathf.Abs(Grid.GetChild(1).localPosition.y - Grid.GetChild(29).localPosition.y));
        for (int i = 0; i < item.Length; i++)
        {
            item[i].Init(indextime);
        }
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            objnotnetwork.SetActive(true);
            ibj.SetActive(false);
        }
        else
        {
            objnotnetwork.SetActive(false);
            ibj.SetActive(true);
        }
    }
    public void Collect()
    {
        // indextime must already be set. At its field default of 0 this would index item[-1].
        item[indextime - 1].CollectedItem();
        AudioControl.Instance.OnButton(0);

    }
    public void rewarded()
    {
        item[indextime - 1].CollectRewarded();
        AudioControl.Instance.OnButton(0);
    }
    public void Close()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Returns the reward label while today's day is uncollected, and otherwise the seconds left
    /// until the next UTC midnight as a plain number string.
    /// </summary>
    public string GetString()
    {
        if (!PlayerPrefs.HasKey("dailybonus") || PlayerPrefs.GetString("dailybonus") == string.Empty)
        {
            PlayerPrefs.SetString("dailybonus", DateTime.UtcNow.ToString(CultureInfo.InvariantCulture));
            PlayerPrefs.SetInt("getdaily", 1);
            indextime = 1;
        }
        else
        {
            DateTime Times = System.Convert.ToDateTime(PlayerPrefs.GetString("dailybonus"), CultureInfo.InvariantCulture);

            if (DateTime.Compare(Times, DateTime.UtcNow) < 0)
            {
                if (Times.Day != DateTime.UtcNow.Day)
                {
                    PlayerPrefs.SetString("dailybonus", DateTime.UtcNow.ToString(CultureInfo.InvariantCulture));
                    PlayerPrefs.SetInt("getdaily", PlayerPrefs.GetInt("getdaily") + 1);

                    if (PlayerPrefs.GetInt("getdaily") >= 31)
                    {
                        PlayerPrefs.SetInt("getdaily", 1);
                        for (int i = 0; i < 31; i++)
                        {
                            PlayerPrefs.SetInt("CollectDay" + i, 0);
                        }
                    }
                }
            }
            indextime = PlayerPrefs.GetInt("getdaily");
        }
        if (PlayerPrefs.GetInt("CollectDay" + indextime) == 0)
        {
            // TypeItem values up to 5 become an inline sprite tag holding that number. Any larger
            // value shows the word "Item".
            if (item[indextime-1].TypeItem <= 5)
            {
                return GetString(item[indextime - 1].count) + " <sprite=" + item[indextime - 1].TypeItem + ">";
            }
            else
            {
                return GetString(item[indextime - 1].count) + " Item";
            }
        }
        else
        {
            // Midnight comes from taking tomorrow's date with the time set to zero. At 18:30 UTC
            // this gives 5.5 hours, which is 19800 seconds.
            DateTime ti = DateTime.UtcNow.AddDays(1);
            ti = new DateTime(ti.Year, ti.Month, ti.Day, 0, 0, 0);
            return ti.Subtract(DateTime.UtcNow).TotalSeconds.ToString();
        }
    }
    /// <summary>
    /// Values under 10000 are cut to a whole number, so 9999.9 gives "9999". Larger values get one
    /// decimal and a suffix: 12345 gives "12.3K" and 2500000 gives "2.5M". F1 formatting uses the
    /// current culture's decimal separator.
    /// </summary>
    private string GetString(float value)
    {
        if (value < 10000)
            return ((int)value).ToString();

        if (value < 1000000)
        {
            value /= 1000;
            return value.ToString("F1") + "K";
        }

        if (value < 1000000000)
        {
            value /= 1000000;
            return value.ToString("F1") + "M";
        }
        if (value < 1000000000000)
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
