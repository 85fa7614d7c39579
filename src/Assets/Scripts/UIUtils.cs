/*
 * Small UI helpers: an offset from a RectTransform's position by half its scaled size, and a
 * cached screen centre.
 */
using UnityEngine;

public static class UIUtils
{
    #region methods

    public static Vector3 GetCenterPosition(this RectTransform tr, float sizeCoff)
    {
        var pos = tr.position;
        // For example, position (100, 200), sizeDelta (400, 300) and sizeCoff 1 give (300, 350).
        pos.x += sizeCoff * tr.sizeDelta.x / 2;
        pos.y += sizeCoff * tr.sizeDelta.y / 2;

        return pos;
    }
    #endregion

    public static Vector2 screenCenter = Vector2.zero;

    public static Vector2 ScreenCenter
    {
        get
        {
            // A zero vector marks the value as not yet computed, so the centre is taken from the
            // screen size on first use.
            if (screenCenter == Vector2.zero)
                screenCenter = new Vector2(Screen.width / 2f, Screen.height / 2f);
            return screenCenter;
        }
    }
}
