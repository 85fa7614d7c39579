/*
 * Breakable glass. Its collider becomes a trigger, and a touch by the alive player plays a sound,
 * adds score and swaps the skin for the broken glass object.
 */
using UnityEngine;

public class GlassElement : GlassedElement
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
        SoundManager.PlaySound("Glass");
        AddScore();
        DestroyGlass();
    }

    public override ElementType GetElementType()
    {
        return ElementType.Glass;
    }
}
