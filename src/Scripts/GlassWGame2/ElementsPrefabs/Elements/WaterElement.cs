/*
 * Hazard trigger. When the alive player enters it, the player gets a water death and the parent
 * segment's name is recorded, unless debug immortality or boost is active.
 */
using UnityEngine;

public class WaterElement : GlassedElement
{
    protected override void Initomponents()
    {
        if (collide != null)
        {
            collide.isTrigger = true;
        }
        else
            Debug.LogErrorFormat("Object {0} has no collider!", name);
    }

    public override void Collision()
    {
        if (!GameSettings.Data.debug.immortality && !GameSettings.Player.Boost.Get())
        {
            GameSettings.Player.StartDead.Send(DeathType.Water);
            GameSettings.Game.LastElementKiller.Set(ParentElement.name);
        }
    }

    public override ElementType GetElementType()
    {
        return ElementType.Water;
    }
}
