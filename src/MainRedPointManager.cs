/*
 * Shows or hides a main-screen red dot by kind; DayTaskAndAchi is the only kind, and any other
 * value does nothing.
 */
using UnityEngine;

public enum RedPointType
{
    DayTaskAndAchi,
}

/// <summary>
/// 主界面小红点
/// </summary>
public class MainRedPointManager : MonoSingleton<MainRedPointManager>
{
    public GameObject dayTaskAndAchiRed;

    public void RefreshRedPoint(RedPointType type, bool show)
    {
        if (type == RedPointType.DayTaskAndAchi)
            dayTaskAndAchiRed.SetActive(show);
    }
}
