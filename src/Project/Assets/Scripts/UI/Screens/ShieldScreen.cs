/*
 * Offer screen for a shield that follows the continue flow. It asks AbstractOpenObjectMethods
 * whether coins or video is available, binds the shield button to match, and shows the matching
 * panel. A successful purchase starts AddShield on the player and notifies the UI. Declining, or a
 * failed or closed ad, cancels through the UI.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ShieldScreen : AnimatedScreen
{

 



    public Button shieldButton;
    protected GetObjectType getType = GetObjectType.OnlyCoins;

    [Space]
    public GameObject shieldForVideoPanel;
    public GameObject shieldForCoinsPanel;


    protected IEnumerator continueCoroutine;

    public override void Show()
    {

        GameSettings.UI.SetCoinsColor(UiElementStyle.Dark);
        base.Show();

        InitShieldType();
    }



    protected void InitShieldType()
    {

        getType = Singletone<AbstractOpenObjectMethods>.Instance.AvailableGetType(GameSettings.Data.bonuces.shield.settingsGetMethod);

        bool showVideo = false;
        // Listeners are reset on every Show. Any other get type leaves the button with no handler
        // and shows the coins panel.
        shieldButton.onClick.RemoveAllListeners();
        switch (getType)
        {

            case GetObjectType.OnlyCoins:
                showVideo = false;
                shieldButton.onClick.AddListener(CoinsMethod);
                break;
            case GetObjectType.OnlyVideo:
                showVideo = true;
                shieldButton.onClick.AddListener(VideoMethod);
                break;
        }

        shieldForVideoPanel.gameObject.SetActive(showVideo);
        shieldForCoinsPanel.gameObject.SetActive(!showVideo);




    }

    public void CoinsMethod()
    {
        SoundManager.PlaySound("Button");
        // Deducts the shield's coin cost, then grants the shield.
        GameSettings.Game.Coins.Set(GameSettings.Game.Coins.Get() - GameSettings.Data.bonuces.shield.settingsGetMethod.cost);

        GetShield();
    }
    public void VideoMethod()
    {
        SoundManager.PlaySound("Button");

        // The ad reports success or failure to OnRewardedComplete, and RewardedClosed runs when
        // the ad is closed.
        Singletone<CustomService.AdsController>.Instance.ShowRewarded(GameSettings.Data.bonuces.shield.settingsGetMethod.placement, OnRewardedComplete, RewardedClosed);
    }
    protected void GetShield()
    {

        // AddShield is started before the UI is told that the shield was obtained.
        GameSettings.Player.AddShield.Start();
        GameSettings.UI.GetShield();
    }





    public void CancelAndHide()
    {
        SoundManager.PlaySound("Button");
        GameSettings.UI.CancelGetShield();
    }

    protected void OnRewardedComplete(bool result)
    {
        if (result)
        {
            GetShield();
        }
        else
        {
            CancelAndHide();
        }

    }


    protected void RewardedClosed()
    {
        CancelAndHide();
    }




}
