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
        /// No UI raycasting here: the list is left empty, so a press never lands on UI.
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) {
        }
    }
}
