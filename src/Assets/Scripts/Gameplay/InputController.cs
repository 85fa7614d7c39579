/*
 * Turns mouse button 0 (or a primary touch) into touchDown, touchUp and swipe events that other
 * components subscribe to. While the game state is not Started, a press raises touchDown only when
 * no UI graphic is under the pointer, and holds and releases are ignored. Once Started, every
 * press raises touchDown, a held button raises swipe with the horizontal motion since the previous
 * frame, and release raises touchUp. Start adds empty handlers to touchDown and touchUp so they
 * can be invoked directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InputController : Singletone<InputController>
{
    public event System.Action<float> swipe;

    private GraphicRaycaster m_Raycaster;
    private PointerEventData m_PointerEventData;
    [SerializeField]
    private EventSystem m_EventSystem;

    private Vector3 startPos;
    private Vector3 oldPos;

    public event System.Action touchDown;
    public event System.Action touchUp;

    public void SubscribeOnSwipe(System.Action<float> action)
    {
        swipe += action;
    }

    public void UnsubscribeOnSwipe(System.Action<float> action)
    {
        swipe -= action;
    }

    public void SubscribeOnTouchDown(System.Action action)
    {
        touchDown += action;
    }

    public void UnsubscribeOnTouchDown(System.Action action)
    {
        touchDown -= action;
    }

    public void SubscribeOnTouchUp(System.Action action)
    {
        touchUp += action;
    }

    public void UnsubscribeOnTouchUp(System.Action action)
    {
        touchUp -= action;
    }

    void Start()
    {
        m_Raycaster = GetComponent<GraphicRaycaster>();

        if (m_EventSystem == null)
            m_EventSystem = GetComponent<EventSystem>();

        // The no-op handlers keep these delegates non-null even with no subscribers.
        touchDown += () => { };
        touchUp += () => { };
    }

    private void Update()
    {
        if (GameSettings.Game.State.Get() != GameState.Started)
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (!HasUiOnTouch())
                {
                    touchDown();
                }
                else
                {
                    // A press over UI is swallowed whole: no touchDown, and startPos and oldPos
                    // keep their old values.
                    return;
                }

                Vector2 mousePos = Input.mousePosition;
                // Only screen x is kept; y and z are zeroed, so swipes measure purely horizontal
                // motion.
                startPos = new Vector3(mousePos.x, 0f, 0f);
                oldPos = startPos;
            }
            // Outside Started, the held and release checks below are never reached.
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            touchDown();

            Vector2 mousePos = Input.mousePosition;
            startPos = new Vector3(mousePos.x, 0f, 0f);
            oldPos = startPos;
        }

        if (Input.GetMouseButton(0))
        {
            Vector2 mousePos = Input.mousePosition;
            Vector3 curScreenPoint = new Vector3(mousePos.x, 0f, 0f);

            // An unmoved pointer raises no swipe that frame.
            if (curScreenPoint.x != oldPos.x)
            {
                Vector3 dir = curScreenPoint - oldPos;
                // Left motion gives a positive value and right a negative one. For example, a
                // 10-pixel move left at deltaTime 0.02 gives dir.x = -10 and magnitude 10, so
                // swipe receives +0.2; the same move right gives -0.2.
                float mod = dir.x < 0 ? dir.magnitude * Time.deltaTime : -(dir.magnitude * Time.deltaTime);

                swipe(mod);
            }

            // Updated every held frame so each swipe carries only the motion since the last frame.
            oldPos = curScreenPoint;
        }

        if (Input.GetMouseButtonUp(0))
        {
            touchUp();
        }
    }

    /// <summary>
    /// Raycasts the GraphicRaycaster found in Start at the current mouse position. Any hit at all
    /// counts as UI under the pointer.
    /// </summary>
    protected bool HasUiOnTouch()
    {
        //Set up the new Pointer Event
        m_PointerEventData = new PointerEventData(m_EventSystem);
        //Set the Pointer Event Position to that of the mouse position
        m_PointerEventData.position = Input.mousePosition;

        //Create a list of Raycast Results
        List<RaycastResult> results = new List<RaycastResult>();

        //Raycast using the Graphics Raycaster and mouse click position
        m_Raycaster.Raycast(m_PointerEventData, results);

        if (results.Count == 0)
        {
            return false;
        }
        return true;
    }

}
