// Stand-in for the Unity engine (UnityEngine.PropertyAttribute): the base of field attributes with inspector drawers.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PropertyAttribute : Attribute {
    }
}
