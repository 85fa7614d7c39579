/*
 * Base for screens: Unity's Awake and Start forward to the overridable UIAwake and UIStart, and
 * the default UIAwake caches the required Animator.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public abstract class AbstractScreen : MonoBehaviour, IScreen
{
    public Animator Animator;
    public abstract void Show();
    public abstract void Hide();

    private void Awake()
    {
        UIAwake();
    }
    protected virtual void UIAwake()
    {
        Animator = GetComponent<Animator>();
    }
    private void Start()
    {
        UIStart();
    }
    protected virtual void UIStart()
    {

    }
}
