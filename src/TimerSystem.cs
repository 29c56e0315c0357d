/*
 * Runs each callback once, in the first Update at or after Time.time plus its delay. Due tasks
 * leave the list before any of them runs, so a callback that adds a task makes it wait for a later
 * Update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 定时任务:到时执行一次
/// </summary>
public class TimerSystem : MonoSingleton<TimerSystem>
{
    List<KeyValuePair<float, Action>> taskList = new List<KeyValuePair<float, Action>>();

    public void AddTimeTask(Action callback, float delay)
    {
        taskList.Add(new KeyValuePair<float, Action>(Time.time + delay, callback));
    }

    void Update()
    {
        List<KeyValuePair<float, Action>> due = taskList.FindAll(t => t.Key <= Time.time);
        taskList.RemoveAll(t => t.Key <= Time.time);
        foreach (var task in due)
            task.Value();
    }
}
