using System;
using UnityEngine;

/// <summary>
/// Notifications where the platform has none: prints what would be scheduled.
/// </summary>
public class DesktopNotificationProvider : INotificationProvider
{
    public void Init()
    {
        Debug.Log("Notifications: ready");
    }

    public void CancelAll()
    {
        Debug.Log("Notifications: all cancelled");
    }

    public void Schedule(DateTime date, string title, string text)
    {
        Debug.Log(string.Format("Notifications: '{0}' '{1}' at {2:yyyy-MM-dd HH:mm}", title, text, date));
    }
}
