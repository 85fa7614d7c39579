/*
 * Base for all missions. Each mission holds rewards, an active flag and an optional timer, and
 * reports completion to MissionManager. Setting IsCompleted to true on an active mission that is
 * not yet completed calls MissionComplete, which hands the mission to MissionManager and then
 * restarts the timer if one is used. Init must run before any timer use, because it builds
 * dailyTimer and subscribes TimerTriggered.
 */
using System;
using System.Collections.Generic;
using Customization;
using GarroTor;
using UnityEngine;

public abstract class Mission : GuidObject
{
    [Header("key for analytic")]
    public string key; 
    [SerializeField] protected bool isActive;
    public bool IsActive => isActive;
    [SerializeField] protected List<Reward> rewards = new List<Reward>();

    public List<Reward> Rewards => rewards;

    [Space] public Sprite icon;
    public    abstract void CheckProgress();
    public abstract string GetProgress();
    public abstract int GetProgressPercents();

    
    [Header("Timer settings")]
    public bool useTimer;
    public bool startOnFirstLaunch;
    public int  timerDelay;
    public Timer dailyTimer;
    
    public MissionType Type => CurrenntType();

    [Header("Показывать всплывающее окно - оповещение о выполнении миссии")]
    public bool showPopUp;
    [Header("Короткое название мисии")]
    public LocalizedFrase tittle;
    [Header("Полное описание мисии")]
    public LocalizedFrase description;
    
    #region variables

    /// <summary>
    /// The getter reads a stored flag keyed by SecretUniqueKey. The setter does not write that
    /// flag; it only triggers completion.
    /// </summary>
    public bool IsCompleted
    {
        set
        {
            // Completion is ignored while a timed mission's started timer shows negative seconds.
            if (useTimer && dailyTimer.IsStarted && dailyTimer.Seconds < 0)
                return;
            if(value && !IsCompleted && IsActive)
                MissionComplete();
        }
        get => PlayerPrefsUtility.GetBool(SecretUniqueKey);
    }

    #endregion

    #region initialization
    
    public virtual void Init()
    {
        if (!useTimer)
            return;
        // Missions without a timer return before this line, so their dailyTimer keeps its
        // serialized value.
        dailyTimer = new Timer($"timer_{SecretUniqueKey}", timerDelay, false, false);
        dailyTimer.timerTriggerAction += () => TimerTriggered();
        if (!IsActive)
            return;
        // On first launch the timer starts only when startOnFirstLaunch is set; on later launches
        // it resumes through Start.
        if (dailyTimer.IsFirstLaunch)
        {
            if (startOnFirstLaunch)
                StartTimer();
        }
        else
            dailyTimer.Start();
    }

    #endregion
    
    protected void StartTimer()
    {
        // The next trigger is now plus timerDelay seconds; for example, a delay of 3600 fires one
        // hour later.
        var date = DateTime.Now;
        date = date.AddSeconds(timerDelay);
        dailyTimer.SetNextTriggerTime(date);
        dailyTimer.Start();
    }
    
    protected abstract void TimerTriggered();

    protected abstract MissionType CurrenntType();
    
    #region mission actions

    protected virtual void MissionActivateTimerBehaviour()
    {
        if(useTimer && startOnFirstLaunch)
            StartTimer();
    }
    
    protected virtual void MissionCompleteTimerBehaviour()
    {
        if(useTimer)
            StartTimer();
    }
    
    public virtual void ActivateMission()
    {
        MissionManager.MissionActivate(this);
        MissionActivateTimerBehaviour();
    }
    
    protected virtual void MissionComplete()
    {
        MissionManager.MissionComplete(this);
        MissionCompleteTimerBehaviour();
    }

    #endregion
}
