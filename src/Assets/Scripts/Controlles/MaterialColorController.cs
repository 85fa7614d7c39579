/*
 * Recolors shared materials when the palette changes, blending every material slot from the
 * previous palette's color to the new one over switchColorTime. Each slot is a MaterialColor that
 * names a material and a shader color property, and a disabled slot is skipped. Only one blend
 * runs at a time, because a new change stops the running one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MaterialColorController : AbstractSetColorController
{
  public MaterialColor player;
  public MaterialColor tubeBg;
  public MaterialColor floor;
  public MaterialColor tubeBoost;
  public MaterialColor environment;
  public MaterialColor tube;
  public MaterialColor wall;
  public MaterialColor water;
  public MaterialColor waterDepth;
  public MaterialColor spike;
  public MaterialColor glass;
  public MaterialColor glassPerfect;
  public MaterialColor particlesEndLevel;
  public MaterialColor particlesBoost;

  /// <summary>
  /// GlobalColorController passes the new palette first, so prev here holds the new palette.
  /// Swapping the arguments into SmoothSetColor makes the blend run from the old palette to the new
  /// one.
  /// </summary>
  public override void SetColor(Palette prev, Palette next)
  {
    if (coroutine != null)
    {
      StopCoroutine(coroutine);
      coroutine = null;
    }
    coroutine = SmoothSetColor(next, prev);
    StartCoroutine(coroutine);
  }

  /// <summary>
  /// Materials keep their current colors until the first frame after the call. Color.Lerp clamps t,
  /// so the last frame lands exactly on next, and a switchColorTime of zero skips the loop and
  /// changes nothing. playerBoost is not blended here.
  /// </summary>
  protected IEnumerator SmoothSetColor(Palette prev, Palette next)
  {
    float time = 0f;
    float t = 0f;
    while (time < switchColorTime)
    {
      yield return null;

      time += Time.deltaTime;
      t = time / switchColorTime;
      player.SetColor(Color.Lerp(prev.player, next.player, t));
      tubeBg.SetColor(Color.Lerp(prev.tubeBg, next.tubeBg, t));
      floor.SetColor(Color.Lerp(prev.floor, next.floor, t));
      environment.SetColor(Color.Lerp(prev.environment, next.environment, t));
      tube.SetColor(Color.Lerp(prev.tube, next.tube, t));
      tubeBoost.SetColor(Color.Lerp(prev.tubeBoost, next.tubeBoost, t));
      wall.SetColor(Color.Lerp(prev.wall, next.wall, t));
      water.SetColor(Color.Lerp(prev.water, next.water, t));
      waterDepth.SetColor(Color.Lerp(prev.waterDepth, next.waterDepth, t));
      spike.SetColor(Color.Lerp(prev.spike, next.spike, t));
      glass.SetColor(Color.Lerp(prev.glass, next.glass, t));
      glassPerfect.SetColor(Color.Lerp(prev.glassPerfect, next.glassPerfect, t));
      particlesEndLevel.SetColor(Color.Lerp(prev.endLevelParticles, next.endLevelParticles, t));
      particlesBoost.SetColor(Color.Lerp(prev.boostParticles, next.boostParticles, t));
    }
  }
}



/// <summary>
/// One material color property; material must be assigned whenever enabled is true.
/// </summary>
[System.Serializable]
public class MaterialColor
{
  public bool enabled = true;
  public Material material;
  public string colorName = "_Color";
  public void SetColor(Color c)
  {
    if (enabled)
      material.SetColor(colorName, c);
  }

}
