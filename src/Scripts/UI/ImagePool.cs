using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes the flying coin icons under this object; whoever spawns one destroys it when done.
/// </summary>
public class ImagePool : MonoBehaviour
{
    public Image prefab;

    public Image Spawn()
    {
        return Instantiate(prefab, transform);
    }
}
