/*
 * Keeps a game clock taken from a time server. CheckServerTime sends a GET and does not wait. When
 * a reply carries a Date header, the clock restarts from that value and runs on with a Stopwatch.
 * The reply is handled in a task continuation apart from the frame loop, and the two StrongBox
 * flags let callers poll the last result.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

/// <summary>
/// 游戏时间以时间服务器为准:取它应答的Date头。地址可用环境变量TIME_SERVER设置,默认本机
/// </summary>
public static class GameClock
{
    public static string timeServerUrl = Environment.GetEnvironmentVariable("TIME_SERVER") ?? "http://127.0.0.1:8000/";
    //上一次校验的结果
    public static StrongBox<bool> ServerTimeSuccess = new StrongBox<bool>();
    public static StrongBox<bool> ServerTimeFaild = new StrongBox<bool>();

    static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
    static DateTime serverTime;
    static Stopwatch sinceServerTime = new Stopwatch();

    /// <summary>
    /// 服务器时间加上之后过去的时间;还没取到时用本机时间
    /// </summary>
    public static DateTime GetGameTime
    {
        // Before the first good reply, or if none ever comes, this is the local clock.
        get { return sinceServerTime.IsRunning ? serverTime + sinceServerTime.Elapsed : DateTime.Now; }
    }

    /// <summary>
    /// 异步请求,不卡帧;结果写到ServerTimeSuccess和ServerTimeFaild
    /// </summary>
    public static void CheckServerTime()
    {
        client.GetAsync(timeServerUrl).ContinueWith(t =>
        {
            // A failure or the 5 s timeout leaves date null; a reply with any status code counts
            // as success if it has a Date header.
            DateTimeOffset? date = t.Status == TaskStatus.RanToCompletion ? t.Result.Headers.Date : null;
            if (date != null)
            {
                serverTime = date.Value.LocalDateTime;
                sinceServerTime.Restart();
            }
            ServerTimeSuccess.Value = date != null;
            // Both flags are rewritten on each reply, so afterwards exactly one is true; before
            // any reply both are false.
            ServerTimeFaild.Value = date == null;
        });
    }

    public static bool IsSameDay(this DateTime a, DateTime b)
    {
        return a.Date == b.Date;
    }
}
