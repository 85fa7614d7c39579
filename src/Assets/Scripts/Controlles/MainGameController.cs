/*
 * Exposes two inspector buttons, through EasyButtons, that start the game's prepare and start
 * actions.
 */
using EasyButtons;
using UnityEngine;

public class MainGameController : MonoBehaviour
{
  [Button]
  public void PrepareGame()
  {
    GameSettings.Game.PrepareGame.Start();
  }

  [Button]
  public void StartGame()
  {
    GameSettings.Game.StartGame.Start();
  }
}
