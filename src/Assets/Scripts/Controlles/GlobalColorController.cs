/*
 * Holds the current Palette and pushes each palette change to every registered color setter,
 * picking palettes at random or in order according to GameSettings. Initialization is lazy and
 * runs once: Start or the first read of CurrentColor copies setColorSpeed into all setters and
 * applies the first palette. It also sets the player trail gradient for the current boost state.
 * BoostPlayer animates the player material between its normal and boost colors.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GlobalColorController : Singletone<GlobalColorController>
{
  /// <summary>
  /// Reading this forces initialization, so callers get a palette even before Start has run.
  /// </summary>
  public Palette CurrentColor
  {
    get
    {
      InitPallette();
      DevLogs.Log("GlobalColorController" + " : " + "CurrentColor", currentColor.wall);
      return currentColor;
    }
  }
  public float setColorSpeed;
  public PlayerRespawnController player;
  public MaterialColorController materials;

  [Space]
  public AbstractSetColorController[] colorSetters;

  /// <summary>
  /// Position in the ordered mode; InitPallette resets it to 0.
  /// </summary>
  protected int currentLevelColor;
  protected bool inited;

  private void Start()
  {
    InitPallette();
    DevLogs.Log("GlobalColorController" + " : " + "Start", currentColor.wall);
  }

  protected Palette currentColor;
  protected IEnumerator playerCoroutine;

  /// <summary>
  /// Guarded by inited, so the setter timing and the first palette are applied only once.
  /// </summary>
  protected void InitPallette()
  {
    if (inited)
    {
      return;
    }
    DevLogs.Log("GlobalColorController" + " : " + "InitPalette");
    currentLevelColor = 0;
    for (int i = 0; i< colorSetters.Length; i++)
    {
      colorSetters[i].switchColorTime = setColorSpeed;
    }
    UpdateColor();
    inited = true;
  }

  /// <summary>
  /// If setMethod matches neither Random nor Linear, no palette is applied.
  /// </summary>
  public void UpdateColor()
  {
    if (GameSettings.Data.ui.setMethod == GlobalColorSetMethod.Random)
    {
      SetColor(GetRandomColor());
    }
    else if (GameSettings.Data.ui.setMethod == GlobalColorSetMethod.Linear)
    {
      SetColor(GetNextColor());
    }
    DevLogs.Log("GlobalColorController" + " : " + "UpdateColor", currentColor.wall);
  }

  /// <summary>
  /// Null palettes are ignored. On the first call currentColor is null, so CheckNewPalette fills it
  /// with a random palette. That palette becomes prev, which gives the setters a real palette to
  /// blend from.
  /// </summary>
  public void SetColor(Palette p)
  {
    if (!CheckNewPalette(p))
    {
      return;
    }

    Palette prev = currentColor;
    currentColor = p;

    for (int i = 0; i < colorSetters.Length; i++)
    {
      colorSetters[i].SetColor(currentColor, prev);
    }
    // The trail is recolored only once the player and its Boost value exist.
    if (GameSettings.Player != null && GameSettings.Player.Boost != null)
    {
      if (GameSettings.Player.Boost.Get())
      {
        player.skin.TrailColor = currentColor.trailBoost;
      }
      else
      {
        player.skin.TrailColor = currentColor.trailNormal;
      }
    }
    DevLogs.Log("GlobalColorController" + " : " + "SetColor", currentColor.wall);
  }

  /// <summary>
  /// Switches the trail's boost state and blends the player material between the player and
  /// playerBoost colors over setPlayerColorDuration. A running blend is stopped, and the new one
  /// starts from the fixed end color of the opposite direction, not from the color it had reached.
  /// </summary>
  public void BoostPlayer(bool state)
  {
    player.skin.skin.trail.BoostPlayer(state);
    if (playerCoroutine != null)
    {
      StopCoroutine(playerCoroutine);
      playerCoroutine = null;
    }
    if (state)
    {
      playerCoroutine = SetMaterialColor(materials.player, CurrentColor.player, CurrentColor.playerBoost, GameSettings.Data.bonuces.boost.setPlayerColorDuration);
    }
    else
    {
      playerCoroutine = SetMaterialColor(materials.player, CurrentColor.playerBoost, CurrentColor.player, GameSettings.Data.bonuces.boost.setPlayerColorDuration);
    }
    StartCoroutine(playerCoroutine);
  }
  /// <summary>
  /// Advances t from 0 by elapsed time over duration, then writes the final color explicitly. For
  /// duration 0.5 with 0.1 s frames, t goes 0, 0.2, 0.4 and so on, and the last call lands exactly
  /// on final; with duration 0 it writes start once and then final.
  /// </summary>
  protected IEnumerator SetMaterialColor(MaterialColor mc, Color start, Color final, float duration)
  {
    float dur = 0f;
    float t = 0f;
    while (dur <= duration)
    {
      mc.SetColor(Color.Lerp(start, final, t));
      yield return null;
      dur += Time.deltaTime;
      t = dur / duration;
    }
    mc.SetColor(Color.Lerp(start, final, 1f));
    playerCoroutine = null;
  }
  /// <summary>
  /// Returns false only for null. It also seeds currentColor, so SetColor always has a previous
  /// palette.
  /// </summary>
  protected bool CheckNewPalette(Palette p)
  {
    if (p == null)
      return false;
    if (currentColor == null)
      currentColor = GetRandomColor();
    return true;
  }


  /// <summary>
  /// Needs at least one palette; Random.Range with int arguments excludes the upper bound.
  /// </summary>
  protected Palette GetRandomColor()
  {
    return GameSettings.Data.ui.palettes[Random.Range(0, GameSettings.Data.ui.palettes.Length)];
  }
  /// <summary>
  /// Increments before taking the remainder, so after InitPallette the first palette used is index
  /// 1. With 3 palettes, successive calls give 1, 2, 0, 1.
  /// </summary>
  protected Palette GetNextColor()
  {
    currentLevelColor++;
    int i = currentLevelColor % GameSettings.Data.ui.palettes.Length;
    return GameSettings.Data.ui.palettes[i];
  }
}
