/*
 * Level-complete screen. Each time it is enabled, its label shows the localized level word and the
 * current level number, and Nextlevel asks the UI to hide it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteScreen : AnimatedScreen
{
    public Text textLevelNum;
    public LocalizedFrase level;




    void OnEnable()
    {
        textLevelNum.text = string.Format("{0} {1}", level.Value, GameSettings.Game.CurrentLevelNumber.Get());
    }


    public void Nextlevel()
    {

        GameSettings.UI.HideLevelComplete();
    }






}
