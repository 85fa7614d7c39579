// Replacement for the UFPS event system (vp_*), written from the game's callers: vp_Utility.Instantiate.
using UnityEngine;

public static class vp_Utility {
    public static UnityEngine.Object Instantiate(UnityEngine.Object original, Vector3 position, Quaternion rotation) {
        return UnityEngine.Object.Instantiate(original, position, rotation);
    }
}
