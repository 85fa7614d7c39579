/*
 * Scene-wide prefab registry. Instance finds and caches the scene object on first use, and
 * GetPrefab returns the first segment prefab whose type matches, or null when none does.
 */
using UnityEngine;

public class PrefabsManager : MonoBehaviour
{
    private static PrefabsManager instance;
    public static PrefabsManager Instance
    {
        get
        {
            if (instance == null) instance = FindObjectOfType<PrefabsManager>();
            return instance;
        }
    }

    public CircleController circlePrefab;
    public SegmentTypePrefab[] segmentPrefabs;

    public GameObject GetPrefab(GameElementType type)
    {
        for (int i = 0; i < segmentPrefabs.Length; i++)
        {
            if (segmentPrefabs[i].type == type)
                return segmentPrefabs[i].prefab;
        }

        return null;
    }
}
