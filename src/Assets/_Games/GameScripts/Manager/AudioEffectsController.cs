/*
 * Listens to player events and drives the "SlowMotion" parameter on the audio mixer from the
 * current slow-motion time scale. It registers with GameSettings.Player while enabled and
 * unregisters when disabled.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioEffectsController : GameListener
{
    public float pitchStep = 0.4f;
    public float pitchMaxValue = 2.4f;
    public AudioSource audioSource;
    public AudioMixerGroup mixer;

    protected override void MyEnable()
    {
        base.MyEnable();

        GameSettings.Player.Register(this);
    }

    protected override void MyDisable()
    {
        base.MyDisable();

        if (GameSettings.Player != null)
        {
            GameSettings.Player.Unregister(this);
        }
    }

    protected void OnMessage_SetSlowCoff(float val)
    {
        // The normalized slow value plus 0.2 is capped at 1 and scaled to 22000. With a normalized
        // 0.5 the parameter becomes 15400.
        mixer.audioMixer.SetFloat("SlowMotion", 22000 * Mathf.Min(GetSlowCoffVal(val) + 0.2f, 1));
    }

    protected float GetSlowCoffVal(float val)
    {
        var min = GameSettings.Data.bonuces.slowMotion.slowMotionMinTimeScale;
        // Maps the time scale from [min, 1] onto [0, 1]. With min 0.3, a val of 0.65 gives (0.65 -
        // 0.3) / 0.7 = 0.5.
        return (val - min) / (1 - min);
    }

    protected void OnStop_RemoveDoubleScore()
    {
        SetPitch();
    }

    protected void OnStop_AddDoubleScore()
    {
        SetPitch();
    }

    protected void SetPitch()
    {
    }
}
