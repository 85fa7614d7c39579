using UnityEngine;

/// <summary>
/// Базовый класс буста
/// </summary>
public abstract class Bonuce : MonoBehaviour {

    /// <summary>
    /// Тип буста
    /// </summary>
    public BonuceType type;

    /// <summary>
    /// Ofsset for default bonuce
    /// </summary>
    public Vector3 defaultOffset;

    /// <summary>
    /// Collect effect
    /// </summary>
    public GameObject collectPrefab;
    
    /// <summary>
    /// Object lifetime for collect prefab
    /// </summary>
    public float prefabLifetime = 1f;

    /// <summary>
    /// Set object parameters after level initialize
    /// </summary>
    protected abstract void InitParameters();

    /// <summary>
    /// Collected
    /// </summary>
    public virtual void CollectBonuce() {
        // Only the effect instance is destroyed after prefabLifetime. Removing the bonus object
        // itself is left to the subclasses.
        if (collectPrefab != null)
            Destroy(Instantiate(collectPrefab, transform.position, Quaternion.identity), prefabLifetime);
    }

    /// <summary>
    /// Subclasses set themselves up in InitParameters. A subclass declaring its own Awake would
    /// stop this one running.
    /// </summary>
    void Awake() {
        InitParameters();
    }
}
