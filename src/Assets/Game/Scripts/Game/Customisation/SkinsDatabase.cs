/*
 * Holds all skins and works out which one is selected from the stored CurrentObjectKey.
 */
using System;
using GarroTor;
using GarroTor.Player;
using UnityEngine;

[CreateAssetMenu(fileName = "SkinsDatabase", menuName = "Game/Shop/Skins database")]
public class SkinsDatabase : Database<Skin>
{
    public override Skin CurrentObject
    {
        get
        {
            // If no skin matches the stored key, this falls back to the first skin open from the
            // start, and returns null if there is none.
            var skin = objectsList.Find(o => o.SecretUniqueKey.Equals(CurrentObjectKey));
            if (skin == null)
                skin = objectsList.Find(o => o.isOpenOnStart);
            return skin;
        }
        set
        {
            // Writes the key and calls SetObject every time, even when the same skin is set again.
            CurrentObjectKey = value.SecretUniqueKey;
            SetObject();
        }
    }

    public const string CURRENT_SKIN = "SelectedSkin";

    protected override string GetCurrentObjectTag()
    {
        return CURRENT_SKIN;
    }

    
}
