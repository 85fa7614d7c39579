/*
 * Base for social-network missions. Its progress always reads as 0 / 0 and 0 percent, and its type
 * is Social.
 */
using UnityEngine;

public abstract class SocialMission : Mission
{
    [Space]
    public SocialNetwork network;
    public SocialAction action;
    public int          actionsCount = 1;
    
    #region mission check

    public override void CheckProgress()
    {
        if (IsCompleted)
            return;
    }

    public override string GetProgress()
    {
        return "0 / 0";
    }

    public override int GetProgressPercents()
    {
        return 0;
    }


    #endregion

    protected override MissionType CurrenntType()
    {
        return MissionType.Social;
    }

    private void OnValidate()
    {
        // When action holds the enum's default value, the count is forced back to 1 on each
        // inspector validation.
        if (action == default(SocialAction))
            actionsCount = 1;
    }
}
