/*
 * Caches the Text and Image on this GameObject. Because of ExecuteInEditMode, Start also runs in
 * the editor; it replaces any assigned references and leaves null where a component is missing.
 */
using UnityEngine;
using UnityEngine.UI;


[ExecuteInEditMode]
public class UiColorElement : MonoBehaviour
{
  public UiElementStyle style;
  public Text text;
  public Image image;
  void Start()
  {
    text = GetComponent<Text>();
    image = GetComponent<Image>();
  }
}
