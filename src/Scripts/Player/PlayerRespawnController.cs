/*
 * Handles the death and respawn sequence. A StartDead message records the cause and starts Dead.
 * Dead sets the Dead state, plays wall or water feedback, counts the death and switches the game
 * to GameFail. Respawn sets Ready, and when Respawn stops the skin is shown again and its fall is
 * halted.
 */
using UnityEngine;

public class PlayerRespawnController : PlayerListener
{
    public SkinController skin;

    protected void OnMessage_StartDead(DeathType type)
    {
        GameSettings.Player.DeathType.Set(type);
        GameSettings.Player.Dead.Start();
    }

    protected void OnStart_Dead()
    {
        GameSettings.Player.State.Set(PlayerState.Dead);

        // Wall deaths vibrate and hide the mesh; any other death type plays the water sound and
        // sinks the skin.
        if (GameSettings.Player.DeathType.Get() == DeathType.Wall)
        {
            Handheld.Vibrate();
            SoundManager.PlaySound("FailWall");
            skin.SetActive(false);
        }
        else
        {
            SoundManager.PlaySound("FailWater");
            skin.Falling(true);
        }
        GameSettings.Game.DeathCount.Set(GameSettings.Game.DeathCount.Get() + 1);
        GameSettings.Game.State.Set(GameState.GameFail);
        GameSettings.Player.Dead.Stop();
    }

    protected void OnStart_Respawn()
    {
        GameSettings.Player.State.Set(PlayerState.Ready);
        GameSettings.Player.Respawn.Stop();
    }

    protected void OnStop_Respawn()
    {
        skin.SetActive(true);
        skin.Falling(false);
    }
}
