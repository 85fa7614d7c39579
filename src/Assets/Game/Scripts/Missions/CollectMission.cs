using UnityEngine;

/// <summary>
/// A mission done when a resource (coins, score, deaths, days...) reaches a count.
/// With a timer, a completed mission can be done again once the timer fires.
/// </summary>
public abstract class CollectMission : Mission
{
    [Space]
    public CollectedResource resourceType;
    public int count = 1;

    protected abstract int GetResourceCount();

    public override void CheckProgress()
    {
        if (useTimer)
            dailyTimer.Check();
        if (!IsCompleted && GetResourceCount() >= count)
            IsCompleted = true;
    }

    public override string GetProgress()
    {
        return string.Format("{0} / {1}", Mathf.Min(GetResourceCount(), count), count);
    }

    public override int GetProgressPercents()
    {
        if (count <= 0)
            return 100;
        return Mathf.Min(GetResourceCount(), count) * 100 / count;
    }

    protected override void MissionComplete()
    {
        PlayerPrefsUtility.SetBool(SecretUniqueKey, true);
        base.MissionComplete();
    }

    protected override void TimerTriggered()
    {
        PlayerPrefsUtility.SetBool(SecretUniqueKey, false);
    }

    protected override MissionType CurrenntType()
    {
        return MissionType.Collect;
    }
}
