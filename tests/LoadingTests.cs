/*
 * Checks the loading scene's sign-in and the start sequence. The stub sign-in always answers
 * false, so the button path falls back to the anonymous login. Both loading paths fill the bar and
 * ask Host.sceneLoading for "MainScene", which the base class records in loadedScene. The start
 * path first needs a server time, fetched from a loopback TimeServer.
 */
using System;
using BayatGames.SaveGamePro;
using UnityEngine;
using Xunit;

public class LoadingTests : GameTest
{
    LoadingScene loading;

    public LoadingTests()
    {
        // TipScript is put on the scene so TipScript.mThis can be read by the tip asserts.
        Host.Build<TipScript>();
        loading = Host.Build<LoadingScene>();
    }

    [Fact]
    public void ShowTakesTheAnonymousLoginAndLoadsMainSceneOnceTheServerTimeIsIn()
    {
        using (var server = new TimeServer())
        {
            GameClock.timeServerUrl = server.Url;
            // The time check starts before Show, against a server that answers every request with
            // a Date header.
            GameClock.CheckServerTime();
            loading.Show();
            WaitUntil(() => loadedScene != null);
        }
        Assert.Equal("MainScene", loadedScene);
        Assert.Contains("微信匿名登录成功", log.ToString());
        Assert.True(loading.proDi.activeSelf);
        Assert.Equal("100%", loading.proTF.text);
        Assert.False(TipScript.mThis.tipTF.text == "请检查网络状态");
    }

    [Fact]
    public void WeChatButtonHidesItselfFallsBackToTheAnonymousLoginAndRunsTheBar()
    {
        loading.wxBt.onClick.Invoke();
        Assert.False(loading.wxBt.gameObject.activeSelf);
        Assert.Contains("微信登录失败", log.ToString());
        Assert.Contains("微信匿名登录成功", log.ToString());
        // 25 frames of 0.02 s leave the bar near half full and no scene loaded; after 0.6 s more,
        // 1.1 s in all, MainScene has loaded.
        Step(0.5f);
        Assert.InRange(loading.proImg.fillAmount, 0.4f, 0.6f);
        Assert.Null(loadedScene);
        Step(0.6f);
        Assert.Equal("MainScene", loadedScene);
    }

    [Fact]
    public void StartLoadsEverySaveShowsTheNetworkTipAndRetriesUntilMainScene()
    {
        SaveGame.Save("GuideData.dat", new GuideData { guideIndex = 4 });
        SaveGame.Save("LoadData.dat", new LoadData { userId = "u1" });
        SaveGame.Save("LimitData.dat", new LimitData { getIndex = 2 });
        SaveGame.Save("PlayerInfoData.dat", new PlayerInfoData { withdrawTimes = 1 });
        SaveGame.Save("SettingsData.dat", new SettingsData { Music = false });
        var progress = new DayTaskAchiData();
        progress.achiDic[1] = new Achievement { Progress = 7 };
        SaveGame.Save("DayTaskAchiData.dat", progress);
        SaveGame.Save("RedData.dat", new RedData { redIcon = 500 });
        // The server stops as soon as it starts, leaving a URL whose port has no listener, so the
        // first time checks fail.
        using (var down = new TimeServer())
            GameClock.timeServerUrl = down.Url;

        Host.Build<GameStart>();
        WaitUntil(() => TipScript.mThis.tipTF.text == "请检查网络状态");
        Assert.Null(loadedScene);
        // A new server on the same port lets a later retry get the time and go on to MainScene.
        using (new TimeServer(new Uri(GameClock.timeServerUrl).Port))
            WaitUntil(() => loadedScene == "MainScene");

        // Each value comes from the save files written above, so GameStart loaded every one of
        // them.
        Assert.Equal(4, GuideCtro.guideData.guideIndex);
        Assert.Equal("u1", LoadCtro.loadData.userId);
        Assert.Equal(2, LimitCtro.limitData.getIndex);
        Assert.Equal(1, PlayerInfoCtro.playerInfoData.withdrawTimes);
        Assert.False(SettingsCtro.settingsData.Music);
        Assert.Equal(7, DayTaskAchiCtro.Instance.GetAchiByID(1).Progress);
        Assert.Equal(500, RedWithdrawData.Instance.redData.redIcon);
    }
}
