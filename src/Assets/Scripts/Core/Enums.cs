// The game's enums. Where the first member is what a field starts with, it comes first on purpose.

/// <summary>Analytics services an event goes to.</summary>
[System.Flags]
public enum AnalyticsSystems {
    EventOptionGameAnalytic = 1,
    EventOptionAppMetrica = 2,
    All = EventOptionGameAnalytic | EventOptionAppMetrica
}

/// <summary>Level progression events.</summary>
public enum ProgressionType {
    Start,
    Fail,
    Complete
}

/// <summary>Mode of play: default(GameMode) is Infinity, the mode the game starts in.</summary>
public enum GameMode {
    Infinity,
    Level
}

/// <summary>How levels are built: circles of segments or element prefabs.</summary>
public enum GameplayMode {
    Prefabs,
    Circles
}

/// <summary>Flow of a game; Default until the first game is prepared.</summary>
public enum GameState {
    Default,
    Init,
    Preparing,
    Started,
    Paused,
    GameFail,
    GameOver
}

/// <summary>Life of the player.</summary>
public enum PlayerState {
    Ready,
    Alive,
    Dead
}

/// <summary>What killed the player.</summary>
public enum DeathType {
    Wall,
    Water
}

/// <summary>Kind of a challenge level. A challenge done when its elements' circles are passed shows their share as a
/// percent: GameController calls it LevelRandom, ChallengeGameScreen Percent; one kind under two names.</summary>
public enum LevelType {
    LevelRandom,
    Percent = LevelRandom,
    Time
}

/// <summary>Control of a challenge.</summary>
public enum ControllerType {
}

/// <summary>Complexity of a level element; Relax is the easiest.</summary>
public enum Complexity {
    Relax,
    Easy,
    Medium,
    Hard
}

/// <summary>What a prefab-mode element holds or does.</summary>
public enum ElementType {
    Glass,
    Coin,
    Damage,
    Water,
    Movement,
    Rotate,
    Scaling
}

/// <summary>Segment of a circle (circle mode); None is an empty place.</summary>
public enum GameElementType {
    None,
    Coin,
    PlusScore,
    SlowMotion,
    Glass,
    Wall
}

/// <summary>Kind of a circle.</summary>
public enum CircleType {
    Default,
    Bonuce
}

/// <summary>Bonus picked up in circle mode.</summary>
public enum BonuceType {
    Coin,
    DoubleScore,
    SlowMotion
}

/// <summary>How a paid thing can be had now.</summary>
public enum GetObjectType {
    None,
    OnlyCoins,
    OnlyVideo
}

/// <summary>How a shop item is unlocked.</summary>
public enum OpenMethod {
    Coins,
    Money,
    VideoAds,
    Mission
}

/// <summary>Kind of a mission.</summary>
public enum MissionType {
    Collect,
    Social
}

/// <summary>What a collect mission counts.</summary>
public enum CollectedResource {
    CollectCoins,
    CollectScore,
    BeatHighScore,
    Dead,
    Level,
    ReturnToGameTotalDays,
    ReturnToGameInARow
}

/// <summary>Social network of a social mission.</summary>
public enum SocialNetwork {
}

/// <summary>Action of a social mission.</summary>
public enum SocialAction {
}

/// <summary>How the next palette is chosen.</summary>
public enum GlobalColorSetMethod {
    Random,
    Linear
}

/// <summary>When the palette changes.</summary>
public enum UISetPlatformSetMode {
    OnEndLevel
}

/// <summary>Colour style of a UI element.</summary>
public enum UiElementStyle {
    Light,
    Dark,
    Custom
}

/// <summary>State of a scroll list.</summary>
public enum ScrollState {
    Default,
    Move,
    MoveToNext,
    MoveToConcrete
}

/// <summary>Kind of a vibration.</summary>
public enum VibrateType {
    Peek
}
