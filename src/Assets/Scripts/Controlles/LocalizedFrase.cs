/*
 * A localizable phrase asset: English lives in defaultStr and defaultFont, and every other
 * language lives in lines with an optional font. Lookups take the current language from
 * LanguageController and fall back to the English string and default font when that language has
 * no entry. When caps is set, whatever string is returned is uppercased.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
[CreateAssetMenu(fileName = "LocalizedFrase", menuName = "Localization/Frase", order = 1)]
public class LocalizedFrase : ScriptableObject
{
  public string fraseKey = "empty";
  public bool caps;
  [Header("English frase")]
  public string defaultStr;
  public Font defaultFont;
  public List<StringValue> lines = new List<StringValue>();

  public string Value
  {
    get
    {
      SystemLanguage language = LanguageController.Language;
      return GetValueByLang(language);
    }
  }

  /// <summary>
  /// Returns the index of the first entry in lines for l, or -1 if there is none. English normally
  /// has no entry here because it is kept in defaultStr.
  /// </summary>
  public int GetLanguageId(SystemLanguage l)
  {
    int resp = -1;
    for (int i = 0; i < lines.Count; i++)
    {
      StringValue line = lines[i];
      if (line.language.Equals(l))
      {
        resp = i;
        break;
      }
    }
    return resp;
  }

  /// <summary>
  /// English always counts as present because it is stored outside lines.
  /// </summary>
  public bool HasLanguage(SystemLanguage l)
  {
    if (l.Equals(SystemLanguage.English))
    {
      return true;
    }
    for (int i = 0; i < lines.Count; i++)
    {
      if (lines[i].language == l)
      {
        return true;
      }
    }
    return false;
  }

  /// <summary>
  /// Does nothing if the language already exists, so this method never adds duplicates.
  /// </summary>
  public void AddLanguage(SystemLanguage l, string val = "")
  {
        if (!HasLanguage(l))
    {
      StringValue sv = new StringValue();
      sv.language = l;
      sv.val = val;
      lines.Add(sv);
    }
  }

  /// <summary>
  /// English and any language missing from lines both resolve to defaultStr.
  /// </summary>
  public string GetValueByLang(SystemLanguage l)
  {
    if (l == SystemLanguage.English)
    {
      return GetValue(defaultStr);
    }
    foreach (StringValue line in lines)
    {
      if (line.language == l)
      {
        return GetValue(line.val);
      }
    }
    return GetValue(defaultStr);
  }

  /// <summary>
  /// A new non-English language is appended with the value, and English overwrites defaultStr. An
  /// existing entry is replaced by a new StringValue that keeps the old entry's font.
  /// </summary>
  public void SetLangValue(SystemLanguage l, string newValue)
  {
    if (!HasLanguage(l))
    {
      AddLanguage(l, newValue);
      return;
    }
    if (l == SystemLanguage.English)
    {
      defaultStr = newValue;
      return;
    }
    StringValue val = new StringValue();
    val.language = l;
    val.val = newValue;
    for (int i = 0; i < lines.Count; i++)
    {
      if (lines[i].language == l)
      {
        val.font = lines[i].font;
        lines[i] = val;
        return;
      }
    }
    lines.Add(val);
  }

  /// <summary>
  /// ToUpper applies the current culture's casing rules.
  /// </summary>
  protected string GetValue(string s)
  {
    if (!caps) return s;
    return s.ToUpper();
  }

  /// <summary>
  /// Russian always uses defaultFont. Other languages use their entry's font, which may be null,
  /// and languages without an entry use defaultFont.
  /// </summary>
  public Font Font
  {
    get
    {
      SystemLanguage language = LanguageController.Language;
      if (language == SystemLanguage.Russian)
      {
        return defaultFont;
      }
      foreach (StringValue line in lines)
      {
        if (line.language == language)
        {
          return line.font;
        }
      }
      return defaultFont;
    }
  }
}
