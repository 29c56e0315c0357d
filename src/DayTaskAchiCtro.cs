/*
 * Keeps daily-task and achievement progress in a static DayTaskAchiData keyed by config Id, and
 * ForChu loads it once from DayTaskAchiData.dat. The red-point checks compare that progress with
 * the taskCount of each config row. Reading progress for an Id with no record adds a zero entry,
 * so the checks leave one entry per config row in the dictionaries.
 */
using System.Collections.Generic;
using EasyExcelGenerated;

/// <summary>
/// 日常任务和成就的进度,按配置Id存
/// </summary>
public class DayTaskAchiCtro : CSingleton<DayTaskAchiCtro>
{
    public static DayTaskAchiData dayTaskAchiData = new DayTaskAchiData();

    public void ForChu()
    {
        DayTaskAchiData p = BayatGames.SaveGamePro.SaveGame.Load<DayTaskAchiData>("DayTaskAchiData.dat");
        // A missing save file leaves the fresh empty data in place.
        if (p != null)
            dayTaskAchiData = p;
    }

    public Achievement GetDayTaskByID(int id)
    {
        return GetProgress(dayTaskAchiData.dayTaskDic, id);
    }

    /// <summary>
    /// 没有记录的成就从0开始,不会返回null
    /// </summary>
    public Achievement GetAchiByID(int id)
    {
        return GetProgress(dayTaskAchiData.achiDic, id);
    }

    static Achievement GetProgress(Dictionary<int, Achievement> dic, int id)
    {
        if (!dic.ContainsKey(id))
            dic[id] = new Achievement();
        return dic[id];
    }

    /// <summary>
    /// 有任务达到taskCount就显示红点
    /// </summary>
    public bool DayTaskPageRedPoint()
    {
        // Example: a row with taskCount 3 and progress 3 or more turns the dot on. Each call reads
        // the table file again through StaticData.
        return StaticData.Instance.GetInfoList<DayTaskConfig>().Exists(c => GetDayTaskByID(c.Id).Progress >= c.taskCount);
    }

    public bool AchiPageRedPoint()
    {
        return StaticData.Instance.GetInfoList<AchievementConfig>().Exists(c => GetAchiByID(c.Id).Progress >= c.taskCount);
    }

    public bool MainRedPoint()
    {
        return DayTaskPageRedPoint() || AchiPageRedPoint();
    }
}

public class DayTaskAchiData
{
    public Dictionary<int, Achievement> dayTaskDic = new Dictionary<int, Achievement>();
    public Dictionary<int, Achievement> achiDic = new Dictionary<int, Achievement>();
}

public class Achievement
{
    public int Progress;
}
