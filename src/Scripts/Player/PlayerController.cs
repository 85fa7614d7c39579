/*
 * Drives the player's lifecycle. Initiate sets the Ready state. Continue moves the player to the
 * respawn point and, once stopped, starts Respawn. Each state change routed through SetState
 * either resets the player or, for Alive, starts movement. Death freezes the rigidbody and the end
 * of respawn unfreezes it.
 */
using UnityEngine;
public class PlayerController : PlayerListener
{
    public Rigidbody rb;
  
    void Awake()
    {
        if(rb==null)rb = GetComponent<Rigidbody>();
    }
 
    protected void OnStart_Initiate()
    {
        GameSettings.Player.State.Set(PlayerState.Ready);
        GameSettings.Player.Initiate.Stop();
    }

    protected void OnStart_Continue()
    {
        GameSettings.Player.Position.Set(GameSettings.Game.RespawnPoint.Get());
        // Stopping Continue triggers OnStop_Continue, which starts Respawn.
        GameSettings.Player.Continue.Stop();
    }

    protected void OnStop_Continue()
    {
        GameSettings.Player.Respawn.Start();
    }

    protected void OnStart_SetState()
    {
        // Ready and every other non-Alive state, such as Dead, both reset the player; only Alive
        // starts movement.
        if (GameSettings.Player.State.Get() == PlayerState.Ready)
        {
            ResetPlayer();
        }
        else if (GameSettings.Player.State.Get() != PlayerState.Alive)
        {
            ResetPlayer();
        }
        else if (GameSettings.Player.State.Get() == PlayerState.Alive)
        {
            GameSettings.Player.Move.Start();
        }
        GameSettings.Player.SetState.Stop();
    }

    /// <summary>
    /// Clears every bonus and returns the skin to idle. Move is stopped only if it is active.
    /// </summary>
    protected void ResetPlayer()
    {
        GameSettings.Player.RemoveSlowMotion.Start();
        GameSettings.Player.RemoveDoubleScore.Start();
        GameSettings.Player.RemoveBoost.Start();
        GameSettings.Player.RemoveShield.Start();
        GameSettings.Player.IdleAnimation.Send(true);
        if (GameSettings.Player.Move.Active) GameSettings.Player.Move.Stop();
    }

    protected void OnStart_Dead()
    {
        // The body is made kinematic so physics stops moving it while the player is dead.
        rb.isKinematic = true;
        rb.velocity = Vector3.zero;
    }

    protected void OnStop_Respawn()
    {
        rb.velocity = Vector3.zero;
        rb.isKinematic = false;       
    }
}
