using System;
using UnityEngine;

/// <summary>
/// The game's tuning, reached as GameSettings.Data.group.field.
/// </summary>
[Serializable]
public class GameSettingsData {
    /// <summary>
    /// Each group is created with its defaults, so a new object has no null group. The asset fields
    /// inside them (levels.infinity, challenges.pack, customization) stay null until set.
    /// </summary>
    public GameplaySettings gameplay = new GameplaySettings();
    public PlayerSettings player = new PlayerSettings();
    public BonucesSettings bonuces = new BonucesSettings();
    public CirclesSettings circles = new CirclesSettings();
    public InfinityLevelsSettings levels = new InfinityLevelsSettings();
    public LevelPartsSettings levelParts = new LevelPartsSettings();
    public ChallengesSettings challenges = new ChallengesSettings();
    public CustomizationSettings customization = new CustomizationSettings();
    public UISettings ui = new UISettings();
    public DebugSettings debug = new DebugSettings();
}

[Serializable]
public class GameplaySettings {
    public GameplayMode mode = GameplayMode.Prefabs;
    public bool enableLevelGeneration = true;
    public bool enableEnvironment = true;
    public bool enablefloor = true;
    public int defaultCoinsCount = 0;
    // A new level is generated every so many attempts on it
    public int AttemptsForSingleLevel = 5;
    public int ContinueOnGameCount = 1;
    /// <summary>
    /// This is its own instance, separate from the shield's, so the two prices and placements are
    /// set apart.
    /// </summary>
    public GetMethodSettings continueSettings = new GetMethodSettings();
    // An interstitial every so many deaths
    public int interFailFrequency = 3;
    public int rateUsOnLevel = 3;
    public float distanceCoff = 1f;
}

/// <summary>
/// How a paid thing (a continue, a shield) is had: its price in coins, or the rewarded video placement.
/// </summary>
[Serializable]
public class GetMethodSettings {
    /// <summary>
    /// 50 coins by default for both the continue and the shield.
    /// </summary>
    public int cost = 50;
    public AdsPlacement placement = new AdsPlacement();
}

[Serializable]
public class PlayerSettings {
    public float speed = 20f;
    public float rotateSpeed = 100f;
    public float lerpSpeed = 10f;
    public float inputSensetivity = 1f;
    // x: min angle, y: max angle
    public Vector2 maxAngles = new Vector2(-60f, 60f);
    public Vector3 fallToWaterSpeed = new Vector3(0f, -0.2f, 0f);
}

[Serializable]
public class BonucesSettings {
    public BoostSettings boost = new BoostSettings();
    public DoubleScoreSettings doubleScore = new DoubleScoreSettings();
    public ShieldSettings shield = new ShieldSettings();
    public SlowMotionSettings slowMotion = new SlowMotionSettings();
}

[Serializable]
public class BoostSettings {
    public bool isActive = true;
    public int perfectGlassForActivate = 3;
    public float duration = 5f;
    public float speedCounter = 1.5f;
    // Part of the duration before the end when the effects begin to go
    public float preDisableDuration = 1f;
    public float setPlayerColorDuration = 0.5f;
    public float blinkAddPoinDuration = 0.3f;
    public VignetteSettings vignetteEffect = new VignetteSettings();
}

[Serializable]
public class DoubleScoreSettings {
    public bool enableDoubleScoreEvent = true;
    public bool RemoveDoubleScoreIfNotCollected = true;
    public bool RemoveDoubleScoreIfNotOnCircle = false;
}

[Serializable]
public class ShieldSettings {
    public bool isActive = true;
    // The shield is offered after so many attempts on a level
    public int attemptsForReceive = 3;
    public GetMethodSettings settingsGetMethod = new GetMethodSettings();
}

[Serializable]
public class SlowMotionSettings {
    public bool isActive = true;
    // Chance in percent for a bonus circle
    public int slowMotionCreateChance = 30;
    public int slowMotionMaxCount = 2;
    public float slowMotionDuration = 4f;
    public float slowMotionMinTimeScale = 0.5f;
    // Parts of the duration: slowing down, slow, speeding up
    public ValuesStringSplitter slowMotionSettings = new ValuesStringSplitter { values = "1:2:1" };
    public VignetteSettings vignetteSettings = new VignetteSettings();
}

[Serializable]
public class CirclesSettings {
    // x: distance between circles on the first level, y: the smallest distance
    public Vector2 maxMinCirclesRange = new Vector2(30f, 15f);
    // Distance taken off per level
    public float lvlStep = 1f;
    public float bonuceDistance = 10f;
}

[Serializable]
public class InfinityLevelsSettings {
    public InfinityLevels infinity;
    public int firstInfinityElementsCount = 4;
    public float infinityElementsEncreeseCoeff = 1.1f;
    public int maxInfinityElementsCount = 20;
}

[Serializable]
public class ChallengesSettings {
    public ChallengePack pack;
}

[Serializable]
public class CustomizationSettings {
    public SkinsDatabase skins;
    public TrailsDatabase trails;
}

[Serializable]
public class UISettings {
    /// <summary>
    /// Empty by default, so palettes come only from the inspector.
    /// </summary>
    public Palette[] palettes = new Palette[0];
    public GlobalColorSetMethod setMethod = GlobalColorSetMethod.Random;
    public UISetPlatformSetMode setMode = UISetPlatformSetMode.OnEndLevel;
    public float continueScreenTime = 5f;
    public float continueCancelShowDelay = 2f;
}

[Serializable]
public class DebugSettings {
    public bool debugUI;
    public bool immortality;
    public bool openAllSkins;
    public bool alwaysRateUs;
}
