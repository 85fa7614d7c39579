using System;
using System.Globalization;

/// <summary>
/// Shares of a whole written as one ratio string, e.g. "1:2:1" = a quarter, a half, a quarter.
/// </summary>
[Serializable]
public class ValuesStringSplitter
{
    public string values = "1";

    /// <summary>The index-th share of the whole (0..1).</summary>
    public float GetLength(int index)
    {
        string[] parts = values.Split(':');
        float total = 0;
        foreach (var part in parts)
            total += float.Parse(part, CultureInfo.InvariantCulture);
        return float.Parse(parts[index], CultureInfo.InvariantCulture) / total;
    }
}
