/*
 * Solid wall obstacle, tagged wall, whose collider stays non-trigger. On contact it breaks when
 * immortality, boost or shield applies, and the shield is then used up. Otherwise it kills the
 * player and records the parent segment's name.
 */
using UnityEngine;

public class WallElement : GlassedElement
{
    protected override void Initomponents()
    {
        gameObject.tag = "wall";

        if (collide != null)
        {
            collide.isTrigger = false;
        }
        else
            Debug.LogErrorFormat("Object {0} has no collider!", name);
    }

    public override void Collision()
    {
        if (GameSettings.Data.debug.immortality)
        {
            DestroyGlass();
            return;
        }

        // The checks run in this order, so immortality and boost break the wall without using up a
        // shield.
        if (GameSettings.Player.Boost.Get())
        {
            DestroyGlass();
            return;
        }

        if (GameSettings.Player.Shield.Get())
        {
            DestroyGlass();
            GameSettings.Player.RemoveShield.Start(0);
            return;
        }
        else
        {
            GameSettings.Player.StartDead.Send(DeathType.Wall);
            GameSettings.Game.LastElementKiller.Set(ParentElement.name);
        }
    }

    public override void DestroyGlass()
    {
        AddScore(2);
        
        SoundManager.PlaySound("Wall");
        // Once broken, the collider becomes a trigger and no longer physically blocks the player.
        collide.isTrigger = true;
        base.DestroyGlass();
    }

    private void OnCollisionEnter(Collision collision)
    {
        // The hit effect appears only at the first contact point, and only while the player is
        // alive and not boosting.
        if (GameSettings.Player.State.Get() == PlayerState.Alive && !GameSettings.Player.Boost.Get())
            Singletone<PlayerSmallColission>.Instance.CreateEffect(collision.contacts[0].point);
    }

    public override ElementType GetElementType()
    {
        return ElementType.Damage;
    }
}
