/*
 * Shows the player's coin count and tints it from the active palette. The text is filled in at
 * Start and refreshed whenever the game delivers a set-coins message to this registered screen.
 * Colour changes fade over setColorDuration in a coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CoinsScreen : AbstractScreen
{
    public float setColorDuration = 0.2f;
    public CoinMoveUI coinMoveToScoreController;
    public Text coins;

    private void OnEnable()
    {
        GameSettings.Game.Register(this);
    }
    private void OnDisable()
    {
        // Guarded because GameSettings.Game may already be gone when the object is disabled.
        if (GameSettings.Game != null)
        {
            GameSettings.Game.Unregister(this);
        }
    }
    private void Start()
    {
        UpdateCoins();
    }
    public override void Hide()
    {
        gameObject.SetActive(false);
    }
    public override void Show()
    {
        gameObject.SetActive(true);
    }

    protected void UpdateCoins()
    {
        UpdateCoins(GameSettings.Game.Coins.Get());
    }
    protected void UpdateCoins(int value)
    {
        coins.text = value.ToString();
    }

    /// <summary>
    /// Получить сообщение на обновить монеты
    /// </summary>
    protected void OnMessage_SetCoins()
    {
        UpdateCoins();
    }

    /// <summary>
    /// Меняет цвет монеток в зависимости от текущей палитры
    /// </summary>
    public void SetCoinsColor(UiElementStyle style)
    {
        var palette = Singletone<GlobalColorController>.Instance.CurrentColor;
        switch (style)
        {
            // Styles other than Light, Dark and Custom leave the colour unchanged.
            default:
                break;
            case UiElementStyle.Light:
                SetColor(palette.uiLight);
                break;
            case UiElementStyle.Dark:
                SetColor(palette.uiDark);
                break;
            case UiElementStyle.Custom:
                SetColor(palette.uiCustom);
                break;
        }
    }
    protected void SetColor(Color c)
    {
        // Keeps the text's current alpha, so only the hue follows the palette.
        c.a = coins.color.a;
        // Coroutines cannot start on an inactive object, so a colour change made while hidden is
        // skipped.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(UpdateColor(c, setColorDuration));
        }
    }
    private IEnumerator UpdateColor(Color c, float duration)
    {
        var startColor = coins.color;
        float t = 0;
        while (t <= duration)
        {
            Color color = Color.Lerp(startColor, c, t / duration);
            coins.color = color;
            t += Time.deltaTime;
            yield return null;
        }
        // The loop can end just short of t == duration, so the exact target colour is set at the
        // end.
        coins.color = Color.Lerp(startColor, c, 1);
    }
}
