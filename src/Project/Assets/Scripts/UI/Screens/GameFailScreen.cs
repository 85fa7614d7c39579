/*
 * Failure screen that offers to continue, either for coins or for a rewarded video depending on
 * what AbstractOpenObjectMethods reports as available. The offer lasts for a countdown. When the
 * countdown ends, or the video fails or is closed, the game restarts. Show darkens the coin
 * display, starts the countdown, reveals the close button after a delay, and binds the continue
 * button. All paths go through the single continueCoroutine reference, so only one countdown runs
 * at a time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameFailScreen : AnimatedScreen
{

    public Image continueProgress;

    public Button continueButton;
    public GameObject closeButton;

    protected GetObjectType getType = GetObjectType.OnlyCoins;

    [Space]
    public GameObject continueForVideoPanel;
    public GameObject continueForCoinsPanel;


    protected IEnumerator continueCoroutine;

    void OnEnable()
    {
    }
    void OnDisable()
    {
    }

    public override void Show()
    {

        GameSettings.UI.SetCoinsColor(UiElementStyle.Dark);
        // The close button stays hidden until continueCancelShowDelay has passed.
        closeButton.SetActive(false);

        base.Show();
        StartContinueAwait();
        CoroutineExtention.WaitAndStart(this, GameSettings.Data.ui.continueCancelShowDelay, () => { closeButton.SetActive(true); });
        InitContinueType();
    }


    public override void Hide()
    {
        GameSettings.UI.SetCoinsColor(UiElementStyle.Light);
        base.Hide();

    }





    protected void InitContinueType()
    {

        getType = Singletone<AbstractOpenObjectMethods>.Instance.AvailableGetType(GameSettings.Data.gameplay.continueSettings);

        bool showVideo = false;
        // Listeners are cleared on every Show. Any get type other than the two cases below leaves
        // the button with no handler and shows the coins panel.
        continueButton.onClick.RemoveAllListeners();
        switch (getType)
        {
            case GetObjectType.OnlyCoins:
                showVideo = false;
                continueButton.onClick.AddListener(CoinsContinue);
                break;
            case GetObjectType.OnlyVideo:
                showVideo = true;
                continueButton.onClick.AddListener(VideoContinue);
                break;
        }

        continueForVideoPanel.gameObject.SetActive(showVideo);
        continueForCoinsPanel.gameObject.SetActive(!showVideo);




    }

    public void CoinsContinue()
    {
        SoundManager.PlaySound("Button");
        // Deducts the configured continue cost from the stored coins, then resumes the game.
        GameSettings.Game.Coins.Set(GameSettings.Game.Coins.Get() - GameSettings.Data.gameplay.continueSettings.cost);

        ContinueStart();
    }
    public void VideoContinue()
    {
        SoundManager.PlaySound("Button");
        // The countdown is stopped first, so it cannot run out and restart the game while the ad
        // is playing.
        StopContinueCoroutine();
        Singletone<CustomService.AdsController>.Instance.ShowRewarded(GameSettings.Data.gameplay.continueSettings.placement, OnContinueComplete, RewardedClosed);
    }



    protected void ContinueStart()
    {
        StopContinueCoroutine();
        GameSettings.UI.ContinueGame();
    }

    public void Restart()
    {

        // An interstitial plays on every interFailFrequency-th death. With a frequency of 3 it
        // plays at deaths 3, 6 and 9.
        if (GameSettings.Game.DeathCount.Get() % GameSettings.Data.gameplay.interFailFrequency == 0)
        {
            Singletone<CustomService.AdsController>.Instance.ShowInterstitial(GameSettings.EBData.interstitialLevelFail);
        }
        StopContinueCoroutine();
        GameSettings.UI.RestartGame();
    }

    /// <summary>
    /// A true result continues the game, and a false one restarts it. Closing the ad also restarts,
    /// through RewardedClosed.
    /// </summary>
    protected void OnContinueComplete(bool result)
    {
        if (result)
        {
            ContinueStart();
        }
        else
        {
            Restart();
        }
    }
    protected void RewardedClosed()
    {
        Restart();
    }
    protected void StartContinueAwait()
    {
        StopContinueCoroutine();

        continueCoroutine = WaitContinue();
        StartCoroutine(continueCoroutine);
    }
    protected void StopContinueCoroutine()
    {

        if (continueCoroutine != null)
        {
            StopCoroutine(continueCoroutine);
        }
    }

    IEnumerator WaitContinue()
    {
        float t = 0;
        float duration = GameSettings.Data.ui.continueScreenTime;
        while (t < duration)
        {
            t += Time.deltaTime;

            // The bar drains from 1 to 0 over the duration. With a duration of 5, it reads 0.6
            // after 2 seconds.
            continueProgress.fillAmount = 1 - t / duration;
            yield return null;
        }

        Restart();


    }







}
