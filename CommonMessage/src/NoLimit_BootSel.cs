/*
 * Shows a row of stake buttons for the given templates and enables each one if its template is in
 * the eligibility list or, with no list, if the player's chips cover its minimum buy-in. While
 * filling the buttons it builds a comma-separated string of template IDs, with "d" after disabled
 * ones, and logs it as a tracking event. That string is kept in TeenPattiGameData so that
 * onCloseComplete can report the same list when the popup closes. Close reasons are logged
 * separately through popupClosed.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using CommonMessage;

public class NoLimit_BootSel : BasePopup {

	[SerializeField]
	StakeButton[] stakeButtons;
	[SerializeField]
	HorizontalLayoutGroup layoutGroup;

	/// <summary>
	/// All buttons are hidden first. With a null or empty list no button is shown and the header is
	/// left as it was, but the popup still opens.
	/// </summary>
	public void setNoLimitContent(List<TemplateDetailResponse> templateList, List<int> eligibleList = null, string headerText = "Stake Selection", int megaBonusTemplate = -1)
	{
		clearAllButtons ();
		
		if (templateList != null && templateList.Count > 0)
		{
			setHeaderText = headerText;
			AccountDetailResponse accountResp = GameData.Instance.getSocketMessage<AccountDetailResponse>();
			
			// Templates beyond the number of buttons are dropped.
			int totalBuyinsAvailable = stakeButtons.Length;
			int buyinsToBeShown = templateList.Count;
			if(buyinsToBeShown > totalBuyinsAvailable)
				buyinsToBeShown = totalBuyinsAvailable;
			
			// All buttons are assumed to share the first button's width, so the array needs at
			// least one entry.
			float buttonWidth = stakeButtons[0].getWidth;
			// Splits 95% of the popup width, minus the buttons' total width, over n+1 gaps; e.g.
			// width 1000, button 200, 3 buttons gives (950 - 600) / 4 = 87.5.
			layoutGroup.spacing = ( popupSize.x*0.95f - (buttonWidth * buyinsToBeShown) ) / (buyinsToBeShown + 1);
			// An empty eligibility list counts as no list, so the chip check decides instead.
			bool specificListAvailable = eligibleList != null && eligibleList.Count > 0;
			int index = 0;
			string eligibleStr=string.Empty;
			bool isMegaBonusEnabled = false;
			// With 5 buttons and 3 templates the slots used are 0, 1+5-3=3 and 2+5-3=4, leaving
			// buttons 1 and 2 hidden.
			for (int j = 0; j < buyinsToBeShown; j++)
			{
				//	to count backwards if available stakes are less
				if(j == 0)
					index = 0;
				else
					index = j + totalBuyinsAvailable - buyinsToBeShown;
				
				TemplateDetailResponse temp = templateList[j];
				StakeButton stakeButon = stakeButtons[index];
				stakeButon.gameObject.SetActive(true);

				bool isButtonActive = false;
				if(specificListAvailable)
					isButtonActive = eligibleList.Contains(temp.templateID);
				else
					isButtonActive = temp.minBuyin <= accountResp.chipsStck;

				// For IDs 10 and 20 with 20 disabled, the string becomes "10,20d,".
				if(isButtonActive)
				{
					eligibleStr += temp.templateID.ToString();
				}else{
					eligibleStr += temp.templateID + "d";
				}

				// This holds on every pass, so every entry, the last included, is followed by a
				// comma.
				if(j<buyinsToBeShown)
                    eligibleStr += ",";

				// The flag is never reset inside the loop, so once a template qualifies, every
				// later button also gets it. With the default of -1 it is never set.
				if (GameData.Instance.isMegaBonusEnabled && temp.templateID >= megaBonusTemplate && megaBonusTemplate > 0)
				{
					isMegaBonusEnabled = true;
				}
				stakeButon.setStake(temp, isButtonActive, isMegaBonusEnabled);
			}
			
			// Stored so that the close event can send the same eligibility string.
			TeenPattiGameData.Instance.NoLimitTemplateValStr = eligibleStr;
			TrackingData.Instance.setSt1("Lobby");
			TrackingData.Instance.setSt2("");
			TrackingData.Instance.setSt3(eligibleStr);
			TrackingData.Instance.setName("NLBootSelector");
			AccountDetailResponse accountResp1 = GameData.Instance.getSocketMessage<AccountDetailResponse>();
			string value = accountResp1.chipsStck.ToString();
			
			TrackingData.Instance.setValue(value);
			TrackingUtility.getInstance().trackAction(TrackingData.Instance);
		}
		showPopup ();
	}
	
	/// <summary>
	/// Clears the buttons shown by any earlier call, so that fewer templates don't leave old
	/// buttons visible.
	/// </summary>
	void clearAllButtons()
	{
		int cnt = stakeButtons.Length;
		for (int i = 0; i < cnt; i++) {
			stakeButtons[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The close event is only logged while the current game is Teen Patti, whose lobby holds No Limit.
	/// </summary>
	protected override void onCloseComplete ()
	{
		base.onCloseComplete ();
		if (GameData.Instance.gameId == GameConstants.UTP_GAME_ID) {
			TrackingData.Instance.setSt1 ("Lobby");
			TrackingData.Instance.setSt2 ("");
			TrackingData.Instance.setSt3 (TeenPattiGameData.Instance.NoLimitTemplateValStr);
			TrackingData.Instance.setName ("NLBootClosed");
			AccountDetailResponse accountResp1 = GameData.Instance.getSocketMessage<AccountDetailResponse>();
			string value = accountResp1.chipsStck.ToString();
			TrackingData.Instance.setValue (value);
			TrackingUtility.getInstance ().trackAction (TrackingData.Instance);
		}
	}

	protected override void popupClosed (CloseType closeType)
	{
		base.popupClosed (closeType);
		
		// Close reasons are only tracked in Teen Patti. The codes are 1 for the close button, 2 for an
		// outside press and 3 for the back key.
		if (GameData.Instance.gameId == GameConstants.UTP_GAME_ID) {
			switch (closeType) {
			case CloseType.CloseButton:
				sendCloseTracking (1);
				break;
				
			case CloseType.OutsidePress:
				sendCloseTracking (2);
				break;
				
			case CloseType.BackKey:
				sendCloseTracking (3);
				break;
				
			// Any other close type logs nothing.
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// Only St1, the name and the value are set here, so St2 and St3 are not written by this call.
	/// </summary>
	private void sendCloseTracking(int val){
		TrackingData.Instance.setSt1 ("BRSelect");
		TrackingData.Instance.setName ("BRSelectClose");
		TrackingData.Instance.setValue (val + "");
		TrackingUtility.getInstance ().trackAction (TrackingData.Instance);
	}
}
