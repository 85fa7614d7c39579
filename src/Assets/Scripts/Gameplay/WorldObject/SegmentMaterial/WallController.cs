/*
 * Deadly segment: the live player entering its trigger starts the Dead signal. The collider is
 * then disabled, so it fires once, but the wall object stays.
 */
using UnityEngine;

public class WallController : SegmentController
{
    private void OnTriggerEnter(Collider other)
    {
        if (GameSettings.Player.State.Get() != PlayerState.Alive)
        {
            return;
        }

        if (other.gameObject.tag == "Player")
        {
            Contact();
        }
    }

    protected void Contact()
    {
        GameSettings.Player.Dead.Start(0);
        box.enabled = false;

    }

}
