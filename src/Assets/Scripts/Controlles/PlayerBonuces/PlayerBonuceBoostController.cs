/*
 * Runs the player's speed boost. Adding it sets the boost flag, starts a countdown of the
 * remaining duration and schedules the visual effects to wind down shortly before the boost ends.
 * Removing it, whether explicitly, on death or when the remaining duration reaches zero, clears
 * the flag and stops the countdown, particles, vignette and material color. All timing comes from
 * GameSettings.Data.bonuces.boost. Each effect keeps its own coroutine handle, so restarting the
 * boost cancels the previous run instead of stacking a second one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerBonuceBoostController : PlayerListener
{
  public SkinController skinController;
  public UiVignetteEffect effect;
  public LerpCameraEffect cameraEffect;
  public ParticleSystem particlesTrail;
  /// <summary>
  /// Lifetime of the trail particles: x is used while boosting, and y is reached as the particles
  /// wind down.
  /// </summary>
  public Vector2 particlesLifetime = new Vector2(0.33f, 0f);

  /// <summary>
  /// CheckBoost is its value-set callback, registered in MyEnable and removed in MyDisable, so
  /// removal on timeout only happens while this component is enabled.
  /// </summary>
  public FloatStorageData BoostCurrentDuration = new FloatStorageData("BoostCurrentDuration");

  protected IEnumerator boostCoroutine;
  private IEnumerator cameraEffectCoroutine;
  private IEnumerator materialEffectCoroutine;
  private IEnumerator particlesAwaitDisabler;
  private IEnumerator particlesDisabler;

  protected override void MyEnable()
  {
    base.MyEnable();
    BoostCurrentDuration.RegisterSetValueCallback(CheckBoost);
  }

  protected override void MyDisable()
  {
    base.MyDisable();
    BoostCurrentDuration.UnregisterSetValueCallback(CheckBoost);
  }

  protected float OnValue_BoostDuration
  {
    get
    {
      return GameSettings.Data.bonuces.boost.duration;
    }
  }

  protected float OnValue_BoostCurrentDuration
  {
    get
    {
      return BoostCurrentDuration.Value;
    }
    set
    {
      BoostCurrentDuration.Value = value;
    }
  }

  /// <summary>
  /// Speed multiplier: the configured speedCounter while boosting, otherwise 1.
  /// </summary>
  protected float OnValue_BoostSpeedCounter {
    get
    {
      if (GameSettings.Player.Boost.Get())
      {
        return GameSettings.Data.bonuces.boost.speedCounter;
      }
      return 1f;
    }
  }

  protected void OnStart_Dead()
  {
    GameSettings.Player.RemoveBoost.TryStart(true);
  }

  /// <summary>
  /// Ends the boost once the remaining duration is zero or less. The flag check keeps a second
  /// removal from starting after the boost has already ended.
  /// </summary>
  protected void CheckBoost()
  {
    if (BoostCurrentDuration.Value <= 0f && GameSettings.Player.Boost.Get())
    {
      GameSettings.Player.RemoveBoost.TryStart(true);
    }
  }
  /// <summary>
  /// Both adding and removing are refused while boosts are disabled in the settings.
  /// </summary>
  protected bool CanStart_AddBoost()
  {
    return GameSettings.Data.bonuces.boost.isActive;
  }

  protected bool CanStart_RemoveBoost()
  {
    return GameSettings.Data.bonuces.boost.isActive;
  }

  /// <summary>
  /// Restarting an active boost is allowed: the running countdown is stopped and every effect is
  /// rescheduled from the start.
  /// </summary>
  protected void OnStart_AddBoost()
  {
    GameSettings.Player.PerfectGlassDestroyed.Set(0);
    GameSettings.Player.Boost.Set(true);
    SoundManager.PlaySound("AddBoost");

    // Stopping the previous countdown also restores the remaining duration to the full value.
    StopBoostCoroutine();
    
    GameSettings.Game.BoostEffect.Set(false);
    GameSettings.Game.BoostEffect.Set(true);
    GameSettings.Player.BoostAnimation.Send(true);
    StartParticlesEffect();
    StartVignetteEffect();
    StartCameraEffect();
    StartMaterialEffect();
    StartBoostCoroutine();
    GameSettings.Player.AddBoost.Stop();
  }

  protected void OnStart_RemoveBoost()
  {
    
    // Only an active boost is undone, but RemoveBoost.Stop is sent in either case.
    if (GameSettings.Player.Boost.Get())
    {
      GameSettings.Player.Boost.Set(false);
      SoundManager.PlaySound("RemoveBoost");

      StopBoostCoroutine();
      GameSettings.Game.BoostEffect.Set(false);
      GameSettings.Player.BoostAnimation.Send(false);
      StopParticlesEffect();
      // The material returns to its normal color here only if its scheduled revert has not yet
      // finished, which avoids a second blend.
      if (materialEffectCoroutine != null)
      {
       
        StopMaterialEffect();
        Singletone<GlobalColorController>.Instance.BoostPlayer(false);
      }
      StopVignetteEffect();
    }
    GameSettings.Player.RemoveBoost.Stop();
  }

  protected void StopMaterialEffect()
  {
    if (materialEffectCoroutine != null)
    {
      StopCoroutine(materialEffectCoroutine);
      materialEffectCoroutine = null;
    }
  }

  /// <summary>
  /// Timing example with duration D 5, setPlayerColorDuration C 1 and preDisableDuration P 0.5: the
  /// revert to the normal color starts at D - C - P = 3.5 s and ends at 4.5 s, when the handle is
  /// cleared.
  /// </summary>
  protected void StartMaterialEffect()
  {
    StopMaterialEffect();
    Singletone<GlobalColorController>.Instance.BoostPlayer(true);

    materialEffectCoroutine = this.WaitAndStart(GameSettings.Data.bonuces.boost.duration - GameSettings.Data.bonuces.boost.setPlayerColorDuration - GameSettings.Data.bonuces.boost.preDisableDuration, () =>
    {
      Singletone<GlobalColorController>.Instance.BoostPlayer(false);
      CoroutineExtention.WaitAndStart(this, GameSettings.Data.bonuces.boost.setPlayerColorDuration, () =>
      {
        materialEffectCoroutine = null;
      });
    });
  }

  /// <summary>
  /// StopEmitting lets particles that are already alive finish instead of clearing them.
  /// </summary>
  protected void StopParticlesEffect()
  {
    if(particlesAwaitDisabler != null)
    {
      StopCoroutine(particlesAwaitDisabler);
      particlesAwaitDisabler = null;
    }
    if(particlesDisabler != null)
    {
      StopCoroutine(particlesDisabler);
      particlesDisabler = null;
    }
    particlesTrail.Stop(true, ParticleSystemStopBehavior.StopEmitting);
  }

  /// <summary>
  /// Lifetime starts at particlesLifetime.x and, after D - durationStop - P, shrinks toward y over
  /// durationStop. With D 5, P 0.5 and durationStop 1.5, the shrinking runs from 3.0 s to 4.5 s.
  /// </summary>
  protected void StartParticlesEffect()
  {
    StopParticlesEffect();
    SetParticlesLifetime(0f);
    particlesAwaitDisabler = this.WaitAndStart(GameSettings.Data.bonuces.boost.duration - cameraEffect.durationStop - GameSettings.Data.bonuces.boost.preDisableDuration, ()=> {
      particlesDisabler = StartParticlesDisabler(cameraEffect.durationStop);
      StartCoroutine(particlesDisabler);
    });
    particlesTrail.Play();
  }

  protected void StopVignetteEffect()
  {
    effect.StopEffect();
  }

  protected void StartVignetteEffect()
  {
    // Runs for the boost duration minus preDisableDuration, ending at the same point as the other
    // effects.
    effect.StartEffect(GameSettings.Data.bonuces.boost.duration - GameSettings.Data.bonuces.boost.preDisableDuration, GameSettings.Data.bonuces.boost.vignetteEffect);
  }

  protected void StopCameraEffect()
  {
    if (cameraEffectCoroutine != null)
    {
      StopCoroutine(cameraEffectCoroutine);
      cameraEffectCoroutine = null;
    }
  }

  /// <summary>
  /// Sends StopBoostEffect at the same moment the particles start shrinking, durationStop before
  /// the effects end.
  /// </summary>
  protected void StartCameraEffect()
  {

    StopCameraEffect();
    cameraEffectCoroutine = this.WaitAndStart(GameSettings.Data.bonuces.boost.duration - cameraEffect.durationStop - GameSettings.Data.bonuces.boost.preDisableDuration, () =>
    {
      GameSettings.Game.StopBoostEffect.Send();
    });
  }

  /// <summary>
  /// Drives SetBoostDuration over the full boost duration, so the remaining time reaches zero when
  /// the countdown ends.
  /// </summary>
  protected IEnumerator BoostStarted()
  {
    yield return CoroutineExtention.Lerp(GameSettings.Player.BoostDuration.Get(), SetBoostDuration);
  }

  protected IEnumerator StartParticlesDisabler(float duration)
  {
    yield return CoroutineExtention.Lerp(duration, SetParticlesLifetime);
  }

  /// <summary>
  /// dlt 0 gives particlesLifetime.x and dlt 1 gives y; with the defaults, dlt 0.5 gives 0.165 s.
  /// </summary>
  protected void SetParticlesLifetime(float dlt)
  {
    particlesTrail.startLifetime = Mathf.Lerp(particlesLifetime.x, particlesLifetime.y, dlt);
  }

  /// <summary>
  /// Maps progress to remaining time: with a 5 s boost, dlt 0.4 leaves 3 s and dlt 1 leaves 0.
  /// </summary>
  protected void SetBoostDuration(float dlt)
  {
    GameSettings.Player.BoostCurrentDuration.Set(GameSettings.Player.BoostDuration.Get() * (1f - dlt));
  }

  /// <summary>
  /// Resets the remaining time to full only when a countdown was running.
  /// </summary>
  protected void StopBoostCoroutine()
  {
    if (boostCoroutine != null)
    {
      StopCoroutine(boostCoroutine);
      boostCoroutine = null;
      SetBoostDuration(0f);
    }
  }

  protected void StartBoostCoroutine()
  {
    boostCoroutine = BoostStarted();
    StartCoroutine(boostCoroutine);
  }
}
