using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Настройки задания - типа уровня
/// </summary>
[CreateAssetMenu(fileName = "Level", menuName = "GlassTube/Create/Challenge")]
public class Challenge : ScriptableObject {
    
    public LocalizedFrase description;

    /// <summary>
    /// Цветовая палитра, присвоенная элементу
    /// </summary>
    public Palette palette;

    [Header("Challenge settings")]

    /// <summary>
    /// Тип уровня
    /// </summary>
    public LevelType type;

    /// <summary>
    /// Тип контроллера
    /// </summary>
    public ControllerType controlType;

    /// <summary>
    /// The movement speed for this challenge.
    /// </summary>
    public float speed;

    /// <summary>
    /// Длина уровня в секундах
    /// </summary>
    public int timeLength;

    /// <summary>
    /// На каком расстоянии создавать элементы
    /// </summary>
    public float distance;

    /// <summary>
    /// General count of Creating elements in level
    /// </summary>
    public int CirclesCount {
        // Sums only the main circles of every element. An empty list gives 0.
        get {
            int circles = 0;
            foreach (Element el in elements)
                circles += el.circles.Count;
            return circles;
        }
    }

    /// <summary>
    /// Used by time levels. Default levels use the elements list below.
    /// </summary>
    [Header("Challenge circles for time level")]

    /// <summary>
    /// Circles count in level (than more - than more numbered - think about it)
    /// </summary>
    public InfinityLevels levels;

    [Header("Challenge circles for default level")]

    public List<Element> elements = new List<Element>();
}

/// <summary>
/// Full circle info
/// </summary>
[System.Serializable]
public class LevelCircle {

    /// <summary>
    /// main circle
    /// </summary>
    public Circle circle;

    /// <summary>
    /// first bonuce
    /// </summary>
    public BonuceType bonuce1;

    /// <summary>
    /// second bonuce
    /// </summary>
    public BonuceType bonuce2;
}
