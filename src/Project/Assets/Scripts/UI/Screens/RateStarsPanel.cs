/*
 * Five-star rating widget. Each star button calls Rate with its zero-based index, which lights
 * that star and every star before it, records the rating, and invokes rateAction. RateNumber turns
 * the index into a 1–5 score.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class RateStarsPanel : MonoBehaviour
{

    public Button[] stars = new Button[5];
    public Sprite selected;
    public Sprite disabled;
    public System.Action rateAction;
    public float actionDelay = 0.5f;

    protected int currentRate;
    protected bool isRated;

    public bool IsRated
    {
        get
        {
            return isRated;
        }
    }

    public int RateNumber
    {
        get
        {
            // Index 4 gives a score of 5.
            return currentRate + 1;
        }
    }
    void Awake()
    {
        Clear();
        InitButtons();
    }

    protected void InitButtons()
    {
        // Exactly five listeners are bound, so stars must hold at least five buttons.
        stars[0].onClick.AddListener(() => Rate(0));
        stars[1].onClick.AddListener(() => Rate(1));
        stars[2].onClick.AddListener(() => Rate(2));
        stars[3].onClick.AddListener(() => Rate(3));
        stars[4].onClick.AddListener(() => Rate(4));
    }

    public void Reset()
    {
        currentRate = 0;
        isRated = false;
        Clear();
    }

    public void Rate(int index)
    {
        currentRate = index;
        isRated = true;
        SelectStars(index);
        // rateAction must be assigned before any star is clicked.
        rateAction();
    }

    protected void SelectStars(int count)
    {
        Clear();
        for (int i = 0; i < stars.Length; i++)
        {
            // Lights stars 0 through count. An index of 2 lights the first three stars.
            if (i > count) break;

            stars[i].image.sprite = selected;
        }

    }

    protected void Clear()
    {
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].image.sprite = disabled;
        }
    }

}
