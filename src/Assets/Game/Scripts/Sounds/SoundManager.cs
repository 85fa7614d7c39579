/*
 * Global sound switch and lookup. The on/off state persists in player preferences and defaults to
 * on. Mute and UnMute write that state and apply it to every registered sound controller and raw
 * AudioSource. Named sounds are found by comparison that ignores case. Ads mute everything for
 * their duration, and the earlier state is restored afterwards.
 */
using UnityEngine;

public class SoundManager : Singletone<SoundManager>
{
    #region variables

    public static bool Sounds
    {
        get => PlayerPrefsUtility.GetBool("Sounds", true);
        set => PlayerPrefsUtility.SetBool("Sounds", value);
    }
    
    public                    AudioSource[]          sources;
    public AbstractSoundController[]    sounds;
    protected bool              lastState;

    #endregion

    #region initialization

    private void Awake()
    {
        // Keeps the manager alive across scene loads and applies the stored state at start-up.
        DontDestroyOnLoad(Instance.gameObject);
        Check();
    }

    #endregion

    #region Pause and mute

    public void Pause()
    {
        foreach (var sound in sounds)
            sound.Pause();
        for (int i = 0; i < sources.Length; i++)
            sources[i].Pause();
    }

    public void UnPause()
    {
        foreach (var sound in sounds)
            sound.UnPause();
        for (int i = 0; i < sources.Length; i++)
            sources[i].UnPause();
    }

    public void Mute()
    {
        Sounds = false;
        foreach (var sound in sounds)
            sound.Mute();
        for (int i = 0; i < sources.Length; i++)
            sources[i].mute = true;
    }

    public void UnMute()
    {
        Sounds = true;
        foreach (var sound in sounds)
            sound.UnMute();
        for (int i = 0; i < sources.Length; i++)
            sources[i].mute = false;
    }

    #endregion

    #region play sound

    public static void PlaySound(string sound)
    {
        Instance.Play(sound);
    }

    public void Play(string sound)
    {
        foreach (var soundController in sounds)
            if (soundController.nameSound.ToLower().Equals(sound.ToLower()))
            {
                soundController.Play();
                break;
            }
    }

    #endregion

    #region check on load game

    private void Check()
    {
        if (Sounds)
            UnMute();
        else
            Mute();
    }

    #endregion

    #region ads works

    public void AdsStart()
    {
        // The state is saved before muting, because Mute itself overwrites Sounds with false.
        lastState = Sounds;
        Mute();
    }

    public void AdsFinish()
    {
        // Restores the saved flag, then Check applies it again to every controller and source.
        Sounds = lastState;
        Check();
    }

    #endregion
}
