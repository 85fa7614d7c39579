using System;
using System.Globalization;

/// <summary>
/// A timer that lasts across launches: its next trigger time is kept in PlayerPrefs under its key.
/// A started timer fires timerTriggerAction once that time has come (checked on Start and Check);
/// a repeating one then sets itself delaySeconds further.
/// </summary>
public class Timer
{
    public Action timerTriggerAction;

    protected readonly string key;
    protected readonly int delaySeconds;
    protected readonly bool repeat;

    public Timer(string key, int delaySeconds, bool repeat, bool startNow)
    {
        this.key = key;
        this.delaySeconds = delaySeconds;
        this.repeat = repeat;
        if (startNow)
        {
            if (IsFirstLaunch)
                SetNextTriggerTime(DateTime.Now.AddSeconds(delaySeconds));
            Start();
        }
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
        if (repeat)
            SetNextTriggerTime(DateTime.Now.AddSeconds(delaySeconds));
        else
            IsStarted = false;
        timerTriggerAction?.Invoke();
    }
}
