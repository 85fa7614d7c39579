/*
 * A shop trail that is unlocked through ClaimReward and identified by its SecretUniqueKey with a
 * trail_ prefix.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Trail", menuName = "Game/Shop/Trail")]
public class Trail : DBObject
{
    [Header("Sound settings")]
    public string             openSound = "OpenTrail";

    [Space] 
    public TrailObject        trail;

    protected void PlaySound()
    {
        if (!string.IsNullOrEmpty(openSound))
            SoundManager.PlaySound(openSound);
    }
    
    public override void ClaimReward(OpenMethod method)
    {
        // Open trails return at once. Coins never unlock a trail here, while Mission and every
        // other method play the open sound and set IsOpen.
        if(IsOpen)
            return;
        switch (method)
        {
            case OpenMethod.Coins:
                break;
            case OpenMethod.Mission:
                PlaySound();
                IsOpen         = true;
                break;
            default:
                PlaySound();
                IsOpen = true;
                break;
        }
    }
    
    public override string GetIdentificator()
    {
        return $"trail_{SecretUniqueKey}";
    }
}
