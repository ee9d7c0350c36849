/*
 * Shows a play-button tag tracking progress toward a bonus. setMegaBonusData reads the latest
 * bonus message, writes the games-left text, picks one of three animator controllers and starts
 * the countdown through setMegaBonusTime. The ticker later calls intermediateTime at the alert
 * threshold, which switches to the alert animation, and timerEnded, which hides the tag unless the
 * target is met. onMegaBonusClick opens an info popup or sends a claim request, and records
 * tracking data in both cases.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using CommonLibrary;

public class MegaBonusTag : MonoBehaviour, TimeTicker.MyTimerCallback, TimeTicker.IntermediateTimeCallback
{
	[SerializeField]
	TimeTicker txtTimeLeft;

	[SerializeField]
	RuntimeAnimatorController[] controller;

	PlayButtonBottomTag bottomTag;

	CommonMessage.MegaBonusDetails megaBonusDetails;

	public Button bottomTagBtn;

	long alertTime;

	void Start()
	{

	}

	public void setMegaBonusData()
	{
		bottomTag = GetComponent<PlayButtonBottomTag>();
		bottomTagBtn.enabled = true;
		megaBonusDetails = GameData.Instance.getSocketMessage<CommonMessage.MegaBonusDetails>();
		alertTime = megaBonusDetails.animationTimer;

		bottomTag.megaBonusAnimator.enabled = true;
		// Ticks are 100 ns units, so dividing by 10000 gives milliseconds; timeLeft from the
		// message is used as a deadline on that scale, leaving the remaining milliseconds.
		long timeLeft = megaBonusDetails.timeLeft - (System.DateTime.Now.Ticks / 10000);

		// A reached target keeps the tag visible even after the deadline has passed.
		if ((timeLeft > 0) || (megaBonusDetails.currentGCount >= megaBonusDetails.targetedGCount))
		{
			if ((megaBonusDetails.targetedGCount - megaBonusDetails.currentGCount) == 1)
			{
				bottomTag.txtGames.text = "Game";
			}else
				bottomTag.txtGames.text = "Games";

			bottomTag.txtGameLeftNum.text = (megaBonusDetails.targetedGCount - megaBonusDetails.currentGCount)+string.Empty;
			setMegaBonusTime(timeLeft);
			// Later assignments override earlier ones, so a reached target (controller[2]) wins
			// over the alert state. For example, 30000 ms left with alertTime 60000 gives
			// controller[1].
			bottomTag.megaBonusAnimator.runtimeAnimatorController = controller[0];
			if (timeLeft <= alertTime)
			{
				bottomTag.megaBonusAnimator.runtimeAnimatorController = controller[1];
			}

			if (megaBonusDetails.currentGCount >= megaBonusDetails.targetedGCount)
			{
				bottomTag.megaBonusAnimator.runtimeAnimatorController = controller[2];
			}
			gameObject.SetActive(true);
		}else
			gameObject.SetActive(false);


	}

	public void onAppResume(long pauseTime)
    {
		if (txtTimeLeft != null && txtTimeLeft.isRunningNow())
		{
			// Both ticker values are scaled by 1000 to milliseconds. For example, a total of 120
			// and 20 elapsed with a 5000 ms pause leaves 95000 ms.
			long localTimeLeft = (long)(txtTimeLeft.getTime() * 1000) - (((long)txtTimeLeft.getCurrentTime() * 1000) + pauseTime);
			setMegaBonusTime(localTimeLeft);

		}
	}

	public void setMegaBonusTime(long milliSecond)
	{
		txtTimeLeft.setTime(milliSecond);

		// The alert callback is registered only while the countdown is still above the threshold;
		// the threshold is passed in seconds.
		if (milliSecond > alertTime)
		{
			List<long> alertTimeList = new List<long>();
			alertTimeList.Add(alertTime/1000);
			txtTimeLeft.setIntermediateTimerCallback(alertTimeList, this);
		}
		txtTimeLeft.setMyTimerCallback(this);
		txtTimeLeft.start();
	}

	public void timerEnded()
	{
		// A null message also hides the tag.
		if (megaBonusDetails == null || megaBonusDetails.currentGCount < megaBonusDetails.targetedGCount)
			gameObject.SetActive(false);
	}

	public void onMegaBonusClick()
    {
		GamePlayUtils.playButtonClickSound();
		CommonMessage.MegaBonusDetails megaBonusDetails = GameData.Instance.getSocketMessage<CommonMessage.MegaBonusDetails>();
		if(megaBonusDetails != null){


			TrackingData td = TrackingData.Instance;
			// The value is "0" in scene 3 and "1" elsewhere; it goes to the popup and to the
			// tracking value.
			string boolValue ="1";
			if(BaseController.Instance.currentSceneIndex == 3){
				boolValue = "0";
			}


			if (megaBonusDetails.targetedGCount > megaBonusDetails.currentGCount)
			{
				MegaBonusPopUp megaBonusPopUp;
				megaBonusPopUp = PrefabInstantiator.Instance.getLoadedPrefab<MegaBonusPopUp>(PopupLayer.Instance.layer1,false);
				megaBonusPopUp.setData(boolValue, false);
				megaBonusPopUp.showPopup(0);
				td.setName("GMBTappedBonusInfo");
				td.setSt3((megaBonusDetails.targetedGCount - megaBonusDetails.currentGCount) + "_" + txtTimeLeft.getText());
			}
			else
			{
				CommonMessage.MegaBonusClaimRequest request = new CommonMessage.MegaBonusClaimRequest();
				// The tag hides at once, without waiting for a reply to the claim.
				LocalStorageUtility.storeLocally("isMegaBonusNewInfoShown",false);
				MessageHandler.Instance.sendMessage(request);
				gameObject.SetActive(false);
				td.setName("GMBTappedCollectBonus");
				td.setSt3(""+megaBonusDetails.bonusAmount);
			}

			// Fields are joined with underscores, and spaces in gameType become "z".
			td.setSt2(megaBonusDetails.gid+"_"+megaBonusDetails.gameType.Replace(" ","z")+"_"+megaBonusDetails.bootAmount+"_"+megaBonusDetails.targetedGCount+"_"+megaBonusDetails.bonusAmount);
			td.setValue(boolValue);
			TrackingUtility.getInstance().trackAction(td);

		}
    }

	public void intermediateTime(long value)
	{
		bottomTag.megaBonusAnimator.runtimeAnimatorController = controller[1];
	}
}
