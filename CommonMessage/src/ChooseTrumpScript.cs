/*
 * Runs the choose-trump popup. On start it counts down ten seconds, both on the ticker and by
 * shrinking the timer bar to zero width, then hides itself. A trump pick hides the popup and sends
 * the chosen symbol to the server. Unless the pick is the cancel button, it then animates the
 * trump card from the local player's trump origin.
 */
using UnityEngine;
using CommonLibrary;
using DG.Tweening;

public class ChooseTrumpScript : BasePopup
{
    public GameObject timerBar;
    public TimeTicker timerTicker;
    public TrumpCardHandler trumpHandler;

     void Start()
    {
        // Start runs once per component, so reactivating the popup does not restart this
        // countdown.
        long time = 10;
        timerTicker.reset();
        timerTicker.setTime(time);
        timerTicker.start();
        // Scaling x to 0 over the same ten seconds empties the bar at the moment the popup hides.
        timerBar.transform.DOScale(new Vector3(0, 1, 1), time).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });

    }

    public void sendChooseTrumpReq(int selectedTrump)
    {
        this.gameObject.SetActive(false);
        TwentyNineMessage.TableTrumpRequest tableTrumpObj = new TwentyNineMessage.TableTrumpRequest();
        tableTrumpObj.trumpSymbol = selectedTrump;
        MessageHandler.Instance.sendMessage(tableTrumpObj);

        TwentyNinePlayerView myPlayerView = TwintyNinePlayerProfiles.Instance.getPlayerFromUserID(UserData.Instance.playerID);
        Vector2 cardToTrumpPos = myPlayerView.TrumpOriginPos.position;

        if (selectedTrump != (int)TrumpHeaderUI.HEADERBTN.CANCEL)
        {
            trumpHandler.ViewTrumpCard(true, cardToTrumpPos, selectedTrump);
        }
       
    }
}
