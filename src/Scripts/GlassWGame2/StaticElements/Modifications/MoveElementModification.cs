/*
 * Moves the local position linearly between startPosition and finalPosition, using the progress
 * value supplied by ElementModification.
 */
using UnityEngine;

public class MoveElementModification : ElementModification
{
    public Vector3 startPosition;
    public Vector3 finalPosition;

    public override void Action(float f)
    {
        UpdatePosition(f);
    }

    protected void UpdatePosition(float dlt)
    {
        transform.localPosition = Vector3.Lerp(startPosition, finalPosition, dlt);
    }

    public override ElementType GetElementType()
    {
        return ElementType.Movement;
    }
}
