/*
 * Base for pages: showing and hiding only switch the object's active state, and subclasses may
 * override both.
 */
using UnityEngine;

/// <summary>
/// 页面基类
/// </summary>
public class UIBase : MonoBehaviour
{
    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
