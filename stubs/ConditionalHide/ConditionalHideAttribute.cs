// Stand-in for the editor-only ConditionalHide attribute (hides a field in the inspector): the attribute only.
using System;
using UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class ConditionalHideAttribute : PropertyAttribute {
    /// <summary>
    /// The arguments are dropped here. The real attribute keeps them for its inspector drawer.
    /// </summary>
    public ConditionalHideAttribute(string conditionalSourceField) {
    }

    public ConditionalHideAttribute(string conditionalSourceField, bool hideInInspector) {
    }

    public ConditionalHideAttribute(string conditionalSourceField, bool hideInInspector, bool inverse) {
    }
}
