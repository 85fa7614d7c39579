/*
 * Animates the alpha of a vignette image in coroutines. StartEffect replaces whatever is running
 * with a timed sequence: fade in, hold, a number of pulses, fade out. StopEffect cancels that
 * sequence and fades back to the colour read in Awake, while Pulse plays a single pulse alongside
 * anything else.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UiVignetteEffect : MonoBehaviour
{
    public Image vignette;
    public float toNormalStateDuration;

    protected IEnumerator coroutine;
    /// <summary>
    /// Image colour at Awake, used as the state StopEffect restores.
    /// </summary>
    protected Color startColor;

    private void Awake()
    {
        startColor = vignette.color;
    }
    public void StartEffect(float duration, VignetteSettings settings)
    {
        // Any running effect, fade or pulse is cancelled before the new sequence starts.
        StopAllCoroutines();
        coroutine = VignettePulse(duration, settings);
        StartCoroutine(coroutine);
    }
    public void StopEffect()
    {
        // Only acts while a StartEffect sequence is running, fading from wherever the colour is at
        // that moment.
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            coroutine = null;
            StartCoroutine(SetVignetteColor(toNormalStateDuration, vignette.color, startColor));
        }
    }
    public void Pulse(float duration, VignetteSettings settings)
    {
        Color start, pulse;
        start = pulse = settings.vignetteColor;
        start.a = settings.vignetteDisableAlpha;
        pulse.a = settings.vignettePulseAlpha;
        StartCoroutine(OnePulse(duration, start, pulse));
    }
    private IEnumerator OnePulse(float duration, Color start, Color pulse)
    {
        // Each pulse spends half its time rising to the pulse colour and half falling back.
        yield return SetVignetteColor(duration / 2, start, pulse);
        yield return SetVignetteColor(duration / 2, pulse, start);
    }
    private IEnumerator VignettePulse(float duration, VignetteSettings settings)
    {
        Color pulseColor = settings.vignetteColor;
        Color enableColor = pulseColor;
        Color disableColor = pulseColor;
        disableColor.a = settings.vignetteDisableAlpha;
        enableColor.a = settings.vignetteEnableAlpha;
        pulseColor.a = settings.vignettePulseAlpha;

        float totalDuration = duration;
        // Each phase takes its ratio of the total time, and the pulse phase is split evenly across
        // the pulses, e.g. 10 s with ratios 0.1, 0.2, 0.5, 0.2 and 3 pulses gives 1 s, 2 s, about
        // 1.67 s per pulse and 2 s.
        float enableVignetteDuration = totalDuration * settings.vignetteSettings.GetLength(0);
        float staticVignetteDuration = totalDuration * settings.vignetteSettings.GetLength(1);
        float pulseVignetteDuration = totalDuration * settings.vignetteSettings.GetLength(2) / settings.vignettePulseCount;
        float disableVignetteDuration = totalDuration * settings.vignetteSettings.GetLength(3);

        yield return SetVignetteColor(enableVignetteDuration, disableColor, enableColor);
        yield return new WaitForSeconds(staticVignetteDuration);
        for (int i = 0; i < settings.vignettePulseCount; i++)
        {
            yield return OnePulse(pulseVignetteDuration, enableColor, pulseColor);
        }
        yield return SetVignetteColor(disableVignetteDuration, enableColor, disableColor);
    }

    private IEnumerator SetVignetteColor(float duration, Color start, Color final)
    {
        float t = 0;
        while (t <= duration)
        {
            vignette.color = Color.Lerp(start, final, t / duration);
            t += Time.deltaTime;
            yield return null;
        }
        // The loop can stop just short of the end, so the final colour is set exactly.
        vignette.color = Color.Lerp(start, final, 1);
    }
}
