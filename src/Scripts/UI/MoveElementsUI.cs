/*
 * Flies pooled UI images from a world position to a fixed screen target, optionally scaling them,
 * then runs a completion callback. Subclasses implement CreateObject by calling CreateAndMove.
 * They also supply Enable and Disable hooks tied to the component's enable state. The target
 * position is captured once in Awake, so later moves of target are not followed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class MoveElementsUI : MonoBehaviour
{
    public Transform target;

    public ImagePool pool;
    public float animationTime;

    public bool scaleObject;

    [ConditionalHide("scaleObject")]
    public Vector3 startScale;

    [ConditionalHide("scaleObject")]
    public Vector3 finalScale;

    protected Vector3 targetPosition;

    protected abstract void Enable();
    protected abstract void Disable();
    public abstract void CreateObject(Vector3 worldPos);

    void OnEnable()
    {
        Enable();
    }

    void OnDisable()
    {
        Disable();
    }

    void Awake()
    {
        targetPosition = target.position;
    }

    protected void CreateAndMove(Vector3 worldPos, System.Action finalAction)
    {
        var go = pool.Spawn().gameObject;
        // The spawned object starts at worldPos converted to screen coordinates, the space its
        // transform position is driven in.
        go.transform.position = Camera.main.WorldToScreenPoint(worldPos);
        StartCoroutine(MoveObjectToTarget(go, animationTime, finalAction));
    }

    IEnumerator MoveObjectToTarget(GameObject coinMovable, float moveToScoreTime, System.Action finalAction)
    {
        float t = 0f;
        float n = 0f;
        Vector3 startPosition = coinMovable.transform.position;

        while (t < moveToScoreTime)
        {
            // Waiting before the first step keeps the object at its start for one frame. The last
            // step uses n just below 1, and then the object is destroyed.
            yield return null;
            n = t / moveToScoreTime;
            coinMovable.transform.position = Vector3.Lerp(startPosition, targetPosition, n);
            if (scaleObject)
            {
                coinMovable.transform.localScale = Vector3.Lerp(startScale, finalScale, n);
            }
            t += Time.deltaTime;
        }
        Destroy(coinMovable);
        // The callback runs only after the object has been destroyed.
        finalAction();
    }
}
