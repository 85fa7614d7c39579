/*
 * Builds the colour palettes, the shop's skins and trails, the missions and the English and
 * Russian phrase database as runtime assets, using the shared GameContent helpers. CreateData
 * calls CreatePhrases before CreateShop because NewMission looks up each mission's text in Frases.
 * CreateShop makes skins and trails whose models are nodes under the prefab root, then missions
 * that hand two of those items out as rewards. The palettes go back to CreateData, which gives
 * them to the UI settings and to the challenges by index.
 */
using System.Collections.Generic;
using UnityEngine;

// Palettes, the shop (skins and trails), missions and the phrases in English and Russian.
public static partial class GameContent
{
    static Palette[] CreatePalettes()
    {
        // The challenges take palettes[1] and palettes[2], so this array needs at least three
        // entries.
        return new[] {
            Colors("Sky", new Color(0.35f, 0.6f, 0.9f), new Color(0.9f, 0.25f, 0.3f), new Color(0.85f, 0.93f, 1f)),
            Colors("Night", new Color(0.3f, 0.25f, 0.6f), new Color(1f, 0.5f, 0.1f), new Color(0.1f, 0.1f, 0.2f)),
            Colors("Mint", new Color(0.3f, 0.75f, 0.6f), new Color(0.8f, 0.2f, 0.5f), new Color(0.9f, 1f, 0.95f))
        };
    }

    // A palette from three colours: the tube's, the walls' and the background's.
    static Palette Colors(string name, Color tube, Color wall, Color back)
    {
        Palette p = Asset<Palette>(name);
        p.tube = tube;
        // Boost tube is halfway to white: for Sky, (0.35, 0.6, 0.9) becomes (0.675, 0.8, 0.95).
        p.tubeBoost = Color.Lerp(tube, Color.white, 0.5f);
        // The chained assignment gives fog, tube background and environment the same background
        // colour.
        p.fog = p.tubeBg = p.environment = back;
        // Floor lies 30% of the way from background to tube: for Sky, red is 0.85 + (0.35 − 0.85)
        // × 0.3 = 0.7.
        p.floor = Color.Lerp(back, tube, 0.3f);
        p.player = Color.white;
        p.playerBoost = Color.yellow;
        p.trailNormal = new Gradient();
        p.trailBoost = new Gradient();
        // Walls, spikes and the custom UI colour all share the palette's wall colour.
        p.wall = p.spike = p.uiCustom = wall;
        // Glass, perfect glass and water colours are fixed, so they are the same in every palette
        // whatever its three colours.
        p.glass = new Color(0.8f, 0.95f, 1f, 0.5f);
        p.glassPerfect = new Color(1f, 0.85f, 0.3f, 0.7f);
        p.water = new Color(0.2f, 0.5f, 0.9f, 0.8f);
        p.waterDepth = new Color(0.1f, 0.2f, 0.5f);
        p.endLevelParticles = p.boostParticles = Color.yellow;
        p.uiLight = Color.white;
        p.uiDark = new Color(0.15f, 0.15f, 0.2f);
        return p;
    }

    static void CreateShop(GameSettingsData data)
    {
        // Ball is the only skin open at start; star costs 200 coins, diamond is bought with money,
        // and medal comes from a mission reward.
        Skin ball = NewSkin("ball", OpenMethod.Coins);
        ball.isOpenOnStart = true;
        Skin star = NewSkin("star", OpenMethod.Coins);
        star.coinsCost = 200;
        Skin diamond = NewSkin("diamond", OpenMethod.Money);
        // The Android and iOS keys get the same product id.
        diamond.androidPayKey = diamond.iosPayKey = "com.glasstube.skin.diamond";
        diamond.payCost = "0.99";
        Skin medal = NewSkin("medal", OpenMethod.Mission);

        Trail line = NewTrail("line");
        line.isOpenOnStart = true;
        Trail sparks = NewTrail("sparks");

        data.customization = new CustomizationSettings {
            skins = Asset<SkinsDatabase>("SkinsDatabase"),
            trails = Asset<TrailsDatabase>("TrailsDatabase")
        };
        data.customization.skins.objectsList = new List<Skin> { ball, star, diamond, medal };
        data.customization.trails.objectsList = new List<Trail> { line, sparks };

        // The coins mission rewards the medal skin and the level mission the sparks trail; the
        // best-score mission passes no rewards, so its params array is empty.
        Missions = new List<Mission> {
            NewMission("coins", CollectedResource.CollectCoins, 100, medal),
            NewMission("level", CollectedResource.Level, 5, sparks),
            NewMission("best", CollectedResource.BeatHighScore, 3)
        };
    }

    // A skin: the ball (mesh, animator with the rotate and speed parameters, its trail) at the bottom of the tube.
    static Skin NewSkin(string name, OpenMethod method)
    {
        GameObject go = Node(prefabs, "Skin_" + name, Vector3.zero);
        Look(go, Vector3.one, "Player");
        Animator animator = go.AddComponent<Animator>();
        animator.AddParameter("Rotate", AnimatorControllerParameterType.Float);
        animator.AddParameter("Speed", AnimatorControllerParameterType.Float);
        SkinObject model = go.AddComponent<SkinObject>();
        // The offset puts the ball at the bottom of the tube, matching the player's trigger box.
        model.offset = BallCenter;
        model.scale = Vector3.one;
        model.idleSpeed = 0.2f;
        // The skin's own trail is a child of the skin, so it needs a zero offset, unlike a shop
        // trail.
        model.trail = TrailModel(Node(go.transform, "Trail", Vector3.zero), Vector3.zero);

        Skin skin = Asset<Skin>(name);
        skin.guid = "skin_" + name;
        skin.skinName = name;
        skin.icon = new Sprite("Icon_" + name);
        skin.skin = model;
        skin.method = method;
        return skin;
    }

    static Trail NewTrail(string name)
    {
        Trail trail = Asset<Trail>(name);
        trail.guid = "trail_" + name;
        trail.icon = new Sprite("Icon_trail_" + name);
        // A shop trail is its own node under the prefab root, so it carries BallCenter as its
        // offset to follow the ball.
        trail.trail = TrailModel(Node(prefabs, "Trail_" + name, Vector3.zero), BallCenter);
        return trail;
    }

    static TrailObject TrailModel(GameObject go, Vector3 offset)
    {
        TrailObject trail = go.AddComponent<TrailObject>();
        trail.offset = offset;
        trail.scale = Vector3.one;
        // A single TrailRenderer on the same object as the TrailObject.
        trail.trails = new[] { go.AddComponent<TrailRenderer>() };
        return trail;
    }

    // Its title and description are the phrase "mission_<name>".
    static CollectResourceMission NewMission(string name, CollectedResource resource, int count, params Reward[] rewards)
    {
        CollectResourceMission mission = Asset<CollectResourceMission>("Mission_" + name);
        mission.guid = "mission_" + name;
        mission.key = name;
        mission.resourceType = resource;
        mission.count = count;
        // Title and description point to the same phrase object, so both show the same text.
        mission.tittle = mission.description = Frases.GetFrase("mission_" + name);
        mission.Rewards.AddRange(rewards);
        // The asset's [SerializeField] protected flag
        JsonUtility.FromJsonOverwrite("{\"isActive\":true}", mission);
        return mission;
    }

    static LocalizedFrasesDatabase CreatePhrases()
    {
        LocalizedFrasesDatabase db = Asset<LocalizedFrasesDatabase>("Frases");
        // Flat triples of key, English default and Russian text; the "info" entry spans two lines
        // but is still one triple.
        string[] phrases = {
            "best_score", "Best", "Рекорд",
            "level", "Level", "Уровень",
            "tap_to_play", "Tap to play", "Нажми, чтобы играть",
            "tap_to_start", "Tap to start", "Нажми, чтобы начать",
            "info", "Swipe to turn the tube: break the glass, miss the walls and the water.",
                "Проводи пальцем, чтобы вращать трубу: разбивай стекло, обходи стены и воду.",
            "watch_video", "Watch video", "Смотреть видео",
            "shield", "Shield", "Щит",
            "buy_skin", "Buy this skin", "Купить этот скин",
            "rate_us", "Rate us", "Оцените нас",
            "thanks", "Thank you!", "Спасибо!",
            "challenge", "Challenge", "Испытание",
            "challenge_complete", "Challenge complete!", "Испытание пройдено!",
            "challenge_circles", "Pass all the circles", "Пройди все круги",
            "challenge_time", "Stay alive for 10 seconds", "Продержись 10 секунд",
            "mission_coins", "Collect 100 coins", "Собери 100 монет",
            "mission_level", "Reach level 5", "Дойди до 5 уровня",
            "mission_best", "Beat your best score 3 times", "Побей свой рекорд 3 раза",
            "notification", "The glass is waiting for you!", "Стекло ждёт тебя!",
            "selected_level", "Selected level", "Выбран уровень",
            "level_not_selected", "Level not selected", "Уровень не выбран",
            "total_levels", "Total levels", "Всего уровней",
            "wrong_level", "Wrong level number", "Неверный номер уровня"
        };
        // Steps by three; an entry count that is not a multiple of three would read past the array
        // at i + 1 or i + 2.
        for (int i = 0; i < phrases.Length; i += 3) {
            LocalizedFrase frase = Asset<LocalizedFrase>(phrases[i]);
            frase.fraseKey = phrases[i];
            frase.defaultStr = phrases[i + 1];
            // English is the default string and Russian is added as an extra language, so any
            // other system language gets the English text.
            frase.AddLanguage(SystemLanguage.Russian, phrases[i + 2]);
            db.frases.Add(frase);
        }
        return db;
    }
}
