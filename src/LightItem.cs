/*
 * Drives one light cell. Init loads its RunLightConfig row and shows either the red object or the
 * wx object with an amount, and BlLight blinks the light before running a callback.
 */
using System.Collections;
using System.Collections.Generic;
using EasyExcelGenerated;
using UnityEngine;

public class LightItem : MonoBehaviour
{
    public int itemIndex;
    public GameObject lightImg;
    public GameObject wx;
    public UnityEngine.UI.Text monTF;
    public GameObject red;
    public GameObject bigImg;
    public RunLightConfig config;
    public int type;

    public void Init(int i , bool b)
    {
        itemIndex = i;

        // Rows are looked up by itemIndex + 1, so cell 0 uses config id 1.
        config = StaticData.Instance.GetInfo<RunLightConfig>(itemIndex+1);

        DealChange(b);
        type = config.Type;
        if (config.Type == 0)
        {
            red.SetActive(true);
            wx.SetActive(false);
        }
        else
        {
            red.SetActive(false);
            wx.SetActive(true);
            monTF.text = config.Num + "元";
        }

        bigImg.SetActive(config.isBig==1);
    }

    public void DealChange(bool b)
    {
        lightImg.SetActive(b);
    }

    public void BlLight(System.Action c)
    {
        // The 1.2 s timer equals the blink length of six 0.2 s steps, so the callback fires as the
        // blinking ends.
        StartCoroutine(LightCor());
        MonoSingleton<TimerSystem>.Instance.AddTimeTask(()=> {
            c();
            }, 1.2f);
    }

    IEnumerator LightCor()
    {
        for(int i = 0; i<6;i++)
        {
            // Odd steps light up, giving off, on, off, on, off, on, so the light stays on
            // afterward.
            lightImg.SetActive(i % 2 != 0);
            yield return new WaitForSeconds(0.2f);
        }
        yield return null;
    }
}
