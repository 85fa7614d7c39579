/*
 * Shows a 0..1 value as a vertical image fill, a percentage label and an arrow whose y follows the
 * fill. UpdatePercents stores the target. With animation on, Update moves the fill toward it at
 * speed per second and refreshes the label and arrow from the animated fill; otherwise all three
 * are set at once. Start records the bar's height and bottom edge, which MoveArrow needs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressController : MonoBehaviour
{
    public float speed;

    public bool enableAnimation = true;

    public Text percents;
    public Image progressbar;
    public Image arrow;

    protected float value;
    protected float progressHeight;
    protected float progressStartYPos;

    void Start()
    {
        progressHeight = progressbar.rectTransform.sizeDelta.y;
        // The bottom is the center y minus half the height, which holds for a centered pivot.
        progressStartYPos = progressbar.rectTransform.position.y - progressHeight / 2;
    }

    public void Reset()
    {
        MyReset();
    }

    public virtual void MyReset()
    {
        value = 0f;
        progressbar.fillAmount = value;
        SetPercents(value);
        MoveArrow(value);
    }

    public virtual void UpdatePercents(float newVal)
    {
        value = newVal;
        if (!enableAnimation)
        {
            progressbar.fillAmount = value;
            SetPercents(value);
            MoveArrow(value);
        }
    }

    protected void MoveArrow(float f)
    {
        if (arrow != null)
        {
            Vector3 pos = arrow.rectTransform.position;
            // The arrow's y is the bottom plus height times value. Bottom 100, height 400 and
            // value 0.5 give 300.
            pos.y = (progressStartYPos + (progressHeight * f));
            arrow.rectTransform.position = pos;
        }
    }

    protected void SetPercents(float f)
    {
        if (percents != null)
        {
            // The percentage is truncated, so 0.999 shows 99%.
            int val = ((int)(f * 100f));
            percents.text = string.Format("{0}%", val);
        }
    }

    void Update()
    {
        if (!this.enabled || !enableAnimation)
        {
            return;
        }
        if (value != progressbar.fillAmount)
        {
            progressbar.fillAmount = Mathf.MoveTowards(progressbar.fillAmount, value, Time.deltaTime * speed);
            SetPercents(progressbar.fillAmount);
            MoveArrow(progressbar.fillAmount);
        }
    }
}
