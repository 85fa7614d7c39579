/*
 * Recolors the UI in three groups, dark, light and custom, each taking its matching palette color.
 * Every listed Text and Image is blended from the previous color to the new one over
 * switchColorTime. Each element keeps its own alpha, so only the RGB part follows the palette.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIColorController : AbstractSetColorController
{
  public UiParts lightUi;
  public UiParts darkUi;
  public UiParts customUi;
  /// <summary>
  /// newPalette is the palette being applied and previewPalette is the one being replaced, matching
  /// the argument order GlobalColorController uses.
  /// </summary>
  public override void SetColor(Palette newPalette, Palette previewPalette)
  {
    SetColorDark(newPalette.uiDark, previewPalette.uiDark);
    SetColorLight(newPalette.uiLight, previewPalette.uiLight);
    SetColorCustom(newPalette.uiCustom, previewPalette.uiCustom);
  }

  public void SetColorLight(Color newColor, Color prevColor)
  {
    SetColor(newColor, prevColor, lightUi);
  }
  public void SetColorDark(Color newColor, Color prevColor)
  {
    SetColor(newColor, prevColor, darkUi);
  }
  public void SetColorCustom(Color newColor, Color prevColor)
  {
    SetColor(newColor, prevColor, customUi);
  }

  protected void SetColor(Color newColor, Color prevColor, UiParts ui)
  {
    StartCoroutine(SmoothSetColor(switchColorTime, newColor, prevColor, ui));
  }

  /// <summary>
  /// Elements change from the first frame after the call, and Color.Lerp clamps t so the last frame
  /// ends exactly on newColor. A zero duration skips the loop and leaves the colors unchanged.
  /// </summary>
  protected IEnumerator SmoothSetColor(float duration, Color newColor, Color prevColor, UiParts ui)
  {
    float time = 0f;
    float t = 0f;
    while (time < duration)
    {
      yield return null;

      time += Time.deltaTime;
      t = time / switchColorTime;
      Color c = Color.Lerp(prevColor, newColor, t);

      foreach (var txt in ui.texts)
      {
        // Alpha is read from each element before assigning, so fades set elsewhere survive the
        // recolor.
        c.a = txt.color.a;
        txt.color = c;
      }
      foreach (var img in ui.images)
      {
        c.a = img.color.a;
        img.color = c;
      }
    }
  }
}

/// <summary>
/// Lists of UI elements recolored together as one group.
/// </summary>
[System.Serializable]
public class UiParts
{
  public List<Text> texts = new List<Text>();
  public List<Image> images = new List<Image>();

  public void Clear()
  {
    texts.Clear();
    images.Clear();
  }
}
