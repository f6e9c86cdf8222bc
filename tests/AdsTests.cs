/*
 * Xunit tests for full-screen ads, rewarded video and the ad network's pause handling. Each test
 * starts the host in its own process through HostRun, using a prefs file from Played or NewPrefs.
 * Scripted calls such as "AdsControl.ShowAdUnit:0" go in as arguments, and the tests count the
 * "ads:" and "analytics:" lines the host prints. Options such as "--offline", "--no-fill",
 * "wait:3" or "--state" come before those calls.
 */
using System.Linq;
using Xunit;
using static HostRun;

public class AdsTests
{
    /// <summary>
    /// The same three full-screen requests, with arguments 0, 1 and 2. Each test appends them after
    /// its options, so they run in this order after any wait.
    /// </summary>
    private static readonly string[] threeCalls = { "AdsControl.ShowAdUnit:0", "AdsControl.ShowAdUnit:1", "AdsControl.ShowAdUnit:2" };

    /// <summary>
    /// Counts lines that begin with "analytics: " plus start, where HostRun.Count needs an exact
    /// whole-line match. Events followed by further fields, such as a placement, are still counted.
    /// </summary>
    private static int Logged(string output, string start)
    {
        return output.Split('\n').Count(l => l.StartsWith("analytics: " + start));
    }

    [Fact]
    public void FullScreenAdShowsOnEverySecondEligibleCall()
    {
        // The "wait:3" argument runs before the three calls. Only two of the three calls show an
        // ad, and those two are logged with the placements end_game and pause_to_menu.
        string output = Run(Played("unlocklevelnormal=5"), new[] { "wait:3" }.Concat(threeCalls).ToArray());
        Assert.Equal(2, Count(output, "ads: full-screen ad shown"));
        Assert.Equal(2, Count(output, "analytics: show_full_ads_show"));
        Assert.Contains("placement=end_game\n", output);
        Assert.Contains("placement=pause_to_menu\n", output);
        Assert.DoesNotContain("slm_to_menu", output);
    }

    [Theory]
    [InlineData("unlocklevelnormal=5", "", "show_full_ads_notready", 2)]
    [InlineData("unlocklevelnormal=5 removeads=1", "wait:3", "show_full_ads_removeads", 2)]
    [InlineData("unlocklevelnormal=5", "--offline wait:3", "show_full_ads_notnetwork", 2)]
    [InlineData("unlocklevelnormal=1", "wait:3", "show_full_ads", 0)]
    public void CallsThatShowNoAdAreLoggedOnTheirTurns(string prefs, string options, string logged, int times)
    {
        // RemoveEmptyEntries turns the empty options of the first row into no argument at all
        // rather than one empty argument. The prefs string splits into separate key=value lines.
        string output = Run(Played(prefs.Split(' ')), options.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Concat(threeCalls).ToArray());
        Assert.Equal(0, Count(output, "ads: full-screen ad shown"));
        // Logged matches by prefix, so the last row's "show_full_ads" would also catch
        // show_full_ads_notready and the others. A count of 0 there means that with
        // unlocklevelnormal=1 no show_full_ads event of any kind is logged.
        Assert.Equal(times, Logged(output, logged));
    }

    [Fact]
    public void RewardedVideoPaysOnceAndTheFirstRequestSetsTheUserProperty()
    {
        // The user property asserted below carries 4, the same value as the levelnv set here.
        string prefs = Played("levelnv=4");
        string output = Run(prefs, "FreeGemControl.WatchVideo");
        Assert.Equal(1, Count(output, "ads: rewarded video shown"));
        Assert.Equal("20", Prefs(prefs)["gem"]);
        Assert.Equal(1, Count(output, "analytics: user property FireTimeShowAds=4"));
        Assert.Equal(1, Count(output, "analytics: show_video_ads_total"));
        // The second run uses the same prefs file. The rewarded video still pays out, but no user
        // property line is expected this time.
        output = Run(prefs, "DailyBonusControl.rewarded");
        Assert.Equal(1, Count(output, "ads: rewarded video shown"));
        Assert.Equal(0, Logged(output, "user property"));
        Assert.Equal(1, Count(output, "analytics: show_video_ads_total"));
    }

    [Theory]
    [InlineData("--offline", "menu", "MenuControl/Cv2/Notice/Text: No network connection.", "show_video_ads_notnetwork")]
    [InlineData("--no-fill", "menu", "MenuControl/Cv2/Notice/Text: No video is ready yet, try again later.", "show_video_ads_notready")]
    [InlineData("--offline", "playing", "InitUIPlayerControl/Notice/Text: No network connection.", "show_video_ads_notnetwork")]
    [InlineData("--no-fill", "gameover", "InitUIPlayerControl/Notice/Text: No video is ready yet, try again later.", "show_video_ads_notready")]
    public void NoVideoShowsTheNoticeOfTheGameState(string option, string state, string notice, string logged)
    {
        // The state is passed as two arguments, "--state" and its name. The notice goes to
        // MenuControl/Cv2 in the menu state and to InitUIPlayerControl in the playing and gameover
        // states.
        string output = Run(Played(), option, "--state", state, "FreeGemControl.WatchVideo");
        Assert.Contains(notice + "\n", output);
        Assert.Equal(1, Logged(output, logged));
        Assert.Equal(0, Count(output, "ads: rewarded video shown"));
        // Gems stay at 0 because no video was shown.
        Assert.Contains("MenuControl/Gem: 0\n", output);
    }

    [Fact]
    public void PauseReachesTheAdNetwork()
    {
        // An argument after the colon is passed to the method, here the value true.
        Assert.Contains("ads: application paused\n", Run(Played(), "AdsControl.OnApplicationPause:true"));
    }
}
