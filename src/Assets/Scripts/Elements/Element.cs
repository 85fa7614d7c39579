using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Elemnt of generating level
/// </summary>
[CreateAssetMenu(fileName = "Element", menuName = "GlassTube/Create/Element")]
public class Element : ScriptableObject {
    
    /// <summary>
    /// Сложность элемента, перед созданием уровня расчитывается
    /// исходя из доступных элементов. Дял создания элемента она учитыватся
    /// </summary>
    public Complexity complexity;

    /// <summary>
    /// Кольца, из которых состоит элемент
    /// </summary>
    public List<ElementCircle> circles = new List<ElementCircle>();

    /// <summary>
    /// Количество кругов элемента
    /// </summary>
    public int Count {
        // Counts entries only. Bonus circles inside each entry are not included.
        get {
            return circles.Count;
        }
    }
}

/// <summary>
/// A main circle plus optional bonus circles. The bonus circles are placed in the gap before the
/// main circle, and only in Infinity mode.
/// </summary>
[System.Serializable]
public class ElementCircle {
    public Circle[] bonuce;
    public Circle circle;
}
