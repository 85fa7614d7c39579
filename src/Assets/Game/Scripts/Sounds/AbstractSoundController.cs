using UnityEngine;

/// <summary>
/// One sound the SoundManager can play by name.
/// </summary>
public abstract class AbstractSoundController : MonoBehaviour
{
    public string nameSound = "";

    public abstract void Play();
    public abstract void Mute();
    public abstract void UnMute();
    public abstract void Pause();
    public abstract void UnPause();
}
