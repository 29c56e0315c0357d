/*
 * Converts the game clock to Unix seconds and back, and casts a Transform to RectTransform, which
 * gives null when it is not one.
 */
using System;
using UnityEngine;

public static class Helper
{
    /// <summary>
    /// 当前游戏时间的时间戳,单位秒
    /// </summary>
    public static long GetNowTimestamp()
    {
        // The fraction of a second is dropped.
        return new DateTimeOffset(GameClock.GetGameTime).ToUnixTimeSeconds();
    }

    public static DateTime GetDateTimeByTimestamp(long timestamp)
    {
        return DateTimeOffset.FromUnixTimeSeconds(timestamp).LocalDateTime;
    }

    public static RectTransform GetRectTransform(this Transform t)
    {
        return t as RectTransform;
    }
}
