/*
 * Equips the selected trail on Awake. It destroys any existing TrailObject and instantiates the
 * selected prefab as a child. The new trail is scaled by its scale field, placed at its offset
 * from this object's world position, and activated. SetTrail repeats the same equip.
 */
using UnityEngine;

public class TrailController : MonoBehaviour
{
    public TrailObject trail;

    void Awake()
    {
        EquipTrail();
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {
       
    }

    protected void EquipTrail()
    {
        if (trail != null) Destroy(trail.gameObject);
        TrailObject t = Instantiate
            (GameSettings.Data.customization.trails.CurrentObject.trail);

        t.transform.parent = transform;
        t.transform.localScale = t.scale;
        t.transform.position = t.offset + transform.position;
        trail = t;
        SetActive(true);
    }

    protected void SetTrail()
    {
        EquipTrail();
    }

    public void SetActive(bool b)
    {
        trail.SetActive(b);
    }
}
