/*
 * Stores the chosen language encrypted in PlayerPrefs and falls back to the system language until
 * one is chosen. Changing the language notifies the phrase database so that texts refresh.
 */
using UnityEngine;

public class LanguageController : Singletone<LanguageController>
{
  public LocalizedFrasesDatabase database;
  /// <summary>
  /// -1 is the stored default and means no language has been chosen.
  /// </summary>
  protected static int SavedLanguage
  {
    set
    {
      PlayerPrefsUtility.SetEncryptedInt("SavedLanguage", value);
    }
    get
    {
      return PlayerPrefsUtility.GetEncryptedInt("SavedLanguage", -1);
    }
  }

  public static SystemLanguage Language
  {
    get
    {
      if (SavedLanguage < 0)
      {
        return Application.systemLanguage;
      }
      return (SystemLanguage)SavedLanguage;
    }
  }

  /// <summary>
  /// Requires the LanguageController singleton instance with a database assigned.
  /// </summary>
  public static void Setlanguage(SystemLanguage lang)
  {
    SavedLanguage = (int)lang;
    Singletone<LanguageController>.Instance.database.Setlanguage();
  }
}
