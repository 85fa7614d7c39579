/*
 * Rotates the object. With pingPong it interpolates local Euler angles between two presets by the
 * supplied progress. Otherwise it adds rotateSpeed to the angles on every call and ignores
 * progress.
 */
using UnityEngine;

public class RotateElementModification : ElementModification
{
    public bool pingPong = true;
    public Vector3 startPosition;
    public Vector3 finalPosition;
    [ConditionalHideAttribute("pingPong", true, true)]
    public Vector3 rotateSpeed;

    public override void Action(float f)
    {
        if (pingPong)
        {
            UpdateRotation(f);
        }
        else
        {
            // Called once per frame with no deltaTime, so rotateSpeed is in degrees per frame, not
            // per second.
            UpdateRotation();
        }
    }

    protected void UpdateRotation(float dlt)
    {
        transform.localEulerAngles = Vector3.Lerp(startPosition, finalPosition, dlt);
    }

    protected void UpdateRotation()
    {
        transform.localEulerAngles += rotateSpeed;
    }

    public override ElementType GetElementType()
    {
        return ElementType.Rotate;
    }
}
