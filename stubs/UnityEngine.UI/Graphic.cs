// Stand-in for the Unity engine (UnityEngine.UI.Graphic, Text, Image): only what the game calls.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
    /// No drawing: a graphic keeps what it shows so that it can be read back.
    public abstract class Graphic : UIBehaviour {
        [SerializeField] private Color m_Color = Color.white;

        public virtual Color color {
            get => m_Color;
            set => m_Color = value;
        }

        public RectTransform rectTransform => GetComponent<RectTransform>();
    }

    public abstract class MaskableGraphic : Graphic {
    }

    public class Text : MaskableGraphic {
        [SerializeField] private string m_Text = "";
        public Font font;
        public int fontSize = 14;

        public virtual string text {
            get => m_Text;
            set => m_Text = value;
        }
    }

    public class Image : MaskableGraphic {
        public Sprite sprite;
        /// <summary>
        /// Unclamped here, unlike Unity, which clamps fillAmount to 0..1.
        /// </summary>
        public float fillAmount = 1f;
    }
}
