using UnityEngine;
using Xunit;

public class LoadingTests : GameTest
{
    LoadingScene loading;

    public LoadingTests()
    {
        Host.Build<TipScript>();
        loading = Host.Build<LoadingScene>();
    }

    [Fact]
    public void ShowTakesTheAnonymousLoginAndLoadsMainSceneOnceTheServerTimeIsIn()
    {
        using (var server = new TimeServer())
        {
            GameClock.timeServerUrl = server.Url;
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
        Step(0.5f);
        Assert.InRange(loading.proImg.fillAmount, 0.4f, 0.6f);
        Assert.Null(loadedScene);
        Step(0.6f);
        Assert.Equal("MainScene", loadedScene);
    }
}
