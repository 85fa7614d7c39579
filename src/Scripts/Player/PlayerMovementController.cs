/*
 * Moves the player forward and steers the skin from input. Touch down starts the Move activity,
 * touch up stops it if it is active, and swipes tilt the skin's animator Rotate value while the
 * player is alive. Starting Move sets the Alive state and stores a forward velocity from the
 * configured speed. Each physics step rescales that velocity by the slow-motion and boost
 * multipliers and sends UpdateDistance. Stopping Move zeroes the velocity and returns the skin to
 * idle.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class PlayerMovementController : PlayerListener
{
    public SkinController skin;
    protected Rigidbody body;
    public Vector3 moveDirection = new Vector3(0, 0, 1);
    public float rotateSpeed = 1f;

    protected bool isMove = false;
    protected Vector3 velocity;

    void Awake()
    {
        body = GetComponent<Rigidbody>();
    }

    void Start()
    {
        Singletone<InputController>.Instance.SubscribeOnSwipe(SetPlayerRotation);
        Singletone<InputController>.Instance.SubscribeOnTouchDown(() => GameSettings.Player.Move.Start());
        Singletone<InputController>.Instance.SubscribeOnTouchUp(() => { if (GameSettings.Player.Move.Active) GameSettings.Player.Move.Stop();});
    }

    protected void SetPlayerRotation(float r)
    {
        if (GameSettings.Player.State.Get() == PlayerState.Alive)
        {
         
            // A positive swipe eases Rotate toward -1; anything else, including zero, eases it
            // toward 1. With rotateSpeed 1, deltaTime 0.02 and Rotate 0, one positive call gives
            // -0.02.
            if (r > 0)
            {
                skin.skin.Rotate = Mathf.Lerp(skin.skin.Rotate, -1, Time.deltaTime * rotateSpeed);
            }
            else
            {
                skin.skin.Rotate = Mathf.Lerp(skin.skin.Rotate, 1, Time.deltaTime * rotateSpeed);
            }
        }
    }

    /// <summary>
    /// Setting Position writes the transform directly, which is how Continue moves the player to
    /// the respawn point.
    /// </summary>
    protected Vector3 OnValue_Position { get { return transform.position; } set { transform.position = value; } }
    protected float OnValue_Speed
    {
        get
        {
            return GameSettings.Data.player.speed;
        }
    }

    protected void OnStart_Move()
    {
        GameSettings.Player.IdleAnimation.Send(false);
        GameSettings.Player.State.Set(PlayerState.Alive);
        isMove = true;
        // The base velocity is captured once per Move start. FixedUpdate scales this stored value
        // and does not reread the speed.
        body.velocity = velocity = new Vector3(0,0,GameSettings.Player.Speed.Get());
        DevLogs.Log("Start player movement");
    }

    protected void OnStop_Move()
    {
        skin.skin.Rotate = 0;
        GameSettings.Player.IdleAnimation.Send(true);
        isMove = false;
        body.velocity = Vector3.zero;
        DevLogs.Log("Stop player movement");
    }

    protected void OnMessage_IdleAnimation(bool state)
    {
        Debug.LogFormat("Idle animation {0}", state);
        skin.skin.Idle = state;
    }

    protected void OnMessage_BoostAnimation(bool state)
    {
        Debug.LogFormat("Boost animation {0}", state);
        skin.skin.Boost = state;
    }

    void FixedUpdate()
    {
        if (isMove)
        {
            // For example, a base of 10 on z with SlowCoff 0.5 and BoostSpeedCounter 1.5 gives 7.5
            // units per second.
            body.velocity = velocity * GameSettings.Game.SlowCoff.Get() * GameSettings.Player.BoostSpeedCounter.Get();
            GameSettings.Game.UpdateDistance.Send();
            // Rotate drifts back toward 0 every physics step, undoing swipe tilt once input stops.
            skin.skin.Rotate = Mathf.Lerp(skin.skin.Rotate,0, Time.deltaTime / 2);
        }
    }
}
