// Stand-in for the Unity engine (UnityEngine.UI.Shadow, Outline, HorizontalLayoutGroup, GraphicRaycaster): only what the game calls.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
    public class Shadow : UIBehaviour {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
    }

    public class Outline : Shadow {
    }

    /// No layout pass: the spacing is kept.
    public abstract class HorizontalOrVerticalLayoutGroup : UIBehaviour {
        public float spacing;
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup {
    }

    public class GraphicRaycaster : UIBehaviour {
        /// Stand-in geometry: a screen-space canvas, where a RectTransform's position is in screen pixels and its
        /// sizeDelta is its size around it. A press lands on every shown graphic whose rect holds the point.
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) {
            foreach (Graphic graphic in FindObjectsOfType<Graphic>()) {
                RectTransform rect = graphic.rectTransform;
                if (!graphic.enabled || rect == null)
                    continue;
                Vector3 offset = (Vector3)eventData.position - rect.position;
                if (Mathf.Abs(offset.x) <= rect.sizeDelta.x / 2 && Mathf.Abs(offset.y) <= rect.sizeDelta.y / 2)
                    resultAppendList.Add(new RaycastResult());
            }
        }
    }
}
