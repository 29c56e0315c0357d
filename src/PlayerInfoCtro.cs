/*
 * Tracks withdrawals in a static PlayerInfoData saved to "PlayerInfoData.dat": today's count, a
 * success count per config id and a list of records. ForChu loads the saved copy and, when no
 * counts exist, seeds a zero for every MyWithdrawConfig id. CanWithdraw compares today's count to
 * a daily limit from global config, and RefreshData resets today's count.
 */
using System.Collections.Generic;

public class PlayerInfoCtro : CSingleton<PlayerInfoCtro>
{

    public static PlayerInfoData playerInfoData = new PlayerInfoData();

    /// <summary>
    /// -1 marks the limit as not yet read; the value is cached after the first read.
    /// </summary>
    private int withdrawDayTimes = -1;
    public int WithdrawDayTimes
    {
        get
        {
            if (withdrawDayTimes == -1)
                withdrawDayTimes = (int)StaticData.Instance.globalDic["WITHDRAW_DAY_TIMES"].FloatVal[0];

            return withdrawDayTimes;
        }        
    }

    List<EasyExcelGenerated.MyWithdrawConfig> configs;

    public List<EasyExcelGenerated.MyWithdrawConfig> Configs
    {
        get { 
            if (configs == null)

                configs = StaticData.Instance.GetInfoList<EasyExcelGenerated.MyWithdrawConfig>();

            return configs;
        }
    }

    public void ForChu()
    {
        PlayerInfoData p = BayatGames.SaveGamePro.SaveGame.Load<PlayerInfoData>("PlayerInfoData.dat");
        if (p != null)
            playerInfoData = p;
        
        // Seeding only when the dictionary is empty keeps saved counts.
        if (playerInfoData.withdrawKeysDict.Count == 0)
            for (int i = 0; i < Configs.Count; i++)
                playerInfoData.withdrawKeysDict[Configs[i].Id] = 0;
    }

    public void Save()
    {
        BayatGames.SaveGamePro.SaveGame.Save("PlayerInfoData.dat", playerInfoData);
    }

    public void RefreshData()
    {
        playerInfoData.withdrawTimes = 0;
        Save();
    }

    public void SuccessWithdraw(int id)
    {
        // Unknown ids are ignored: neither counter moves and nothing is saved.
        if (playerInfoData.withdrawKeysDict.ContainsKey(id))
        {
            playerInfoData.withdrawKeysDict[id] += 1;
            playerInfoData.withdrawTimes += 1;
            Save();
        }
    }

    /// <summary>
    /// Example: with a limit of 3, a count of 2 gives true and 3 gives false.
    /// </summary>
    public bool CanWithdraw()
    {
        // True while today's count is under WithdrawDayTimes.
        if (playerInfoData.withdrawTimes < WithdrawDayTimes)
            return true;
        else
            return false;
    }

    /// <summary>
    /// keyIndex is how many times that id has been withdrawn; it is 0, with false returned, for an
    /// unknown id.
    /// </summary>
    public bool GetKeyIndexById(int id, out int keyIndex)
    {
        if (playerInfoData.withdrawKeysDict.ContainsKey(id))
        {
            keyIndex = playerInfoData.withdrawKeysDict[id];
            return true;
        }
        else
        {
            keyIndex = 0;
            return false;
        }
    }

    public void SaveRecord(float _money, WithdrawState _state, string _title = "口袋农家提现")
    {
        // Stamps the record with the current time and stores the state as its int value.
        long _time = Helper.GetNowTimestamp();
        var record = new WithdrawRecord(_title, _time, _money, (int)_state);
        SaveRecord(record);
    }

    void SaveRecord(WithdrawRecord _record)
    {
        playerInfoData.recordList.Add(_record);

        Save();
    }
}

public class PlayerInfoData
{
    public int withdrawTimes;
    public Dictionary<int, int> withdrawKeysDict = new Dictionary<int, int>();
    public List<WithdrawRecord> recordList = new List<WithdrawRecord>();
}

public class WithdrawRecord
{
    public string title;
    public long time;
    public float money;
    public int state;

    public WithdrawRecord(string _title, long _time, float _money, int _state)
    {
        this.title = _title;
        this.time = _time;
        this.money = _money;
        this.state = _state;
    }
}
