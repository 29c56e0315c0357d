/*
 * A static map from event kind to one multicast delegate. Register appends a handler, Cancel
 * removes the last matching one, and Send calls the handlers in the order they were registered,
 * with one optional argument.
 */
using System;
using System.Collections.Generic;

public enum EventEnum
{
    EVENT_DAYTASK_PROGRESS_CHANGED,
    EVENT_ACHI_PROGRESS_CHANGED,
    EVENT_PAGE_SYNC_REFRESH,
}

/// <summary>
/// 消息事件:注册、取消、发送
/// </summary>
public static class EventSystem
{
    static Dictionary<EventEnum, Action<object>> eventDic = new Dictionary<EventEnum, Action<object>>();

    public static void Register(EventEnum e, Action<object> handler)
    {
        Action<object> handlers;
        eventDic.TryGetValue(e, out handlers);
        // For an absent key, TryGetValue leaves null, and null plus a delegate is that delegate,
        // so the first Register works.
        eventDic[e] = handlers + handler;
    }

    public static void Cancel(EventEnum e, Action<object> handler)
    {
        if (eventDic.ContainsKey(e))
            eventDic[e] -= handler;
    }

    public static void Send(EventEnum e, object o = null)
    {
        Action<object> handlers;
        if (eventDic.TryGetValue(e, out handlers) && handlers != null)
            handlers(o);
    }
}
