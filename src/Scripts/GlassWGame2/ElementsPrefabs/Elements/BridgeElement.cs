/*
 * Empty marker; ElementPrefabController.BoostState shows or hides the objects that carry it.
 */
using UnityEngine;

public class BridgeElement : MonoBehaviour
{

}
