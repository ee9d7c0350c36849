/*
 * Bonus button with a countdown: it stays dimmed and not clickable until the TimeTicker calls
 * timerEnded, and then it can be clicked to send a claim. Start places the button, hooks the click
 * to sendClaimDetRequest and starts the timer from cached server timestamps. onAppResume restarts
 * the running timer with the paused time taken off.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonLibrary;
using CommonMessage;

public class lobbyBonusScript : MonoBehaviour,TimeTicker.MyTimerCallback
	{
	    public TimeTicker bonusTimer;
	    public Text BonusText;
	    public Button bonusBtn;
	    public Animator bonusAnimator;
	    public Image bonusStarImg;
	    public CanvasGroup bonusBtnCanvas;
	    public Image giftImg;
	
	void Start () {
	    
		bonusBtn.transform.localPosition = new Vector2(GameData.LEFT_END+120, GameData.BOTTOM_END+55);
	    
		bonusBtn.onClick.AddListener (sendClaimDetRequest);
		UCMainLobbyResponse mainLobbyResp = GameData.Instance.getSocketMessage<UCMainLobbyResponse> ();

		if (mainLobbyResp != null) {
			// DateTime.Now.Ticks are 100 ns units, so dividing by 10,000 gives milliseconds, which
			// are subtracted from the server timestamp to get the time left.
			setBonusTime (mainLobbyResp.lastbonustime - System.DateTime.Now.Ticks / 10000);
		}

		AccountDetailResponse acdResp = GameData.Instance.getSocketMessage<AccountDetailResponse> ();

		// When a game is selected, the account-details duration restarts the timer and replaces
		// the main-lobby value.
		if ((acdResp != null) && (GameData.Instance.gameId != 0)) {
			setBonusTime (acdResp.timeduration - System.DateTime.Now.Ticks / 10000);
		}
	}

	public void setBonusTime (long milliSecond) {
		if (bonusAnimator != null && bonusAnimator.gameObject.activeSelf) {
			bonusAnimator.SetBool ("isTimerEnd", false);
		}
	    bonusBtn.interactable = false;
	    BonusText.text = "Bonus";
	    
	    bonusTimer.setTime (milliSecond);
	    bonusTimer.setMyTimerCallback(this);
	    bonusTimer.start ();

	    bonusBtnCanvas.alpha = 0.7f;
	    
	    bonusStarImg.gameObject.SetActive(false);
	    // The label sits at y 15 while counting down; timerEnded moves it 14 lower, so to 1 if it
	    // started here.
	    BonusText.transform.localPosition = new Vector2(BonusText.transform.localPosition.x, 15);
	    
	    
        }

	public void sendClaimDetRequest () {
		GamePlayUtils.playButtonClickSound ();
		// The busy cursor is turned on before the claim for the current game is sent.
		PopupLayer.Instance.enableBusyCursor = true;
		CommonMessage.Claim claimReq = new CommonMessage.Claim ();
		claimReq.gameId = GameData.Instance.gameId;
		MessageHandler.Instance.sendMessage (claimReq);
	}
	public void timerEnded () {
	    bonusBtn.interactable = true;
	    bonusStarImg.gameObject.SetActive(true);
	    // The collect animation starts 1 second after the button becomes active.
	    Invoke("onAnimStart", 1.0f);
	    BonusText.text = "Collect";
	    BonusText.transform.localPosition = new Vector2(BonusText.transform.localPosition.x, BonusText.transform.localPosition.y - 14f);
	    bonusBtnCanvas.alpha = 1f;
	}

	void onAnimStart ()
	{	
		// Cancels any other pending onAnimStart calls so the animation flag is set only once.
		CancelInvoke("onAnimStart");

		if (bonusAnimator != null && bonusAnimator.gameObject.activeSelf) {
			bonusAnimator.SetBool ("isTimerEnd", true);
		}
	}

	public void onAppResume ( long pauseTime )
	{
		if ( bonusTimer != null && bonusTimer.isRunningNow ()){
			// The timer values are multiplied by 1000 and pauseTime is subtracted as milliseconds;
			// for example 60 and 20 with a 5,000 ms pause give 60,000 − 25,000 = 35,000 ms.
			setBonusTime( (long)(bonusTimer.getTime() * 1000) - ((long)bonusTimer.getCurrentTime() * 1000 + pauseTime));
		}
	}
}
