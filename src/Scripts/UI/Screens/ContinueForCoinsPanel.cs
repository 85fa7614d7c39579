/*
 * Displays the continue cost from gameplay settings each time the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContinueForCoinsPanel : MonoBehaviour
{
    public Text coins;
  
    private void OnEnable()
    {
        coins.text = GameSettings.Data.gameplay.continueSettings.cost.ToString();
    }
}
