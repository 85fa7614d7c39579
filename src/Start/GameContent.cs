using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the game's assets held, built in code: the settings, and plain content (palettes, skins, trails, missions,
/// phrases, level elements and patterns, circles and a challenge pack). Art is named placeholders.
/// The tube is 8 wide around the z axis; the ball runs along its bottom (BallCenter from the player's position).
/// </summary>
public static partial class GameContent
{
    public const float TubeRadius = 4f;
    /// Where the ball (the skin, and the player's trigger box of size 1) sits from the player's position.
    public static readonly Vector3 BallCenter = new Vector3(0, -3.5f, 0);

    /// Circle-mode segments for PrefabsManager.segmentPrefabs.
    public static SegmentTypePrefab[] SegmentPrefabs { get; private set; }
    /// Missions for MissionManager.missionsDb.
    public static List<Mission> Missions { get; private set; }
    /// Every phrase, English and Russian, for LanguageController and LocalizedTextController.
    public static LocalizedFrasesDatabase Frases { get; private set; }

    static Transform prefabs;
    // One material per name, worn by the renderers and coloured by the palette (as Unity's material assets).
    static readonly Dictionary<string, Material> materials = new Dictionary<string, Material>();

    public static GameSettingsData CreateData(Transform prefabRoot)
    {
        prefabs = prefabRoot;
        materials.Clear();
        Frases = CreatePhrases();
        Palette[] palettes = CreatePalettes();
        GameSettingsData data = new GameSettingsData();
        CreateShop(data);
        CreateLevels(data);
        CreateCircles(data, palettes);

        data.gameplay = new GameplaySettings {
            mode = GameplayMode.Prefabs,
            enableLevelGeneration = true,
            enableEnvironment = true,
            enablefloor = true,
            defaultCoinsCount = 50,
            AttemptsForSingleLevel = 5,
            ContinueOnGameCount = 2,
            continueSettings = new GetMethodSettings { cost = 30, placement = Placement("rewarded_continue") },
            interFailFrequency = 3,
            rateUsOnLevel = 3,
            // The distance label shows round(length * 0.1) * 10 metres: the level's length, in tens
            distanceCoff = 0.1f
        };
        // 15 units a second: a level of 8 elements (24 long) takes about 13 seconds.
        // A drag of 225 pixels turns the tube by 90 degrees (0.4 degree a pixel).
        data.player = new PlayerSettings {
            speed = 15f,
            rotateSpeed = 100f,
            lerpSpeed = 10f,
            inputSensetivity = 10f,
            maxAngles = new Vector2(-90f, 90f),
            fallToWaterSpeed = new Vector3(0f, -0.1f, 0f)
        };
        data.bonuces = new BonucesSettings {
            boost = new BoostSettings {
                isActive = true,
                perfectGlassForActivate = 3,
                duration = 4f,
                speedCounter = 1.5f,
                preDisableDuration = 0.5f,
                setPlayerColorDuration = 0.3f,
                blinkAddPoinDuration = 0.3f,
                vignetteEffect = Vignette(new Color(1f, 0.8f, 0.2f))
            },
            doubleScore = new DoubleScoreSettings {
                enableDoubleScoreEvent = true,
                RemoveDoubleScoreIfNotCollected = true,
                RemoveDoubleScoreIfNotOnCircle = false
            },
            shield = new ShieldSettings {
                isActive = true,
                attemptsForReceive = 3,
                settingsGetMethod = new GetMethodSettings { cost = 40, placement = Placement("rewarded_shield") }
            },
            slowMotion = new SlowMotionSettings {
                isActive = true,
                // One slow motion a level, in the first bonus ring
                slowMotionCreateChance = 100,
                slowMotionMaxCount = 1,
                slowMotionDuration = 4f,
                slowMotionMinTimeScale = 0.5f,
                slowMotionSettings = new ValuesStringSplitter { values = "1:2:1" },
                vignetteSettings = Vignette(new Color(0.3f, 0.6f, 1f))
            }
        };
        data.circles = new CirclesSettings {
            maxMinCirclesRange = new Vector2(12f, 8f),
            lvlStep = 0.5f,
            bonuceDistance = 6f
        };
        data.ui = new UISettings {
            palettes = palettes,
            setMethod = GlobalColorSetMethod.Linear,
            setMode = UISetPlatformSetMode.OnEndLevel,
            continueScreenTime = 5f,
            continueCancelShowDelay = 2f
        };
        data.debug = new DebugSettings { debugUI = false, immortality = false, openAllSkins = false, alwaysRateUs = false };
        return data;
    }

    public static EBData CreateEBData()
    {
        EBData data = Asset<EBData>("EBData");
        data.enableAds = true;
        data.enableBanner = true;
        data.banner = Placement("banner_main");
        data.interstitialLevelFail = Placement("interstitial_level_fail");
        data.showPromoOnStart = false;
        data.showPromoWithNOADS = false;
        data.showPromoAlways = false;
        data.minTimeForPause = 30f;
        return data;
    }

    static AdsPlacement Placement(string key)
    {
        return new AdsPlacement { Key = key };
    }

    static VignetteSettings Vignette(Color color)
    {
        return new VignetteSettings {
            vignetteColor = color,
            vignetteDisableAlpha = 0f,
            // Appear, stay, pulse, go
            vignetteSettings = new ValuesStringSplitter { values = "1:3:2:1" },
            vignettePulseCount = 3,
            vignetteEnableAlpha = 1f,
            vignettePulseAlpha = 0.5f
        };
    }

    // ---- small helpers ----

    static T Asset<T>(string name) where T : ScriptableObject
    {
        T asset = ScriptableObject.CreateInstance<T>();
        asset.name = name;
        return asset;
    }

    static GameObject Node(Transform parent, string name, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = position;
        return go;
    }

    /// The material of the given name, made once.
    public static Material SharedMaterial(string name)
    {
        Material material;
        if (!materials.TryGetValue(name, out material))
            materials[name] = material = new Material(name);
        return material;
    }

    /// A placeholder mesh of the given size, wearing the material of the given name.
    public static MeshRenderer Look(GameObject go, Vector3 size, string material)
    {
        MeshRenderer renderer = go.AddComponent<MeshRenderer>();
        renderer.localSize = size;
        renderer.sharedMaterial = SharedMaterial(material);
        return renderer;
    }

    static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }
}
