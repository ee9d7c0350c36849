/*
 * Shows a multi-day returning bonus popup and lets the player claim the current day. setData
 * resets the visuals, fills one day item per bonus entry, starts an endless wiggle on the collect
 * button and picks the info panel. Collecting stops the wiggle, swaps in the OK button, plays
 * effects, sends the claim and shows the amount. It then schedules by name the finished-day and
 * next-day animations. dayCounter is 1-based and indexes both dayItems and returningBonusInfo as
 * dayCounter - 1. Closing also calls notifyServer, so the claim goes out even without collecting.
 */
using CommonLibrary;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class ReturningBonusPopup : BasePopup {
	
	[SerializeField]
	ReturningBonusDayItem[] dayItems;
	/// <summary>
	/// Set by setData; every later method reads dayCounter from it.
	/// </summary>
	CommonMessage.ReturningBonusResponse rbResponse;

	[SerializeField]
	Button collectBtn;

	[SerializeField]
	Button okButton;

	[SerializeField]
	GameObject launchInfoGroup;

	[SerializeField]
	GameObject winningInfoGroup;

	[SerializeField]
	GameObject lastDayLaunchInfoGroup;

	[SerializeField]
	Text winningAmt;

	[SerializeField]
	Text bottomInfoAfterCollect;

	[SerializeField]
	Text weekendInfo;

	/// <summary>
	/// Makes notifyServer send at most once per setData; reset clears it.
	/// </summary>
	bool isServerReqSent = false;

	Sequence collectBtnSequenceTween;
	/// <summary>
	/// Y position saved before the wiggle starts, used to snap the button back when the tween is
	/// killed.
	/// </summary>
	float collectBtnYPos;

	/// <summary>
	/// Cleared by the OK button so hidePopup skips the "Close" tracking event.
	/// </summary>
	bool isFireTrackingOnClose = true;

	public void setData (CommonMessage.ReturningBonusResponse rbResponse) {

		// Must run first so flags and panels from an earlier showing don't carry over.
		reset ();
		this.rbResponse = rbResponse;
		addItems ();
		animateCollectBtn ();
		updateInfo ();
	}

	void addItems () {

		int itemCount = 0;

		if (rbResponse != null) {
			
			List<CommonMessage.ReturningBonusInfo> returningBonusInfo = rbResponse.returningBonusInfo;
			int dayCounter = rbResponse.dayCounter;

			if (returningBonusInfo != null) 
				itemCount = returningBonusInfo.Count;

			bool isPrevDayEqToDayCounter = false;

			// Counts from 1 to match dayCounter. Example with dayCounter 3 and 5 entries: days 1-2
			// are finished, day 3 is current, day 4 gets isPrevDayEqToDayCounter true, day 5
			// false. dayItems needs at least as many items as the list.
			for (int i = 1; i <= itemCount; ++i) {
				
				CommonMessage.ReturningBonusInfo info = returningBonusInfo [i - 1];

				bool isFinishedState = (i < dayCounter) ? true : false;
				bool isCurrentDayCounter = (i == dayCounter) ? true : false;

				dayItems [i - 1].setData (isFinishedState, isCurrentDayCounter, isPrevDayEqToDayCounter, info);
				// Only the day right after the current one receives true.
				isPrevDayEqToDayCounter = isCurrentDayCounter ? true : false;

				if (isCurrentDayCounter && i == itemCount) {
					dayItems [i - 1].playBoxDanceAnim ();
				}

				// Tracks the current day with chips and hammers joined by "_" and the day number
				// as value.
				if (isCurrentDayCounter) {
					//send ppom received
					TrackingData td = TrackingData.Instance;
					td.setSt1 ("");
					td.setSt2 ("");
					td.setSt3 (info.bonusChips + "_" + info.bonusHammers);
					td.setName("RetBonusPopupReceived");
					td.setValue (dayCounter + "");
					TrackingUtility.getInstance ().trackAction (td);
				}
			}
		}
	}

	void playCollectBtnAnimation () {
	}

	public void onCollectedBtnClicked () {
		
		GamePlayUtils.playButtonClickSound ();

		if (collectBtnSequenceTween != null) 
			collectBtnSequenceTween.Kill ();
		
		// Duration 0 moves the button back instantly, since the kill can leave it mid-bounce.
		collectBtn.transform.DOLocalMoveY (collectBtnYPos, 0);
		collectBtn.gameObject.SetActive (false);
		okButton.gameObject.SetActive (true);

		int dayCounter = rbResponse.dayCounter;

		dayItems [dayCounter - 1].playParticleAnim ();

		if (dayCounter == rbResponse.returningBonusInfo.Count) {
			dayItems [dayCounter - 1].playBoxBreakAnim ();
		}
			
		// The claim sends chips and hammers read from the day item, while the shown amount comes
		// from the response entry.
		notifyServer ();
		addPostInfo (rbResponse.returningBonusInfo [dayCounter - 1].bonusChips);

		if (dayCounter == rbResponse.returningBonusInfo.Count) {
			animateBottomInfoText ();
		}

		// Example on day 3 of 5: at 1.5 s day 3 turns finished and at 2.5 s day 4 is highlighted;
		// on the last day there is no tomorrow, so only the first step runs. Invoke uses method
		// names, so renaming these methods breaks the calls.
		if (dayCounter < rbResponse.returningBonusInfo.Count) {
			Invoke ("updateCurrentDay", 1.5f);
			Invoke ("enableTomorrow", 2.5f);	
		} else
			Invoke ("updateCurrentDay", 1.5f);

		//track
		TrackingData td = TrackingData.Instance;
		td.setSt1 ("");
		td.setSt2 ("");
		td.setSt3 ("Yes");
		td.setName("UserClicksOnReturningBonus");
		TrackingUtility.getInstance ().trackAction (td);
	}

	void updateCurrentDay() {
		if (rbResponse != null) {

			int dayCounter = rbResponse.dayCounter;

			dayItems [dayCounter - 1].playDayGlowAnim (false);

			//can't be kept inside playdayglow animation as it's
			//also called during first time day is active
			dayItems [dayCounter - 1].addFinishedState (true);
			dayItems [dayCounter - 1].setDayTagHilight (true);
		}
	}
		
	/// <summary>
	/// The 1-based dayCount used unchanged as an index lands on the next day: dayCounter 3 selects
	/// dayItems[3], day 4.
	/// </summary>
	void enableTomorrow() {

		if (rbResponse != null) {
			int dayCount = rbResponse.dayCounter;

			if (dayCount + 1 == rbResponse.returningBonusInfo.Count) {
				dayItems [dayCount].playBoxDanceAnim ();
			}

			// Pulses to 1.2 and back to 1 over 0.3 s each, then turns on the glow and drops the
			// future state.
			dayItems [dayCount].transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.3f).OnComplete (() => {
				dayItems [dayCount].transform.DOScale (new Vector3 (1f, 1f, 1f), 0.3f).OnComplete (() => {
					dayItems [dayCount].playDayGlowAnim (true);
					dayItems [dayCount].setDayTagHilight (false);
					dayItems [dayCount].removeFutureState ();
				});
			});

		}
	}

	public void onOkButtonClick () {
		isFireTrackingOnClose = false;
		GamePlayUtils.playButtonClickSound ();
		hidePopup ();
	}

	/// <summary>
	/// Hides the launch panels and shows the claimed amount, formatted by ConversionUtility.
	/// </summary>
	void addPostInfo(long bonusAmt) {

		//chips group
		launchInfoGroup.gameObject.SetActive (false);

		if (rbResponse != null) {
			int dayCounter = rbResponse.dayCounter;

			if (dayCounter == rbResponse.returningBonusInfo.Count) {
				lastDayLaunchInfoGroup.gameObject.SetActive (false);

			}
		}

		string convertedChips = ConversionUtility.getLocalizedNumber ((double)bonusAmt);

        winningInfoGroup.gameObject.SetActive (true);
		winningAmt.text = convertedChips;
	}

	/// <summary>
	/// On the last day the last-day panel replaces the normal launch panel.
	/// </summary>
	void updateInfo() {
		launchInfoGroup.gameObject.SetActive (true);

		if (rbResponse != null) {
			int dayCounter = rbResponse.dayCounter;

			if (dayCounter == rbResponse.returningBonusInfo.Count) {
				lastDayLaunchInfoGroup.gameObject.SetActive (true);
				launchInfoGroup.gameObject.SetActive (false);
			}
		}
	}

	void notifyServer () {
		
		if(isServerReqSent)
			return;

		int dayCounter = rbResponse.dayCounter;

		long bonusChips = dayItems [dayCounter - 1].getBonusChips ();
		int bonusHammers = dayItems [dayCounter - 1].getBonusHammers ();

        CommonMessage.ReturningBonusClaimRequest rbClaimReq = new CommonMessage.ReturningBonusClaimRequest();
		
		rbClaimReq.receiverID = -1;

        // The two listed bundle identifiers send appType 2; any other sends 1.
        switch (Application.identifier)
        {
            case "com.evsanor.ultimaterummy.playstore":
            case "com.evsanor.ultimaterummy.ios": rbClaimReq.appType = 2; break;
            default: rbClaimReq.appType = 1; break;
        }

        rbClaimReq.playerID = UserData.Instance.playerID;

		rbClaimReq.gid = GameData.Instance.gameId;
		rbClaimReq.dayCounter = dayCounter;
		rbClaimReq.bonusChips = bonusChips;
		rbClaimReq.bonusHammers = bonusHammers;
		
		MessageHandler.Instance.sendMessage (rbClaimReq);

		isServerReqSent = true;
	}

	void animateBottomInfoText() {

		bottomInfoAfterCollect.text = "";
		weekendInfo.gameObject.SetActive (true);
		// Fades the alpha to 0.3 and back forever (Yoyo, -1 loops) after a 0.1 s delay.
		weekendInfo.DOFade (0.3f, 0.5f).SetDelay (0.1f).SetLoops(-1, LoopType.Yoyo);
	}

	public override void hidePopup() {

        if (Application.internetReachability == NetworkReachability.NotReachable) {
            LocalStorageUtility.storeLocally("returningBonusPopupShown", false);
        }

        base.hidePopup ();
		// Sends the claim if the player closes without collecting; after a collect the guard stops
		// a second send.
		notifyServer ();

		//track
		if (isFireTrackingOnClose) {
			TrackingData td = TrackingData.Instance;
			td.setSt1 ("");
			td.setSt2 ("");
			td.setSt3 ("Close");
			td.setName("UserClicksOnReturningBonus");
			TrackingUtility.getInstance ().trackAction (td);
		} 
	}

	/// <summary>
	/// Builds a wiggle of 0.05 s steps: lift by 10, rotate ±7, ±5, ±3, back to 0, then drop to the
	/// Y read when the sequence is built. It loops until killed in onCollectedBtnClicked.
	/// </summary>
	void animateCollectBtn() {
		
		collectBtnYPos = collectBtn.transform.localPosition.y;
		float duration = 0.05f;

		collectBtnSequenceTween = DOTween.Sequence ();

		collectBtnSequenceTween.Append (collectBtn.transform.DORotate (new Vector3 (0, 0, 0), duration));
		collectBtnSequenceTween.Append (collectBtn.transform.DOLocalMoveY (collectBtn.transform.localPosition.y + 10, duration));
		collectBtnSequenceTween.SetDelay (0.3f).Append (collectBtn.transform.DORotate (new Vector3 (0, 0, 7), duration));
		collectBtnSequenceTween.SetDelay (0.5f).Append (collectBtn.transform.DORotate (new Vector3 (0, 0, -7), duration));
		collectBtnSequenceTween.Append (collectBtn.transform.DORotate (new Vector3 (0, 0, 7), duration));
		collectBtnSequenceTween.Append (collectBtn.transform.DORotate (new Vector3 (0, 0, -7), duration));

		collectBtnSequenceTween.Append (collectBtn.transform.DORotate (new Vector3 (0, 0, 5), duration));
		collectBtnSequenceTween.Append (collectBtn.transform.DORotate (new Vector3 (0, 0, -5), duration));
		collectBtnSequenceTween.Append (collectBtn.transform.DORotate (new Vector3 (0, 0, 3), duration));
		collectBtnSequenceTween.Append (collectBtn.transform.DORotate (new Vector3 (0, 0, -3), duration));
		collectBtnSequenceTween.Append (collectBtn.transform.DORotate (new Vector3 (0, 0, 0), duration));

		collectBtnSequenceTween.Append (collectBtn.transform.DOLocalMoveY (collectBtn.transform.localPosition.y ,duration));
	
		collectBtnSequenceTween.SetLoops (-1);
	}

	/// <summary>
	/// Null checks skip any unassigned reference; the collect button is shown again with zero
	/// rotation.
	/// </summary>
	public void reset() {

		isServerReqSent = false;

		if (okButton != null)
			okButton.gameObject.SetActive (false);
		
		if (winningInfoGroup != null)
			winningInfoGroup.gameObject.SetActive (false);
		
		if (lastDayLaunchInfoGroup != null) 
			lastDayLaunchInfoGroup.gameObject.SetActive (false);
		
		if (launchInfoGroup != null) 
			launchInfoGroup.gameObject.SetActive (false);
		
		if (weekendInfo != null) 
			weekendInfo.gameObject.SetActive (false);
		
		if (collectBtn != null) {
			collectBtn.gameObject.SetActive (true);
			collectBtn.transform.eulerAngles = new Vector3 (0, 0, 0);
		}
	}
}
