/*
 * Speech box that sets its text and shows or hides itself; when mid it sits at y = Screen.height /
 * 2 (integer division, 1920 gives 960), otherwise at y = 234.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalkBox : MonoBehaviour {

    public Text desTF;
    public RectTransform t;
    public void ChangeText(string s)
    {
        desTF.text = s;
    }

    public void ShowBox()
    {
        gameObject.SetActive(true);
    }

    public void HideBox()
    {
        gameObject.SetActive(false);
    }

    public void ChangePos(bool mid)
    {
        t.anchoredPosition = new Vector2(0, mid ? Screen.height / 2 : 234 );
    }
}
