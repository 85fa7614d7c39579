/*
 * A UI toggle for sound effects. It mutes or unmutes through SoundManager and repaints the linked
 * images, changing their colour only when useColor is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButtonController : MonoBehaviour
{
    public Sprite on;
    public Sprite off;
    public Image[] jointSprites;
    public bool useColor;
    public Color onColor;
    public Color offColor;

    private void Awake()
    {
        CheckImage();
    }

    public void Click()
    {
        if(SoundManager.Sounds)
            SoundManager.Instance.Mute();
        else
            SoundManager.Instance.UnMute();
        CheckImage();
    }

    public void ClickAll()
    {
        // The sound state alone decides the direction, and music follows it whatever its own
        // state. For example, with sounds on and music off, both end up off.
        if (SoundManager.Sounds)
        {
            MusicManager.Instance.Mute();
            SoundManager.Instance.Mute();
        }
        else
        {
            MusicManager.Instance.UnMute();
            SoundManager.Instance.UnMute();
        }
        CheckImage();
    }

    private void CheckImage()
    {
        if (SoundManager.Sounds)
            foreach (var t in jointSprites)
            {
                if (useColor)
                    t.color  = onColor;
                t.sprite = on;
            }
        else
            foreach (var t in jointSprites)
            {
                if (useColor)
                    t.color  = offColor;
                t.sprite = off;
            }
    }
}
