/*
 * Serializable pairing of one segment type with a prefab object.
 */
using UnityEngine;

[System.Serializable]
public class SegmentTypePrefab {
    public GameElementType type;
    public GameObject prefab;
}
