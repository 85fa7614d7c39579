/*
 * Colors a group of TrailRenderers with gradients from the current GlobalColorController palette:
 * trailBoost while boosting and trailNormal otherwise. Awake applies the normal gradient.
 */
using UnityEngine;

public class TrailObject : MonoBehaviour {

    public Vector3 offset;
    public Vector3 scale;
    public TrailRenderer[] trails;

    public void BoostPlayer(bool state)
    {
        Gradient g = null;

        if (state)
        {
             g= Singletone<GlobalColorController>.Instance.CurrentColor.trailBoost;
        }else
        {
             g = Singletone<GlobalColorController>.Instance.CurrentColor.trailNormal;
        }

        SetColor(g);
    }

    public void SetColor(Gradient g)
    {
        // Every renderer in trails gets the same gradient; an empty array changes nothing.
        for(int i = 0; i < trails.Length; i++)
        {
            trails[i].colorGradient = g;
        }
    }

    void Awake()
    {
        BoostPlayer(false);
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }
}
