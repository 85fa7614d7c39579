// Stand-in for the Unity engine (UnityEngine.UI.Selectable, Button, Slider, Toggle, InputField): only what the game calls.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
    public class Selectable : UIBehaviour {
        [SerializeField] private Image m_Image;

        /// The target graphic; by default the Image on the same object, as Unity's editor sets it.
        public Image image {
            get => m_Image != null ? m_Image : GetComponent<Image>();
            set => m_Image = value;
        }
    }

    /// The host clicks a button with onClick.Invoke().
    public class Button : Selectable {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent {
        }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick {
            get => m_OnClick;
            set => m_OnClick = value;
        }
    }

    public class Slider : Selectable {
        [Serializable]
        public class SliderEvent : UnityEvent<float> {
        }

        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();
        [SerializeField] private float m_Value;
        public float minValue = 0f;
        public float maxValue = 1f;

        public SliderEvent onValueChanged {
            get => m_OnValueChanged;
            set => m_OnValueChanged = value;
        }

        /// Setting a new value (clamped to min..max) invokes onValueChanged, as in Unity.
        public float value {
            get => m_Value;
            set {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == m_Value)
                    return;
                m_Value = v;
                m_OnValueChanged.Invoke(v);
            }
        }
    }

    public class Toggle : Selectable {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] private bool m_IsOn;

        /// Setting a new value invokes onValueChanged, as in Unity.
        public bool isOn {
            get => m_IsOn;
            set {
                if (value == m_IsOn)
                    return;
                m_IsOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class InputField : Selectable {
        public string text = "";
    }
}
