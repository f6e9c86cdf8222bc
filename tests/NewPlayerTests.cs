/*
 * Xunit tests for the defaults a new save receives on first start, run as host processes on a
 * prefs file. The tests check which keys a first start writes, that a second start changes only
 * ftur, dailybonus and getdaily, and that a save lacking firtInven has its equipment reset once.
 */
using System.Linq;
using Xunit;
using static HostRun;

public class NewPlayerTests
{
    [Fact]
    public void FirstStartSavesTheDefaultsAndShowsTheMenu()
    {
        string prefs = NewPrefs();
        string output = Run(prefs);
        // Every one of the 30 calendar tiles is drawn with its day number.
        for (int day = 1; day <= 30; day++)
            Assert.Contains("/Grid/Day" + day + "/Time: DAY " + day + "\n", output);
        Assert.Contains("FreeGemControl: 20 <sprite=1>\n", output);
        Assert.Contains("MenuControl/Gold: 0\n", output);
        Assert.Contains("MenuControl/Gem: 0\n", output);
        var saved = Prefs(prefs);
        // Each of these keys holds "1" after a first start.
        foreach (string key in new[] { "levelnv", "unlocklevelnormal", "firtInven", "ulskill1", "ulattack1", "skill1", "TheFirst" })
            Assert.Equal("1", saved[key]);
        foreach (string key in new[] { "indexweapon", "indexhelmet", "indexbody" })
            Assert.Equal("100", saved[key]);
        Assert.Equal("0", saved["ftur"]);
        Assert.Equal("0", saved["ulskill2"]);
        Assert.Equal("30", saved["skill1countdown"]);
    }

    [Fact]
    public void LaterStartsSetFturAndKeepTheDefaults()
    {
        string prefs = Played();
        var first = Prefs(prefs);
        Run(prefs);
        var second = Prefs(prefs);
        Assert.Equal("7", second["ftur"]);
        // ftur, dailybonus and getdaily are left out because a second start may change them. Every
        // other key from the first start must keep its value.
        foreach (string key in first.Keys.Where(k => k != "ftur" && k != "dailybonus" && k != "getdaily"))
            Assert.Equal(first[key], second[key]);
    }

    [Fact]
    public void SaveWithoutFirtInvenGetsTheEquipmentOnce()
    {
        // The save is already started but has no firtInven. The run resets all three equipment
        // slots to 100 and sets firtInven to 1.
        string prefs = NewPrefs("TheFirst=1", "indexbody=3", "indexweapon=4");
        Run(prefs);
        var saved = Prefs(prefs);
        Assert.Equal("1", saved["firtInven"]);
        Assert.Equal("100", saved["indexbody"]);
        Assert.Equal("100", saved["indexhelmet"]);
        Assert.Equal("100", saved["indexweapon"]);
        // With firtInven now set, a value added to the file afterwards survives the next start.
        System.IO.File.AppendAllLines(prefs, new[] { "indexbody=5" });
        Run(prefs);
        Assert.Equal("5", Prefs(prefs)["indexbody"]);
    }
}
