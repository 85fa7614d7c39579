/*
 * Empty marker whose transform ElementPrefabController.RespawnPoint uses as a candidate respawn
 * position.
 */
using UnityEngine;

public class RespawnElement : MonoBehaviour
{

}
