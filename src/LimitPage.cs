/*
 * Runs the limited-time event window. A step is applied for with zhiBt, then claimed with getBt on
 * a later day after a rewarded ad, which advances getIndex. Steps are LimitConfig rows keyed by
 * day, and getIndex must always be one of those keys because ChangeUI reads the current row
 * directly. ChangeUI redraws from LimitCtro.limitData after every change.
 */
using System.Collections.Generic;
using EasyExcelGenerated;
using UnityEngine;
using UnityEngine.UI;
public class LimitPage : UIBase {

    public Button zhiBt;
    public Button getBt;
    public Button closeBt;
    public Text numTF;
    public Text tipTF;
    Dictionary<int, LimitConfig> limitDic = new Dictionary<int, LimitConfig>();
    public GameObject baoTF;
    void Awake()
    {
        zhiBt.onClick.AddListener(ZhiBtClick);
        getBt.onClick.AddListener(GetBtClick);
        closeBt.onClick.AddListener(CloseBtClick);
    }

    void ZhiBtClick()
    {
        Util.Singleton<AdControl>.Instance.UMDaySave("xshd_apply", limitDic[LimitCtro.limitData.getIndex].hbRew.ToString());
        LimitCtro.limitData.isBao = true;
        // The apply time is what ChangeUI and GetRed compare against today's game time.
        LimitCtro.limitData.baoTimes = GameClock.GetGameTime;
        LimitCtro.Instance.Save();

        ChangeUI();
    }
    void GetBtClick()
    {
        // Runs only once AdControl reports the rewarded ad finished; the step advances only then.
        AndroidControl.Callback cb = new AndroidControl.Callback(() => {
            Util.Singleton<AdControl>.Instance.UMDaySave("xshd_get", limitDic[LimitCtro.limitData.getIndex].hbRew.ToString());
            LimitCtro.limitData.getIndex++;
            // If the next day has no row, getIndex is stepped back and the event is marked over,
            // so getIndex stays a valid key for ChangeUI.
            if(limitDic.ContainsKey(LimitCtro.limitData.getIndex))
            {
                LimitCtro.limitData.isBao = false;
                LimitCtro.Instance.Save();
            }
            else
            {
                LimitCtro.limitData.getIndex--;
                LimitCtro.limitData.isOver = true;
                LimitCtro.Instance.Save();
            }
            ChangeUI();
        });

        Util.Singleton<AdControl>.Instance.ShowRwAd("xshd_video", cb);
    }

    public void CloseBtClick()
    {
        Hide();
    }

    public override void Show()
    {
        base.Show();
        // Built once; for duplicate day values the first row wins.
        if(limitDic.Count == 0)
        {
            List<LimitConfig> limitConfigs = StaticData.Instance.GetInfoList<LimitConfig>();

            for(int i = 0;i<limitConfigs.Count;i++)
            {
                if(!limitDic.ContainsKey(limitConfigs[i].day))
                {
                    limitDic.Add(limitConfigs[i].day, limitConfigs[i]);
                }
            }
        }

        ChangeUI();
    }

    /// <summary>
    /// Hides everything, then shows only what the state needs. Over shows the ended text, applied
    /// on an earlier day shows getBt with preTip, applied today shows a disabled zhiBt and baoTF,
    /// and not applied shows zhiBt with preTip.
    /// </summary>
    public void ChangeUI()
    {
        tipTF.gameObject.SetActive(false);
        zhiBt.gameObject.SetActive(false);
        getBt.gameObject.SetActive(false);
        baoTF.SetActive(false);

        numTF.text = limitDic[LimitCtro.limitData.getIndex].hbTip;
        tipTF.text = limitDic[LimitCtro.limitData.getIndex].baoTip;

        zhiBt.interactable = true;
        if (LimitCtro.limitData.isOver)
        {
            tipTF.gameObject.SetActive(true);
            tipTF.text = "活动已结束";
        }
        else
        {
            if (LimitCtro.limitData.isBao)
            {
                tipTF.gameObject.SetActive(true);
                if (!GameClock.GetGameTime.IsSameDay(LimitCtro.limitData.baoTimes))
                {
                    getBt.gameObject.SetActive(true);
                    tipTF.text = limitDic[LimitCtro.limitData.getIndex].preTip;
                }
                else
                {
                    zhiBt.interactable = false;
                    zhiBt.gameObject.SetActive(true);

                    baoTF.SetActive(true);
                }
            }
            else
            {
                zhiBt.gameObject.SetActive(true);

                baoTF.SetActive(false);
                tipTF.gameObject.SetActive(true);

                tipTF.text = limitDic[LimitCtro.limitData.getIndex].preTip;
            }
        }
    }

    /// <summary>
    /// True unless the current step was applied on today's game date.
    /// </summary>
    public static bool GetRed()
    {
        bool b = true;
        if (LimitCtro.limitData.isBao && GameClock.GetGameTime.IsSameDay(LimitCtro.limitData.baoTimes))
        {
            b = false;
        }
        return b;
    }
}
