using UnityEngine;

/// <summary>
/// 提现页面
/// </summary>
public class WithdrawUI : UIBase {
}
