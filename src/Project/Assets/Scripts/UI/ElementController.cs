/*
 * Abstract base for UI elements: Init hooks the subclass's Click to the first direct child that
 * has a Button, and subclasses supply the click, select and unselect behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ElementController : MonoBehaviour, IElement
{


    public abstract void Click();
    public abstract bool Select();
    public abstract void UnSelect();

    public virtual void Init(object data)
    {
        foreach (Transform t in gameObject.transform)
        {
            if (t.gameObject.GetComponent<Button>())
            {
                t.gameObject.GetComponent<Button>().onClick.AddListener(Click);
                break;
            }
        }
    }
}

[System.Serializable]
public class ElementData
{
}
