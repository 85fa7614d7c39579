using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The items of one kind and the one in use; the key of the one in use is kept in PlayerPrefs,
/// and subscribers hear when it changes.
/// </summary>
public abstract class Database<T> : ScriptableObject where T : DBObject
{
    public List<T> objectsList = new List<T>();

    protected event Action updateObject;

    public abstract T CurrentObject { get; set; }

    protected string CurrentObjectKey
    {
        get => PlayerPrefsUtility.GetEncryptedString(GetCurrentObjectTag(), "");
        set => PlayerPrefsUtility.SetEncryptedString(GetCurrentObjectTag(), value);
    }

    protected abstract string GetCurrentObjectTag();

    protected void SetObject()
    {
        updateObject?.Invoke();
    }

    public void SubscribeToUpdateObject(Action callback)
    {
        updateObject += callback;
    }

    public void UnsubscribeToUpdateObject(Action callback)
    {
        updateObject -= callback;
    }
}
