/*
 * Fills one withdrawal record row: time as yyyy-MM-dd HH:mm:ss, money followed by 元, and state 0
 * as success, any other value as failure.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecordItem : MonoBehaviour
{
    public Text title;
    public Text time;
    public Text money;
    public Text state;

    public void Init(WithdrawRecord record)
    {
        title.text = record.title;
        time.text = Helper.GetDateTimeByTimestamp(record.time).ToString("yyyy-MM-dd HH:mm:ss");
        money.text = record.money + "元";
        state.text = record.state == 0 ? "提现成功" : "提现失败";
    }
}
