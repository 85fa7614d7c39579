/*
 * Scales the object linearly between startPosition and finalPosition, here holding scales, using
 * the progress value from ElementModification.
 */
using UnityEngine;

public class ScaleElementModification : ElementModification
{
    public Vector3 startPosition;
    public Vector3 finalPosition;

    public override void Action(float f)
    {
        UpdateScale(f);
    }

    protected void UpdateScale(float dlt)
    {
        transform.localScale = Vector3.Lerp(startPosition, finalPosition, dlt);
    }

    public override ElementType GetElementType()
    {
        return ElementType.Scaling;
    }
}
