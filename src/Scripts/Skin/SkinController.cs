/*
 * Owns the player's visible skin instance. On Awake, and whenever the skins customization list
 * reports an update while this component is enabled, it destroys the current SkinObject. It then
 * instantiates the selected skin prefab as a child and places it at the skin's offset. It forwards
 * scale, color, trail color and mesh visibility to that instance, and runs a coroutine that sinks
 * the skin after a water death.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkinController : MonoBehaviour {

    public SkinObject skin;

    IEnumerator fallCoroutine;


    void Awake()
    {
        EquipSkin();
    }

    /// <summary>
    /// The subscription follows enable and disable, so a disabled player ignores skin changes until
    /// it is enabled again.
    /// </summary>
    void OnEnable()
    {
        GameSettings.Data.customization.skins.SubscribeToUpdateObject(SetSkin);
    }

    void OnDisable()
    {
        GameSettings.Data.customization.skins.UnsubscribeToUpdateObject(SetSkin);
    }

    public void EquipSkin()
    {
        if (skin != null) Destroy(skin.gameObject);
        SkinObject s = Instantiate
            (GameSettings.Data.customization.skins.CurrentObject.skin);

        s.transform.parent = transform;
        // The scale comes from the prefab's scale field, not from its transform.
        s.transform.localScale = s.scale;
        skin = s;
        InitPosition();
    }

    public Vector3 Scale
    {
        get
        {
            return skin.transform.localScale;
        }
        set
        {
            skin.transform.localScale = value;
        }
    }

    public Color Color
    {
        get
        {
            return skin.GetColor();
        }
        set
        {
            // The color goes to the shared material, so every renderer using that material
            // changes.
            skin.SetColor(value);
        }
    }

    public Gradient TrailColor
    {
        set
        {
            if (skin != null)
                if (skin.trail != null)
                    skin.trail.SetColor(value);
        }
    }

    public void SetActive(bool isActive)
    {
        skin.SetMeshActive(isActive);
    }

    protected void SetSkin()
    {
        DevLogs.Log("Player set skin");
        EquipSkin();
    }

    public void InitPosition()
    {
        // This is a world position: offset is added to this object's world position, so it is not
        // rotated or scaled with the parent.
        skin.transform.position = skin.offset+transform.position;
    }

    public void Falling(bool state)
    {
        if (skin != null)
        {
            if (state)
            {
                fallCoroutine = Falling();
                StartCoroutine(fallCoroutine);
            }
            else
            {
                // Only a running fall resets the position; turning falling off when nothing fell
                // leaves the skin where it is.
                if (fallCoroutine != null)
                {
                    StopCoroutine(fallCoroutine);
                    fallCoroutine = null;
                    InitPosition();
                }
            }
        }
    }
    protected IEnumerator Falling()
    {
        Debug.Log("Falling start");
        // The skin sinks by fallToWaterSpeed every frame until the player state becomes Alive. The
        // step is the same each frame and does not use deltaTime.
        while (GameSettings.Player.State.Get() != PlayerState.Alive)
        {
            yield return null;
            skin.transform.position += GameSettings.Data.player.fallToWaterSpeed;
        }

    }

}
