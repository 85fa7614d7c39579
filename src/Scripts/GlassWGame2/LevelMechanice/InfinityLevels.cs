/*
 * Asset that builds levels from complexity patterns. It sorts its element list into easy, medium
 * and hard pools. For a level it then draws one random element per slot, taking the slot's
 * complexity from that level's pattern or from the looping pattern. The built level is cached by
 * level number, so repeated queries for the same level return the same elements until another
 * level is prepared, and its total circle count is published to the game settings.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using EasyButtons;
using UnityEngine.EventSystems;
using GameElementsSegment;
using GameLevel;

[CreateAssetMenu(fileName = "InfinityPattern", menuName = "GlassTube/Create/Infinity pattern")]
public class InfinityLevels : ScriptableObject
{
    [Header("Бесконечный паттерн")]
    public Pattern loopPattern;

    [Header("Список паттернов для первых уровней")]
    public List<Pattern> firstLevelsPatterns = new List<Pattern>();

    [Header("Все созданные элементы")]
    public List<Element> elements = new List<Element>();
    [HideInInspector]
    public List<Element> easy = new List<Element>();
    [HideInInspector]
    public List<Element> medium = new List<Element>();
    [HideInInspector]
    public List<Element> hard = new List<Element>();


    /// <summary>
    /// preparing marks that the pools have been filled; preparingLevelNum -1 means no level is
    /// cached yet.
    /// </summary>
    protected bool preparing = false;
    protected int preparingLevelNum = -1;
    protected List<Element> preparingLevel = new List<Element>();

    public int CirclesInLevel => preparingLevel.Count;

    public void InitElementsComplexity()
    {
        preparing = true;
        preparingLevelNum = -1;

        easy.Clear();
        medium.Clear();
        hard.Clear();

        foreach (var e in elements)
        {
            // Elements whose complexity is not Easy, Medium or Hard are left out of every pool.
            switch (e.complexity)
            {
                case Complexity.Easy:
                    easy.Add(e);
                    break;

                case Complexity.Medium:
                    medium.Add(e);
                    break;

                case Complexity.Hard:
                    hard.Add(e);
                    break;
            }
        }
    }

    public Element GetElement(int level, int num)
    {
        PrepareLevel(level);
        Element result = null;

        // Indexes past the level's end wrap around: with 5 prepared elements, num 7 returns
        // element 2.
        if(preparingLevel.Count > num)
            result = preparingLevel[num];
        else
            result = preparingLevel[num % preparingLevel.Count];

        return result;
    }

    public void PrepareLevel(int lvl)
    {
        if (!preparing)
            InitElementsComplexity();

        // Rebuilding only for a new level number keeps the random picks stable across calls; the
        // element count is read from game settings at rebuild time.
        if (lvl != preparingLevelNum)
        {
            preparingLevelNum = lvl;
            int countCircles = 0;

            int countElements = GameSettings.Game.CurrentLevelElementsCount.Get();
            preparingLevel.Clear();


            for (int e = 0; e < countElements; e++)
            {
                Element prepared = null;
                // Levels whose index falls inside firstLevelsPatterns use their own pattern; later
                // levels fall back to loopPattern.
                if (firstLevelsPatterns.Count > lvl)
                    prepared = GetModel(GetPatternComplexity(firstLevelsPatterns[lvl], e));
                else
                    prepared = GetModel(GetPatternComplexity(loopPattern, e));

                countCircles += prepared.circles.Count;
                preparingLevel.Add(prepared);
            }

            GameSettings.Game.CurrentLevelCirclesCount.Set(countCircles);
        }
    }

    public List<Element> PreparedLevel(int lvl)
    {
        if (lvl != preparingLevelNum)
        {
            PrepareLevel(lvl);
        }
        return preparingLevel;
    }

    protected Complexity GetPatternComplexity(Pattern p, int num)
    {
        int n = 0;
        if (p.complexityPattern.Count == 0)
            return Complexity.Easy;

        // Pattern indices wrap like element indices: pattern [Easy, Hard] gives Easy, Hard, Easy
        // for slots 0, 1, 2, and an empty pattern gives Easy.
        if (p.complexityPattern.Count > num)
            n = num;
        else
            n = num % p.complexityPattern.Count;

        return p.complexityPattern[n];
    }

    protected Element GetModel(Complexity c)
    {
        switch (c)
        {
            case Complexity.Easy:
                return easy[Random.Range(0, easy.Count)];

            case Complexity.Medium:
                return medium[Random.Range(0, medium.Count)];

            case Complexity.Hard:
                return hard[Random.Range(0, hard.Count)];
        }

        return null;
    }
}

[System.Serializable]
public class Pattern
{
    public List<Complexity> complexityPattern = new List<Complexity>();
}
