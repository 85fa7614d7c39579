using System;

/// <summary>
/// Local notifications of the platform.
/// </summary>
public interface INotificationProvider
{
    void Init();
    void CancelAll();
    void Schedule(DateTime date, string title, string text);
}
