/*
 * Spawns a text label from a prefab, takes its text from a subclass, and starts it at a random
 * viewport point inside generateArea. A coroutine then fades the label's color and, if movetext is
 * set, slides it toward a random point in the left or right final area, then destroys it.
 * Subclasses call CreateText. GetPos picks the random viewport point and GetScreenPosition
 * converts it to the screen through the main camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class ElementsTextsUI : MonoBehaviour
{
    public Text textFrasePrefab;
    public float duration;
    public Color startColor;
    public Color finalColor;
    public Rect generateArea;
    public bool movetext;

    [ConditionalHide("movetext")]
    public Rect leftFinalArea;
    [ConditionalHide("movetext")]
    public Rect rightFinalArea;

    protected abstract string GetText();

    protected void CreateText()
    {
        var frase = Instantiate(textFrasePrefab, this.transform);
        frase.text = GetText();

        Vector3 startPos = Vector3.zero;
        Vector3 finalPos = Vector3.zero;

        startPos = GetScreenPosition(GetPos(generateArea));
        // The start point decides the side. On a 1080-wide screen a start x of 700 is past 540, so
        // the label heads for rightFinalArea.
        if (startPos.x > Screen.width / 2f)
        {
            finalPos = GetScreenPosition(GetPos(rightFinalArea));
        }
        else
        {
            finalPos = GetScreenPosition(GetPos(leftFinalArea));
        }
        StartCoroutine(MoveFrase(startPos, finalPos, frase, startColor, finalColor, duration));
    }

    protected Vector2 GetPos(Rect r)
    {
        // The Rect is read in viewport fractions. With x 0.2 and width 0.6 the result's x lies
        // between 0.2 and 0.8.
        return new Vector2(r.x + Random.Range(0f, r.width), r.y + Random.Range(0f, r.height));
    }

    protected Vector3 GetScreenPosition(Vector2 viewPortPosition)
    {
        return Camera.main.ViewportToScreenPoint(viewPortPosition);
    }

    public IEnumerator MoveFrase(Vector3 startPos, Vector3 finalPos, Text frase, Color startClr, Color finalClr, float duration)
    {
        frase.color = startClr;
        frase.transform.position = startPos;
        float t = 0f;
        while (t < duration)
        {
            t += Time.deltaTime;
            // On the last frame n reaches or passes 1, and Lerp clamps, so the label ends exactly
            // on the final color and position.
            float n = t / duration;
            frase.color = Color.Lerp(startClr, finalClr, n);
            if (movetext)
            {
                frase.transform.position = Vector3.Lerp(startPos, finalPos, n);
            }
            yield return new WaitForSeconds(Time.deltaTime);
        }
        Destroy(frase.gameObject);
    }
}
