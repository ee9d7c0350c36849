/*
 * Shows the bid popup for a bidding turn. Only bids at or above the server's minimum are enabled,
 * the pass button is set, and a countdown hides the popup when it ends. Choosing a bid or pass
 * hides the popup and stops the countdown without running its completion. It then sends the
 * amount, with 0 meaning pass.
 */
using UnityEngine;
using DG.Tweening;
using CommonLibrary;

public class PlaceBidScript : BasePopup {

    public GameObject bet_Template;
	public GameObject timerBar;
	public TimeTicker timerTicker;
	public static PlaceBidScript instance;

    public int MaxBid;
    int minBid;
    public UnityEngine.UI.Button[] bidButton;
    public UnityEngine.UI.Button passBtn;

    Tween timer1;
	
    void Awake()
    {
        instance = this;
    }

	public void showPlaceBidPopup(TwentyNineMessage.GamePlayBid gamePlayBid)
	{
        
        // All buttons are re-enabled first because an earlier turn may have hidden some.
        for (int i = 0; i < bidButton.Length; i++)
        {
            bidButton[i].gameObject.SetActive(true);
        }

        timerBar.transform.localScale = new Vector3(1, 1, 1);
		long time =gamePlayBid.turnTime;
        timerTicker.reset();
        timerTicker.setTime(time);
        timerTicker.start();
        print("***************************************** time out request " + time);
		
        // Button i-16 stands for bid i, so the bids start at 16; a minimum of 18 hides buttons 0
        // and 1.
        for(int i = 16; i < gamePlayBid.minBid; i++)
        {
            bidButton[i - 16].gameObject.SetActive(false);
        }

        if(gamePlayBid.isPassAllowed)
        {
            passBtn.interactable = true;
        }
        else
        {
            passBtn.interactable = false;
        }

        minBid = gamePlayBid.minBid;

        // turnTime is divided as a long, so 15500 gives a 15-second tween.
        timer1=timerBar.transform.DOScale(new Vector3(0, 1, 1), time/1000).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
	}

    public void sendBidRequest(int bidType)
    {
        this.gameObject.SetActive(false);
        // timer1 is set only in showPlaceBidPopup, which must run first; Kill(false) skips the
        // OnComplete hide.
        timer1.Kill(false);
        TwentyNineMessage.GamePlayBidRequest gamePlayBidReq = new TwentyNineMessage.GamePlayBidRequest();
        gamePlayBidReq.bidAmount = bidType;
        MessageHandler.Instance.sendMessage(gamePlayBidReq);
        GamePlayUtils.playButtonClickSound();
    }

    public void passBtnRequest()
    {
        this.gameObject.SetActive(false);
        timer1.Kill(false);
        TwentyNineMessage.GamePlayBidRequest gamePlayBidReq = new TwentyNineMessage.GamePlayBidRequest();
        gamePlayBidReq.bidAmount = 0;
        MessageHandler.Instance.sendMessage(gamePlayBidReq);
        GamePlayUtils.playButtonClickSound();
    }
}
