/*
 * Base for segment types. It caches the required BoxCollider in Awake so subclasses and callers
 * can switch its trigger detection on and off.
 */
using UnityEngine;

/// <summary>
/// Guarantees the GetComponent call in Awake finds a collider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class SegmentController : MonoBehaviour
{
    protected BoxCollider box;

    void Awake()
    {
        box = GetComponent<BoxCollider>();
    }

    public void Disable()
    {
        box.enabled = false;
    }

    public void Enable()
    {
        box.enabled = true;
    }
}
