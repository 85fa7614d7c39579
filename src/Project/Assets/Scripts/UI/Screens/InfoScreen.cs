/*
 * Informational screen that switches the coin display to the dark style while shown and back to
 * light when hidden.
 */
using UnityEngine;


public class InfoScreen : AnimatedScreen
{
    public override void Show()
    {
        base.Show();
        GameSettings.UI.SetCoinsColor(UiElementStyle.Dark);
    }

    public override void Hide()
    {
        base.Hide();
        GameSettings.UI.SetCoinsColor(UiElementStyle.Light);
    }

}
