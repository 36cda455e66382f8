/*
 * Runs the built program as a child process, feeds it commands on standard input, and checks the
 * Android calls and screens it prints. One test instead builds the scene in this process and
 * checks PlayerPrefs directly.
 */
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests
{
    /// <summary>
    /// Sends all commands at once and then closes input, so the program's ReadLine gives null, its
    /// loop ends and ReadToEnd can return.
    /// </summary>
    static string[] Play(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", typeof(Scene).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
        using var program = Process.Start(start);
        program.StandardInput.Write(string.Join("\n", commands) + "\n");
        program.StandardInput.Close();
        return program.StandardOutput.ReadToEnd().Split('\n');
    }

    /// <summary>
    /// Screen lines begin with "Money=" because the Money text is the canvas's first child. Index 0
    /// is the starting screen, and index k follows the k-th command that succeeded.
    /// </summary>
    static string[] Screens(string[] lines) => lines.Where(l => l.StartsWith("Money=")).ToArray();

    [Fact]
    public void VideoPaysThroughTheActivitysAnswer()
    {
        var lines = Play("click AddMoney", "hide AddMoney", "show AddMoney", "click AddMoney");
        Assert.Equal(2, lines.Count(l => l == "Android: ShowVideo(coinvideo)"));
        Assert.StartsWith("Money=400 ", Screens(lines)[4]);
    }

    [Fact]
    public void MissionsFinishAtTheirOwnTargets()
    {
        // Every command here succeeds, so screens[1] to screens[6] follow the six commands in
        // order.
        var screens = Screens(Play("click Mission", "walk Target0", "walk Target5", "walk Target1", "wait 10", "click CloseMissionDone"));
        Assert.Contains("MissionText=乘上一辆车", screens[1]);
        Assert.Contains("Money=200 | AddMoney | Mission | MissionPanel | MissionText=打开小地图 | CloseMissionPanel | MissionDone", screens[2]);
        // Equal screens show that walking to Target5 changed nothing visible after the Target0
        // step.
        Assert.Equal(screens[2], screens[3]);
        Assert.Contains("Money=600 | AddMoney | Mission | MissionPanel | MissionText=点击右上角切换武器", screens[5]);
        Assert.DoesNotContain("MissionDone", screens[6]);
    }

    [Fact]
    public void MoneyInTheWorldPaysOnce()
    {
        var lines = Play("walk Cash1", "walk Cash1", "walk Cash2");
        // Do rejects a walk when no object has the name, so the rejected second walk prints no
        // screen and screens[2] follows "walk Cash2".
        Assert.Contains("Cannot do: walk Cash1", lines);
        Assert.StartsWith("Money=200 ", Screens(lines)[2]);
    }

    [Fact]
    public void InitErasesPlayerPrefsAtTheFirstFrame()
    {
        // Runs in-process, where PlayerPrefs is the stub's static dictionary, so the value set
        // here is seen by the scene.
        PlayerPrefs.SetInt("GiftTime", 5);
        Scene.Build().SetActive(true);
        PlayerLoop.Run(0.1f);
        Assert.False(PlayerPrefs.HasKey("GiftTime"));
    }

    [Fact]
    public void PhoneShowsAnAdAndHidesTheMission()
    {
        var lines = Play("click Mission", "show Phone", "click ClosePhone");
        Assert.Equal(new[] { "Android: ShowInterstitial(2)", "Android: ShowInterstitial(3)" }, lines.Where(l => l.StartsWith("Android:")));
        Assert.Contains("| Mission | GiftPanel | Gift=领取 | GetGift | Phone", Screens(lines)[2]);
        Assert.DoesNotContain("Phone", Screens(lines)[3]);
    }

    [Fact]
    public void MoreGamesServiceAndPrivacyCallTheActivity()
    {
        var lines = Play("click MoreGame", "click KeFu", "click YinSi");
        Assert.Equal(new[] { "Android: MoreGame()", "Android: KeFu()", "Android: YinSi()" }, lines.Where(l => l.StartsWith("Android:")));
    }

    [Fact]
    public void GiftPaysEveryStageOnceAndThenStaysHidden()
    {
        var lines = Play("click GetGift", "click GetGift", "wait 180", "click GetGift", "wait 300", "click GetGift",
            "wait 600", "click GetGift", "wait 900", "click GetGift", "show GiftPanel");
        var screens = Screens(lines);
        Assert.Contains("Android: ShowInterstitial(3)", lines);
        // A click is rejected while GetGift is inactive. With one rejection among eleven commands,
        // screens[10] follows "show GiftPanel" and must match screens[9], so the panel does not
        // reappear.
        Assert.Contains("Cannot do: click GetGift", lines);
        Assert.StartsWith("Money=25 | AddMoney | Mission | GiftPanel | Gift=3:00 | GiftMessage", screens[1]);
        Assert.Contains("Gift=领取 | GetGift", screens[2]);
        Assert.StartsWith("Money=675 | AddMoney | Mission | GiftMessage", screens[9]);
        Assert.Equal(screens[9], screens[10]);
    }
}
