/// <summary>
/// Something a mission (or a purchase) gives the player.
/// </summary>
public abstract class Reward : GuidObject
{
    public abstract void ClaimReward(OpenMethod method);
}
