/*
 * Data asset with one color per recolorable element: fog, player, trail gradients, tube and
 * obstacle parts, environment, particles and UI shades. GlobalColorController selects a palette
 * and passes it to the setters, and each setter reads its own fields.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Palette", menuName = "GlassTube/Create/Palette")]
public class Palette : ScriptableObject
{
  public Color fog;
  public Color player;
  /// <summary>
  /// Color the player material takes while boost is active, blended in by
  /// GlobalColorController.BoostPlayer.
  /// </summary>
  public Color playerBoost;
  public Gradient trailNormal;
  public Gradient trailBoost;
  [Header("GameElements")]
  public Color tube;
  public Color tubeBoost;
  public Color wall;
  public Color spike;
  public Color glass;
  public Color glassPerfect;
  [Header("Environment")]
  public Color tubeBg;
  public Color floor;
  public Color environment;
  public Color water;
  public Color waterDepth;
  [Header("Effects")]
  public Color endLevelParticles;
  public Color boostParticles;
  [Header("UI")]
  public Color uiDark;
  public Color uiLight;
  public Color uiCustom;
}
