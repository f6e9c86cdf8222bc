/*
 * Xunit tests for the VIP tiles, covering the purchase offer, the store's answer, and daily gem
 * collection for the current VIP. Unlike the other tests, the last test calls Program.Main inside
 * the test process after AppStore.PayForTest. This lets it read PlayerPrefs directly as well as
 * the prefs file.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static HostRun;

public class VipTests
{
    [Fact]
    public void TilesOfferThePurchaseAndTheStoreAnswersUnpaid()
    {
        string prefs = NewPrefs();
        string output = Run(prefs, "VipTile1.Clickme");
        // The "\\n" expects a literal backslash and n in the printed label, not a line break.
        Assert.Contains("VipUIControl/VipTile1: <size=25>Purchase</size>\\n4.99$ <size=20>/month</size>\n", output);
        Assert.Contains("VipUIControl/VipTile2: <size=25>Purchase</size>\\n9.99$ <size=20>/month</size>\n", output);
        // Clicking tile 1 asks for vippack11, which the store reports as unpaid, so no currentvip
        // is saved.
        Assert.Contains("store: vippack11 unpaid\n", output);
        Assert.False(Prefs(prefs).ContainsKey("currentvip"));
        Assert.DoesNotContain("VipMark", output);
    }

    [Fact]
    public void CurrentVipCollectsItsDailyGemsOnce()
    {
        string prefs = NewPrefs("TheFirst=1", "currentvip=2");
        string output = Run(prefs);
        Assert.Contains("VipUIControl/VipTile2: <size=25>Collect</size>\\n100<sprite=1>\n", output);
        Assert.Contains("VipUIControl/VipTile2/VipMark: [vip mark] 1\n", output);
        // Two clicks in the same run pay 100 gems once and turn the tile label to Collected.
        output = Run(prefs, "VipTile2.Clickme", "VipTile2.Clickme");
        Assert.Equal("100", Prefs(prefs)["gem"]);
        Assert.Contains("RewardPopup/Reward1/Count: 100\n", output);
        Assert.Contains("VipUIControl/VipTile2: Collected\n", output);
        Assert.True(Prefs(prefs).ContainsKey("getvipdaily"));
    }

    [Theory]
    [InlineData(0, "100")]
    [InlineData(-1, "200")]
    public void DailyGemsCanBeTakenOnceADay(int lastClaim, string gem)
    {
        // The last claim is written from local time. With 0 it is today, so no gems are added and
        // gem stays 100. With -1 it is yesterday, so 100 more are paid, giving 200.
        string prefs = NewPrefs("TheFirst=1", "currentvip=2", "gem=100", "getvipdaily=" + DateTime.Now.AddDays(lastClaim));
        Run(prefs, "VipTile2.Clickme");
        Assert.Equal(gem, Prefs(prefs)["gem"]);
    }

    [Fact]
    public void PaidVipPackMakesItTheCurrentVip()
    {
        string prefs = NewPrefs("TheFirst=1");
        // Marks vippack21 as paid, so the click on tile 2 completes the purchase.
        AppStore.PayForTest("vippack21");
        Assert.Equal(0, Program.Main(new[] { "--prefs", prefs, "VipTile2.Clickme" }));
        // Because Main runs in this process, PlayerPrefs shows currentvip 2, and the same value is
        // written to the prefs file.
        Assert.Equal(2, PlayerPrefs.GetInt("currentvip"));
        Assert.Contains("currentvip=2", File.ReadAllText(prefs));
    }
}
