/*
 * Single shop tile for one skin. Clicking an owned skin makes it current and refreshes every tile.
 * Clicking a locked skin opens its details. The visual state is derived from whether the skin is
 * open and whether it is selected.
 */
using CustomService;
using UnityEngine;
using UnityEngine.UI;

public class ShopSkinPanel : MonoBehaviour
{
    public Button btn;
    public Image icon;
    public Image bgCircle;
    public Image bgSecondCircle;

    [Header("ColorSettings")]

    public Color defaultColor;
    public Color selectedColor;

    [Range(0f, 1f)]
    public float closedAlpha;
    [Range(0f, 1f)]
    public float openAlpha;
    [Range(0f, 1f)]
    public float secondRingAlpha;
    protected Skin s;
    void Awake()
    {
        btn.onClick.AddListener(Click);
    }





    public void InitSkin(Skin skin)
    {
        s = skin;
        icon.sprite = s.icon;
        CheckState();
    }

    public void CheckState()
    {
        SetOpenedState(s.IsOpen, s.IsSelected);
    }

    protected void Click()
    {


        if (s.IsOpen)
        {
            if (!s.IsSelected)
            {
                // After the current skin changes, all tiles are refreshed so the previously
                // selected tile loses its highlight. Clicking the already-selected skin does
                // nothing.
                GameSettings.Data.customization.skins.CurrentObject = s;
                GameSettings.UI.GetScreen<ShopScreen>().CheckSkinsState();
            }
        }
        else
        {
            GameSettings.UI.GetScreen<ShopScreen>().ClickOnSkin(s);
        }


    }

    protected void SetOpenedState(bool opened, bool selected)
    {

        // The ring colour depends on selection. The outer ring always uses secondRingAlpha, while
        // the inner circle and the icon use openAlpha or closedAlpha depending on whether the skin
        // is open.
        Color c = selected ? selectedColor : defaultColor;
        c.a = secondRingAlpha;
        bgSecondCircle.color = c;
        c.a = opened ? openAlpha : closedAlpha;
        bgCircle.color = c;
        Color e = Color.white;
        if (opened) e.a = openAlpha; else e.a = closedAlpha;
        icon.color = e;



    }

}
