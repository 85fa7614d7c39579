using UnityEngine;

/// <summary>
/// An item of a shop database: open from the start, or opened later (remembered under its key).
/// </summary>
public abstract class DBObject : Reward
{
    public bool isOpenOnStart;
    public Sprite icon;

    public bool IsOpen
    {
        get => isOpenOnStart || PlayerPrefsUtility.GetBool(SecretUniqueKey);
        set => PlayerPrefsUtility.SetBool(SecretUniqueKey, value);
    }

    public abstract string GetIdentificator();
}
