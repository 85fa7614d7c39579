using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What prefab-mode levels are built from: the element prefabs, sorted by their complexity, and a pattern per level.
/// </summary>
[Serializable]
public class LevelPartsSettings {
    public List<ElementPrefabController> prefabs = new List<ElementPrefabController>();
    // Pattern of each level in order; the last one serves every later level
    public List<LevelComplexityPattern> levelPatterns = new List<LevelComplexityPattern>();
    public LevelComplexityPattern infinityPattern;
    // Elements the infinity level repeats
    public int infinityElementsCount = 10;

    [Header("Debug")]
    public bool debugEnable;
    public List<LevelComplexityPattern> debugLevels = new List<LevelComplexityPattern>();

    // Index in debugLevels, -1 while none is selected
    public int DebugLevelNumber { get; private set; } = -1;

    public void SetDebugLevel(int index) {
        DebugLevelNumber = index;
    }

    public List<ElementPrefabController> GetLevel(int levelNumber) {
        LevelComplexityPattern pattern = debugEnable && DebugLevelNumber >= 0 && DebugLevelNumber < debugLevels.Count
            ? debugLevels[DebugLevelNumber]
            : levelPatterns[Mathf.Min(levelNumber, levelPatterns.Count - 1)];

        // The count of the pattern's calculator: minElements * coeff ^ level
        int count = Mathf.RoundToInt(pattern.minElements * Mathf.Pow(pattern.coeff, levelNumber));
        return pattern.GetElements(count, PrefabsByComplexity());
    }

    public List<ElementPrefabController> GetInfinityLevel() {
        return infinityPattern.GetElements(infinityElementsCount, PrefabsByComplexity());
    }

    protected Dictionary<Complexity, List<ElementPrefabController>> PrefabsByComplexity() {
        var result = new Dictionary<Complexity, List<ElementPrefabController>>();
        foreach (Complexity c in Enum.GetValues(typeof(Complexity)))
            result[c] = prefabs.FindAll(p => p.complexity == c);
        return result;
    }
}
