// Stand-in for the Unity engine (UnityEngine.EventSystems): only what the game calls.
namespace UnityEngine.EventSystems {
    public abstract class UIBehaviour : MonoBehaviour {
    }

    /// No event dispatch here: the host clicks buttons directly; GraphicRaycaster only tells whether a press lands on UI.
    public class EventSystem : UIBehaviour {
    }

    public class BaseEventData {
        /// <summary>
        /// Ignores the event system, unlike Unity, which keeps it in the event data.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) {
        }
    }

    public class PointerEventData : BaseEventData {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) {
        }

        public Vector2 position { get; set; }
    }

    public struct RaycastResult {
    }
}
