/*
 * A collect-type mission that registers itself with its skin rewards and uses the current value of
 * a chosen game counter as its progress source.
 */
using System;
using UnityEngine;

[CreateAssetMenu(fileName = "MissionCollect", menuName = "Missions/Collect", order = 1)]
public class CollectResourceMission : CollectMission
{
    public override void Init()
    {
        base.Init();
        for (var i = 0; i < Rewards.Count; i++)
        {
            // This is an exact type match, so a reward whose class derives from Skin is not
            // registered.
            if (Rewards[i].GetType().Equals(typeof(Skin)))
            {
                ((Skin) Rewards[i]).AddMission(this);
            }
        }
    }
    
    protected override int GetResourceCount()
    {
        switch (resourceType)
        {
            case CollectedResource.BeatHighScore:
                return GameSettings.Game.BeatBestScore.Get();
            case CollectedResource.CollectCoins:
                return GameSettings.Game.Coins.Get();
            case CollectedResource.CollectScore:
                return GameSettings.Game.BestScore.Get();
            case CollectedResource.Dead:
                return GameSettings.Game.DeathCount.Get();
            case CollectedResource.ReturnToGameTotalDays:
                return DefaultUtility.DailyVisit.GetNumberDaysVisited();
            case CollectedResource.ReturnToGameInARow:
                return DefaultUtility.DailyVisit.GetNumberDaysVisitedInRow();
            case CollectedResource.Level:
                // Adds one to the stored level number, so a stored 0 reports level 1.
                return GameSettings.Game.CurrentLevelNumber.Get() + 1;
        }

        // Resource types not listed above count as zero.
        return 0;
    }
}
