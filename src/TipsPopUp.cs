using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示弹窗
/// </summary>
public class TipsPopUp : UIBase
{
    public Text tipTF;

    /// <summary>
    /// 退出游戏提示
    /// </summary>
    public void OpenExitTips()
    {
        tipTF.text = "确定要退出游戏吗?";
        Show();
    }
}
