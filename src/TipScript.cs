/*
 * Keeps the last awoken instance in mThis, so ShowTip through mThis works only after Awake.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 飘字提示
/// </summary>
public class TipScript : MonoBehaviour
{
    public static TipScript mThis;
    public Text tipTF;

    void Awake()
    {
        mThis = this;
    }

    public void ShowTip(string s)
    {
        tipTF.text = s;
        gameObject.SetActive(true);
    }
}
