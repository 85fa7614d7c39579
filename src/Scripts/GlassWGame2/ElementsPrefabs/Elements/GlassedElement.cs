/*
 * Base for obstacles and pickups that react to the player. Awake caches the collider before the
 * subclass configures it, and trigger contacts with a living player call the subclass's Collision.
 * Helpers swap the skin for the glass object and award score scaled by level.
 */
using UnityEngine;

public abstract class GlassedElement : TypedElement
{
    public GameObject skin;
    public GameObject glass;
    protected Collider collide;

    protected abstract void Initomponents();

    public abstract void Collision();

    private void Awake()
    {
        collide = GetComponent<Collider>();
        Initomponents();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (GameSettings.Player.State.Get() != PlayerState.Alive)
            return;

        if (other.tag.Equals("Player"))
            Collision();
    }

    public virtual void DestroyGlass()
    { 
        Vibrate.Play(VibrateType.Peek);

        if (skin != null)
            skin.SetActive(false);

        if (glass != null)
            glass.SetActive(true);
    }

    public virtual void AddScore(int counter = 1)
    {
        // Score is (current level number + 1) × counter; level number 2 with counter 2 sends 6.
        GameSettings.Game.AddScore.Send( (GameSettings.Game.CurrentLevelNumber.Get() +1) * counter);
    }
}
