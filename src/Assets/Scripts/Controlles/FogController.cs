/*
 * Blends the global fog color, and optionally the main camera background, toward the palette's fog
 * color over switchColorTime. A new request stops the previous blend and continues from wherever
 * that blend had reached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FogController : AbstractSetColorController
{
  public bool setMaincameraColor = true;

  /// <summary>
  /// p is the incoming palette; the previous palette is not needed because the blend starts from
  /// RenderSettings.fogColor.
  /// </summary>
  public override void SetColor(Palette p, Palette prev)
  {
    SetColor(p.fog);
  }

  public void SetColor(Color fogClr)
  {
    if (coroutine != null)
    {
      StopCoroutine(coroutine);
    }
    coroutine = SmoothSetColor(fogClr);
    StartCoroutine(coroutine);
  }

  protected IEnumerator SmoothSetColor(Color fogClr)
  {
    float time = 0f;
    float t = 0f;
    Color fogStartColor = RenderSettings.fogColor;
    // The yield comes first, so the first change shows on the next frame. Color.Lerp clamps t, so
    // an overshooting last frame still ends exactly on fogClr, and a switchColorTime of zero
    // leaves the fog unchanged.
    while (time < switchColorTime)
    {
      yield return null;

      time += Time.deltaTime;
      t = time / switchColorTime;
      Color newClr = Color.Lerp(fogStartColor, fogClr, t);
      RenderSettings.fogColor = newClr;
      if (setMaincameraColor)
      {
        Camera.main.backgroundColor = newClr;
      }
    }
  }


}
