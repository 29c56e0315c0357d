/*
 * Loads each saved state in turn, sends the time-server check without waiting for it, then shows
 * the loading screen.
 */
using UnityEngine;

/// <summary>
/// 加载场景的启动脚本:读取各存档,校验服务器时间,开始加载
/// </summary>
public class GameStart : MonoBehaviour
{
    void Start()
    {
        GuideCtro.Instance.ForChu();
        LoadCtro.Instance.ForChu();
        LimitCtro.Instance.ForChu();
        PlayerInfoCtro.Instance.ForChu();
        SettingsCtro.Instance.ForChu();
        DayTaskAchiCtro.Instance.ForChu();
        RedWithdrawData.Instance.ForChu();
        GameClock.CheckServerTime();
        LoadingScene.mThis.Show();
    }
}
