/*
 * Checks that controller data survives a save and reload, and how withdrawal counts behave. The
 * round-trip test writes values through each controller, saves, sets the static data to null and
 * calls ForChu. The asserts can then pass only if ForChu rebuilds the data from the files in the
 * per-test save folder. GameTest has reset all controller data before each test.
 */
using System;
using BayatGames.SaveGamePro;
using Xunit;

public class DataTests : GameTest
{
    [Fact]
    public void ControllersDataComesBackAsSaved()
    {
        GuideCtro.guideData.isGuided = true;
        GuideCtro.guideData.guideDic[(GuideType)3] = 2;
        GuideCtro.guideData.openList[1] = true;
        GuideCtro.Save();
        LoadCtro.loadData.name = "玩家";
        LoadCtro.Save();
        var bao = new DateTime(2026, 12, 1, 8, 30, 0);
        LimitCtro.limitData.baoTimes = bao;
        LimitCtro.limitData.getIndex = 2;
        LimitCtro.Instance.Save();
        // Music is never set here, yet it reads back true, so saving the shake state writes the
        // whole settings object with its other fields as they were.
        SettingsCtro.Instance.SaveShakeState(false);

        GuideCtro.guideData = null;
        LoadCtro.loadData = null;
        LimitCtro.limitData = null;
        SettingsCtro.settingsData = null;
        GuideCtro.Instance.ForChu();
        LoadCtro.Instance.ForChu();
        LimitCtro.Instance.ForChu();
        SettingsCtro.Instance.ForChu();

        Assert.True(GuideCtro.guideData.isGuided);
        Assert.Equal(new[] { false, true }, GuideCtro.guideData.openList);
        // The reloaded dictionary is expected to hold 11 entries, not just the one key written
        // above.
        Assert.Equal(11, GuideCtro.guideData.guideDic.Count);
        Assert.Equal(2, GuideCtro.guideData.guideDic[(GuideType)3]);
        Assert.Equal("玩家", LoadCtro.loadData.name);
        Assert.Equal(bao, LimitCtro.limitData.baoTimes);
        Assert.Equal(2, LimitCtro.limitData.getIndex);
        Assert.False(SettingsCtro.settingsData.Shake);
        Assert.True(SettingsCtro.settingsData.Music);
    }

    [Fact]
    public void WithdrawalsCountOnlyConfiguredIdsAndKeepTheirRecords()
    {
        PlayerInfoCtro.Instance.ForChu();
        Assert.Equal(new[] { 1, 2, 3 }, PlayerInfoCtro.playerInfoData.withdrawKeysDict.Keys);
        PlayerInfoCtro.Instance.SuccessWithdraw(2);
        // Id 9 is not among the keys 1 to 3, so it changes no count: only the call with id 2 moves
        // withdrawTimes to 1 and that key's index to 1.
        PlayerInfoCtro.Instance.SuccessWithdraw(9);
        int keyIndex;
        Assert.True(PlayerInfoCtro.Instance.GetKeyIndexById(2, out keyIndex));
        Assert.Equal(1, keyIndex);
        Assert.False(PlayerInfoCtro.Instance.GetKeyIndexById(9, out keyIndex));
        Assert.Equal(1, PlayerInfoCtro.playerInfoData.withdrawTimes);

        PlayerInfoCtro.Instance.SaveRecord(5, WithdrawState.Fail, "测试提现");
        var saved = SaveGame.Load<PlayerInfoData>("PlayerInfoData.dat");
        Assert.Equal(1, saved.withdrawKeysDict[2]);
        Assert.Equal("测试提现", saved.recordList[0].title);
        // The Fail state is stored as the number 1.
        Assert.Equal(1, saved.recordList[0].state);
        Assert.Equal(5f, saved.recordList[0].money);

        // A loaded save keeps its own ids.
        PlayerInfoCtro.playerInfoData = null;
        PlayerInfoCtro.Instance.ForChu();
        Assert.Equal(1, PlayerInfoCtro.playerInfoData.withdrawKeysDict[2]);
        // RefreshData sets the day's withdrawal count back to 0.
        PlayerInfoCtro.Instance.RefreshData();
        Assert.Equal(0, PlayerInfoCtro.playerInfoData.withdrawTimes);
    }

    [Fact]
    public void CanWithdrawUntilTodaysCountReachesTheLimit()
    {
        PlayerInfoCtro.Instance.ForChu();
        Assert.True(PlayerInfoCtro.Instance.CanWithdraw());
        // Each success with a configured id adds one, so WithdrawDayTimes calls bring the count to
        // the limit; CanWithdraw then stays false until RefreshData clears the count.
        for (int i = 0; i < PlayerInfoCtro.Instance.WithdrawDayTimes; i++)
            PlayerInfoCtro.Instance.SuccessWithdraw(1);
        Assert.False(PlayerInfoCtro.Instance.CanWithdraw());
        PlayerInfoCtro.Instance.RefreshData();
        Assert.True(PlayerInfoCtro.Instance.CanWithdraw());
    }
}
