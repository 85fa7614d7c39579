using UnityEngine;

/// <summary>
/// A component whose OnValue_/OnStart_/OnStop_/CanStart_/OnMessage_ members are bound to GameSettings.Game while it is enabled.
/// </summary>
public class GameListener : MonoBehaviour {
    private void OnEnable() {
        MyEnable();
    }

    private void OnDisable() {
        MyDisable();
    }

    protected virtual void MyEnable() {
        GameSettings.Game.Register(this);
    }

    protected virtual void MyDisable() {
        if (GameSettings.Game != null)
            GameSettings.Game.Unregister(this);
    }
}
