/*
 * Xunit tests for the 30-day bonus calendar, run as separate host processes on a prefs file. The
 * file is either new or seeded with getdaily (the current day), dailybonus (the last bonus time)
 * and CollectDayN flags. The tests check the printed tile lines, the reward popup and the
 * DailyBonusButton label. They also check what Collect, the doubled "rewarded" claim, Close and
 * Clickme write back to the prefs.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;
using static HostRun;

public class DailyBonusTests
{
    /// <summary>
    /// Prefix of every printed calendar tile line. Asserting that it is absent means the calendar
    /// was not drawn.
    /// </summary>
    private const string Tiles = "DailyBonusControl/Rewards/Grid/";

    private static string Yesterday()
    {
        // The date is written with the test process's default DateTime formatting and stored as
        // the dailybonus value.
        return "dailybonus=" + DateTime.UtcNow.AddDays(-1);
    }

    [Fact]
    public void FirstStartOpensTheCalendarOnDayOne()
    {
        string output = Run(NewPrefs());
        // The [glow] effect marks the tile of the current day.
        Assert.Contains(Tiles + "Day1/EfXoay: [glow] 1\n", output);
        Assert.Contains(Tiles + "Day1/Count: x1000\n", output);
        Assert.Contains(Tiles + "Day10/Count: Armor 5 + 10k coins + 5 Items\n", output);
        Assert.Contains("DailyBonusButton: 1000 <sprite=0>\n", output);
        Assert.DoesNotContain("CollectItem", output);
    }

    [Fact]
    public void CollectPaysTodaysRewardOnceAndTheButtonCountsDown()
    {
        string prefs = NewPrefs();
        // The second Collect in the same run pays nothing, so gold stays at 1000.
        string output = Run(prefs, "DailyBonusControl.Collect", "DailyBonusControl.Collect");
        Assert.Equal("1000", Prefs(prefs)["gold"]);
        Assert.Equal("1", Prefs(prefs)["CollectDay1"]);
        Assert.Contains("RewardPopup/Reward1/Name: Gold\n", output);
        Assert.Contains("RewardPopup/Reward1/Count: 1000\n", output);
        Assert.Contains(Tiles + "Day1/CollectItem/Mark: [collected] 1\n", output);
        Match left = Regex.Match(output, @"DailyBonusButton: (\d\d:\d\d:\d\d)\n");
        Assert.True(left.Success, output);
        // The time left until the next UTC midnight, measured after the run, is the reference for
        // the countdown.
        TimeSpan toMidnight = DateTime.UtcNow.Date.AddDays(1) - DateTime.UtcNow;
        // The difference may range from 5 seconds below to 65 seconds above. For example, a label
        // of 04:59:00 with 04:59:30 actually left gives 30 seconds, which passes.
        Assert.InRange((toMidnight - TimeSpan.Parse(left.Groups[1].Value)).TotalSeconds, -5, 65);
    }

    [Theory]
    [InlineData("DailyBonusControl.Collect", "10000", "10.0K", "5", "5,2,101,0;", "Reward3/Name: Armor 5")]
    [InlineData("DailyBonusControl.rewarded", "20000", "20.0K", "10", "5,2,101,0;5,2,101,0;", "Reward4/Name: Armor 5")]
    public void GearDayPaysItsGoldPowerUpsAndGear(string claim, string gold, string shown, string attack, string inventory, string gearLine)
    {
        // With getdaily=10 and the last bonus set to now, day 10 stays current and is not
        // advanced. The first row pays 10000 gold, shown as "10.0K", with 5 Attack and one
        // inventory entry. The doubled claim pays 20000, 10 and two entries.
        string prefs = Played("getdaily=10", "dailybonus=" + DateTime.UtcNow);
        string output = Run(prefs, claim);
        Assert.Equal(gold, Prefs(prefs)["gold"]);
        Assert.Equal(attack, Prefs(prefs)["powerupAttack"]);
        Assert.Equal(inventory, Prefs(prefs)["inventory"]);
        Assert.Contains("Reward1/Count: " + shown + "\n", output);
        Assert.Contains("Reward2/Name: Attack\n", output);
        Assert.Contains("Reward2/Count: " + attack + "\n", output);
        Assert.Contains(gearLine + "\n", output);
    }

    [Fact]
    public void OnlyTodaysTileCanBeClaimed()
    {
        string prefs = NewPrefs();
        // Tapping tile 3 while day 1 is current leaves gold at 0 and sets no CollectDay3 flag.
        string output = Run(prefs, "Day3.CollectedItem");
        Assert.Contains("MenuControl/Cv2/Notice/Text: This day's reward can't be claimed.\n", output);
        Assert.Equal("0", Prefs(prefs)["gold"]);
        Assert.False(Prefs(prefs).ContainsKey("CollectDay3"));
    }

    [Fact]
    public void DoubledClaimPaysTwiceAndSharesTheClaimFlag()
    {
        string prefs = NewPrefs();
        // The doubled claim pays 2 × 1000 and sets the same CollectDay1 flag as Collect.
        string output = Run(prefs, "DailyBonusControl.rewarded");
        Assert.Equal("2000", Prefs(prefs)["gold"]);
        Assert.Equal("1", Prefs(prefs)["CollectDay1"]);
        Assert.Contains("analytics: ads_placement placement=x2_daily_bonus\n", output);

        prefs = NewPrefs();
        // Once Collect has set the flag, the doubled claim shows no video and pays nothing, so
        // gold stays at 1000.
        output = Run(prefs, "DailyBonusControl.Collect", "DailyBonusControl.rewarded");
        Assert.Equal("1000", Prefs(prefs)["gold"]);
        Assert.DoesNotContain("ads: rewarded video shown", output);
        Assert.Contains("MenuControl/Cv2/Notice/Text: This day's reward can't be claimed.\n", output);
    }

    [Fact]
    public void NextDayMovesOnAndMarksTheMissedDay()
    {
        // TheFirst=1 makes this a save after its first start. A last bonus from yesterday moves
        // getdaily from 1 to 2.
        string prefs = NewPrefs("TheFirst=1", "getdaily=1", Yesterday());
        string output = Run(prefs);
        Assert.Equal("2", Prefs(prefs)["getdaily"]);
        Assert.Contains(Tiles + "Day2/EfXoay: [glow] 1\n", output);
        Assert.Contains(Tiles + "Day1/CollectItem/Mark: [missed] 1\n", output);
        // On day 2 the button shows "20 <sprite=1>", not the "1000 <sprite=0>" it shows on day 1.
        Assert.Contains("DailyBonusButton: 20 <sprite=1>\n", output);
    }

    [Fact]
    public void DayThirtyRestartsAtDayOneWithTheFlagsCleared()
    {
        // Moving on from day 30 wraps to day 1, and the CollectDay flags are written back as "0"
        // rather than removed.
        string prefs = NewPrefs("TheFirst=1", "getdaily=30", "CollectDay1=1", "CollectDay30=1", Yesterday());
        string output = Run(prefs);
        Assert.Equal("1", Prefs(prefs)["getdaily"]);
        Assert.Equal("0", Prefs(prefs)["CollectDay1"]);
        Assert.Equal("0", Prefs(prefs)["CollectDay30"]);
        Assert.Contains(Tiles + "Day1/EfXoay: [glow] 1\n", output);
    }

    [Fact]
    public void OfflineShowsTheNoNetworkPanel()
    {
        // Offline, only the NoNetwork panel is printed and none of the tiles.
        string output = Run(NewPrefs(), "--offline");
        Assert.Contains("DailyBonusControl/NoNetwork: No network connection.\n", output);
        Assert.DoesNotContain(Tiles, output);
    }

    [Fact]
    public void ButtonTapOpensTheCalendarAgainAfterClose()
    {
        string prefs = NewPrefs();
        // After Close, the calendar is gone. A DailyBonusButton.Clickme in the same run draws it
        // again.
        Assert.DoesNotContain(Tiles, Run(prefs, "DailyBonusControl.Close"));
        Assert.Contains(Tiles + "Day1/EfXoay: [glow] 1\n", Run(prefs, "DailyBonusControl.Close", "DailyBonusButton.Clickme"));
    }
}
