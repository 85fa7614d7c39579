/*
 * Builds the game's two scenes in code and registers each builder with SceneManager under its
 * scene number. The main-scene builder fills three static fields that every helper shares: roots,
 * the top-level objects in creation order; prefabs, an inactive holder for templates; and
 * settings, the GameSettings component that the sub-builders write into. The sub-builders run in a
 * fixed order because later ones take objects made by earlier ones, such as the camera's
 * LerpCameraEffect for the player or the PauseController for the UI. Each root is created
 * inactive, all are switched on together in creation order, and AfterWake then sets up the state
 * of the first frame.
 */
using System.Collections.Generic;
using System.IO;
using CustomService;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What Unity's scenes 0 and 1 held, built in code: every object of the game with its references set as the
/// inspector set them. Scene 0 holds the GDPRController, which loads scene 1 additively.
/// Scene 1 is built inactive, then its root objects are switched on in order (as a scene load wakes them).
/// </summary>
public static partial class GameStart
{
    /// <summary>
    /// Top-level objects in creation order. Root appends to this list and BuildMainScene switches
    /// each one on in the same order, so GameSettings, made first, is switched on before all the
    /// others.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();
    /// <summary>
    /// Inactive holder for template objects. Prefab and the UI template builders parent under it,
    /// so BuildMainScene must set it before any of them run.
    /// </summary>
    static Transform prefabs;
    /// <summary>
    /// Set as the first step of BuildMainScene and read by later builders: ebData by ads, sessions
    /// and rating, and data by the challenge flag and the debug speed slider.
    /// </summary>
    static GameSettings settings;

    public static void Register()
    {
        // The builders are only registered here; each one runs when SceneManager asks for its
        // scene number.
        SceneManager.Register(0, BuildGdprScene);
        SceneManager.Register(1, BuildMainScene);
    }

    static void BuildGdprScene()
    {
        new GameObject("GDPR").AddComponent<GDPRController>();
    }

    static void BuildMainScene()
    {
        // The list is static, so without clearing it a second build would also hold and
        // re-activate the objects of an earlier build.
        roots.Clear();
        // Prefab templates live under an inactive holder: they get no messages, their clones do.
        prefabs = new GameObject("Prefabs").transform;
        // The holder is made without Root and never enters roots, so the activation loop never
        // switches it on and its templates stay asleep.
        prefabs.gameObject.SetActive(false);

        // GameSettings is the first root, so settings is set before any builder below reads it.
        settings = Add<GameSettings>(Root("GameSettings"));
        settings.data = GameContent.CreateData(prefabs);
        // The overrides file sits in the persistent data path. If it is missing, the data keeps
        // the values from GameContent.CreateData.
        string overrides = Path.Combine(Application.persistentDataPath, "settings.json");
        // FromJsonOverwrite writes only the fields present in the JSON, so any field the file
        // leaves out keeps its value from CreateData.
        if (File.Exists(overrides))
            JsonUtility.FromJsonOverwrite(File.ReadAllText(overrides), settings.data);
        // No setting passes the purchase check: skins open for coins, money or missions only.
        settings.data.debug.openAllSkins = false;
        // ebData is created after the file is read and is not part of the overwritten data.
        settings.ebData = GameContent.CreateEBData();

        InputController input = Add<InputController>(Root("Input"));
        // The raycaster and the event system share the Input root object with InputController.
        Add<GraphicRaycaster>(input.gameObject);
        Add<EventSystem>(input.gameObject);
        // The camera comes first because the colours take its FogController and the player takes
        // its LerpCameraEffect.
        FogController fog = BuildCamera();
        GlobalColorController colors = BuildColors(fog);
        BuildSounds();
        Transform effects = Root("Effects", true).transform;
        // The tube is built before the player, so its skin is wired two lines later, once the
        // player's SkinController exists.
        RotateController tube = BuildGame();
        tube.input = input;
        PlayerRespawnController player = BuildPlayer(fog.GetComponent<LerpCameraEffect>(), effects);
        colors.player = player;
        // The tube gets the same SkinController that BuildPlayer gave to the respawn controller.
        tube.skin = player.skin;
        BuildEnvironment();
        // The services are built before the UI so that the PauseController can receive its pause
        // and unpause buttons from the game screen.
        PauseController pause = BuildServices();
        // The UI is built last among the builders, since it needs the player, the input, the
        // colours' UIColorController and the pause controller.
        settings.ui = BuildUI(player.gameObject, input, colors.GetComponent<UIColorController>(), pause);

        // All roots become active only here, in creation order, after every cross-reference has
        // been set.
        foreach (GameObject root in roots)
            root.SetActive(true);
        // Runs after the activation loop, so the screens and the music object it reaches are
        // already switched on.
        AfterWake();
    }

    // The camera behind the player, with the fog colour and the boost's camera effect.
    static FogController BuildCamera()
    {
        GameObject cam = Root("Camera");
        cam.tag = "MainCamera";
        // Two units above and ten behind the origin, where the player starts.
        cam.transform.position = new Vector3(0, 2, -10);
        Add<Camera>(cam);
        Add<LerpCameraEffect>(cam);
        return Add<FogController>(cam);
    }

    // The palette and its setters (UI, materials, fog).
    static GlobalColorController BuildColors(FogController fog)
    {
        GameObject go = Root("Colors");
        GlobalColorController colors = Add<GlobalColorController>(go);
        // MaterialColorController is added to the Colors object and filled by BuildMaterials
        // before it is stored.
        colors.materials = BuildMaterials(Add<MaterialColorController>(go));
        colors.setColorSpeed = 0.5f;
        // The setters are listed in this order: UI, materials, then the camera's fog. A palette
        // change in GlobalColorController can therefore reach the camera as well as the UI and the
        // materials.
        colors.colorSetters = new AbstractSetColorController[] { Add<UIColorController>(go), colors.materials, fog };
        return colors;
    }

    static MaterialColorController BuildMaterials(MaterialColorController m)
    {
        // Each slot wraps the shared material of the given name. The names do not always match the
        // fields: glassPerfect uses "PerfectGlass".
        m.player = MaterialColor("Player");
        m.tubeBg = MaterialColor("TubeBg");
        m.floor = MaterialColor("Floor");
        m.tubeBoost = MaterialColor("TubeBoost");
        m.environment = MaterialColor("Environment");
        m.tube = MaterialColor("Tube");
        m.wall = MaterialColor("Wall");
        m.water = MaterialColor("Water");
        m.waterDepth = MaterialColor("WaterDepth");
        m.spike = MaterialColor("Spike");
        m.glass = MaterialColor("Glass");
        m.glassPerfect = MaterialColor("PerfectGlass");
        m.particlesEndLevel = MaterialColor("ParticlesEndLevel");
        m.particlesBoost = MaterialColor("ParticlesBoost");
        return m;
    }

    static MaterialColor MaterialColor(string name)
    {
        // GameContent.SharedMaterial supplies the material; this wrapper only puts it into the
        // material field.
        return new MaterialColor { material = GameContent.SharedMaterial(name) };
    }

    // One SoundController per sound name the game plays; the object's name is the sound's name.
    static void BuildSounds()
    {
        // The position in this list becomes the sound's index in manager.sounds. There are fifteen
        // names, so there are fifteen child objects and controllers.
        string[] names = { "Button", "Glass", "Wall", "Coin", "FailWall", "FailWater", "LevelComplete", "ChallengeComplete",
            "AddBoost", "RemoveBoost", "AddShield", "RemoveShield", "Buy", "OpenSkin", "OpenTrail" };
        SoundManager manager = Add<SoundManager>(Root("SoundManager"));
        // The manager gets an empty sources array; each sound carries its own AudioSource on its
        // child instead.
        manager.sources = new AudioSource[0];
        manager.sounds = new AbstractSoundController[names.Length];
        for (int i = 0; i < names.Length; i++) {
            GameObject go = Child(manager.transform, names[i]);
            // The AudioSource is added before the SoundController on the same child object.
            Add<AudioSource>(go);
            SoundController sound = Add<SoundController>(go);
            sound.nameSound = names[i];
            // Each sound has exactly one clip, which is named after the sound.
            sound.clips = new[] { new AudioClip(names[i]) };
            manager.sounds[i] = sound;
        }
        GameObject music = Root("MusicManager");
        // The music's AudioSource gets its clip here; AfterWake starts playing it.
        Add<AudioSource>(music).clip = new AudioClip("Music");
        Add<MusicManager>(music);
    }

    // The game object with the game's event handler and controllers, the level generators and the turning tube.
    static RotateController BuildGame()
    {
        GameObject game = Root("Game");
        // settings.game is the GameEventHandler on the Game root.
        settings.game = Add<GameEventHandler>(game);
        Add<GameControllerData>(game);
        GameController controller = Add<GameController>(game);
        Add<GameInfinityController>(game);
        Add<ScoreController>(game);
        Add<GameTimerController>(game);

        // Level holds the generators, and Tube is the parent of what they create. Tube also
        // carries the RotateController, whose elementsParent is set to the same transform.
        GameObject level = Root("Level");
        GameObject tube = Root("Tube");
        LevelPrefabGenerator generator = Add<LevelPrefabGenerator>(level);
        generator.environmentParent = tube.transform;
        generator.parent = tube.transform;
        // GameContent.Look receives the template, a size vector and a material name. The tube part
        // and the finish both use an 8 by 8 cross-section and differ in depth: 20 for the part, 1
        // for the finish.
        generator.tubePrefab = GameContent.Look(Prefab("TubePart"), new Vector3(8, 8, 20), "Tube").gameObject;
        generator.endLevelPrefab = GameContent.Look(Prefab("Finish"), new Vector3(8, 8, 1), "TubeBg").gameObject;
        // The level starts 10 units along z, the same offset that the elements manager uses for
        // its first element.
        generator.startOffset = new Vector3(0, 0, 10);
        generator.showedDistance = 120;
        generator.generateBeforeLevelEndDistance = 40;
        controller.prefabModeGenerator = generator;

        GameElementsManager elements = Add<GameElementsManager>(level);
        elements.parent = tube.transform;
        elements.objectPrefab = Prefab("CircleElement");
        // The component goes on the template, so every clone that the manager makes carries a
        // GameElementController.
        Add<GameElementController>(elements.objectPrefab);
        elements.firstElementOffset = new Vector3(0, 0, 10);
        // At most six element objects exist at once.
        elements.maxObjectsOnScene = 6;
        controller.elementsManager = elements;

        PrefabsManager segments = Add<PrefabsManager>(level);
        GameObject circle = Prefab("Circle");
        // The circle's collider is 8 by 8 like the tube cross-section and 0.5 deep along z.
        Add<BoxCollider>(circle).size = new Vector3(8, 8, 0.5f);
        segments.circlePrefab = Add<CircleController>(circle);
        segments.segmentPrefabs = GameContent.SegmentPrefabs;

        RotateController rotate = Add<RotateController>(tube);
        rotate.elementsParent = tube.transform;
        return rotate;
    }

    // The player runs along +z from the origin; its trigger box meets the level's elements.
    static PlayerRespawnController BuildPlayer(LerpCameraEffect cameraEffect, Transform effects)
    {
        GameObject player = Root("Player");
        player.tag = "Player";
        settings.player = Add<PlayerEventHandler>(player);
        Rigidbody body = Add<Rigidbody>(player);
        BoxCollider box = Add<BoxCollider>(player);
        // The box is centred at GameContent.BallCenter. As a trigger, it reports overlaps rather
        // than causing physical collisions.
        box.center = GameContent.BallCenter;
        box.isTrigger = true;

        // The skin, trail and boost particles are child objects; the player-level scripts below
        // only get references to them.
        SkinController skin = Add<SkinController>(Child(player.transform, "Skin"));
        Add<TrailController>(Child(player.transform, "Trail"));
        ParticleSystem boostParticles = Add<ParticleSystem>(Child(player.transform, "BoostParticles"));

        // The data, movement, respawn and destroy controllers and the boost controller all share
        // the one SkinController.
        Add<PlayerControllerData>(player).skin = skin;
        Add<PlayerController>(player).rb = body;
        Add<PlayerMovementController>(player).skin = skin;
        PlayerRespawnController respawn = Add<PlayerRespawnController>(player);
        respawn.skin = skin;
        PlayerDestroyController destroy = Add<PlayerDestroyController>(player);
        destroy.skinControl = skin;
        destroy.splashPrefab = BuildSplash();
        // The slow-motion vignette is created under the Effects root, which has a RectTransform
        // because it is made with rect set.
        Add<PlayerBonuceController>(player).slowMotionEffect = Vignette(effects, "SlowMotionVignette");
        // A single vignette object serves both the perfect-glass bonus and the boost.
        UiVignetteEffect boostVignette = Vignette(effects, "BoostVignette");
        Add<PlayerBonucePerfectGlassController>(player).effect = boostVignette;
        Add<PlayerBonuceShieldController>(player);
        PlayerBonuceBoostController boost = Add<PlayerBonuceBoostController>(player);
        boost.skinController = skin;
        boost.effect = boostVignette;
        boost.cameraEffect = cameraEffect;
        boost.particlesTrail = boostParticles;
        Add<DebugDeathScreenshooter>(player);

        // AudioEffects is a separate root created here. Its root order therefore falls right after
        // Player.
        AudioEffectsController audioEffects = Add<AudioEffectsController>(Root("AudioEffects"));
        audioEffects.audioSource = Add<AudioSource>(audioEffects.gameObject);
        audioEffects.mixer = new AudioMixerGroup(new AudioMixer());
        return respawn;
    }

    static UiVignetteEffect Vignette(Transform parent, string name)
    {
        // Each vignette is a UI child of the given parent, with an Image that the effect drives.
        UiVignetteEffect effect = Add<UiVignetteEffect>(UI(parent, name));
        effect.vignette = Add<Image>(effect.gameObject);
        // Starts as fully transparent white, so nothing shows until the effect changes the alpha.
        effect.vignette.color = new Color(1, 1, 1, 0);
        effect.toNormalStateDuration = 0.3f;
        return effect;
    }

    // Ads, purchases, missions, language, notifications, sessions, platform services, pause, hit effects.
    static PauseController BuildServices()
    {
        AdsController ads = Add<AdsController>(Root("Ads"));
        // Ads, sessions and the rating screen are each given settings.ebData.
        ads.data = settings.ebData;
        ads.moPubAds = Add<MoPubAdsProvider>(ads.gameObject);
        Purchaser purchaser = Add<Purchaser>(Root("Purchaser"));
        // The chained assignment sets the Android, iOS and desktop keys to one identical string.
        purchaser.noAdsKeyAndroid = purchaser.noAdsKeyIos = purchaser.noAdsKeyDesktop = "com.glasstube.noads";
        purchaser.noAdsCost = "1.99";
        Add<MissionsController>(Root("Missions")).missionsDb = GameContent.Missions;
        Add<LanguageController>(Root("Language")).database = GameContent.Frases;
        Add<NotificationManager>(Root("Notifications")).db = BuildNotifications();
        EBSessionsController sessions = Add<EBSessionsController>(Root("Sessions"));
        sessions.data = settings.ebData;
        sessions.ads = ads;
        // One Services root carries both ServiceController and OpenObjectMethods.
        GameObject services = Root("Services");
        Add<ServiceController>(services);
        Add<OpenObjectMethods>(services);
        PauseController pause = Add<PauseController>(Root("PauseController"));
        PlayerSmallColission smallCollision = Add<PlayerSmallColission>(Root("SmallCollision"));
        smallCollision.pool = Add<ParticlesPool>(smallCollision.gameObject);
        // The hit-effect template is a ParticleSystem under the inactive prefabs holder, and the
        // pool makes its clones from it.
        smallCollision.pool.prefab = Particles(Prefab("HitEffect"));
        return pause;
    }

    static PlayerSplash BuildSplash()
    {
        // The splash is a template under the inactive holder, used by PlayerDestroyController.
        GameObject go = Prefab("Splash");
        PlayerSplash splash = Add<PlayerSplash>(go);
        splash.sprite = Add<SpriteRenderer>(Child(go.transform, "Sprite"));
        splash.particlesDestroy = Particles(Child(go.transform, "Particles"));
        // The particle child starts switched off inside the template.
        splash.particlesDestroy.SetActive(false);
        // The splash grows from half size to double size over 0.3, and its particles last 1.
        splash.startScale = Vector3.one * 0.5f;
        splash.finalScale = Vector3.one * 2f;
        splash.animationDuration = 0.3f;
        splash.particlesDuration = 1f;
        return splash;
    }

    static void BuildEnvironment()
    {
        GameObject go = Root("Environment");
        EnvironmentManager environment = Add<EnvironmentManager>(go);
        // The manager parents its scenery clones under the Environment root itself.
        environment.parent = go.transform;
        environment.objectPrefab = GameContent.Look(Prefab("Scenery"), new Vector3(40, 40, 50), "Environment").gameObject;
        Add<EnvironmentController>(environment.objectPrefab);
        // It starts with three scenery objects and keeps at most four.
        environment.startObjects = 3;
        environment.maxObjectsOnScene = 4;
        EnvironmentInitializer floor = Add<EnvironmentInitializer>(go);
        floor.floor = Child(go.transform, "Floor");
        // The floor lies 20 units below the origin, which is the player's start.
        floor.floor.transform.position = new Vector3(0, -20, 0);
        BoxCollider floorCollider = Add<BoxCollider>(floor.floor);
        // The box is centred on the floor, so along z it spans from -5000 to 5000, and across x it
        // spans 40.
        floorCollider.size = new Vector3(40, 1, 10000);
        floorCollider.isTrigger = true;
        // The floor's single trigger collider is the only entry in floorColliders.
        floor.floorColliders = new Collider[] { floorCollider };
    }

    // Days 0, 1 and 3 after the last launch, each with a phrase.
    static NotificationDatabse BuildNotifications()
    {
        // The database is created in memory rather than loaded as an asset.
        NotificationDatabse db = ScriptableObject.CreateInstance<NotificationDatabse>();
        // There are three days, so there are three NotificationDay entries, each with one
        // container holding one phrase.
        int[] days = { 0, 1, 3 };
        db.notificationDays = new NotificationDay[days.Length];
        for (int i = 0; i < days.Length; i++) {
            db.notificationDays[i].dayNumber = days[i];
            NotificationContainer container = new NotificationContainer();
            // All three days use the phrase under the key "notification".
            container.frases = new[] { Frase("notification") };
            db.notificationDays[i].containers = new[] { container };
        }
        return db;
    }

    // What the first frame of Unity would show: the shop's panels made (named after their skins) and hidden again,
    // the music playing.
    static void AfterWake()
    {
        ShopScreen shop = GameSettings.UI.GetScreen<ShopScreen>();
        // Passing true includes inactive children, so panels under switched-off parents are found
        // too.
        ShopSkinPanel[] panels = shop.GetComponentsInChildren<ShopSkinPanel>(true);
        for (int i = 0; i < panels.Length; i++)
            panels[i].name = "Skin_" + settings.data.customization.skins.objectsList[i].skinName;
        // The shop is hidden only after its panels are named, because while it stays active they
        // exist only as its children.
        shop.gameObject.SetActive(false);
        MusicManager.Instance.GetComponent<AudioSource>().Play();
    }

    // ---- small helpers ----

    static GameObject Root(string name, bool rect = false)
    {
        // The rect flag gives the object a RectTransform, which the Effects and UI roots use.
        GameObject go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // Inactive from birth and queued in roots, so nothing on it wakes before the activation
        // loop.
        go.SetActive(false);
        roots.Add(go);
        return go;
    }

    static GameObject Child(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        // Passing false keeps the new object's local values, so it sits at the parent's position.
        go.transform.SetParent(parent, false);
        return go;
    }

    static GameObject Prefab(string name)
    {
        // Depends on prefabs having been set by BuildMainScene first.
        return Child(prefabs, name);
    }

    static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    static GameObject Particles(GameObject go)
    {
        // Adds a ParticleSystem and returns the same object, so calls can nest as in
        // Particles(Prefab(...)).
        Add<ParticleSystem>(go);
        return go;
    }

    static LocalizedFrase Frase(string key)
    {
        // Fetches the LocalizedFrase object once from GameContent.Frases by its key.
        return GameContent.Frases.GetFrase(key);
    }
}
