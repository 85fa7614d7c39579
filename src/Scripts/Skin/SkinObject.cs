/*
 * Wraps one skin prefab's animator, mesh and trail. Animator parameters are addressed by position:
 * index 0 is used as the Rotate float and index 1 as a speed float, so the controller's parameter
 * order must match. A coroutine blends between idle, default and boost speeds over
 * lerpSpeedDuration. The Boost setter also switches the trail gradient.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkinObject : MonoBehaviour {

    [SerializeField]
    protected Animator animator;

    /// <summary>
    /// Falls back to the component on this object when nothing is assigned in the inspector; Mesh
    /// below does the same.
    /// </summary>
    public Animator Animator {
        get
        {
            if (animator == null)
            {
                animator = GetComponent<Animator>();
            }
            return animator;
        }
    }

    [SerializeField]
    protected MeshRenderer mesh;

    public MeshRenderer Mesh {
        get
        {
            if (mesh == null)
            {
                mesh = GetComponent<MeshRenderer>();
            }
            return mesh;
        }
    }

    [Header("Move speed")]
    public float idleSpeed;

    public float defaultSpeed=1;
    public float boostSpeed=1;
    [Space]
    public float lerpSpeedDuration = 0.5f;

    [Space]
    public Vector3 offset;
    public Vector3 scale;

    public TrailObject trail;

    void Awake()
    {
        
    }

    public void SetMeshActive(bool isActive)
    {
        Mesh.enabled = isActive;
    }

    public void SetColor(Color c)
    {
        // Writes the shared material, so the change shows on every renderer using it rather than
        // on this instance alone.
        Mesh.sharedMaterial.color = c;
    }

    public Color GetColor()
    {
        return Mesh.sharedMaterial.color;
    }

    public float Rotate
    {
        get
        {
            return Animator.GetFloat(Animator.GetParameter(0).name);
        }
        set
        {
            Animator.SetFloat(Animator.GetParameter(0).name, value);
        }
    }

    public bool Idle
    {
        set {
            if (value)
            {
                // Entering idle cancels any running blend and sets the speed at once. Leaving idle
                // blends from the current value toward defaultSpeed.
                StopAllCoroutines();
                Animator.SetFloat(Animator.GetParameter(1).name, idleSpeed);
            }
            else
            {
                StartCoroutine(SmoothSetSpeed(Animator.GetFloat(Animator.GetParameter(1).name), defaultSpeed));
            }
        }
    }

    public bool Boost
    {
        set
        {

            trail.BoostPlayer(value);
            // Cancels any blend in progress so that only the new coroutine drives the speed
            // parameter.
            StopAllCoroutines();

            if (value)
            {
                StartCoroutine(SmoothSetSpeed(Animator.GetFloat(Animator.GetParameter(1).name), boostSpeed));
            }
            else
            {
                StartCoroutine(SmoothSetSpeed(Animator.GetFloat(Animator.GetParameter(1).name), defaultSpeed));
            }
        }
    }

    IEnumerator SmoothSetSpeed(float start,float final)
    {
        float time = 0;
        float coof = 0;
        // With lerpSpeedDuration 0.5, start 0 and final 1, the speed is 0.5 at 0.25 seconds.
        while(time < lerpSpeedDuration)
        {
            coof = time / lerpSpeedDuration;
            Animator.SetFloat(Animator.GetParameter(1).name,  Mathf.Lerp(start, final,coof));
            time += Time.deltaTime;
            yield return null;
        }
        // The loop exits before coof reaches 1, so the final value is set explicitly here.
        coof = 1;
        Animator.SetFloat(Animator.GetParameter(1).name, Mathf.Lerp(start, final, coof));
       
    }

}
