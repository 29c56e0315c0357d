/*
 * Drives pages through UIManager and EventSystem and reads back what they show. It covers the task
 * and achievement page with its tabs and red points, the limit event page over three days, the
 * player info toggles and buttons, and the withdrawal record list. Shown flattens a list into one
 * line per active item.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using BayatGames.SaveGamePro;
using UnityEngine;
using Xunit;

public class PageTests : GameTest
{
    /// <summary>
    /// Each line is the item's description, its progress text and " done" when the done image is
    /// on, in child order; inactive children are left out.
    /// </summary>
    static string[] Shown(Transform list)
    {
        return list.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.GetComponent<DayTaskAchiItem>())
            .Select(i => i.desTF.text + " " + i.proTF.text + (i.doneImg.activeSelf ? " done" : "")).ToArray();
    }

    [Fact]
    public void TaskScreenListsTasksSwitchesTabsAndSetsRedPoints()
    {
        DayTaskAchiCtro.Instance.GetDayTaskByID(2).Progress = 3;
        UIManager.Instance.Show<DayTaskAchiPage>();
        Step(0.02f);
        var page = UIManager.Instance.GetBase<DayTaskAchiPage>();
        // Task 2 at 3 of 3 shows as done and lights the task tab's red point, while the
        // achievement tab's point stays off.
        Assert.Equal(new[] { "观看3次视频 3/3 done", "登录游戏 0/1", "抽奖5次 0/5" }, Shown(page.dayTaskListTran));
        Assert.True(page.dayTaskRedPoint.activeSelf);
        Assert.False(page.achiRedPoint.activeSelf);

        page.achiBtn.onClick.Invoke();
        Assert.True(page.achiParent.activeSelf);
        Assert.False(page.dayTaskParent.activeSelf);

        // Progress sent while the page is open moves its red point; once closed it no longer listens.
        DayTaskAchiCtro.Instance.GetAchiByID(4).Progress = 1;
        EventSystem.Send(EventEnum.EVENT_ACHI_PROGRESS_CHANGED);
        Assert.True(page.achiRedPoint.activeSelf);
        page.closeBtn.onClick.Invoke();
        Assert.True(MainRedPointManager.Instance.dayTaskAndAchiRed.activeSelf);
        DayTaskAchiCtro.Instance.GetAchiByID(4).Progress = 0;
        EventSystem.Send(EventEnum.EVENT_ACHI_PROGRESS_CHANGED);
        Assert.True(page.achiRedPoint.activeSelf);
    }

    [Fact]
    public void AchievementsShowDoneStepsAndTheFirstOpenStepOfEachType()
    {
        DayTaskAchiCtro.Instance.GetAchiByID(1).Progress = 1;
        DayTaskAchiCtro.Instance.GetAchiByID(2).Progress = 1;
        UIManager.Instance.Show<DayTaskAchiPage>();
        var page = UIManager.Instance.GetBase<DayTaskAchiPage>();
        // With steps 1 and 2 at progress 1, the list holds step 1 as done, the next login step at
        // 1/3 and the first withdrawal step; later login steps stay hidden.
        Assert.Equal(new[] { "累计登录1天 1/1 done", "累计登录3天 1/3", "累计提现1次 0/1" }, Shown(page.achiListTran));

        DayTaskAchiCtro.Instance.GetAchiByID(2).Progress = 3;
        // Once step 2 reaches 3, the sync event rebuilds the list and the next login step, at 0/7,
        // appears after it.
        EventSystem.Send(EventEnum.EVENT_PAGE_SYNC_REFRESH);
        Assert.Equal(new[] { "累计登录1天 1/1 done", "累计登录3天 3/3 done", "累计登录7天 0/7", "累计提现1次 0/1" }, Shown(page.achiListTran));
    }

    [Fact]
    public void LimitEventAppliesThenClaimsOnLaterDaysUntilItIsOver()
    {
        var icon = Host.Build<LimitIcon>();
        var red = new GameObject("red");
        red.transform.parent = icon.transform;
        Step(0.02f);
        // The red child is switched on after one frame, before the page is opened.
        Assert.True(red.activeSelf);
        icon.iconBt.onClick.Invoke();
        var page = UIManager.Instance.GetBase<LimitPage>();
        Assert.Equal("报名后第二天可领0.3元", page.tipTF.text);
        // Before any claim 1.8 is unclaimed; after the three days it is 1.
        Assert.Equal(1.8f, LimitCtro.Instance.GetNoGetNum(), 3);

        for (int day = 1; day <= 3; day++)
        {
            page.zhiBt.onClick.Invoke();
            Assert.False(page.zhiBt.interactable);
            Assert.False(LimitPage.GetRed());
            // Moving baoTimes one day back lets the reshown page take the claim.
            LimitCtro.limitData.baoTimes = GameClock.GetGameTime.AddDays(-1);
            page.Show();
            page.getBt.onClick.Invoke();
        }
        // Claims go through a rewarded ad, which the log records.
        Assert.Contains("ShowRwAd xshd_video", log.ToString());
        var saved = SaveGame.Load<LimitData>("LimitData.dat");
        Assert.True(saved.isOver);
        // Three claims end the event and are saved with getIndex 3.
        Assert.Equal(3, saved.getIndex);
        Assert.Equal("活动已结束", page.tipTF.text);
        Assert.Equal(1f, LimitCtro.Instance.GetNoGetNum(), 3);
    }

    [Fact]
    public void PlayerInfoTogglesSaveTheSettingsAndItsButtonsOpenPages()
    {
        RedWithdrawData.Instance.redData.redIcon = 12345;
        UIManager.Instance.Show<PlayerInfoPage>();
        var page = UIManager.Instance.GetBase<PlayerInfoPage>();
        // 12345 shows as "1.23": the amount is read in ten-thousandths and shown to two decimals.
        Assert.Equal("1.23", page.moneyNumTF.text);

        page.musicTog.isOn = false;
        Assert.Equal(0, AudioController.GetCategory("music").Volume);
        page.soundEffectTog.isOn = false;
        page.shakeTog.isOn = false;
        // Each toggle saves at once: the file read back has all three settings off, and the music
        // volume is already 0.
        var saved = SaveGame.Load<SettingsData>("SettingsData.dat");
        Assert.False(saved.Music || saved.SoundEffect || saved.Shake);

        // With sound effects off, the buttons make no click.
        int clicks = Regex.Matches(log.ToString(), "Play click").Count;
        // The click count is taken before these buttons are pressed, so the final compare covers
        // only their clicks.
        page.tiBt.onClick.Invoke();
        Assert.True(UIManager.Instance.GetBase<WithdrawUI>().gameObject.activeSelf);
        page.quitGameBtn.onClick.Invoke();
        Assert.Equal("确定要退出游戏吗?", UIManager.Instance.GetBase<TipsPopUp>().tipTF.text);
        page.closeBtn.onClick.Invoke();
        Assert.False(page.gameObject.activeSelf);
        Assert.Equal(clicks, Regex.Matches(log.ToString(), "Play click").Count);
    }

    [Fact]
    public void WithdrawRecordPageListsEachRecord()
    {
        PlayerInfoCtro.Instance.SaveRecord(5, WithdrawState.Success, "测试提现");
        PlayerInfoCtro.Instance.SaveRecord(0.3f, WithdrawState.Fail, "测试提现");
        UIManager.Instance.Show<WithdrawRecordPage>();
        var page = UIManager.Instance.GetBase<WithdrawRecordPage>();
        var items = page.itemListTran.Cast<Transform>().Select(t => t.gameObject.GetComponent<RecordItem>()).ToList();
        // Records appear in the order saved, each with its title, the money with the 元 suffix and
        // a state text; the time text begins with the current year.
        Assert.Equal(new[] { "测试提现", "5元", "提现成功" }, new[] { items[0].title.text, items[0].money.text, items[0].state.text });
        Assert.Equal(new[] { "0.3元", "提现失败" }, new[] { items[1].money.text, items[1].state.text });
        Assert.StartsWith(DateTime.Now.Year + "-", items[1].time.text);
        Assert.Equal(2, items.Count);
    }
}
