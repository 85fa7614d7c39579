/*
 * Invokes the configured UnityEvent whenever an object tagged Player enters this trigger.
 */
using UnityEngine;
using UnityEngine.Events;

public class TriggerModification : MonoBehaviour
{
    public UnityEvent action;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("Player"))
            action.Invoke();
    }
}
