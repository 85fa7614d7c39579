// Stand-in for the editor-only EasyButtons asset ([Button] shows a method as an inspector button): the attribute only.
using System;

namespace EasyButtons {
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ButtonAttribute : Attribute {
    }
}
