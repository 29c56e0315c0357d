/// <summary>
/// 提现结果,记录里存它的int值
/// </summary>
public enum WithdrawState
{
    Success = 0,
    Fail,
}
