/*
 * Breaks a shattered object apart and removes it after liveTime seconds. On enable it pushes every
 * rigidbody, either with an explosion force from the object's position or with mainForce plus
 * random scatter, and adds a random torque. It can also lerp every piece's scale from startScale
 * to finishScale. Destruction of the whole object is scheduled at the same time. StartExplosion is
 * public, and callers invoke it again after instantiating.
 */
using UnityEngine;

public class GlassDestroyer : MonoBehaviour
{
    public float liveTime;

    [ConditionalHideAttribute("explosionForce", true)]
    public float forceExplosion;
    [ConditionalHideAttribute("explosionForce", true)]
    public float explosionRadius;
    public bool explosionForce = true;

    [ConditionalHideAttribute("explosionForce", true, true)]
    public ForceMode forceMode;

    [ConditionalHideAttribute("explosionForce", true, true)]
    public Vector3 mainForce;
    [ConditionalHideAttribute("explosionForce", true, true)]
    public Vector3 forceScatter;

    [Header("Rotate")]
    public Vector3 rotation;

    [Header("Scale")]
    public bool enableScale;

    [ConditionalHideAttribute("enableScale", true)]
    public Vector3 startScale;
    [ConditionalHideAttribute("enableScale", true)]
    public Vector3 finishScale;

    [Header("Bodies")]
    public Rigidbody[] rigidbodies;

    private void Reset()
    {

    }

    private void OnEnable()
    {
        Reset();
        StartExplosion(transform.position);
        // Scaling ends 0.04 s before destruction so the final scale is applied first.
        StartScaling(liveTime - 0.04f);
        Destroy(gameObject, liveTime);
    }

    protected void StartScaling(float duration)
    {
        if (enableScale)
        {
            StartCoroutine(CoroutineExtention.Lerp(duration, ScaleParticles));
        }
    }

    protected void ScaleParticles(float f)
    {
        for (int i = 0; i < rigidbodies.Length; i++)
        {
            // All bodies get the same scale for a given progress f, which runs from 0 to 1 over
            // the duration.
            var newScale = Vector3.Lerp(startScale, finishScale, f);
            rigidbodies[i].transform.localScale = newScale;
        }
    }

    public void StartExplosion(Vector3 playerPosition)
    {
        foreach (var rb in rigidbodies)
        {
            if (explosionForce)
            {
                rb.AddExplosionForce(forceExplosion, playerPosition, explosionRadius);
            }
            else
            {
                rb.AddForce(Force, forceMode);

            }

            // Torque uses forceMode in both branches, including the explosion one.
            rb.AddTorque(Rotation, forceMode);
        }
    }

    protected Vector3 Force
    {
        get
        {
            // x and y scatter both ways around mainForce, while z only adds. With mainForce
            // (0,0,5) and scatter (1,1,2), x and y fall in [-1,1] and z in [5,7].
            return mainForce + new Vector3(Random.Range(-forceScatter.x, forceScatter.x), Random.Range(-forceScatter.y, forceScatter.y), Random.Range(0f, forceScatter.z));
        }
    }

    protected Vector3 Rotation
    {
        get
        {
            // Each axis is drawn independently between -rotation and +rotation.
            return new Vector3(Random.Range(-rotation.x, rotation.x), Random.Range(-rotation.y, rotation.y), Random.Range(-rotation.z, rotation.z));
        }
    }
}
