/*
 * A UI toggle for music. Click flips the music mute state through MusicManager, then repaints
 * every linked image with the on or off sprite and colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicButtonController : MonoBehaviour
{
    public Sprite on;
    public Sprite off;
    public Image[] jointSprites;
    public Color onColor;
    public Color offColor;

    private void Awake()
    {
        // Matches the images to the stored music state as soon as the object loads.
        CheckImage();
    }

    public void Click()
    {
        if (MusicManager.Music)
            MusicManager.Instance.Mute();
        else
            MusicManager.Instance.UnMute();
        CheckImage();
    }

    private void CheckImage()
    {
        if (MusicManager.Music)
            foreach (var t in jointSprites)
            {
                t.color  = onColor;
                t.sprite = on;
            }
        else
            foreach (var t in jointSprites)
            {
                t.color  = offColor;
                t.sprite = off;
            }
    }
}
