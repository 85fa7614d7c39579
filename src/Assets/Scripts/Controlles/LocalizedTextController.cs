/*
 * Binds a UI Text to one phrase. On Awake it finds the phrase by key, subscribes to language
 * changes and writes the phrase's text and font, then repeats that on each change.
 */
using Boomlagoon.JSON;
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Text))]
public class LocalizedTextController : MonoBehaviour {
  /// <summary>
  /// Falls back to the Text on this object when the txt field is empty.
  /// </summary>
  public Text FraseText
  {
   get
    {
      if (txt == null)
      {
        txt = GetComponent<Text>();
      }
      return txt;
    }
  }
  public LocalizedFrasesDatabase database;
  public string key;
  public Text txt;
  protected LocalizedFrase frase;

  private void Awake()
  {
    InitController();
    SetLanguage();
  }

  /// <summary>
  /// Without a database the phrase stays null and SetLanguage does nothing.
  /// </summary>
  protected void InitController()
  {
    if (database != null)
    {
      frase = database.GetFrase(key);
      database.AddSetLanguageEvent(SetLanguage);
    }
  }

  /// <summary>
  /// The font is replaced only when the phrase supplies one, so a null per-language font keeps the
  /// Text's current font.
  /// </summary>
  public void SetLanguage()
  {
    if (frase != null && FraseText != null)
    {
      Font f = frase.Font;
      if (f != null)
      {
        FraseText.font = f;
      }
      FraseText.text = frase.Value;
    }
  }
} 
