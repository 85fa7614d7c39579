/*
 * Declares an abstract MonoBehaviour base that adds no members of its own.
 */
using UnityEngine;

public abstract class TypeEditor : MonoBehaviour
{
}
