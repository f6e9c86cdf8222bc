/*
 * Xunit tests for the free-gem button, each run as a new host process. WatchVideo pays 20 gems and
 * stores the end of a 15-minute cooldown under timeRewardedGem. The label then counts down until
 * the gems can be taken again. The tests also cover taps made during the cooldown, a locale change
 * between runs and a cooldown that has already passed.
 */
using System;
using Xunit;
using static HostRun;

public class FreeGemTests
{
    [Fact]
    public void WatchVideoPaysTwentyGemsAndStartsTheCooldown()
    {
        string prefs = NewPrefs();
        string output = Run(prefs, "FreeGemControl.WatchVideo");
        Assert.Equal("20", Prefs(prefs)["gem"]);
        Assert.Contains("MenuControl/Gem: 20\n", output);
        Assert.Contains("RewardPopup/Reward1/Name: Gems\n", output);
        Assert.Contains("RewardPopup/Reward1/Count: 20\n", output);
        Assert.Contains("analytics: ads_placement placement=free_gem_menu\n", output);
        // The countdown label puts a space after each colon.
        Assert.Contains("FreeGemControl: 00: 14: 59\n", output);
        // The cooldown end is stored relative to UTC and must lie 14 to 15 minutes ahead.
        TimeSpan ahead = Convert.ToDateTime(Prefs(prefs)["timeRewardedGem"]) - DateTime.UtcNow;
        Assert.InRange(ahead.TotalMinutes, 14, 15);
        // 16 is the length of "notification at ", and the next 19 characters are the scheduled
        // time. That time is compared with the local DateTime.Now.
        string at = output.Substring(output.IndexOf("notification at ") + 16, 19);
        Assert.InRange((Convert.ToDateTime(at) - DateTime.Now).TotalMinutes, 14, 15);
    }

    [Theory]
    [InlineData("wait:5", "FreeGemControl: 00: 14: 54")]
    [InlineData("wait:900", "FreeGemControl: 20 <sprite=1>")]
    public void CountdownTicksEverySecondUntilTheGemsAreBack(string wait, string label)
    {
        // Waiting 5 seconds takes the label from 14:59 to 14:54. Waiting 900 seconds, a full 15
        // minutes, shows the 20 gems again.
        Assert.Contains(label + "\n", Run(NewPrefs(), "FreeGemControl.WatchVideo", wait));
    }

    [Fact]
    public void TapsDuringTheCooldownShowNotiGemOrTheShop()
    {
        string prefs = NewPrefs();
        string tap = "FreeGemControl.WatchVideo";
        // Of six taps only the first shows a video. Later taps produce two notiGem clones and the
        // shop notice, and the gem count stays at 20.
        string output = Run(prefs, tap, tap, tap, tap, tap, tap);
        Assert.Equal(1, Count(output, "ads: rewarded video shown"));
        Assert.Equal(2, Count(output, "engine: notiGem(Clone) under Cv2"));
        Assert.Contains("MenuControl/Cv2/GetToShop/Text: Get more gems in the shop!\n", output);
        Assert.Equal("20", Prefs(prefs)["gem"]);
    }

    [Fact]
    public void CooldownSurvivesAChangeOfTheDevicesLanguage()
    {
        string prefs = NewPrefs();
        // The cooldown is written under German settings and read under US English, where the
        // countdown must still be running.
        RunIn("de_DE.UTF-8", prefs, "FreeGemControl.WatchVideo");
        Assert.Contains("FreeGemControl: 00: 14: 5", RunIn("en_US.UTF-8", prefs));
    }

    [Fact]
    public void PastCooldownPaysAgain()
    {
        // A cooldown that ended a minute ago lets the next tap pay a further 20, for 40 in all.
        string prefs = NewPrefs("TheFirst=1", "gem=20", "timeRewardedGem=" + DateTime.UtcNow.AddMinutes(-1));
        Assert.Contains("FreeGemControl: 20 <sprite=1>\n", Run(prefs));
        Run(prefs, "FreeGemControl.WatchVideo");
        Assert.Equal("40", Prefs(prefs)["gem"]);
    }
}
