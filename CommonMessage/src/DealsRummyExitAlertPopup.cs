/*
 * Exit-confirmation popup: setData stores an alert type, Yes hands it to the game controller, and
 * No only hides the popup; both buttons play the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CommonLibrary;

public class DealsRummyExitAlertPopup : BasePopup
{

    int alertType;

    // Use this for initialization
    void Start()
    {
    }

    public void setData(int alertType)
    {
        this.alertType = alertType;
    }

    void Update()
    {

    }

    public void onYesBtnClick()
    {
        GamePlayUtils.playButtonClickSound();
        // alertType is still 0 here unless setData ran first.
        RummyGameController.Instance.onTournamentAlertYesClick(alertType);
    }

    public void onNoClick()
    {
        GamePlayUtils.playButtonClickSound();
        hidePopup();
    }


}
