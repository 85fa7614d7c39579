/*
 * Debug screen that reads and edits debug values in GameSettings.Data: player speed through a
 * slider, immortality through a toggle, and a debug level chosen by typed number or by cycling.
 * Show refreshes the labels and rebinds the listeners before the base show runs. Picking a level
 * stores the index and starts a game restart.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugLevelsScreen : AnimatedScreen
{
    [Header("Localizations")]
    public LocalizedFrase selectedLevel;
    public LocalizedFrase levelNotSelected;
    public LocalizedFrase totalLevels;
    public LocalizedFrase errorMessage;

    [Header("Labels")]
    public Text selectedLevelLabel;
    public Text totalLevelsLabel;
    public Text errorLabel;

    public Text playerSpeed;

    [Header("Input")]
    public InputField input;
    public Slider scrollSpeed;
    public Toggle toggle;




    [Space]
    public GameObject speedScrollPanel;
    public GameObject selectedlevelPanel;
    public GameObject totalLevelsPanel;
    public GameObject inputLevesPanel;
    public GameObject selectLevelPanel;
    public GameObject closePanel;













    public override void Show()
    {

        InitLabels();
        base.Show();


    }


    protected void InitLabels()
    {
        // Old listeners are removed before adding new ones, so repeated Show calls do not stack
        // duplicate SetSpeed or SetImmortality handlers.
        scrollSpeed.onValueChanged.RemoveAllListeners();
        scrollSpeed.onValueChanged.AddListener(SetSpeed);
        toggle.onValueChanged.RemoveAllListeners();
        toggle.onValueChanged.AddListener(SetImmortality);
        // Assigning isOn after the listener is bound can raise onValueChanged, which only writes
        // the same stored value back.
        toggle.isOn = GameSettings.Data.debug.immortality;

        playerSpeed.text = GameSettings.Data.player.speed.ToString();
        errorLabel.text = "";
        totalLevelsLabel.text = string.Format("{0}:{1}", totalLevels.Value, GameSettings.Data.levelParts.debugLevels.Count);

        // The stored index is zero-based and the label shows it one-based, so index 2 shows 3. Any
        // out-of-range value, including a negative one, counts as no level selected.
        if (GameSettings.Data.levelParts.DebugLevelNumber >= 0 && GameSettings.Data.levelParts.DebugLevelNumber < GameSettings.Data.levelParts.debugLevels.Count)
        {
            selectedLevelLabel.text = string.Format("{0}:{1}", selectedLevel.Value, GameSettings.Data.levelParts.DebugLevelNumber + 1);
        }
        else
        {
            selectedLevelLabel.text = levelNotSelected.Value;
        }
        // Only the level-selection panels depend on the debug flag. The speed and immortality
        // controls stay visible.
        bool debugActive = GameSettings.Data.levelParts.debugEnable;
        selectedlevelPanel.SetActive(debugActive);
        totalLevelsPanel.SetActive(debugActive);
        inputLevesPanel.SetActive(debugActive);
        selectLevelPanel.SetActive(debugActive);
    }
    public void SetImmortality(bool val)
    {
        GameSettings.Data.debug.immortality = val;
    }


    public void SetSpeed(float dlt)
    {
        // The slider value is scaled by 50, so 0.4 gives a speed of 20.
        float newSpeed = 50 * dlt;

        GameSettings.Data.player.speed = newSpeed;
        playerSpeed.text = newSpeed.ToString();
    }
    public void SelectLevel()
    {
        try
        {

            // Non-numeric or overflowing text makes Convert.ToInt32 throw, and the catch below
            // turns that into the error message.
            int levelIndex = System.Convert.ToInt32(input.text);


            // Players type one-based numbers, so "1" becomes index 0.
            levelIndex -= 1;

            if (levelIndex >= 0 && levelIndex < GameSettings.Data.levelParts.debugLevels.Count)
            {
                SetSelected(levelIndex);

                // The screen returns to the main screen only after a valid choice. An invalid
                // number leaves it open with the error shown.
                GameSettings.UI.ToMainFromDebug();
            }
            else
            {
                WrongLevelMessage();
            }



        }
        catch
        {
            WrongLevelMessage();

        }
    }

    public void SelectNextLevel()
    {
        // Without this guard an empty list would still select index 0.
        if (GameSettings.Data.levelParts.debugLevels.Count == 0) return;
        int levelNumber = GameSettings.Data.levelParts.DebugLevelNumber;
        levelNumber++;
        // The index wraps around: the last index moves to 0, and a stored value of -1 also becomes
        // 0.
        if (levelNumber >= GameSettings.Data.levelParts.debugLevels.Count)
        {
            levelNumber = 0;
        }
        SetSelected(levelNumber);


    }

    protected void SetSelected(int i)
    {
        GameSettings.Data.levelParts.SetDebugLevel(i);
        GameSettings.Game.RestartGame.Start();
    }


    protected void WrongLevelMessage()
    {
        errorLabel.text = errorMessage.Value;
    }














}
