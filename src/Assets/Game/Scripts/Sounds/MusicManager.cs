using UnityEngine;

/// <summary>
/// The background music on this object's AudioSource; whether it is on is remembered between launches.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MusicManager : Singletone<MusicManager>
{
    public static bool Music
    {
        get => PlayerPrefsUtility.GetBool("Music", true);
        set => PlayerPrefsUtility.SetBool("Music", value);
    }

    protected AudioSource Audio => GetComponent<AudioSource>();

    private void Awake()
    {
        Audio.mute = !Music;
    }

    public void Mute()
    {
        Music = false;
        Audio.mute = true;
    }

    public void UnMute()
    {
        Music = true;
        Audio.mute = false;
    }

    public void Pause()
    {
        Audio.Pause();
    }

    public void UnPause()
    {
        Audio.UnPause();
    }
}
