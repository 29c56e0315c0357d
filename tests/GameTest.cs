using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BayatGames.SaveGamePro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a main scene of its own (the UI root and the main red points), new saves in a
/// folder of its own, the controllers' data at their defaults and Debug.Log caught in log.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected StringWriter log = new StringWriter();
    protected string loadedScene;
    string saveDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Console.SetOut(log);
        SaveGame.SavePath = saveDir;
        Host.roots.RemoveAll(r => r.GetComponent<TimerSystem>() == null);
        Host.sceneLoading = name => loadedScene = name;
        GuideCtro.guideData = new GuideData();
        LoadCtro.loadData = new LoadData();
        LimitCtro.limitData = new LimitData();
        PlayerInfoCtro.playerInfoData = new PlayerInfoData();
        SettingsCtro.settingsData = new SettingsData();
        DayTaskAchiCtro.dayTaskAchiData = new DayTaskAchiData();
        RedWithdrawData.Instance.redData = new RedData();
        GameClock.ServerTimeSuccess.Value = GameClock.ServerTimeFaild.Value = false;
        Host.Build<UIManager>();
        Host.Build<MainRedPointManager>();
    }

    protected static void Step(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
            Host.Step();
    }

    /// <summary>
    /// Steps frames in real time until done holds, for what waits on the network.
    /// </summary>
    protected static void WaitUntil(Func<bool> done)
    {
        var watch = Stopwatch.StartNew();
        while (!done() && watch.Elapsed.TotalSeconds < 10)
        {
            Host.Step();
            Thread.Sleep(5);
        }
        Assert.True(done());
    }

    public void Dispose()
    {
        if (Directory.Exists(saveDir))
            Directory.Delete(saveDir, true);
    }
}

/// <summary>
/// A time server on loopback: every request gets an empty answer with a Date header.
/// </summary>
public sealed class TimeServer : IDisposable
{
    TcpListener listener;
    public string Url;

    public TimeServer(int port = 0)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (true)
        {
            using (TcpClient client = await listener.AcceptTcpClientAsync())
            {
                NetworkStream stream = client.GetStream();
                await stream.ReadAtLeastAsync(new byte[4096], 1, false);
                await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nDate: " + DateTime.UtcNow.ToString("r") + "\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
            }
        }
    }

    public void Dispose()
    {
        listener.Stop();
    }
}
