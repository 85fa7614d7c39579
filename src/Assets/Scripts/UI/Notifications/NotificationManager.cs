/*
 * Schedules local notifications for each day in the database. Awake creates and initialises the
 * provider. Start cancels everything already scheduled and registers one notification per day.
 * Each phrase is chosen so that later days avoid repeating day 1's text. The send time depends on
 * whether the current hour falls inside allowTimeSpace.
 */
using UnityEngine;

public class NotificationManager : Singletone<NotificationManager>
{
    public NotificationDatabse db;
    /// <summary>
    /// Allowed hour window: x inclusive, y exclusive. With 10 and 22, hours 10 through 21 count as
    /// allowed.
    /// </summary>
    public Vector2 allowTimeSpace = new Vector2(10, 22);
    public int zeroDayScheduleHour = 3;
    public int defaultScheduleHour = 19;
    protected INotificationProvider provider;
    /// <summary>
    /// Creates the provider lazily through the overridable InitProvider when none exists yet.
    /// </summary>
    public INotificationProvider Provider
    {
        get
        {
            if (provider == null)
            {
                InitProvider();
            }

            return provider;
        }
    }
    protected string day1Frase = "";

    void Awake()
    {
        InitProvider();
        Init();
    }

    void Start()
    {
        UpdateAllNotification();
    }

    protected virtual void InitProvider()
    {
        provider = new DesktopNotificationProvider();
    }

    public void Init()
    {
        if (Provider != null)
        {
            Provider.Init();
        }
    }

    public void UpdateAllNotification()
    {
        if (Provider != null)
        {
            Provider.CancelAll();
        }

        // Reset before the loop, so only days handled after day 1 in array order can be compared
        // against its phrase.
        day1Frase = "";

        if (db != null)
        {
            foreach (NotificationDay item in db.notificationDays)
            {
                int count = 0;
                LocalizedFrase frase = item.GetContent();

                // Re-rolls at most 5 more times while the phrase equals day 1's. After that the
                // last pick is used even if it still repeats.
                while (frase != null && day1Frase.Equals(frase.Value) && count < 5)
                {
                    frase = item.GetContent();
                    count++;
                }
                RegitserNotification(item.dayNumber, frase);
            }
        }


        Debug.LogFormat("Dev: NotificationManager => Notification registration complete");
    }

    protected void RegitserNotification(int day, LocalizedFrase contentFrase)
    {
        Debug.LogFormat("Dev: NotificationManager => Start register day:{0}", day);
        // A null phrase means no container needed scheduling, so nothing is registered for that
        // day.
        if (contentFrase == null)
        {
            Debug.LogFormat("Dev: NotificationManager => Error day:{0} no message", day);
            return;
        }
        bool canRegister = IsAllowableTime(System.DateTime.Now);
        System.DateTime laterDate = System.DateTime.Now;

        // Day 0 is only scheduled when both now and now plus zeroDayScheduleHour are allowed. At
        // 14:00 with 3 it fires at 17:00. At 20:00 the 23:00 target is outside the window, so it
        // is skipped.
        if (day == 0)
        {
            if (canRegister)
            {
                laterDate = laterDate.AddHours(zeroDayScheduleHour);
                if (Provider != null && IsAllowableTime(laterDate))
                {
                    Provider.Schedule(laterDate, contentFrase.Value, "");
                    Debug.LogFormat("Dev: NotificationManager => register day:{0} tittle:{1} date:{2}", day, contentFrase.Value, laterDate);
                }
            }
        }
        else
        {
            if (day == 1)
            {
                day1Frase = contentFrase.Value;
            }
            if (canRegister)
            {
                // Inside the window the notification fires the same clock time `day` days later:
                // 14:20 with day 3 fires three days later at 14:20.
                laterDate = laterDate.AddDays(day);

                if (Provider != null)
                {
                    Provider.Schedule(laterDate, contentFrase.Value, "");
                }
            }
            else
            {
                // Outside the window it targets defaultScheduleHour:00 on the date `day` days
                // ahead. At 23:30 with day 2 and hour 19: +19 h gives 18:30 next day, +1 day gives
                // 18:30, and +30 min gives 19:00 two days out. Seconds are kept.
                laterDate = laterDate.AddHours(23 - laterDate.Hour + defaultScheduleHour);
                laterDate = laterDate.AddDays(day - 1);
                laterDate = laterDate.AddMinutes(60 - laterDate.Minute);
                if (Provider != null)
                {
                    Provider.Schedule(laterDate, contentFrase.Value, "");
                }
            }
            Debug.LogFormat("Dev: NotificationManager => register day:{0} tittle:{1} date:{2}", day, contentFrase.Value, laterDate);
        }
    }

    protected bool IsAllowableTime(System.DateTime time)
    {
        // Hour is compared against the float bounds of allowTimeSpace.
        if (time.Hour < allowTimeSpace.x || time.Hour >= allowTimeSpace.y)
        {
            return false;
        }

        return true;
    }

}
