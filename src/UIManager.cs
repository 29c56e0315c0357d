/*
 * Caches one page per type. On the first request it creates the page from the resource named after
 * the type, as a child of this object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 挂在UI根节点上,每种页面一个,第一次用时从预制体创建
/// </summary>
public class UIManager : MonoSingleton<UIManager>
{
    Dictionary<Type, UIBase> pageDic = new Dictionary<Type, UIBase>();

    public T GetBase<T>() where T : UIBase
    {
        if (!pageDic.ContainsKey(typeof(T)))
            pageDic[typeof(T)] = Instantiate(Resources.Load<GameObject>(typeof(T).Name), transform).GetComponent<T>();
        return (T)pageDic[typeof(T)];
    }

    public void Show<T>() where T : UIBase
    {
        GetBase<T>().Show();
    }
}
