/*
 * Base component whose virtual ShowConversation does nothing here; subclasses override it.
 */
using UnityEngine;

public class SupportController : MonoBehaviour
{

    public virtual void ShowConversation(int themeId)
    {

    }
}
