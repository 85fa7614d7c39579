using UnityEngine;

/// <summary>
/// A component whose OnValue_/OnStart_/OnStop_/CanStart_/OnMessage_ members are bound to GameSettings.Player while it is enabled.
/// </summary>
public class PlayerListener : MonoBehaviour
{
    private void OnEnable()
    {
        MyEnable();
    }

    private void OnDisable()
    {
        MyDisable();
    }

    protected virtual void MyEnable()
    {
        GameSettings.Player.Register(this);
    }

    protected virtual void MyDisable()
    {
        if (GameSettings.Player != null)
            GameSettings.Player.Unregister(this);
    }
}
