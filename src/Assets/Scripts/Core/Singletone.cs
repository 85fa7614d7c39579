using UnityEngine;

/// <summary>
/// A scene singleton: Instance is found on first use (T may be abstract: then it is the scene's subclass),
/// so derived classes are free to declare their own Awake/Start.
/// </summary>
public class Singletone<T> : MonoBehaviour where T : MonoBehaviour {
    private static T instance;

    public static T Instance {
        get {
            if (instance == null)
                instance = FindObjectOfType<T>();
            return instance;
        }
    }
}
