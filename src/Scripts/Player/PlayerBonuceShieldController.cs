/*
 * Turns the shield on and off through the shared GameSettings.Player.Shield value. Both activities
 * may start only when the shield bonus is enabled in the configuration. Adding a shield also marks
 * it as used on the current level.
 */
using UnityEngine;

public class PlayerBonuceShieldController : PlayerListener
{
    public BoolStorageData Shield = new BoolStorageData("Shield");
    protected bool OnValue_Shield { get { return Shield.Value; } set { Shield.Value = value; } }

    protected bool CanStart_AddShield()
    {
        return GameSettings.Data.bonuces.shield.isActive;
    }

    protected bool CanStart_RemoveShield()
    {
        return GameSettings.Data.bonuces.shield.isActive;
    }

    protected void OnStart_AddShield()
    {
        SoundManager.PlaySound("AddShield");
        GameSettings.Game.ShieldUsedOnLevel.Set(true);
        GameSettings.Player.Shield.Set(value: true);
        GameSettings.Player.AddShield.Stop();
    }

    protected void OnStart_RemoveShield()
    {
        // The sound plays only when a shield was actually up, so removing an absent shield is
        // silent.
        if (GameSettings.Player.Shield.Get())
        {
            SoundManager.PlaySound("RemoveShield");
            GameSettings.Player.Shield.Set(value: false);
        }
        GameSettings.Player.RemoveShield.Stop();
    }
}
