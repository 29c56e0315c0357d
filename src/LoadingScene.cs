/*
 * Drives the loading screen. Show polls every 0.2 s until the server time check succeeds, then
 * starts a one-second progress bar that loads MainScene when full. If the saved data is not logged
 * in, an anonymous login starts alongside the bar. The WeChat button starts a login and runs the
 * bar without waiting for the result.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LoadingScene : MonoBehaviour {
    public static LoadingScene mThis;
    public GameObject proDi;
    public Image proImg;
    public Text proTF;

    public Button wxBt;
    void Awake()
    {
        wxBt.onClick.AddListener(WXClick);
        mThis = this;
    }

    void WXClick()
    {
        wxBt.gameObject.SetActive(false);
        WeChatContral.Instance.Login((b) => {
            if (b)
            {
                Debug.Log("微信登录成功");
            }
            else
            {
                Debug.Log("微信登录失败");
                WeChat_AndroidHelps.Callback cb = (string message) => {
                    Debug.Log("微信匿名登录成功");
                };
                WeChatContral.Instance.NiMing(cb);
            }
        });

        RunPro();
    }
    public void RunPro()
    {
        proDi.SetActive(true);
        proImg.fillAmount = 0;
        // The label shows the truncated percent, e.g. a fill of 0.456 shows "45%".
        proImg.DOFillAmount(1, 1).OnUpdate(()=> {
            proTF.text = ((int)(proImg.fillAmount * 100)) + "%";
        }).OnComplete(() => {

            Debug.Log("调用打开场景");
            Util.Singleton<SceneManager>.Instance.LoadScene("MainScene");
        });
    }

    public void Show()
    {
        // Keeps a second polling loop from starting.
        if (!IsInvoking("InitWX"))
        {
            InvokeRepeating("InitWX", 0, 0.2f);
        }
    }

    public void CheTime()
    {
        GameClock.CheckServerTime();
        if (GameClock.ServerTimeFaild.Value)
        {
            TipScript.mThis.ShowTip("请检查网络状态");
        }
    }

    int pollCount;
    public void InitWX()
    {
        Debug.Log(pollCount);
        pollCount++;

        // On success polling stops and the bar runs; the failure check below still runs on the
        // same tick.
        if (GameClock.ServerTimeSuccess.Value)
        {
            CancelInvoke("InitWX");
            if (LoadCtro.loadData.isLogin)
            {
                RunPro();
            }
            else
            {
                Debug.Log("微信登录失败");
                WeChat_AndroidHelps.Callback cb = (string message) => {
                    Debug.Log("微信匿名登录成功");
                };
                WeChatContral.Instance.NiMing(cb);
                RunPro();
            }
        }

        // On failure the server time is requested again and a network tip shows; polling goes on.
        if (GameClock.ServerTimeFaild.Value)
        {
            CheTime();
        }
    }
}
