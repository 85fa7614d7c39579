using CustomService;

/// <summary>
/// Coins when the player has the cost; otherwise a rewarded video when one is ready; otherwise none.
/// </summary>
public class OpenObjectMethods : AbstractOpenObjectMethods
{
    public override GetObjectType AvailableGetType(GetMethodSettings settings)
    {
        if (GameSettings.Game.Coins.Get() >= settings.cost)
            return GetObjectType.OnlyCoins;

        if (AdsController.Instance != null && AdsController.Instance.RewardedIsReady(settings.placement))
            return GetObjectType.OnlyVideo;

        return GetObjectType.None;
    }
}
