/*
 * Holds the list of phrases, finds them by key and broadcasts a language change to every text that
 * registered for it.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

[Serializable]
[CreateAssetMenu(fileName = "LocalizedFrasesDatabase", menuName = "Localization/Database", order = 1)]
public class LocalizedFrasesDatabase : ScriptableObject
{
  [SerializeField]
  public List<LocalizedFrase> frases = new List<LocalizedFrase>();
  protected string[] fraseKeys;

  public List<SystemLanguage> langsForExport = new List<SystemLanguage>();

  public List<bool> showLangs = new List<bool>();
  /// <summary>
  /// Subscribers are added through AddSetLanguageEvent and invoked by Setlanguage, which
  /// LanguageController.Setlanguage calls after saving a new language.
  /// </summary>
  protected event Action setLanguage = null;

  public void AddSetLanguageEvent(Action act)
  {
    setLanguage += act;
  }

  public void Setlanguage()
  {
    setLanguage?.Invoke();
  }

  /// <summary>
  /// Linear search that returns the first phrase whose key equals key, or null when none does.
  /// </summary>
  public LocalizedFrase GetFrase(string key)
  {
    foreach (LocalizedFrase frase in frases)
    {
      if (frase.fraseKey.Equals(key))
      {
        return frase;
      }
    }
    return null;
  }
}
