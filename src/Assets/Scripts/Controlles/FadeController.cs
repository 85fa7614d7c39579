/*
 * Fades the alpha of axisMaterial toward 0 or 1 over fadeTime, with only one fade coroutine at a
 * time. Each call stops the running fade first, so a new fade starts from whatever alpha the
 * material already holds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeController : MonoBehaviour
{
  public float fadeTime = 1f;
  public Material axisMaterial;

  private IEnumerator coroutine;

  /// <summary>
  /// Unity also calls a method named Reset in the editor when the component is added or reset; here
  /// it only stops the running fade.
  /// </summary>
  protected virtual void Reset()
  {
    if (coroutine != null)
    {
      StopCoroutine(coroutine);
    }
  }

  public void Fade()
  {
    Reset();
    SetRenderMode(StandardShaderUtils.BlendMode.Fade);
    coroutine = UpdateFade(0f, () =>
    {
    });
    StartCoroutine(coroutine);
  }

  public void Unfade()
  {
    Reset();
    coroutine = UpdateFade(1f, () =>
    {
      SetRenderMode(StandardShaderUtils.BlendMode.Opaque);
    });
    StartCoroutine(coroutine);
  }
  protected void SetRenderMode(StandardShaderUtils.BlendMode mode)
  {
  }

  /// <summary>
  /// Lerps alpha from the material's current value to newAlpha, then runs act. With fadeTime 1 and
  /// alpha at 1, a Fade reaches 0.5 after half a second, and Mathf.Lerp clamps so the last frame
  /// lands on newAlpha. If fadeTime is zero or less, the loop is skipped and only act runs.
  /// </summary>
  private IEnumerator UpdateFade(float newAlpha, System.Action act)
  {
    float t = 0f;
    float duration = fadeTime;
    float startAlpha = axisMaterial.color.a;
    while (t < duration)
    {
      t += Time.deltaTime;
      float a = t / duration;
      float alpha = Mathf.Lerp(startAlpha, newAlpha, a);
      Color clr = axisMaterial.color;
      clr.a = alpha;
      axisMaterial.color = clr;
      yield return null;
    }
    act();
  }
}
