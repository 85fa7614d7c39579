/*
 * Rate-us dialog. A five-star rating opens the store and hides the dialog. A lower rating switches
 * to the rated state, which hides the star buttons and shows ratedObjects. Each Show resets the
 * dialog to the unrated state.
 */
using CustomService;
using UnityEngine;
using UnityEngine.UI;

public class RateUsScreen : AnimatedScreen
{

    public Button hideButton;
    public RateStarsPanel ratePanel;
    public RateControl rateController;

    public GameObject[] unratedObjects;//кнопки звёзд
    public GameObject[] ratedObjects;//  текст и кнопка отрицательных отзывов







    protected override void UIAwake()
    {

        base.UIAwake();
        // Subscribed once in UIAwake, so the handler is not added again on each Show.
        ratePanel.rateAction += RateAction;


        hideButton.onClick.AddListener(Hide);
    }




    public override void Show()
    {
        SetRatedState(false);
        base.Show();
    }
    protected void RateAction()
    {
        if (ratePanel.RateNumber == 5)
        {
            rateController.Rate(ratePanel.RateNumber);
            Hide();
        }
        else
        {
            SetRatedState(true);
        }

    }

    /// <summary>
    /// True hides every unrated object and shows every rated one, and false does the reverse.
    /// </summary>
    public void SetRatedState(bool state)
    {
        for (int i = 0; i < unratedObjects.Length; i++)
        {
            unratedObjects[i].SetActive(!state);
        }

        for (int i = 0; i < ratedObjects.Length; i++)
        {
            ratedObjects[i].SetActive(state);
        }
    }






}
