using System;

namespace DefaultUtility {
    /// <summary>
    /// Marks a method to be shown as a button in the inspector (editor only).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ButtonAttribute : Attribute {
        public readonly ButtonMode mode;

        public ButtonAttribute(ButtonMode mode) {
            this.mode = mode;
        }
    }

    public enum ButtonMode {
        EnabledInPlayMode
    }
}
