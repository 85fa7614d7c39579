/*
 * Shows a floating "+N" label each time an AddScore message arrives with a value. A label is taken
 * from a text pool at the anchor's screen position, offset by a viewport fraction. A coroutine
 * then fades its color, keeps its outline alpha equal to the text alpha, moves it by moveDirection
 * of the screen height and interpolates its font size before destroying it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlusScoreUI : GameListener
{
    public TextPool pool;
    public Transform anchor;

    [Space]
    public float duration;

    [Header("Color")]
    public Color begin;
    public Color end;

    [Header("FontSize")]
    public int beginFontSize;
    public int endFontSize;

    [Range(-1, 1)]
    public float startPosHorizontalDlt;
    [Range(-1, 1)]
    public float startPosVerticalDlt;
    [Range(-1, 1)]
    public float moveDirection;

    protected string currentText;

    protected void OnMessage_AddScore(int val)
    {
        CreateText(GetMessage(val));
    }

    protected string GetMessage(int i)
    {
        return string.Format("+{0}", i);
    }

    protected void CreateText(string msg)
    {
        // The offsets are subtracted, so a positive startPosHorizontalDlt moves the start left. A
        // value of 0.1 on a 1000-wide screen shifts it 100 pixels.
        Vector3 startPos = Camera.main.WorldToScreenPoint(anchor.position) - Camera.main.ViewportToScreenPoint(new Vector2(startPosHorizontalDlt, startPosVerticalDlt));
        // A positive moveDirection moves the label down and a negative one moves it up.
        Vector3 finalPos = startPos - Camera.main.ViewportToScreenPoint(new Vector2(0f, moveDirection));

        Text frase = pool.Spawn(startPos, Quaternion.identity);
        frase.text = msg;
        StartCoroutine(MoveFrase(startPos, finalPos, frase, begin, end, duration));
    }

    public IEnumerator MoveFrase(Vector3 startPos, Vector3 finalPos, Text frase, Color startClr, Color finalClr, float duration)
    {
        var ol = frase.GetComponent<Outline>();
        frase.color = startClr;
        frase.transform.position = startPos;
        float t = 0f;
        while (t < duration)
        {
            t += Time.deltaTime;
            float n = t / duration;
            var c = Color.Lerp(startClr, finalClr, n);
            // Only alpha is copied, so the outline keeps its own color while fading along with the
            // text.
            Color o = ol.effectColor;
            o.a = c.a;
            ol.effectColor = o;
            frase.color = c;
            frase.transform.position = Vector3.Lerp(startPos, finalPos, n);

            // The size is rounded up. Going from 20 to 30 at n 0.42 gives 24.2, which is shown as
            // 25.
            frase.fontSize = Mathf.CeilToInt(Mathf.Lerp(beginFontSize, endFontSize, n));
            yield return new WaitForSeconds(Time.deltaTime);
        }
        Destroy(frase.gameObject);
    }
}
