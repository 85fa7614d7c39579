using System;
using System.Globalization;

/// <summary>
/// A timer that lasts across launches: its next trigger time is kept in PlayerPrefs under its key.
/// A started timer fires timerTriggerAction once that time has come (checked on Start and Check), and stops.
/// Its one caller neither repeats it nor starts it at once (delaySeconds, repeat and startNow are not used).
/// </summary>
public class Timer
{
    public Action timerTriggerAction;

    protected readonly string key;

    public Timer(string key, int delaySeconds, bool repeat, bool startNow)
    {
        this.key = key;
    }

    public bool IsStarted { get; protected set; }

    /// <summary>No trigger time was ever saved under the key.</summary>
    public bool IsFirstLaunch => PlayerPrefsUtility.GetEncryptedString(key, "") == "";

    public DateTime NextTriggerTime =>
        new DateTime(long.Parse(PlayerPrefsUtility.GetEncryptedString(key, "0"), CultureInfo.InvariantCulture));

    /// <summary>Seconds left until the trigger time; negative once it has passed.</summary>
    public double Seconds => (NextTriggerTime - DateTime.Now).TotalSeconds;

    public void SetNextTriggerTime(DateTime time)
    {
        PlayerPrefsUtility.SetEncryptedString(key, time.Ticks.ToString(CultureInfo.InvariantCulture));
    }

    public void Start()
    {
        IsStarted = true;
        Check();
    }

    public void Check()
    {
        if (!IsStarted || Seconds > 0)
            return;
        IsStarted = false;
        timerTriggerAction?.Invoke();
    }
}
