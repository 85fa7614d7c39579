/*
 * Concrete mission manager that ignores activations and, on completion, claims every reward of the
 * mission with OpenMethod.Mission.
 */
using Customization;

public class MissionsController : MissionManager
{
    protected override void SendMissionActivateMessage(Mission m)
    {
    }

    protected override void SendMissionCompleteMessage(Mission m)
    {
        GetRewardForMission(m);
    }

    protected void GetRewardForMission(Mission m)
    {
        // For Skin and Trail rewards, ones that are already open return early inside ClaimReward.
        for (var i = 0; i < m.Rewards.Count; i++)
            m.Rewards[i].ClaimReward(OpenMethod.Mission);
    }
}
