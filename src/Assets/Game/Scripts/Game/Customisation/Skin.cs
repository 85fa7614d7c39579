/*
 * Defines a shop skin that can be unlocked by missions, by spending coins, by real-money purchase
 * or by other open methods. Its unlocked state is kept in player preferences under its
 * SecretUniqueKey. Missions register themselves through AddMission. ClaimReward is the one entry
 * point for unlocking: it picks the sound, takes any coin cost and sets IsOpen. IsSelected
 * compares this skin with the skins database's current object.
 */
using System;
using System.Collections.Generic;
using GarroTor;
using Customization;
using EasyButtons;
using UnityEngine;

[CreateAssetMenu(fileName = "Skin", menuName = "Game/Shop/Skin")]
public class Skin : DBObject
{
    public                     bool IsSelected => GameSettings.Data.customization.skins.CurrentObject.SecretUniqueKey == SecretUniqueKey;
    #region variables

    public string         skinName = "";
    public SkinObject     skin;
    [Header("Trail settings")] 
    public bool           useDefaultTrail;

    #endregion
    
    [Header("Sound settings")]
    public string             openSound = "OpenSkin";
    public string             buySound  = "Buy";

    #region variables

    public OpenMethod method;
    public int coinsCost;
    [Space]
    public string androidPayKey;
    public string iosPayKey;
    public string payCost;
    public string PayKey => androidPayKey;

    #endregion
    
    /// <summary>
    /// Not serialized, so it starts empty on each run and is filled only when missions call
    /// AddMission.
    /// </summary>
    private List<Mission> missions;

    public List<Mission> Missions
    {
        get
        {
            if (missions == null)
                missions = new List<Mission>();
            return missions;
        }
    }

    /// <summary>
    /// Adds the mission once. It then walks backwards so RemoveAt does not skip entries, dropping
    /// null missions and any mission whose Rewards no longer contain this skin. A mission that does
    /// not list this skin is therefore removed right after being added.
    /// </summary>
    public void AddMission(Mission mission)
    {
        if(!Missions.Contains(mission))
            Missions.Add(mission);
        for (var i = missions.Count - 1; i >= 0; i--)
            if (missions[i] == null || !missions[i].Rewards.Contains(this))
                missions.RemoveAt(i);
    }

    public bool IsOpen
    {
        // Open if marked open from the start, if the debug switch opens every skin, or if the
        // stored flag is set. The setter writes only the stored flag.
        get => isOpenOnStart || GameSettings.Data.debug.openAllSkins || PlayerPrefsUtility.GetBool(SecretUniqueKey);
        set => PlayerPrefsUtility.SetBool(SecretUniqueKey, value);
    }
    
    protected void PlayOpenSound()
    {
        if (!string.IsNullOrEmpty(openSound))
            SoundManager.PlaySound(openSound);
    }
    
    protected void PlayBuySound()
    {
        if (!string.IsNullOrEmpty(buySound))
            SoundManager.PlaySound(buySound);
    }

    public override void ClaimReward(OpenMethod method)
    {
        // Skins that are already open return here, so no sound plays and no coins are spent twice.
        if(IsOpen)
            return;
        switch (method)
        {
            case OpenMethod.Mission:
                PlayOpenSound();
                IsOpen = true;
                break;
            case OpenMethod.Coins:
                var coinsCount = GameSettings.Game.Coins.Get();
                // Too few coins leaves the skin locked. For example, cost 200 with 150 coins
                // changes nothing, while cost 100 with 150 coins leaves 50.
                if(coinsCost > coinsCount)
                    break;
                GameSettings.Game.Coins.Set(coinsCount - coinsCost);
                PlayBuySound();
                IsOpen         = true;
                break;
            // Money purchases open the skin without touching the coin balance.
            case OpenMethod.Money:
                PlayBuySound();
                IsOpen = true;
                break;
            default:
                PlayOpenSound();
                IsOpen = true;
                break;
        }
    }
    
    public override string GetIdentificator()
    {
        return $"{skinName}";
    }

    [Button]
    public override void Validate()
    {
        base.Validate();
        Generate();
    }
}
