using System;

/// <summary>
/// Phrases for a notification of one day, used when its condition holds.
/// </summary>
[Serializable]
public class NotificationContainer
{
    public NotificationCondition notification = new NotificationCondition();
    public LocalizedFrase[] frases;
}

/// <summary>
/// Whether a notification is to be scheduled.
/// </summary>
[Serializable]
public class NotificationCondition
{
    public bool schedule = true;

    public bool IsNeedToSchedule()
    {
        return schedule;
    }
}
