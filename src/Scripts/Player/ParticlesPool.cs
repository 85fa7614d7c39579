using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hit effects reused: a despawned effect is switched off and handed out again by the next Spawn.
/// </summary>
public class ParticlesPool : MonoBehaviour
{
    public GameObject prefab;

    protected Stack<GameObject> free = new Stack<GameObject>();

    public GameObject Spawn(Vector3 position, Quaternion rotation)
    {
        if (free.Count == 0)
            return Instantiate(prefab, position, rotation, transform);

        var effect = free.Pop();
        effect.transform.SetPositionAndRotation(position, rotation);
        effect.SetActive(true);
        return effect;
    }

    public void Despawn(GameObject effect)
    {
        effect.SetActive(false);
        free.Push(effect);
    }
}
