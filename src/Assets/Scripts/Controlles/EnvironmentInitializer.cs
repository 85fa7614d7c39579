/*
 * Shows or hides the floor according to game settings. It makes the floor colliders solid while
 * the player is dead and lets things pass through them after respawn.
 */
using UnityEngine;

public class EnvironmentInitializer : PlayerListener {
  public GameObject floor;
  public Collider[] floorColliders;
  void Start() {
    floor.SetActive(GameSettings.Data.gameplay.enablefloor);
  }
  /// <summary>
  /// Passing true makes the colliders solid (isTrigger false); passing false turns them into
  /// triggers that objects pass through.
  /// </summary>
  protected void SetSctiveFloorColliders(bool val) {
    for (int i=0; i<floorColliders.Length; i++) {
      floorColliders[i].isTrigger = !val;
    }
  } 
  protected void OnStart_Dead() {
    SetSctiveFloorColliders(true);
  }
  protected void OnStart_Respawn() {
    SetSctiveFloorColliders(false);
  }
}
