/*
 * Runs a horizontal snapping carousel. InitScrollContainer clones a template element for each data
 * item. Each frame, while Active, a small state machine handles mouse drags, finds the element
 * nearest the scroll reference and eases the container so that element is centered. The nearest
 * element becomes SelectedElement, which unselects every element and selects that one. The
 * MoveToNext and MoveToConcrete states move toward the selected index until close enough, then
 * fall back to Default.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScrollController : MonoBehaviour
{
    [Header("Объект относительно которого считается расстояние")]
    public Transform scroll;
    [Header("Контейнер для объектов скролла")]
    public Transform scrollContainer;
    [Header("Префаб на сцене элемента скролла")]
    public GameObject scrollElement;
    [Header("Скорость авто доводки")]
    public float scrollSpeed;
    [Header("Скорость свайпа пальцем")]
    public float swipeSpeed;
    public bool lerp;
    [Header("Минимальная дистанция после которой отключается доводка до конкретного элемента")]
    public float minDistanceForMoveToElement;
    [Header("Ширина элемента(префаба) скролла")]
    public float elementDistance;

    private bool inited = false;

    private List<GameObject> elements = new List<GameObject>();
    private List<float> distance = new List<float>();
    public List<GameObject> Elements => elements;
    private ScrollState _state = ScrollState.Default;
    /// <summary>
    /// -1 means nothing is selected yet, so the first assignment of index 0 still runs the setter.
    /// </summary>
    private int selectedElement = -1;
    public int CountElements => elements.Count;

    private float minDistance;
    public float MinDistance => minDistance;

    private bool drag = false;

    private Vector3 startpos = Vector3.left;
    private Vector3 oldpos = Vector3.left;

    public int SelectedElement
    {
        get => selectedElement;
        set
        {
            // Returning on an unchanged value stops Select and UnSelect from rerunning each frame,
            // since the Default and Move states assign the selection every frame.
            if (selectedElement == value)
            {
                return;
            }

            foreach (var el in elements)
            {
                el.GetComponent<IElement>().UnSelect();
            }

            // value must be a valid index into elements.
            elements[value].GetComponent<IElement>().Select();
            selectedElement = value;
        }
    }

    public bool Drag
    {
        get => drag;
        set
        {
            // Dragging switches to Move, which stops snapping; releasing returns to Default, which
            // snaps again. Either way this replaces a MoveToNext or MoveToConcrete state.
            drag = value;
            if (drag)
            {
                _state = ScrollState.Move;
            }
            else
            {
                _state = ScrollState.Default;
            }
        }
    }

    public bool Active { get; set; }

    void Start()
    {
        scrollElement.SetActive(false);
    }

    public void InitScrollContainer<T>(List<T> data) where T : ElementData
    {
        // Only the first call with a non-empty list takes effect. An empty list leaves inited
        // false, so a later call can still populate the carousel.
        if (inited)
        {
            return;
        }
        
        foreach (var el in data)
        {
            var go = Instantiate(scrollElement, scrollContainer);
            go.SetActive(true);
            go.GetComponent<IElement>().Init(el);
            elements.Add(go);
        }

        // distance gets one entry per element here; ClaculateDistance later overwrites the entries
        // by index.
        if (elements.Count > 0)
        {
            foreach (var el in elements)
            {
                distance.Add(Mathf.Abs(scroll.position.x - el.transform.position.x));
            }

            inited = true;
        }
    }

    public void SetState(ScrollState s)
    {
        _state = s;
    }

    void Update()
    {
        if (!Active)
        {
            return;
        }

        switch (_state)
        {
            case ScrollState.Default:
            {
                DefaultState();
                break;
            }
            case ScrollState.Move:
            {
                MoveState();
                break;
            }
            case ScrollState.MoveToNext:
            {
                MoveToNext();
                break;
            }
            case ScrollState.MoveToConcrete:
            {
                MoveToConcrete();
                break;
            }
        }
    }

    private void HandleSwipe() 
    {
        if (Input.GetMouseButtonDown(0)) // alt lmb
        {
            Drag = true;
            Vector2 pos = Input.mousePosition;
            // The screen y is stored in z; only the x values are compared to detect movement.
            startpos = new Vector3(pos.x, 0, pos.y);
            oldpos = startpos;
        }
        if (Input.GetMouseButton(0)) //alt lmb
        {
            Vector2 p = Input.mousePosition;
            Vector3 pos = new Vector3(p.x, 0, p.y);
            if (pos.x != oldpos.x) // change position
            {
                var d = pos - oldpos;
                // The step is the drag length times frame time, given a sign by direction, then
                // negated and multiplied by swipeSpeed. A 20-pixel move left at 0.02 s gives dd
                // 0.4, so the container moves by -0.4 times swipeSpeed, to the left.
                float dd = d.x < 0 ? (d.magnitude * Time.deltaTime) : -(d.magnitude * Time.deltaTime);
                MoveScrollContainer(-dd * swipeSpeed);
            }
            oldpos = pos;
        }
        if (Input.GetMouseButtonUp(0)) //alt lmb
        {
            Drag = false;
        }
    }

    private void MoveScrollContainer(float l) 
    {
        scrollContainer.transform.position += new Vector3(l, 0f, 0f);
    }

    private void DefaultState() 
    {
        HandleSwipe();
        ClaculateDistance();
        UpdateSelectedElement();
        // In Default the container keeps easing toward the nearest element, which gives the snap
        // once the drag ends.
        LerpToElement(SelectedElement);
    }

    private void MoveState()
    {
        HandleSwipe();
        ClaculateDistance();
        UpdateSelectedElement();
    }

    private void MoveToNext() 
    {
        ClaculateDistance();
        LerpToElement(SelectedElement);
        // Leaves this state only when the nearest element sits exactly on the reference x.
        if (minDistance == 0f)
        {
            _state = ScrollState.Default;
        }
    }

    private void MoveToConcrete() 
    {
        ClaculateDistance();
        LerpToElement(SelectedElement);
        // Returns to Default once the selected element is within minDistanceForMoveToElement.
        // Default then finishes the snap to whichever element is nearest.
        if (distance[SelectedElement] <= minDistanceForMoveToElement)
        {
            SetState(ScrollState.Default);
        }
    }

    public void SetIndexAndPosition(int id)
    {
        // Jumps straight to the index with no animation.
        SelectedElement = id;
        var newx = GetIndexPosition(id);
        UpdatePosition(newx);
        SetState(ScrollState.Default);
    }

    private void ClaculateDistance()
    {
        for (int i = 0; i < elements.Count; i++)
        {
            // Distances use world x, while LerpToElement and UpdatePosition work in the
            // container's anchoredPosition.
            distance[i] = Mathf.Abs(scroll.position.x - elements[i].transform.position.x);
        }
    }

    private void UpdateSelectedElement() 
    {
        SelectedElement = GetSelectedIndex(ref minDistance);
    }

    private int GetSelectedIndex(ref float minDistance) 
    {
        int val = 0;
        // The comparison is strict, so ties keep the lower index.
        minDistance = System.Single.MaxValue;
        for (int i = 0; i < distance.Count; i++)
        {
            if (minDistance > distance[i])
            {
                minDistance = distance[i];
                val = i;
            }
        }
        return val;
    }

    private void LerpToElement(int id)
    {
        float newX;
        if (lerp)
        {
            // With lerp the container covers a fraction of the remaining gap each frame; otherwise
            // MoveTowards moves it scrollSpeed units per second.
            newX = Mathf.Lerp(scrollContainer.GetComponent<RectTransform>().anchoredPosition.x, GetIndexPosition(id), Time.deltaTime * scrollSpeed);
        }
        else
        {
            newX = Mathf.MoveTowards(scrollContainer.GetComponent<RectTransform>().anchoredPosition.x, GetIndexPosition(id), Time.deltaTime * scrollSpeed);
        }

        UpdatePosition(newX);
    }

    private float GetIndexPosition(int id)
    {
        // Returns the container x that centers element id. With 5 elements of width 100, id 0
        // gives 200 and id 4 gives -200. With 4 elements, id 0 gives 200 - 50 = 150 and id 3 gives
        // -150.
        if (Elements.Count % 2 == 0)
        {
            return (id - Elements.Count / 2) * -elementDistance - (elementDistance / 2);
        }
        else
        {
            return (id - Elements.Count / 2) * -elementDistance;
        }
    }

    private void UpdatePosition(float newX) 
    {
        // Keeps the current y so that only the horizontal position changes.
        Vector2 newPos = new Vector2(newX, scrollContainer.GetComponent<RectTransform>().anchoredPosition.y);
        scrollContainer.GetComponent<RectTransform>().anchoredPosition = newPos;
    }
}
