/*
 * Base for element scripts. Each reports an ElementType, and ParentElement looks up the
 * ElementPrefabController on this object or its ancestors once, then caches it.
 */
using UnityEngine;

public abstract class TypedElement : MonoBehaviour
{
    [HideInInspector]
    public ElementPrefabController parentElement;

    public abstract ElementType GetElementType();

    public ElementPrefabController ParentElement
    {
        get
        {
            if (parentElement == null)
                parentElement = transform.GetComponentInParent<ElementPrefabController>();

            return parentElement;
        }
    }
}
