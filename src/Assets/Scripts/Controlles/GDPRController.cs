/*
 * Additively loads the scene at mainSceneIndex as soon as this object wakes, keeping the current
 * scene loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GDPRController : MonoBehaviour
{
  public int mainSceneIndex = 1;

  private void Awake()
  {
    LoadMainScene();
  }
  protected void LoadMainScene()
  {
    SceneManager.LoadSceneAsync(mainSceneIndex, LoadSceneMode.Additive);
  }
}
