/// <summary>
/// A screen shown and hidden by its Animator: the first bool parameter is "shown".
/// A shown screen is active; a hidden one is inactive (its listeners and touches stop).
/// Initialises in UIAwake: subclasses declare their own Start/OnEnable/OnDisable.
/// </summary>
public class AnimatedScreen : AbstractScreen
{
    protected string showParameter;

    protected override void UIAwake()
    {
        base.UIAwake();
        InitAnimatorParameters();
    }

    protected virtual void InitAnimatorParameters()
    {
        showParameter = Animator.GetParameter(0).name;
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        Animator.SetBool(showParameter, true);
    }

    public override void Hide()
    {
        // A screen that was never shown has nothing to hide (and may never have woken up).
        if (!gameObject.activeSelf)
            return;
        Animator.SetBool(showParameter, false);
        gameObject.SetActive(false);
    }
}
