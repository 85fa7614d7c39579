using System;
using UnityEngine;

/// <summary>
/// An asset with a key of its own that never changes: progress about it is kept in PlayerPrefs under that key.
/// Set guid when making the asset; an asset without one gets a new one the first time it is asked.
/// </summary>
public abstract class GuidObject : ScriptableObject
{
    [HideInInspector]
    public string guid;

    public string SecretUniqueKey
    {
        get
        {
            if (string.IsNullOrEmpty(guid))
                Generate();
            return guid;
        }
    }

    protected void Generate()
    {
        guid = Guid.NewGuid().ToString();
    }

    public virtual void Validate()
    {
        if (string.IsNullOrEmpty(guid))
            Generate();
    }
}
