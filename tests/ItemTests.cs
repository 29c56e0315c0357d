/*
 * Builds item views on the test host and checks what they show: LightItem by type and lit state,
 * its blink timing, and TalkBox and TipBox text, position and visibility.
 */
using UnityEngine;
using Xunit;

public class ItemTests : GameTest
{
    [Fact]
    public void LightItemShowsRedForTypeZeroAndTheAmountOtherwise()
    {
        var light = Host.Build<LightItem>();
        light.Init(0, false);
        Assert.True(light.red.activeSelf);
        Assert.False(light.wx.activeSelf);
        Assert.False(light.bigImg.activeSelf);
        Assert.False(light.lightImg.activeSelf);

        // Type 3 takes the config with Id 4, and since it is not type zero the amount text
        // replaces the red marker.
        light.Init(3, true);
        Assert.Equal(4, light.config.Id);
        Assert.False(light.red.activeSelf);
        Assert.True(light.wx.activeSelf);
        Assert.Equal("1元", light.monTF.text);
        Assert.True(light.bigImg.activeSelf);
        Assert.True(light.lightImg.activeSelf);
    }

    [Fact]
    public void LightItemBlinksEndsLitAndCallsBackAfterOnePointTwoSeconds()
    {
        var light = Host.Build<LightItem>();
        light.Init(1, true);
        int calls = 0;
        light.BlLight(() => calls++);
        Assert.False(light.lightImg.activeSelf);
        // Step runs frames of 0.02 s, so 0.3 s is 15 frames; after 1.1 s in all there is no
        // callback yet, after 1.3 s there is one with the light left on, so the callback falls
        // between those times.
        Step(0.3f);
        Assert.True(light.lightImg.activeSelf);
        Step(0.8f);
        Assert.Equal(0, calls);
        Step(0.2f);
        Assert.Equal(1, calls);
        Assert.True(light.lightImg.activeSelf);
    }

    [Fact]
    public void TalkBoxAndTipBoxShowTheirTextWhereTheyAreTold()
    {
        var talk = Host.Build<TalkBox>();
        talk.ChangeText("你好");
        talk.ChangePos(true);
        Assert.Equal(Screen.height / 2, talk.t.anchoredPosition.y);
        talk.ChangePos(false);
        // With false the box sits at y 234 instead of half the screen height.
        Assert.Equal(234, talk.t.anchoredPosition.y);
        talk.HideBox();
        Assert.False(talk.gameObject.activeSelf);
        talk.ShowBox();
        Assert.True(talk.gameObject.activeSelf);
        Assert.Equal("你好", talk.desTF.text);

        var tip = Host.Build<TipBox>();
        tip.ChangeText("提示", new Vector2(10, 20));
        tip.HideBox();
        Assert.False(tip.gameObject.activeSelf);
        Assert.Equal("提示", tip.desTF.text);
        Assert.Equal(20, tip.transform.GetRectTransform().anchoredPosition.y);
    }
}
