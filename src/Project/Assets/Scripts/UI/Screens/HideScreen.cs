/*
 * Animated screen with no behaviour of its own: Show and Hide only call the base versions.
 */
using UnityEngine;

public class HideScreen : AnimatedScreen
{

    void Start()
    {

    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void Show()
    {
        base.Show();
    }
}
