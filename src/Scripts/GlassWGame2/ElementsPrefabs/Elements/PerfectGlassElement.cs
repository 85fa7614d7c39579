/*
 * Glass that behaves like GlassElement on contact, then also fires the player's
 * PerfectGlassDestroy signal.
 */
using UnityEngine;

public class PerfectGlassElement : GlassElement
{
    public override void Collision()
    {
        base.Collision();
        GameSettings.Player.PerfectGlassDestroy.Start(0);
    }

    protected override void Initomponents()
    {
        if (collide != null)
        {
            collide.isTrigger = true;
        }
        else
            Debug.LogErrorFormat("Object {0} has no collider!", name);
    }
}
