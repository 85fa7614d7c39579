/*
 * Segment that starts the AddSlowMotion player signal when the live player enters its trigger,
 * then removes itself.
 */
using UnityEngine;

public class SlowMotionController : SegmentController
{
    private void OnTriggerEnter(Collider other)
    {
        if (GameSettings.Player.State.Get() != PlayerState.Alive)
        {
            return;
        }

        if (other.gameObject.tag == "Player")
        {
            SlowMotionCollect();
        }
    }

    protected void SlowMotionCollect()
    {
        GameSettings.Player.AddSlowMotion.Start(0);
        // Disabled as well because Destroy only takes effect at frame end.
        box.enabled = false;
        Destroy(gameObject);


    }

}
