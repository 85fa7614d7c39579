/*
 * Shows a splash where the player hit a wall. When Dead stops and the death type is Wall, it
 * spawns the splash prefab at the skin's position with this object's rotation. Any old splash is
 * removed first, and again when Respawn stops, so this controller keeps at most one splash.
 */
using UnityEngine;

public class PlayerDestroyController : PlayerListener
{
    public SkinController skinControl;
    public PlayerSplash splashPrefab;
    public Vector3 offset;
    public Vector3 rotateAxis;
    protected PlayerSplash splash;

    void Start()
    {
        
    }

    protected void OnStop_Dead()
    {

        RemoveSplash();
        if (GameSettings.Player.DeathType.Get() == DeathType.Wall)
            CreateSplash();

    }

    protected void OnStop_Respawn()
    {
       
        RemoveSplash();
    }

    protected void CreateSplash()
    {
        Vector3 p = GetTouchPoint();
        splash = GameObject.Instantiate(splashPrefab, p, transform.rotation);
    }

    protected void RemoveSplash()
    {
        if (splash != null && splash.gameObject != null)Destroy(splash.gameObject);
    }

    protected Vector3 GetTouchPoint()
    {
       return skinControl.skin.transform.position;
    }
}
