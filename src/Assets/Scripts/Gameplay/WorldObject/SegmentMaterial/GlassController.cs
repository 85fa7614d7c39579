/*
 * Glass segment that reacts to contact with the live player. It disables its trigger and is
 * replaced by a glassPrefab instance whose GlassDestroyer is pushed from the segment's position,
 * then destroys itself.
 */
using UnityEngine;

public class GlassController : SegmentController
{
    public GameObject glassPrefab;

    private void OnEnable()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (GameSettings.Player.State.Get() != PlayerState.Alive)
        {
            return;
        }

        if (other.gameObject.tag == "Player")
        {
            // Stops repeat triggers before the deferred Destroy takes effect.
            box.enabled = false;

            CreateGlass(transform.position);
        }
    }

    protected void CreateGlass(Vector3 collizionPos)
    {
        GameObject glass = vp_Utility.Instantiate(glassPrefab, transform.position, transform.rotation) as GameObject;
        glass.GetComponent<GlassDestroyer>().StartExplosion(collizionPos);
        Destroy(gameObject);
    }

}
