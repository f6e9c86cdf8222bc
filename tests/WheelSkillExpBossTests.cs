/*
 * Xunit tests, run as host processes, for the wheel, the skill mark and info panel, the experience
 * bar and the third boss skill. Most tests prepare a played save with extra keys, send one call
 * and check the printed lines or the saved prefs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static HostRun;

public class WheelSkillExpBossTests
{
    [Fact]
    public void WheelSlotsShowTheirRewardAndASpinGrantsOne()
    {
        string prefs = Played();
        string output = Run(prefs, "SpinControl.Spin");
        // Slot 0 offers +10 gems, and slot 5 is auto play.
        Assert.Contains("SpinControl/Slot0: +10\n", output);
        Assert.Contains("SpinControl/Slot0: [gem] 1\n", output);
        Assert.Contains("SpinControl/Slot5: [auto play] 1\n", output);
        // Maps each reward name to its prefs key and amount. The spin's result is read from the
        // output and looked up here, so any of the six rewards passes.
        var grants = new Dictionary<string, (string key, string count)>
        {
            ["Gems"] = ("gem", "10"), ["Stamina"] = ("stamina", "5"), ["Attack"] = ("powerupAttack", "1"),
            ["Defense"] = ("powerupDefense", "1"), ["Health"] = ("powerupHealths", "1"), ["Auto play"] = ("autoplay", "2"),
        };
        // The name printed for the first reward selects the entry whose key and count must then be
        // saved.
        var granted = grants[Regex.Match(output, @"Reward1/Name: (.*)\n").Groups[1].Value];
        Assert.Equal(granted.count, Prefs(prefs)[granted.key]);
        Assert.Contains("Reward1/Count: " + granted.count + "\n", output);
    }

    [Theory]
    [InlineData("skillpoint=1", true)]
    [InlineData("skillpoint=0", false)]
    [InlineData("skillpoint=1 ulattack1=0 ulskill1=0 ulPassiveskill5=0", false)]
    [InlineData("skillpoint=1 attack1=20 skill1=20 Passiveskill5=20", false)]
    public void SkillMarkShowsWhenASkillCanBeUpgraded(string prefs, bool shown)
    {
        // The rows show the mark appears only with a skill point to spend. Setting ulattack1,
        // ulskill1 and ulPassiveskill5 to 0 hides it, and so does raising those skills to level
        // 20.
        Assert.Equal(shown, Run(Played(prefs.Split(' '))).Contains("SkillButton/Mark: [skill mark] 1\n"));
    }

    [Fact]
    public void CheckMeHidesTheSkillMark()
    {
        Assert.DoesNotContain("SkillButton/Mark", Run(Played("skillpoint=1"), "SkillButton.CheckMe"));
    }

    [Theory]
    [InlineData("skill1=3", "skill1", "Lv.3", 3, "15.3K", "Require 1 skill point.")]
    [InlineData("skill1=20", "skill1", "Lv.20", 20, "Max", "")]
    [InlineData("skill2=1", "skill2", "Lv.1", 1, "Locked", "Unlocks at player level 10.")]
    public void ChosenSkillFillsThePanel(string level, string entry, string shownLevel, int pips, string cost, string require)
    {
        string output = Run(Played(level), entry + ".Clickme");
        Assert.Contains("InfoSkillControl/Name: " + entry + "\n", output);
        Assert.Contains("InfoSkillControl/Level: " + shownLevel + "\n", output);
        // The number of lit pips equals the skill's level.
        Assert.Equal(pips, output.Split('\n').Count(l => l.EndsWith("/Lit: [lit pip] 1")));
        Assert.Contains("InfoSkillControl/Upgrade/Cost: " + cost + "\n", output);
        Assert.Contains("InfoSkillControl/Require: " + require + "\n", output);
        // The upgrade button is disabled exactly when the cost reads Locked.
        Assert.Equal(cost == "Locked", output.Contains("InfoSkillControl/Upgrade: (disabled)\n"));
    }

    [Theory]
    [InlineData("0.25,2500,10000", "EXP: 2500/10.0K", "0.25")]
    [InlineData("1,9999.9,2500000", "EXP: 9999/2.5M", "1")]
    public void ExpBarShowsTheShortenedNumbersAndItsFill(string args, string label, string fill)
    {
        string output = Run(Played(), "ExpPlayerControl.change:" + args);
        Assert.Contains("ExpPlayerControl/Text: " + label + "\n", output);
        Assert.Contains("ExpPlayerControl/Bar: [exp bar] " + fill + "\n", output);
    }

    [Theory]
    [InlineData("Player", "850")]
    [InlineData("Enemy", "1000")]
    public void BossSkillThreeHitsOnlyThePlayer(string collider, string health)
    {
        // A hit on the Player takes health from 1000 to 850, a loss of 150, while an Enemy
        // collider leaves it at 1000.
        Assert.Contains("InitUIPlayerControl/Health: " + health + "\n", Run(Played(), "Skill3BossControl.OnTriggerEnter:" + collider));
    }
}
