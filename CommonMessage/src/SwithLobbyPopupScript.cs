/*
 * Fills a lobby-switch popup from the shared SwitchPopUpResponseCommon data and sends tracking
 * events when it opens and when it closes. setSwitchPopResData sets the header and content text,
 * hides all three option slots, logs a "SwitchMaximized" event, and then turns on one slot for
 * each available switch option through methSwitchPopRes. popupClosed logs the matching
 * "SwitchMinimized" event. Both events fill the shared TrackingData singleton field by field and
 * then call trackAction, with the player's chip stack as the value when an account response is
 * cached.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonMessage;

public class SwithLobbyPopupScript: BasePopup
{
	public SwitchLobbyBtnScript [] switchLobbyObj;
	public Sprite [] bgImgSprite;
	public Text popupTitle;
	string[] gameName={ "TEEN PATTI","RUMMY","POKER"};

	/// <summary>
	/// setting switchPopUpResponse
	/// </summary>
	public void setSwitchPopResData()
	{
		SwitchPopUpResponseCommon data = SwitchPopUpResponseCommon.Instance;
		setHeaderText = data.header;
		popupTitle.text = data.content;
		// Hides all three slots first, so slots left over from an earlier, longer option list stay
		// hidden. Each option at index i then turns slot i back on, so the option count must not
		// be more than three.
		for (int i=0; i<3; i++)
		{
			switchLobbyObj[i].gameObject.SetActive (false);
		}
		trackSwitchPopupMax ();
		for (int i=0; i<data.availableSwitchOPtion.Count; i++)
		{
			// Server game ids start at 1, so the id is made zero-based here to index bgImgSprite.
			// For example, targetGid 2 becomes index 1.
			methSwitchPopRes (i, (int)data.availableSwitchOPtion [i].targetGid-1, data.availableSwitchOPtion [i].target,data.availableSwitchOPtion[i].targetGameLimit, data.availableSwitchOPtion [i].reward);
		}
	}

	private void methSwitchPopRes(int i, int targetGid, string target, long targetGameLim, long reward)
	{
		switchLobbyObj [i].gameObject.SetActive (true);
		switchLobbyObj[i].bgBtn.image.overrideSprite = bgImgSprite [targetGid];
		switchLobbyObj [i].batchText.text = target;
		// Amounts above 99999 use the short normalized format, and smaller ones use the localized
		// full number. For example, 150000 is normalized and 5000 is localized.
		switchLobbyObj [i].bonusText.text =reward>99999? ConversionUtility.getNormalizedNumber (reward, 2, 4):ConversionUtility.getLocalizedNumber (reward,true);
		switchLobbyObj [i].SetData (i);
		switchLobbyObj [i].gameText.text = targetGameLim>99999?ConversionUtility.getNormalizedNumber(targetGameLim,2,4):ConversionUtility.getLocalizedNumber(targetGameLim,true);
		// Adds 1 back to the zero-based index so getChip receives the original server game id.
		switchLobbyObj[i].gameChips.sprite=UtilLayer.Instance.getChip((targetGid+1));
		switchLobbyObj[i].gameImg.sprite=UtilLayer.Instance.getChip((targetGid+1));
		// Both sections are turned on before the zero checks, so a reused slot does not keep a
		// section that an earlier option hid.
		switchLobbyObj [i].gameText.gameObject.transform.parent.gameObject.SetActive (true);
		switchLobbyObj [i].bounsObj.gameObject.SetActive (true);
		if (targetGameLim == 0)
		{
			switchLobbyObj [i].gameText.gameObject.transform.parent.gameObject.SetActive (false);
		}
		if (reward == 0)
		{
			switchLobbyObj [i].bounsObj.gameObject.SetActive (false);
		}
	}

	private void trackSwitchPopupMax()
	{
		TrackingData mData = TrackingData.Instance;
		mData.setSt1 ("SwitchPopUp");
		mData.setSt3 ((string.Empty + GamePlayUtils.Instance.getTrackGameID ()));
		mData.setName ("SwitchMaximized");
		AccountDetailResponse responce = GameData.Instance.getSocketMessage<AccountDetailResponse>();
		if (responce != null)
		{
			mData.setValue ((string.Empty +responce.chipsStck));
		}
		TrackingUtility.getInstance ().trackAction (mData);
	}

	protected override void popupClosed (CloseType closeType)
	{
		base.popupClosed (closeType);
		TrackingData mData = TrackingData.Instance;
		mData.setSt1 ("SwitchPopUp");
		// Only a close-button close counts as "Manual". Every other CloseType is logged as "Auto".
		if (closeType == CloseType.CloseButton)
		{
			mData.setSt2 ("Manual");
		}
		else
		{
			mData.setSt2 ("Auto");
		}
		mData.setSt3 ((string.Empty + GamePlayUtils.Instance.getTrackGameID ()));
		mData.setName ("SwitchMinimized");
		AccountDetailResponse responce = GameData.Instance.getSocketMessage<AccountDetailResponse>();
		if (responce != null)
		{
			mData.setValue ((string.Empty +responce.chipsStck));
		}
		TrackingUtility.getInstance ().trackAction (mData);
	}
}
