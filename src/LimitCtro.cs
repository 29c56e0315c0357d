/*
 * Holds the limited-time event's progress in a static LimitData loaded from and saved to
 * "LimitData.dat", and sums the rewards not yet claimed. LimitIcon opens LimitPage, hides itself
 * once the event is over and shows its red dot from LimitPage.GetRed.
 */
using System;
using System.Collections.Generic;
using EasyExcelGenerated;
using UnityEngine;
public class LimitCtro : CSingleton<LimitCtro> {
    public static LimitData limitData = new LimitData();

    List<LimitConfig> limitConfigs = new List<LimitConfig>();
    public void ForChu()
    {
        LimitData p = BayatGames.SaveGamePro.SaveGame.Load<LimitData>("LimitData.dat");
        if (p != null)
        {
            limitData = p;
        }
    }

    public void Save()
    {
        BayatGames.SaveGamePro.SaveGame.Save("LimitData.dat", limitData);
    }

    /// <summary>
    /// Loads config rows once, then adds hbRew for every row whose 1-based position is at least
    /// getIndex, so the current step counts as unclaimed. Example: getIndex 2 with three rows sums
    /// rows 2 and 3.
    /// </summary>
    public float GetNoGetNum()
    {
        if(limitConfigs.Count == 0)
        {
            limitConfigs = StaticData.Instance.GetInfoList<LimitConfig>();
        }

        float sum = 0;
        for(int i = 0;i<limitConfigs.Count;i++)
        {
            if (i + 1 >= limitData.getIndex)
                sum += limitConfigs[i].hbRew;
        }

        return sum;
    }
}


public class LimitData
{
    public DateTime baoTimes;
    public bool isBao;
    public int getIndex;
    public bool isOver;
    public bool isFirShow;

    public LimitData()
    {
        baoTimes = new DateTime(2000,1,1);
        isBao = false;
        // getIndex is 1-based and starts at the first step.
        getIndex = 1;
        isOver = false;
        isFirShow = false;
    }

}
//限时活动页面底部icon
public class LimitIcon : MonoBehaviour
{
    public UnityEngine.UI.Button iconBt;
    void Start()
    {
        iconBt.onClick.AddListener(() => {
            UIManager.Instance.Show<LimitPage>();
            });
        InitRed();
    }

    public void ShowIcon(object o = null)
    {
        gameObject.SetActive(!LimitCtro.limitData.isOver);
    }

    public void InitRed(object o = null)
    {
        // Looks for a child named "red" under the button's parent.
        iconBt.transform.parent.Find("red").gameObject.SetActive(LimitPage.GetRed());
    }
}
