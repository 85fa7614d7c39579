/*
 * Segment types listed per slot; CircleController rotates entry i by i × 22.5 degrees.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Circle", menuName = "GlassTube/Create/Circle")]
public class Circle : ScriptableObject {

    /// <summary>
    /// Элементы сегментов круга
    /// </summary>
    public GameElementType[] circleColors = new GameElementType[16];
}
