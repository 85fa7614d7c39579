/*
 * Details dialog for a skin, filled according to how the skin is opened: a coin price with a buy
 * button, a money price with a purchase button, or mission progress with an OK button. Hide always
 * returns to the shop. Buying with coins completes at once. Buying with money goes through
 * Purchaser, and TransactionComplete acts only if the skin is open by then. A completed purchase
 * makes the skin current, refreshes the shop and hides the dialog.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;

public class SkinInfoScreen : AbstractScreen
{


    [Header("Buttons")]
    public Button buyForMoneyButton;
    public Button buyForCoinsButton;
    public Button closeButton;
    public Button okButton;

    [Space]

    public Text coinsCostLabel;
    public Text payCostlabel;
    public Text buydescriptionlabel;
    public Text missiondescriptionlabel;
    [Space]
    public Image skinIcon;
    [Space]
    public ProgressController missionProgress;


    protected Skin s;

    protected override void UIAwake()
    {

        base.UIAwake();

        closeButton.onClick.AddListener(Hide);
        okButton.onClick.AddListener(Hide);
        buyForMoneyButton.onClick.AddListener(BuyForMoney);
        buyForCoinsButton.onClick.AddListener(BuyForCoins);
    }

    public override void Hide()
    {
        // The shop is shown before this dialog is deactivated.
        GameSettings.UI.Show<ShopScreen>();
        gameObject.SetActive(false);
    }
    public override void Show()
    {
        gameObject.SetActive(true);
    }

    public void Show(Skin s)
    {
        // Content is filled before the dialog becomes visible.
        InitSkin(s);
        Show();
    }
    protected void Reset()
    {
        // Everything is hidden first, and each case below re-enables only what it needs. VideoAds
        // enables nothing, not even a close button.
        buyForMoneyButton.gameObject.SetActive(false);
        buyForCoinsButton.gameObject.SetActive(false);
        missionProgress.gameObject.SetActive(false);
        closeButton.gameObject.SetActive(false);
        okButton.gameObject.SetActive(false);

        coinsCostLabel.gameObject.SetActive(false);
        payCostlabel.gameObject.SetActive(false);
        missiondescriptionlabel.gameObject.SetActive(false);
        buydescriptionlabel.gameObject.SetActive(false);


    }

    protected void InitSkin(Skin skin)
    {
        s = skin;
        Reset();
        skinIcon.sprite = skin.icon;

        switch (skin.method)
        {
            case OpenMethod.Coins:

                closeButton.gameObject.SetActive(true);
                coinsCostLabel.text = skin.coinsCost.ToString();
                coinsCostLabel.gameObject.SetActive(true);
                buyForCoinsButton.gameObject.SetActive(true);
                buydescriptionlabel.gameObject.SetActive(true);
                break;
            case OpenMethod.Money:
                closeButton.gameObject.SetActive(true);
                // A pay cost of 1.99 is shown as "$1.99".
                payCostlabel.text = string.Format("${0}", skin.payCost);
                payCostlabel.gameObject.SetActive(true);
                buyForMoneyButton.gameObject.SetActive(true);
                buydescriptionlabel.gameObject.SetActive(true);
                break;
            case OpenMethod.Mission:
                okButton.gameObject.SetActive(true);
                if (skin.Missions.Count > 0)
                {
                    // Only the first mission is shown. Its percentage is scaled to 0–1, so 50
                    // becomes 0.5.
                    var val = skin.Missions[0];
                    missionProgress.UpdatePercents(val.GetProgressPercents() / 100f);
                    missionProgress.gameObject.SetActive(true);
                    if (val.description != null)
                    {
                        Debug.LogFormat("{1} {0}", val.description.Value, val.description.name);
                        missiondescriptionlabel.text = val.description.Value;
                        missiondescriptionlabel.gameObject.SetActive(true);
                    }
                }
                break;
            case OpenMethod.VideoAds:
                break;
        }
    }

    protected void BuyForCoins()
    {
        // With too few coins nothing happens and the dialog stays open.
        if (GameSettings.Game.Coins.Get() >= s.coinsCost)
        {
            s.ClaimReward(OpenMethod.Coins);
            GameSettings.Data.customization.skins.CurrentObject = s;
            GameSettings.UI.GetScreen<ShopScreen>().CheckSkinsState();
            Hide();
        }
    }

    protected void BuyForMoney()
    {
        Singletone<Purchaser>.Instance.BuySkin(s.PayKey);
    }

    public void TransactionComplete()
    {
        // Skipped when the skin is still locked, so the dialog stays open.
        if (s.IsOpen)
        {
            GameSettings.Data.customization.skins.CurrentObject = s;
            GameSettings.UI.GetScreen<ShopScreen>().CheckSkinsState();
            Hide();
        }
    }
}
