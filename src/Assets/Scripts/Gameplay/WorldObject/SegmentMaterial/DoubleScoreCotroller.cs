/*
 * Segment that reacts when the live player enters its trigger. It disables the trigger, tells its
 * circle a double score was collected, starts the AddDoubleScore player signal, and swaps itself
 * for a shattering glass prefab. InitCircle must run first, since the trigger handler calls
 * circle.
 */
using UnityEngine;

public class DoubleScoreCotroller : SegmentController
{
    public GameObject glassPrefab;

    protected CircleController circle;

    private void OnEnable()
    {

    }

    public void InitCircle(CircleController c)
    {
        circle = c;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (GameSettings.Player.State.Get() != PlayerState.Alive)
        {
            return;
        }

        if (other.gameObject.tag == "Player")
        {
            // Stops further trigger events before the deferred Destroy removes the object.
            box.enabled = false;

            circle.CollectDoubleScore();
            GameSettings.Player.AddDoubleScore.Start(0);
            CreateGlass(transform.position);
        }
    }

    protected void CreateGlass(Vector3 collizionPos)
    {
        GameObject glass = vp_Utility.Instantiate(glassPrefab, transform.position, transform.rotation) as GameObject;
        glass.GetComponent<GlassDestroyer>().StartExplosion(collizionPos);
        // Destroys this segment; the glass instance removes itself through GlassDestroyer.
        Destroy(gameObject);
    }
}
