/*
 * Collectible coin. Its collider is made a trigger on Awake, and when the alive player touches it,
 * it plays a sound, starts the UI coin flight and destroys itself.
 */
using UnityEngine;

public class CoinElement : GlassedElement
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
        SoundManager.PlaySound("Coin");
        GameSettings.UI.CreateCoinMoveToScore(skin.transform.position);
        Destroy(gameObject);
    }

    public override ElementType GetElementType()
    {
        return ElementType.Coin;
    }
}
