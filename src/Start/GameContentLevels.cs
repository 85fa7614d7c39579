using System.Collections.Generic;
using UnityEngine;

// Level content: the tube's element prefabs and level patterns (prefab mode), the circles, their segments
// and the challenge pack (circle mode).
public static partial class GameContent
{
    /// Length of a level element along z (LevelPrefabGenerator lays them end to end by their renderers' size).
    public const float ElementLength = 24f;

    const float TubeWidth = 2 * TubeRadius;
    static readonly Vector3 PaneSize = new Vector3(TubeWidth, TubeWidth, 0.5f);

    // Parts are placed at an angle from the bottom of the tube and turn with it: a part at 0 degrees meets the ball
    // unless the tube is turned by 60 degrees or more; a part at +-90 degrees is met only when the tube is turned
    // the other way.
    static void CreateLevels(GameSettingsData data)
    {
        ElementPrefabController glasses = NewElement("Glasses", Complexity.Easy, ElementType.Glass, ElementType.Coin);
        Glass(glasses, 5);
        Coin(glasses, 0, 8);
        Coin(glasses, 0, 10);
        Glass(glasses, 13);
        Coin(glasses, 0, 16);
        Glass(glasses, 19);

        ElementPrefabController perfect = NewElement("PerfectGlass", Complexity.Easy, ElementType.Glass, ElementType.Coin);
        Glass(perfect, 5);
        Coin(perfect, 0, 9);
        Perfect(perfect, 13);
        Coin(perfect, 0, 17);
        Glass(perfect, 20);

        ElementPrefabController sideWalls = NewElement("SideWalls", Complexity.Easy, ElementType.Glass, ElementType.Coin, ElementType.Damage);
        Glass(sideWalls, 4);
        Wall(sideWalls, 90, 9);
        Coin(sideWalls, 0, 12);
        Wall(sideWalls, -90, 15);
        Glass(sideWalls, 20);

        ElementPrefabController sideWater = NewElement("SideWater", Complexity.Easy, ElementType.Glass, ElementType.Coin, ElementType.Water);
        Glass(sideWater, 4);
        Water(sideWater, 90, 12);
        Coin(sideWater, 0, 12);
        Glass(sideWater, 20);

        ElementPrefabController wall = NewElement("Wall", Complexity.Medium, ElementType.Glass, ElementType.Coin, ElementType.Damage);
        Glass(wall, 4);
        Wall(wall, 0, 12);
        Coin(wall, 90, 16);
        Coin(wall, -90, 16);
        Glass(wall, 20);

        ElementPrefabController water = NewElement("Water", Complexity.Medium, ElementType.Glass, ElementType.Water);
        Glass(water, 4);
        Water(water, 0, 12);
        Glass(water, 20);

        ElementPrefabController zigzag = NewElement("ZigZag", Complexity.Hard, ElementType.Glass, ElementType.Damage);
        Wall(zigzag, 0, 7);
        Wall(zigzag, 90, 16);
        Wall(zigzag, -90, 16);
        Perfect(zigzag, 20);

        ElementPrefabController waterWall = NewElement("WaterWall", Complexity.Hard, ElementType.Glass, ElementType.Damage, ElementType.Water);
        Water(waterWall, 0, 8);
        Wall(waterWall, 90, 15);
        Glass(waterWall, 20);

        LevelPartsSettings parts = data.levelParts;
        parts.prefabs = new List<ElementPrefabController> { glasses, perfect, sideWalls, sideWater, wall, water, zigzag, waterWall };
        parts.levelPatterns = new List<LevelComplexityPattern> {
            // The first level is run straight through; its three perfect glasses start the boost, and the side walls
            // after them break during it.
            HandMade("Level1", glasses, perfect, perfect, sideWalls, perfect, sideWater, sideWalls, glasses),
            Generated("Level2", 6, Complexity.Easy, Complexity.Medium, Complexity.Easy, Complexity.Medium),
            Generated("Level3", 6, Complexity.Easy, Complexity.Medium, Complexity.Hard, Complexity.Medium, Complexity.Hard)
        };
        parts.infinityPattern = Generated("Infinity", 10, Complexity.Easy, Complexity.Medium, Complexity.Easy, Complexity.Medium, Complexity.Hard);
        parts.infinityElementsCount = 10;
        parts.debugEnable = false;
        parts.debugLevels = new List<LevelComplexityPattern> {
            HandMade("Debug1", wall, water, zigzag),
            HandMade("Debug2", waterWall, zigzag, glasses)
        };
    }

    // An element: its length (the body's renderer), a spawn point at its start and the gate at its end
    // (the root's trigger: entering it completes the element).
    static ElementPrefabController NewElement(string name, Complexity complexity, params ElementType[] types)
    {
        GameObject go = Node(prefabs, name, Vector3.zero);
        ElementPrefabController element = go.AddComponent<ElementPrefabController>();
        element.complexity = complexity;
        element.allowedTypes.AddRange(types);
        element.mainRenderers = new Renderer[] {
            Look(Node(go.transform, "Body", new Vector3(0, 0, ElementLength / 2)), new Vector3(TubeWidth, TubeWidth, ElementLength), "Tube")
        };
        element.endElementGate = Box(go, new Vector3(0, 0, ElementLength - 1f), new Vector3(TubeWidth, TubeWidth, 1f), true);
        element.spawnPoints.Add(Node(go.transform, "Spawn", new Vector3(0, 0, 1f)).AddComponent<RespawnElement>());
        return element;
    }

    // A part with its box and look; one that breaks has its broken look, hidden.
    static void Part<T>(ElementPrefabController element, string name, float angle, float radius, float z, Vector3 size, bool breaks) where T : GlassedElement
    {
        Quaternion turn = Quaternion.Euler(0, 0, angle);
        GameObject go = Node(element.transform, name, turn * new Vector3(0, -radius, 0) + new Vector3(0, 0, z));
        go.transform.localRotation = turn;
        Box(go, Vector3.zero, size, false);
        T part = go.AddComponent<T>();
        part.skin = Look(Node(go.transform, "Skin", Vector3.zero), size, name).gameObject;
        if (breaks) {
            part.glass = Node(go.transform, "Broken", Vector3.zero);
            part.glass.SetActive(false);
        }
    }

    // A pane across the whole tube.
    static void Glass(ElementPrefabController element, float z)
    {
        Part<GlassElement>(element, "Glass", 0, 0, z, PaneSize, true);
    }

    static void Perfect(ElementPrefabController element, float z)
    {
        Part<PerfectGlassElement>(element, "PerfectGlass", 0, 0, z, PaneSize, true);
    }

    static void Coin(ElementPrefabController element, float angle, float z)
    {
        Part<CoinElement>(element, "Coin", angle, -BallCenter.y, z, Vector3.one, false);
    }

    static void Wall(ElementPrefabController element, float angle, float z)
    {
        Part<WallElement>(element, "Wall", angle, TubeRadius - 1.25f, z, new Vector3(2.5f, 2.5f, 0.5f), true);
    }

    // A pool 6 long on the tube's wall.
    static void Water(ElementPrefabController element, float angle, float z)
    {
        Part<WaterElement>(element, "Water", angle, -BallCenter.y, z, new Vector3(2.5f, 1f, 6f), false);
    }

    // A hand-made level: these elements in this order.
    static LevelComplexityPattern HandMade(string name, params ElementPrefabController[] elements)
    {
        LevelComplexityPattern pattern = Asset<LevelComplexityPattern>(name);
        pattern.generateDynamic = false;
        pattern.prefabs.AddRange(elements);
        return pattern;
    }

    // A generated level: minElements * coeff ^ level elements of these complexities, in turn.
    static LevelComplexityPattern Generated(string name, int minElements, params Complexity[] complexities)
    {
        LevelComplexityPattern pattern = Asset<LevelComplexityPattern>(name);
        pattern.generateDynamic = true;
        pattern.complexities.AddRange(complexities);
        pattern.allowedTypes = new List<ElementType> { ElementType.Glass, ElementType.Coin, ElementType.Damage, ElementType.Water };
        pattern.minElements = minElements;
        pattern.coeff = 1.05f;
        return pattern;
    }

    // ---- circle mode ----

    static void CreateCircles(GameSettingsData data, Palette[] palettes)
    {
        GameObject shards = Node(prefabs, "GlassShards", Vector3.zero);
        GlassDestroyer destroyer = shards.AddComponent<GlassDestroyer>();
        destroyer.liveTime = 1f;
        destroyer.rigidbodies = new Rigidbody[0];

        GlassController glass = Segment<GlassController>("GlassSegment");
        glass.glassPrefab = shards;
        DoubleScoreCotroller doubleScore = Segment<DoubleScoreCotroller>("DoubleScoreSegment");
        doubleScore.glassPrefab = shards;
        CoinController coin = Segment<CoinController>("CoinSegment");
        coin.coinModel = coin.transform.GetChild(0);
        SegmentPrefabs = new[] {
            SegmentPrefab(GameElementType.Glass, glass),
            SegmentPrefab(GameElementType.Wall, Segment<WallController>("WallSegment")),
            SegmentPrefab(GameElementType.Coin, coin),
            SegmentPrefab(GameElementType.PlusScore, doubleScore),
            SegmentPrefab(GameElementType.SlowMotion, Segment<SlowMotionController>("SlowMotionSegment"))
        };

        Circle glassRing = Ring("Glass", "gggggggggggggggg");
        Circle coinRing = Ring("Coin", "cggggggggggggggg");
        // Passed with its double score taken, a circle scores
        Circle doubleRing = Ring("Double", "dggggggggggggggg");
        Circle wallBottom = Ring("WallBottom", "wwwgggggggggggww");
        Circle wallLeft = Ring("WallLeft", "wwwwwwwwgggggggg");
        Circle wallRight = Ring("WallRight", "wggggggggwwwwwww");
        // A bonus ring before a circle: its empty places may become slow motion (the first one, at the bottom).
        Circle bonus = Ring("Bonus", "................");

        Element easy1 = Piece("Easy1", Complexity.Easy, glassRing, doubleRing, coinRing);
        easy1.circles[1].bonuce = new[] { bonus };
        Element easy2 = Piece("Easy2", Complexity.Easy, coinRing, doubleRing, glassRing);
        Element medium1 = Piece("Medium1", Complexity.Medium, wallBottom, doubleRing, wallLeft);
        medium1.circles[1].bonuce = new[] { bonus };
        Element medium2 = Piece("Medium2", Complexity.Medium, wallRight, coinRing, wallBottom);
        Element hard = Piece("Hard", Complexity.Hard, wallLeft, doubleRing, wallRight);

        InfinityLevels infinity = Asset<InfinityLevels>("Infinity");
        infinity.elements = new List<Element> { easy1, easy2, medium1, medium2, hard };
        infinity.firstLevelsPatterns = new List<Pattern> {
            // The first level is run straight through
            Complexities(Complexity.Easy),
            Complexities(Complexity.Easy, Complexity.Medium, Complexity.Easy)
        };
        infinity.loopPattern = Complexities(Complexity.Easy, Complexity.Medium, Complexity.Hard, Complexity.Medium);
        data.levels = new InfinityLevelsSettings {
            infinity = infinity,
            firstInfinityElementsCount = 3,
            infinityElementsEncreeseCoeff = 1.2f,
            maxInfinityElementsCount = 10
        };

        // Done when its elements' circles are passed; its walls kill unless the tube is turned
        Challenge circles = Asset<Challenge>("Challenge1");
        circles.description = Frases.GetFrase("challenge_circles");
        circles.palette = palettes[1];
        circles.type = LevelType.LevelRandom;
        circles.distance = 10f;
        circles.elements = new List<Element> { easy1, medium1 };

        // Stay alive for its seconds while easy elements come endlessly
        Challenge timed = Asset<Challenge>("Challenge2");
        timed.description = Frases.GetFrase("challenge_time");
        timed.palette = palettes[2];
        timed.type = LevelType.Time;
        timed.timeLength = 10;
        timed.distance = 8f;
        timed.levels = Asset<InfinityLevels>("Challenge2Loop");
        timed.levels.elements = new List<Element> { easy1, easy2 };
        timed.levels.loopPattern = Complexities(Complexity.Easy);

        data.challenges = new ChallengesSettings { pack = Asset<ChallengePack>("ChallengePack") };
        data.challenges.pack.levels = new List<Challenge> { circles, timed };
    }

    // A segment: its box on the tube's wall at the bottom of its circle (the circle turns each of its 16);
    // it wears its part's material (GlassSegment wears Glass).
    static T Segment<T>(string name) where T : SegmentController
    {
        GameObject go = Node(prefabs, name, Vector3.zero);
        Vector3 center = new Vector3(0, 0.4f - TubeRadius, 0), size = new Vector3(1f, 0.6f, 0.5f);
        Box(go, center, size, true);
        Look(Node(go.transform, "Skin", center), size, name.Replace("Segment", ""));
        return go.AddComponent<T>();
    }

    static SegmentTypePrefab SegmentPrefab(GameElementType type, Component segment)
    {
        return new SegmentTypePrefab { type = type, prefab = segment.gameObject };
    }

    // 16 segments from the bottom round: g glass, w wall, c coin, d double score, . empty.
    static Circle Ring(string name, string segments)
    {
        Circle circle = Asset<Circle>(name);
        for (int i = 0; i < 16; i++)
            circle.circleColors[i] = segments[i] switch {
                'g' => GameElementType.Glass,
                'w' => GameElementType.Wall,
                'c' => GameElementType.Coin,
                'd' => GameElementType.PlusScore,
                _ => GameElementType.None
            };
        return circle;
    }

    static Element Piece(string name, Complexity complexity, params Circle[] circles)
    {
        Element element = Asset<Element>(name);
        element.complexity = complexity;
        foreach (Circle c in circles)
            element.circles.Add(new ElementCircle { circle = c, bonuce = new Circle[0] });
        return element;
    }

    static Pattern Complexities(params Complexity[] complexities)
    {
        return new Pattern { complexityPattern = new List<Complexity>(complexities) };
    }
}
