/*
 * Asset describing one level's content: either a fixed hand-built prefab list, or a complexity
 * pattern from which random prefabs are drawn. Drawn prefabs are limited to those whose element
 * types all appear in allowedTypes. Callers pass prefab pools keyed by complexity, and the pattern
 * repeats when the requested count is longer. An editor button computes a suggested element count
 * from minElements, coeff and levelNum.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EasyButtons;
using GameLevel;
using System.Linq;


[CreateAssetMenu(fileName = "LevelComplexityPattern", menuName = "Game/Level")]
public class LevelComplexityPattern : ScriptableObject
{
    public bool generateDynamic = true;

    [Header("Completed level for hand generation")]
    public List<ElementPrefabController> prefabs = new List<ElementPrefabController>();

    [Header("Pattern for dynamic generation")]
    [Space]
    public List<Complexity> complexities = new List<Complexity>();

    public List<ElementType> allowedTypes = new List<ElementType>() { ElementType.Coin, ElementType.Damage, ElementType.Glass };

    [Header("Calculator")]
    public int minElements = 2;
    public float coeff = 1.1f;

    public Complexity levelComplexity;
    public int levelNum;
    public int result;

    public List<ElementPrefabController> GetElements(int count, Dictionary<Complexity, List<ElementPrefabController>> allPrefabs)
    {
        // In hand-built mode the requested count is ignored and a new list holding the fixed
        // prefabs is returned, so callers can change it without touching the asset.
        if (!generateDynamic)
        {
            List<ElementPrefabController> res = new List<ElementPrefabController>();
            for (int e = 0; e < prefabs.Count; e++)
            {
                res.Add(prefabs[e]);
            }
            return res;
        }

        List<ElementPrefabController> elements = new List<ElementPrefabController>();

        for (int e = 0; e < count; e++)
        {
            ElementPrefabController el = GetElement(e, allPrefabs, ref elements);
            elements.Add(el);
        }

        if (elements.Count == 0)
            DevLogs.Log(string.Format("Dev : On level not find elements" ), Color.red);

        return elements;
    }

    public ElementPrefabController GetElement(int elementIndex, Dictionary<Complexity, List<ElementPrefabController>> allPrefabs, ref  List<ElementPrefabController> elementsForLevel)
    {
        if (generateDynamic)
        {
            Complexity c = GetElementComplexity(elementIndex);
            // allPrefabs needs a key for every complexity used in the pattern; the dictionary
            // indexer throws if one is missing.
            List<ElementPrefabController> complexedModel = allPrefabs[c].FindAll(cp => IsAllowPrefab(cp, allowedTypes)).ToList();

            if (complexedModel.Count == 0)
            {
                Debug.LogError("Can't find correct prefab");
                return null;
            }

            ElementPrefabController res = complexedModel[UnityEngine.Random.Range(0, complexedModel.Count)];
            // Up to ten redraws try to avoid a prefab already chosen for this level; after that a
            // duplicate is accepted.
            for (int retries = 10; retries > 0 && elementsForLevel.Contains(res); retries--)
            {
                res = complexedModel[UnityEngine.Random.Range(0, complexedModel.Count)];
            }

            return res;
        }
        else
        {
            if (elementIndex >= prefabs.Count)
                return prefabs[elementIndex % prefabs.Count];
            else
                return prefabs[elementIndex];
        }
    }

    protected bool IsAllowPrefab(ElementPrefabController e, List<ElementType> allowedTypes)
    {
        // A prefab passes when none of its own types fall outside the allowed list, so a prefab
        // with no types passes too.
        if(e.allowedTypes.Except(allowedTypes).Count() == 0)
            return true;

        return false;
    }

    protected Complexity GetElementComplexity(int i)
    {
        Complexity result = Complexity.Relax;
        //Get complexity for element to level

        if (i >= complexities.Count)
            result = complexities[i % complexities.Count];
        else
            result = complexities[i];

        return result;
    }

    [Button]
    protected void Calculate()
    {
        // Exponential growth: minElements 2, coeff 1.1 and levelNum 10 give 2 × 2.594 ≈ 5.19,
        // rounded to 5.
        result = Mathf.RoundToInt(minElements * Mathf.Pow(coeff, levelNum));
    }
}
