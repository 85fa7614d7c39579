using System;
using UnityEngine;

/// <summary>
/// A phrase in one language, with the font to show it in.
/// </summary>
[Serializable]
public class StringValue
{
    public SystemLanguage language;
    public string val;
    public Font font;
}
