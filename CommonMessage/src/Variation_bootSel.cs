/*
 * Builds the variation boot selector from a boot response. Each template gets a button showing its
 * ante and its Fixed or No Limit type. A locked sprite marks templates the player is not eligible
 * for, and a mega bonus animation can be shown. NLResponce stores the template and eligible-id
 * lists that the click handler and isEligible read later. It also builds a comma-separated id
 * string, saved on TeenPattiGameData, that the open event and the close event both send to
 * tracking. Clicking an eligible template opens a game table. Clicking an ineligible one shows the
 * not-enough-chips popup.
 */
using System.Collections;using System.Collections.Generic;using UnityEngine;
using System;
using UnityEngine.Events;
using CommonLibrary;
using UnityEngine.UI;
using CommonMessage;

public class Variation_bootSel : BasePopup
{
	public Button [] noLimit_Btn;
	public Image[] lockImg;
	public GameObject[] megaBonusStakeAnim;
	private List<string> noLimitItem=new List<string>();
	private List<int> eligibleTemplateId;
	public Sprite [] buttonImage;
	private List<TemplateDetailResponse> getAllTemplate;
	private AccountDetailResponse accDetailResponce;
    
	
	void noLimitBtnClick(int templateIndex,bool isEligible)
	{
		GamePlayUtils.playButtonClickSound ();
		// The selected template is cached both as a socket message and on TeenPattiGameData before
		// branching, so later code can read it either way.
		TemplateDetailResponse data=getAllTemplate[templateIndex];
		GameData.Instance.setSocketMessage(data as AbstractMessage);
        TeenPattiGameData.Instance.selectedVariationTemplate = data;
		if(isEligible)
        {
			// A fixedLimit of 1 opens a normal table. Any other value opens a no-limit table.
			int gameMode = data.fixedLimit==1?GamePlayConstants.NORMAL_GAME:GamePlayConstants.NO_LIMIT_TABLE;
            int templateId = data.templateID;
			TeenpattiLobbyController.Instance.gotoGameTable(gameMode,false,false,GamePlayConstants.OPTION_DEFAULT,false,templateId);
			TrackingData mTrackingData = TrackingData.Instance;
			mTrackingData.setSt1 ("Lobby");
			mTrackingData.setSt2 (templateId.ToString());
			mTrackingData.setSt3 (string.Empty);
			mTrackingData.setName ("ClickedVarBoot");
			AccountDetailResponse response = GameData.Instance.getSocketMessage<AccountDetailResponse> ();
			string value = response.chipsStck.ToString ();
			mTrackingData.setValue (value);
			TrackingUtility.getInstance().trackAction (mTrackingData);
        }
        else if(data!=null)
        {
            // For an ineligible template, its max buy-in is stored before the not-enough-chips
            // popup opens.
            TeenPattiGameData.Instance.teenpattiMaxBuyIn = data.maxBuyin;
			LobbyParentController.Instance.showNotEnoughChipsPopup();
        }
	}

	public void NLResponce(NLBootResponse nlBootResponce,AccountDetailResponse accDetResponse)
	{
		accDetailResponce=accDetResponse;
		getAllTemplate=nlBootResponce.getAllTemplate;
		eligibleTemplateId=nlBootResponce.eligibleTemplateId;

		string idupdated =string.Empty;

	 	bool showMega = false;	
		
		// Buttons, lock images and animations are indexed in step with the template list, so those
		// arrays need at least as many entries as there are templates.
		for(int i=0;i<getAllTemplate.Count;i++)
		{
			noLimit_Btn[i].gameObject.SetActive(true);
			lockImg[i].gameObject.SetActive(false);
			Button btn=noLimit_Btn[i].GetComponent<Button>();
			
		
			TemplateDetailResponse td=getAllTemplate[i];
			bool isEligibleOpt=isEligible(td.templateID);
			if(isEligibleOpt)
			{
				btn.image.sprite = buttonImage [0];
			}
			else
			{
				btn.image.sprite = buttonImage [1];
				lockImg [i].gameObject.SetActive (true);
			}
			// Once one template qualifies, showMega stays true for every later button in the loop.
			// For example, with megaBonusTemplate 5 and ids 3, 5 and 7, the first id already meets
			// the condition, so all three buttons show the animation.
			if (GameData.Instance.isMegaBonusEnabled && nlBootResponce.megaBonusTemplate >= td.templateID && nlBootResponce.megaBonusTemplate > 0) {
				showMega = true;
			}
			megaBonusStakeAnim [i].SetActive (showMega);
			
			TemplateDetailResponse data=getAllTemplate[i];
			// Antes above 9999 use the short normalized format, and smaller antes are shown as
			// plain digits.
			string anteStr=getAllTemplate[i].ante>9999? ConversionUtility.getNormalizedNumber(getAllTemplate[i].ante,2,4):string.Empty+getAllTemplate[i].ante;
			btn.GetComponentInChildren<Text>().text=string.Empty+anteStr;
			  // Copies the loop index so each listener keeps its own index. Old listeners are
			  // removed first, so a repeated response does not stack clicks.
			  int tempInt = i;
			btn.onClick.RemoveAllListeners();
			btn.onClick.AddListener(() => 
			{
				noLimitBtnClick(tempInt,isEligibleOpt);
			});

			// The type label is expected to be the button's second child.
			Text typeTxt=btn.transform.GetChild(1).GetComponent<Text>();
			if (data.fixedLimit== 1)
            {
				typeTxt.text="Fixed";
			}
			else
			{
				typeTxt.text="No Limit";
            }

			// Ineligible ids get a "d" suffix, and a comma is added after every id except the
			// last. For example, eligible 3 and ineligible 5 give "3,5d".
			if (isEligibleOpt)
				idupdated += (td.templateID.ToString ());
			else
				idupdated += (td.templateID.ToString () + "d");

			if (i < getAllTemplate.Count - 1)
				idupdated += ",";

			TeenPattiGameData.Instance.VariationTemplateValStr = idupdated;
		}
		TrackingData mTrackingData = TrackingData.Instance;
		mTrackingData.setSt1 ("Lobby");
		mTrackingData.setSt2 (string.Empty);
		mTrackingData.setSt3 (idupdated);
		mTrackingData.setName ("VarBootSelector");
		AccountDetailResponse response = GameData.Instance.getSocketMessage<AccountDetailResponse> ();
		string value = response.chipsStck.ToString ();
		mTrackingData.setValue (value);
		TrackingUtility.getInstance().trackAction (mTrackingData);
	}
	
	private bool isEligible(int templateId)
	{
		int index=eligibleTemplateId.IndexOf(templateId);
		if(index==-1)
        {
			return false;
        }
        return true;
	}

	protected override void onCloseComplete ()
	{
		base.onCloseComplete ();
		TrackingData mTrackingData = TrackingData.Instance;
		mTrackingData.setSt1 ("Lobby");
		mTrackingData.setSt2 (string.Empty);
		// Sends the same id string that NLResponce built, read back from TeenPattiGameData.
		mTrackingData.setSt3 (TeenPattiGameData.Instance.VariationTemplateValStr);
		mTrackingData.setName ("VarBootClosed");
		AccountDetailResponse response = GameData.Instance.getSocketMessage<AccountDetailResponse> ();
		string value = response.chipsStck.ToString ();
		mTrackingData.setValue (value);
		TrackingUtility.getInstance().trackAction (mTrackingData);

	}
	public void hidePopup()
	{
		gameObject.SetActive (false);
	}

}
