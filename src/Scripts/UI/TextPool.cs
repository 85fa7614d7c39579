using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes the flying score texts under this object; whoever spawns one destroys it when done.
/// </summary>
public class TextPool : MonoBehaviour
{
    public Text prefab;

    public Text Spawn(Vector3 position, Quaternion rotation)
    {
        return Instantiate(prefab, position, rotation, transform);
    }
}
