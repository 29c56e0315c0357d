/*
 * Tip box whose ChangeText sets the text and moves it to the given anchored position; ShowBox and
 * HideBox toggle the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipBox : MonoBehaviour {

    public Text desTF;
    public void ChangeText(string s ,Vector2 pos)
    {
        desTF.text = s;
        transform.GetRectTransform().anchoredPosition = pos;
    }

    public void ShowBox()
    {
        gameObject.SetActive(true);
    }

    public void HideBox()
    {
        gameObject.SetActive(false);
    }
}
