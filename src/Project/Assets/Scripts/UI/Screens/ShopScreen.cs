/*
 * Shop that lists one ShopSkinPanel per skin in the customization data. The panels are built once
 * in UIAwake. UIStart and Show refresh every panel's state. Clicking a locked skin opens
 * SkinInfoScreen. Show and Hide switch the game object and the coin display style directly,
 * without calling the base versions.
 */
using System.Collections.Generic;
using UI;
using UnityEngine;
using UnityEngine.UI;

public class ShopScreen : AbstractScreen
{

    public Button backBtn;

    public ShopSkinPanel skinprefab;
    public Transform skinsContainer;

    protected List<ShopSkinPanel> skinsList = new List<ShopSkinPanel>();

    protected override void UIAwake()
    {

        // The back button plays the button sound before hiding the shop.
        backBtn.onClick.AddListener(() => { SoundManager.PlaySound("Button"); Hide(); });

        InitSkins();



        base.UIAwake();
    }

    protected override void UIStart()
    {

        CheckSkinsState();
        base.UIStart();
    }



    public override void Hide()
    {
        GameSettings.UI.SetCoinsColor(UiElementStyle.Light);
        gameObject.SetActive(false);
    }


    public override void Show()
    {
        GameSettings.UI.SetCoinsColor(UiElementStyle.Dark);
        // States are refreshed before activating, so the panels reflect selections or purchases
        // made since the last Show.
        CheckSkinsState();


        gameObject.SetActive(true);

    }




    protected void InitSkins()
    {

        var skins = GameSettings.Data.customization.skins.objectsList;
        for (int i = 0; i < skins.Count; i++)
        {
            CreateSkin(skins[i]);

        }
    }

    protected void CreateSkin(Skin skin)
    {
        // Each panel is instantiated under skinsContainer, and skinsList keeps the same order as
        // the data list.
        ShopSkinPanel t = Instantiate(skinprefab, skinsContainer);
        t.InitSkin(skin);
        skinsList.Add(t);
    }

    public void ClickOnSkin(Skin s)
    {


        GameSettings.UI.GetScreen<SkinInfoScreen>().Show(s);

    }



    public void CheckSkinsState()
    {
        for (int i = 0; i < skinsList.Count; i++)
        {
            skinsList[i].CheckState();
        }
    }
}
