/*
 * Applies the double-score and slow-motion bonuses for the player. Each OnStart_ handler does its
 * work and then stops its own activity, so these activities act as one-shot triggers. Slow motion
 * shows a vignette and runs a coroutine that eases the shared GameSettings.Game.SlowCoff down to
 * slowMotionMinTimeScale, holds it there, and eases it back to 1. Removing slow motion cuts this
 * short and forces SlowCoff back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerBonuceController : PlayerListener
{
    public UiVignetteEffect slowMotionEffect;

    protected SlowMotionSettings settings;
    /// <summary>
    /// Held while the time-scale curve runs and cleared only by OnStart_RemoveSlowMotion. While it
    /// is non-null, OnStart_AddSlowMotion restarts the vignette but starts no second curve.
    /// </summary>
    protected IEnumerator slowMotionCoroutine;

    void Start()
    {
        settings = GameSettings.Data.bonuces.slowMotion;
    }

    protected int doubleScore;
    protected int OnValue_DoubleScore { get { return doubleScore; } set { doubleScore = value; } }

    protected void OnStart_RemoveDoubleScore()
    {
        GameSettings.Player.DoubleScore.Set(0);
        GameSettings.Player.RemoveDoubleScore.Stop();
    }

    protected void OnStart_AddDoubleScore()
    {
        // Stacks, so each AddDoubleScore raises the counter by one (0 to 1 to 2);
        // RemoveDoubleScore sets it back to 0.
        GameSettings.Player.DoubleScore.Set(GameSettings.Player.DoubleScore.Get() + 1);
        GameSettings.Player.AddDoubleScore.Stop();
    }

    protected void OnStart_AddSlowMotion()
    {
        slowMotionEffect.StartEffect(settings.slowMotionDuration, settings.vignetteSettings);

        if (slowMotionCoroutine == null){
            slowMotionCoroutine = SlowMotionVignette();
            StartCoroutine(slowMotionCoroutine);
        }

        GameSettings.Player.AddSlowMotion.Stop();
    }

    protected void OnStart_RemoveSlowMotion()
    {
        slowMotionEffect.StopEffect();
        if (slowMotionCoroutine != null)
        {
            StopCoroutine(slowMotionCoroutine);
            slowMotionCoroutine = null;
        }
        GameSettings.Game.SlowCoff.Set(1);
        GameSettings.Player.RemoveSlowMotion.Stop();
    }

    IEnumerator SlowMotionVignette()
    {
        float t = settings.slowMotionDuration;
        // Phase lengths scale with slowMotionDuration: each one is t times the GetLength value of
        // slowMotionSettings for index 0, 1 or 2.
        float encreeseTimeScaleDuration = t * settings.slowMotionSettings.GetLength(0);
        float slowMotionDuration = t * settings.slowMotionSettings.GetLength(1);
        float decreeseTimeScaleDuration = t * settings.slowMotionSettings.GetLength(2);


        yield return CoroutineExtention.Lerp(encreeseTimeScaleDuration, DecreeseTimeScale);
        // The middle phase only waits, leaving SlowCoff at slowMotionMinTimeScale.
        yield return CoroutineExtention.Lerp(slowMotionDuration, (var) => { });
        yield return CoroutineExtention.Lerp(decreeseTimeScaleDuration, EncreeseTimeScale);
    }

    protected void DecreeseTimeScale(float dlt)
    {
        // dlt runs from 0 to 1 through the phase. With a minimum of 0.3, dlt 0.5 gives a SlowCoff
        // of 0.65.
        GameSettings.Game.SlowCoff.Set(Mathf.Lerp(1,settings.slowMotionMinTimeScale,dlt));
    }

    protected void EncreeseTimeScale(float dlt)
    {
        GameSettings.Game.SlowCoff.Set(Mathf.Lerp(settings.slowMotionMinTimeScale, 1, dlt));
    }
}
