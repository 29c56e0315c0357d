/*
 * Two singleton bases. CSingleton makes one plain object with new T() on the first read of
 * Instance. MonoSingleton returns the component that last ran Awake, or else adds one to a new
 * GameObject named after the type.
 */
using UnityEngine;

/// <summary>
/// 单例,第一次使用时创建
/// </summary>
public class CSingleton<T> where T : new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
                instance = new T();
            return instance;
        }
    }
}

namespace Util
{
    /// <summary>
    /// 与CSingleton是同一个单例
    /// </summary>
    public class Singleton<T> : CSingleton<T> where T : new()
    {
    }
}

/// <summary>
/// MonoBehaviour单例:场景里有就用场景里的,没有就建一个自己的物体
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            return instance;
        }
    }

    protected virtual void Awake()
    {
        // A later Awake of another T replaces the stored instance.
        instance = this as T;
    }
}
