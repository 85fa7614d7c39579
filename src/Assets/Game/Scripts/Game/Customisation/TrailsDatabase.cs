/*
 * Holds all trails and works out the selected one from the stored CurrentObjectKey.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "TrailsDatabase", menuName = "Game/Shop/Trails database")]
public class TrailsDatabase : Database<Trail>
{
    public override Trail CurrentObject
    {
        get
        {
            var trail = objectsList.Find(o => o.SecretUniqueKey == CurrentObjectKey);
            // A key that matches no trail falls back to the first trail open from the start, or
            // null if there is none.
            if (trail == null)
                trail = objectsList.Find(skin => skin.isOpenOnStart);
            return trail;
        }
        set
        {
            // Unlike the skins database, SetObject runs only when the selection actually changes.
            if (CurrentObjectKey != value.SecretUniqueKey)
            {
                CurrentObjectKey = value.SecretUniqueKey;
                SetObject();
            }
        }
    }
    
    public const string CURRENT_TRAIL = "SelectedTrail";

    protected override string GetCurrentObjectTag()
    {
        return CURRENT_TRAIL;
    }
}
