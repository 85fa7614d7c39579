using UnityEngine;

/// <summary>
/// Главный контроллер бонусов - распределяет между нужными типами
/// </summary>
public class BonuceController : MonoBehaviour {

    [Header("Настройка префабов бустов")]

    /// <summary>
    /// Префабы бустов
    /// </summary>
    public BonucePrefab[] prefabs;

    /// <summary>
    /// Получение бустов по типу сегмента
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public BonucePrefab GetBonuce(GameElementType type) {
        // Segment types map to bonus types. Note that PlusScore maps to DoubleScore.
        switch (type) {
            case GameElementType.Coin:
                return FindPrefab(BonuceType.Coin);
            case GameElementType.PlusScore:
                return FindPrefab(BonuceType.DoubleScore);
            case GameElementType.SlowMotion:
                return FindPrefab(BonuceType.SlowMotion);
            default:
                // Any other segment type has no bonus and returns null.
                return null;
        }
    }

    /// <summary>
    /// Поиск кругов по типу
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    protected BonucePrefab FindPrefab(BonuceType type) {
        // The first matching prefab wins. Null is returned when none matches, and prefabs must be
        // assigned.
        BonucePrefab bonuce = null;
        foreach (BonucePrefab b in prefabs) {
            if (b.type.Equals(type)) {
                bonuce = b;
                break;
            }
        }

        return bonuce;
    }
}

/// <summary>
/// Bonuce setter ont level generator
/// </summary>
[System.Serializable]
public class BonucePlatformMinimalRange {
    public BonuceType type;
    /// <summary>
    /// The minimum platform range for this bonus type when generating levels, 1 by default.
    /// </summary>
    public int minPlatformRange = 1;
}

/// <summary>
/// Префаб с типом
/// </summary>
[System.Serializable]
public class BonucePrefab {
    public BonuceType type;
    public Bonuce prefab;
}

/// <summary>
/// Editable in inspector
/// </summary>
public class BonuceTypeEditor : TypeEditor {

}
