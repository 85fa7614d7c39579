/*
 * Counts elapsed level time in TimeVal, adding the frame delta in Update only while started and
 * not paused. The LevelTimer start and stop signals reset and start or stop the count, and
 * OnValue_LevelTime exposes the value. Pause is set by the TimerPause message or by losing app
 * focus. pausedByMessage keeps the message's request, so regaining focus restores that state
 * instead of always resuming.
 */
using UnityEngine;

public class GameTimerController : GameListener
{
    public float TimeVal
    {
        get;
        set;
    }

    protected bool pause;

    public bool Pause
    {
        get
        {
            return pause;
        }

        set
        {
            pause = value;
            if (pause)
            {
                DevLogs.LogData(string.Format("Dev : Timer paused: {0}", TimeVal));
            }
            else
            {
                DevLogs.LogData(string.Format("Dev : Timer unpaused: {0}", TimeVal));
            }
        }
    }

    protected bool started;
    protected bool pausedByMessage;

    void Start()
    {
    }

    void Update()
    {
        if (!started || Pause)
            return;

        // Time.deltaTime is scaled by Time.timeScale, so a timeScale of 0 also stops the count.
        TimeVal += Time.deltaTime;
    }

    public void StartTimer()
    {
        TimeVal = 0;
        Pause = false;
        started = true;
        DevLogs.LogData(string.Format("Dev : Timer Started: {0}", TimeVal));
    }

    public void StopTimer()
    {
        started = false;
        Pause = false;
        DevLogs.LogData(string.Format("Dev : Timer Stopped: {0}", TimeVal));

    }

    #region signal

    protected void OnStart_LevelTimer()
    {
        StartTimer();
    }

    protected void OnStop_LevelTimer()
    {
        StopTimer();
    }

    protected void OnMessage_TimerPause(bool val)
    {
        pausedByMessage = val;
        // Assigning only on a change avoids a second pause or unpause log line.
        if (Pause != val)
            Pause = val;
    }

    #endregion
    #region value

    protected float OnValue_LevelTime
    {
        get { return TimeVal; }
    }

    #endregion
    private void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            // Regaining focus returns to whatever the last TimerPause message asked for, so a
            // message-paused timer stays paused.
            Pause = pausedByMessage;
            return;
        }

        // Only a running timer is paused on focus loss.
        if (started)
            Pause = true;
    }
}
