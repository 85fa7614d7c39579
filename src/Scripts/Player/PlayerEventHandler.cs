/*
 * Declares the player's shared event surface. vp_Value fields hold data that can be read and set,
 * vp_Activity fields are start/stop actions, and vp_Message fields are fire-and-forget
 * notifications. Listener components implement handlers whose names end in these field names, such
 * as OnStart_Dead or OnValue_State, and other code reaches them through GameSettings.Player.
 */
using UnityEngine;

public class PlayerEventHandler : vp_EventHandler
{

    public vp_Value<Vector3> Position;
    public vp_Value<float> Speed;
    public vp_Value<PlayerState> State;
    public vp_Value<DeathType> DeathType;
    public vp_Value<Color> PlayerColor;
    public vp_Value<int> PerfectGlassDestroyed;

    public vp_Value<bool> Boost;
    public vp_Value<float> BoostSpeedCounter;
    public vp_Value<float> BoostDuration;
    public vp_Value<float> BoostCurrentDuration;
    public vp_Activity AddBoost;
    public vp_Activity RemoveBoost;

    public vp_Value<bool> Shield;
    public vp_Activity AddShield;
    public vp_Activity RemoveShield;

    public vp_Value<int> DoubleScore;
    public vp_Activity AddDoubleScore;
    public vp_Activity RemoveDoubleScore;

    public vp_Activity AddSlowMotion;
    public vp_Activity RemoveSlowMotion;

    public vp_Message<bool> IdleAnimation;
    public vp_Message<bool> BoostAnimation;

    public vp_Activity Initiate;

    public vp_Activity Dead;
    /// <summary>
    /// Carries the cause of death; PlayerRespawnController stores it in DeathType and then starts
    /// Dead.
    /// </summary>
    public vp_Message<DeathType> StartDead;

    public vp_Activity Respawn;
    public vp_Activity Continue;

    public vp_Activity SetState;

    public vp_Activity Move;

    public vp_Activity PerfectGlassDestroy;

    protected override void Awake()
    {
        base.Awake();
    }
}
