/*
 * Shows the shield's coin cost in the label each time the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShieldForCoinsPanel : MonoBehaviour
{
    public Text coins;
    void OnEnable()
    {
        coins.text = GameSettings.Data.bonuces.shield.settingsGetMethod.cost.ToString();
    }
}
