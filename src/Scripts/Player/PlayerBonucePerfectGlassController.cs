/*
 * Counts perfect-glass hits toward a boost. Each PerfectGlassDestroy adds one to the shared
 * PerfectGlassDestroyed value. Once the count reaches perfectGlassForActivate, it tries AddBoost;
 * below that, it pulses the vignette as feedback. The counter returns to 0 when the player dies or
 * a level prefab is completed.
 */
using UnityEngine;

public class PlayerBonucePerfectGlassController : BothListener
{
    public UiVignetteEffect effect;

    protected int perfectGlass;
    protected int OnValue_PerfectGlassDestroyed
    {
        get
        {
            return perfectGlass;
        }
        set
        {
            perfectGlass = value;
        }
    }

    protected void OnStart_PerfectGlassDestroy()
    {
        GameSettings.Player.PerfectGlassDestroyed.Set(GameSettings.Player.PerfectGlassDestroyed.Get() + 1);
        // With a threshold of 3, the first two hits pulse and the third tries the boost. The
        // counter is not reset here, so each later hit tries the boost again.
        if (GameSettings.Player.PerfectGlassDestroyed.Get() >= GameSettings.Data.bonuces.boost.perfectGlassForActivate)
        {
            GameSettings.Player.AddBoost.TryStart();
        }
        else
        {
            effect.Pulse(GameSettings.Data.bonuces.boost.blinkAddPoinDuration, GameSettings.Data.bonuces.boost.vignetteEffect);
        }
        GameSettings.Player.PerfectGlassDestroy.Stop();
    }

    protected void OnStart_Dead()
    {
        GameSettings.Player.PerfectGlassDestroyed.Set(0);
    }

    protected void OnStart_PrefabLevelComplete()
    {
        GameSettings.Player.PerfectGlassDestroyed.Set(0);
    }
}
