/*
 * Keeps a UI element centred along one axis, updating every frame. In fixed mode it follows the
 * centre of its container. Otherwise it tracks the screen centre horizontally, held within the
 * container's left and right edges. Sizes are scaled by err, the screen width divided by 1080, to
 * turn sizeDelta into screen units.
 */
using UnityEngine;

[RequireComponent(typeof(RectTransform))]
public class UiMoveToCenter : MonoBehaviour
{
    public bool                fixedPosition = true;
    public DefaultUtility.ResultAxis          axisType;
    public RectTransform       container;
    protected RectTransform    myTransform;
    protected float             err = 1f;
    protected Vector2           mySize => myTransform.sizeDelta;

    protected Vector2 HorizontalBorders
    {
        get
        {
            var xCoor = container.position.x;
            var xDelta = err * mySize.x / 2;
            // The range of x that the element's centre may take inside the container. For example,
            // err 1, container x 0, container width 1080 and element width 200 give 100 to 980.
            return new Vector2(xCoor + xDelta, xCoor + err * container.sizeDelta.x - xDelta);
        }
    }

    private void Awake()
    {
        myTransform = GetComponent<RectTransform>();
        // A screen 540 pixels wide gives 0.5, which halves every size used below.
        err = Screen.width / 1080f;
    }

    private void Update()
    {
        UpdatePosition();
    }

    protected void UpdatePosition()
    {
        if (fixedPosition)
        {
            MoveToCenterOfParent();
            return;
        }
        var center = UIUtils.ScreenCenter;
        var bounds = HorizontalBorders;
        // Inside the range the element follows the screen centre; below it, it sticks to the left
        // edge; above it, to the right edge. A centre that falls exactly on a bound moves nothing.
        if (center.x > bounds.x && center.x < bounds.y)
            MoveToCenterOfScreen();
        else if (center.x < bounds.x)
            MoveToLeftOfParent();
        else if (center.x > bounds.y)
            MoveToRightOfParent();
    }

    protected void MoveToCenterOfScreen()
    {
        var center = UIUtils.ScreenCenter;
        MoveTo(center);
    }

    protected void MoveToLeftOfParent()
    {
        var v = container.position;
        v.x += err * mySize.x / 2;
        MoveTo(v);
    }

    protected void MoveToRightOfParent()
    {
        var v = container.position;
        v.x += err * container.sizeDelta.x - err * mySize.x / 2;
        MoveTo(v);
    }

    protected void MoveToCenterOfParent()
    {
        var center = container.GetCenterPosition(err);
        MoveTo(center);
    }

    protected void MoveTo(Vector3 centerOfParent)
    {
        // Only the axis chosen by axisType is read; any other value leaves the element where it
        // is.
        switch (axisType)
        {
            case DefaultUtility.ResultAxis.X:
                MoveToPosition(centerOfParent.x);
                break;
            case DefaultUtility.ResultAxis.Y:
                MoveToPosition(centerOfParent.y);
                break;
        }
    }

    protected void MoveToPosition(float axisPos)
    {
        var v = myTransform.position;
        switch (axisType)
        {
            case DefaultUtility.ResultAxis.X:
                v.x = axisPos;
                break;
            case DefaultUtility.ResultAxis.Y:
                v.y = axisPos;
                break;
        }
        myTransform.position = v;
    }
}
