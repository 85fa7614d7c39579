using UnityEngine;

/// <summary>
/// A component bound to both GameSettings.Game and GameSettings.Player while it is enabled.
/// </summary>
public class BothListener : MonoBehaviour {
    private void OnEnable() {
        MyEnable();
    }

    private void OnDisable() {
        MyDisable();
    }

    protected virtual void MyEnable() {
        GameSettings.Game.Register(this);
        GameSettings.Player.Register(this);
    }

    protected virtual void MyDisable() {
        if (GameSettings.Game != null)
            GameSettings.Game.Unregister(this);
        if (GameSettings.Player != null)
            GameSettings.Player.Unregister(this);
    }
}
