/*
 * A named sound source on an AudioSource. SoundManager finds it by nameSound and calls Play, which
 * plays one random clip as a one-shot. Mute, pause and their reverses act directly on the
 * AudioSource.
 */
using GarroTor;
using EasyButtons;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundController : AbstractSoundController
{
    #region variables

    [SerializeField]      protected AudioSource audioVal;
    public                    AudioSource Audio
    {
        get
        {
            // Fetches the required AudioSource lazily, so calls work even before Awake or when the
            // field was left empty.
            if (audioVal == null)
                audioVal = GetComponent<AudioSource>();
            return audioVal;
        }
    }
    
    public                    AudioClip[]          clips;

    #endregion

    #region initialization

    private void Awake()
    {
        InitSound();
    }

    private void InitSound()
    {
        // An empty name defaults to the GameObject's name, which SoundManager then matches without
        // regard to case.
        if(nameSound == "")
            nameSound = gameObject.name;
    }

    #endregion

    #region play

    [DefaultUtility.Button(DefaultUtility.ButtonMode.EnabledInPlayMode)]
    public override void Play()
    {
        // Does nothing when the AudioSource is disabled, and only logs when no clips are assigned.
        // Random.Range with integers excludes its upper bound, so any index from 0 to Length-1 can
        // be picked.
        if(Audio.enabled)
            if (clips.Length > 0)
                Play(clips[Random.Range(0, clips.Length)]);
            else
                Debug.Log($"You try play {name} clip, but it value has not assigned");
    }

    private void Play(AudioClip clip)
    {
        // PlayOneShot lets repeated calls overlap instead of cutting off the previous clip.
        Audio.PlayOneShot(clip);
    }

    

    #endregion

    #region mute and pause

    public override void Mute()
    {
        Audio.mute = true;
    }

    public override void UnMute()
    {
        Audio.mute = false;
    }
    
    public override void Pause()
    {
        Audio.Pause();
    }

    public override void UnPause()
    {
        Audio.UnPause();
    }

    #endregion
}
