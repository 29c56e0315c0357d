/*
 * Fills one list row from a config row and its saved progress. When the row is done, it moves to
 * the next slot at the top through a static counter per list, so finished rows come first in the
 * order they were filled.
 */
using System;
using EasyExcelGenerated;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 任务条目:文字、进度、是否完成;完成的条目排到列表前面
/// </summary>
public class DayTaskAchiItem : MonoBehaviour
{
    //下一个完成条目的位置,页面刷新时清零
    public static int asFirstSibindexDayTask;
    public static int asFirstSibIndexAchi;

    public Text desTF;
    public Text proTF;
    public GameObject doneImg;

    public void InitDayTaskItem(DayTaskConfig config)
    {
        int progress = DayTaskAchiCtro.Instance.GetDayTaskByID(config.Id).Progress;
        bool done = progress >= config.taskCount;
        Init(config.des, progress, config.taskCount, done);
        if (done)
            transform.SetSiblingIndex(asFirstSibindexDayTask++);
    }

    public void InitAchiItem(AchievementConfig config, bool done)
    {
        Init(config.des, DayTaskAchiCtro.Instance.GetAchiByID(config.Id).Progress, config.taskCount, done);
        // Unlike daily tasks, the caller decides whether an achievement is done.
        if (done)
            transform.SetSiblingIndex(asFirstSibIndexAchi++);
    }

    void Init(string des, int progress, int taskCount, bool done)
    {
        desTF.text = des;
        // Progress is capped at the goal: progress 7 with taskCount 5 shows 5/5.
        proTF.text = Math.Min(progress, taskCount) + "/" + taskCount;
        doneImg.SetActive(done);
        gameObject.SetActive(true);
    }
}
