/*
 * Shows a deals-rummy tournament result. setData stores the player's result, then fills in the
 * rank badge, chip amount and scene-dependent buttons. showPopup then starts the timed chip
 * animation and sound and records a show event. Each close path, whether a button click or a
 * base-class close reported through popupClosed, records a close event whose St3 code identifies
 * how it closed. setData must run before showPopup or any handler, since they all read
 * trnPlayerDet.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DealsRummyTournamentResultPopup : BasePopup
{
	[SerializeField]
	private Image rank1 ;
	[SerializeField]
	private Image rank2 ;
	[SerializeField]
	private Image rank3 ;
	[SerializeField]
	private Image winnerCup ;
	[SerializeField]
	private Image runnerCup ;
	[SerializeField]
	private Text chipValueTxt ;
	[SerializeField]
	private Image chip ;
	[SerializeField]
	private Button okayBtn ;
	[SerializeField]
	private Button continueBtn ;
	[SerializeField]
	private Button lobbyBtn ;
	[SerializeField]
	private GameObject chipFlyAnim ;
	
	private RummyMessage.TrnPlayerDet trnPlayerDet;
	/// <summary>
	/// Fallback St3 code that popupClosed sends for close types it does not map; this class only
	/// reads it, so it stays 1.
	/// </summary>
	private int closeType = 1;

	public void setData(RummyMessage.TrnPlayerDet trnPlayerDet, int tournamentType, bool isKnockedOut)
	{        
		this.trnPlayerDet = trnPlayerDet;

		showRank();
		updateChips();
		showButtons();
	}

	

	/// <summary>
	/// Only activates buttons: scene index 6 shows the okay button, 7 shows continue and lobby, and
	/// any other index leaves all three as they were.
	/// </summary>
	private void showButtons()
	{
		if(BaseController.Instance.currentSceneIndex == 6){
			okayBtn.gameObject.SetActive(true);
		}else if(BaseController.Instance.currentSceneIndex == 7){
			continueBtn.gameObject.SetActive(true);
			lobbyBtn.gameObject.SetActive(true);
		}
	}

	private void showRank()
	{
		// A status of 0 shows no badge. Ranks above 3 return here, and ranks of 0 or below match
		// no case in the switch, so neither shows a badge.
		if(trnPlayerDet.status == 0 || trnPlayerDet.rank>3){
			return;
		}
		
		switch(trnPlayerDet.rank)
		{
			case 1:
				rank1.gameObject.SetActive(true);
				break;
			case 2:
				rank2.gameObject.SetActive(true);
				break;
			case 3:
				rank3.gameObject.SetActive(true);
				break;
		}
	}

	private void updateChips()
	{
		long totalChipsWon = trnPlayerDet.chipsWon;

		string chipsWonStr = string.Empty;
		// Amounts under ten million, such as 9,999,999, use the localized full number; 10,000,000
		// and above use the normalized form with the arguments 2 and 4.
		if (totalChipsWon < 10000000) {
			chipsWonStr = ConversionUtility.getLocalizedNumber (totalChipsWon);
		} else {
			chipsWonStr = ConversionUtility.getNormalizedNumber (totalChipsWon, 2, 4);
		}

		chipValueTxt.text = chipsWonStr;
	}
	
	public void onOkayBtnClick()
	{
		GamePlayUtils.playButtonClickSound();

		TrackingData data = TrackingData.Instance;
		if(BaseController.Instance.currentSceneIndex == 7){
			data.setSt2("Game");
		}else{
			data.setSt2("Lobby");
		}
		
		data.setSt3("3");
		data.setName("DRResultClose");
		// The tracked value is the chips won only when status is 1; any other status reports 0.
		if(trnPlayerDet.status == 1){
			data.setValue(trnPlayerDet.chipsWon+"");
		}else{
			data.setValue("0");
		}
		TrackingUtility.getInstance().trackAction(data);
		
		hidePopup();
	}

	public override void hidePopup()
	{
		RummyGameData.Instance.isDRResultPopupOpened = false;
		// showRank only ever activates badges, so clearing them here keeps a reused popup from
		// showing an earlier rank.
		rank1.gameObject.SetActive(false);
		rank2.gameObject.SetActive(false);
		rank3.gameObject.SetActive(false);
		
		base.hidePopup();
	}

	protected override void popupClosed(CloseType closeType)
	{
		TrackingData data = TrackingData.Instance;
		if(BaseController.Instance.currentSceneIndex == 7){
			data.setSt2("Game");
		}else{
			data.setSt2("Lobby");
		}

		switch (closeType)
		{
		case CloseType.OutsidePress:
			data.setSt3("4");
			break;
		case CloseType.BackKey:
			data.setSt3("5");
			break;
		case CloseType.Timeout:
			data.setSt3("6");
			break;
		default:
			// Close types not listed above send the closeType field, which holds 1.
			data.setSt3(""+this.closeType);
			break;
		}
		data.setName("DRResultClose");
		if(trnPlayerDet.status == 1){
			data.setValue(trnPlayerDet.chipsWon+"");
		}else{
			data.setValue("0");
		}
		TrackingUtility.getInstance().trackAction(data);
	}
	
	public void delayedChipColideSound()
	{
		AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_COLLECTION, 0);
		// Cancelling first means repeated calls leave a single pending header update, one second
		// after the latest call.
		CancelInvoke("updateChipsOnHeaderBar");
		Invoke("updateChipsOnHeaderBar",1);
	}

	public override void showPopup(float autoCloseInSeconds = 0)
	{
		base.showPopup(autoCloseInSeconds);

		// Timeline: the chips start flying at 1s, the collection sound plays at 1.6s, and the
		// header chip update runs at 2.6s. Invoke calls these methods by name, so renaming them
		// stops them without any compile error.
		float delay = 1;

		// Kept inactive until the delayed call switches it on.
		chipFlyAnim.SetActive(false);
		Invoke("playChipFlyingAnim",delay);
		
		Invoke("delayedChipColideSound",delay+0.6f);

		TrackingData data = TrackingData.Instance;
		if(BaseController.Instance.currentSceneIndex == 7){
			data.setSt2("Game");
		}else{
			data.setSt2("Lobby");
		}
		data.setName("DRResultShow");
		if(trnPlayerDet.status == 1){
			data.setValue(trnPlayerDet.chipsWon+"");
		}else{
			data.setValue("0");
		}
		TrackingUtility.getInstance().trackAction(data);
	}

	void playChipFlyingAnim()
	{
		chipFlyAnim.SetActive(true);
	}

	void updateChipsOnHeaderBar()
	{
		if(trnPlayerDet!=null){
			RummyGameController.Instance.updateChipsAfterTournamentPopup(trnPlayerDet.chipsWon);
		}else{
			Debug.LogError("nsks updateChipsOnHeaderBar trnPlayerDet is null  ");
		}
	}

	public void onLobbyBtnClick()
	{
		GamePlayUtils.playButtonClickSound();

		TrackingData data = TrackingData.Instance;
		if(BaseController.Instance.currentSceneIndex == 7){
			data.setSt2("Game");
		}else{
			data.setSt2("Lobby");
		}
		
		// St3 codes per close path are lobby 1, continue 2, okay 3, outside press 4, back key 5
		// and timeout 6.
		data.setSt3("1");
		data.setName("DRResultClose");
		if(trnPlayerDet.status == 1){
			data.setValue(trnPlayerDet.chipsWon+"");
		}else{
			data.setValue("0");
		}
		TrackingUtility.getInstance().trackAction(data);
		
		hidePopup();
		
		GameParentController.Instance.onExitToLobbyClicked();
	}
	
	public void onContinueClick()
	{
		GamePlayUtils.playButtonClickSound();

		TrackingData data = TrackingData.Instance;
		if(BaseController.Instance.currentSceneIndex == 7){
			data.setSt2("Game");
		}else{
			data.setSt2("Lobby");
		}
		
		data.setSt3("2");
		data.setName("DRResultClose");
		if(trnPlayerDet.status == 1){
			data.setValue(trnPlayerDet.chipsWon+"");
		}else{
			data.setValue("0");
		}
		TrackingUtility.getInstance().trackAction(data);
		
		hidePopup();
	}

}
