/*
 * Exposes player data as event-handler values. Color is forwarded to the skin, DeathType and State
 * are plain fields, and Boost is kept in a BoolStorageData and mirrored into the
 * LevelPrefabGenerator singleton. Setting State to a different value starts the SetState activity,
 * which is how state changes reach PlayerController.
 */
using UnityEngine;

public class PlayerControllerData : PlayerListener{

    public SkinController skin;

    protected PlayerState state;
    protected DeathType deathType;

    protected BoolStorageData Boost = new BoolStorageData("Boost",false);

    protected Color OnValue_PlayerColor
    {
        get { return skin.Color; }
        set { skin.Color = value; }   
    }

    protected PlayerState OnValue_State
    {
        get
        {
            return state;
        }
        set
        {
            // Setting the same state again does nothing, so SetState fires only when the state
            // really changes.
            if (state != value)
            {
                state = value;
                GameSettings.Player.SetState.Start();
            }
        }
    }

    protected DeathType OnValue_DeathType
    {
        get
        {
            return deathType;
        }
        set
        {
            deathType = value;
        }
    }

    protected bool OnValue_Boost
    {
        get
        {
            // The storage is recreated lazily here if it is null; the setter has no such guard.
            if (Boost == null) Boost = new BoolStorageData("Boost",false);
            return Boost.Value;
        }
        set
        {
            Boost.Value = value;
            Singletone<LevelPrefabGenerator>.Instance.BoostState = value;
        }
    }   
}
