/*
 * An expanded switch popup listing alternative games. setSwitchPopResData reads the shared
 * SwitchPopUpResponseCommon, sizes the popup to the option count, sets the header and content,
 * hides all three buttons and logs a maximize event. It then fills one button per option with
 * background and name sprites, table name, chip limit, bonus and chip sprites. Closing logs a
 * minimize event marked Manual for the close button and Auto otherwise.
 */
using CommonMessage;
using UnityEngine;
using UnityEngine.UI;
public class SwitchPopupScript : BasePopup
{
    public SwitchGameBtnScript[] switchGameObj;

    public Sprite[] bgImgSprite;
    public Sprite[] bgSpriteTxt;
    
    public Text contentTxt;

    public RectTransform ThisRectTransform;

    public void MakePopupBehindOfAll()
    {
        // First sibling is drawn beneath its sibling UI elements.
        ThisRectTransform.SetAsFirstSibling();
    }

    public void setSwitchPopResData()
    {
        SwitchPopUpResponseCommon _obj = SwitchPopUpResponseCommon.Instance;
        int _avalaibleListCount = _obj.availableSwitchOPtion.Count;

        // Height is a 166 base plus 166 per option; 2 options give 453x498.
        Vector2 _popupSize = new Vector2(453, 166 + 166 * _avalaibleListCount);
        resizePopup = _popupSize;
        this.setHeaderText = _obj.header;
        contentTxt.text = _obj.content;
        // Three buttons are expected, and the option count must not exceed the length of
        // switchGameObj.
        for (int i = 0; i < 3; i++)
        {
            switchGameObj[i].gameObject.SetActive(false);
        }
	    trackSwitchPopupMax();
        for (int i = 0; i < _obj.availableSwitchOPtion.Count; i++)
        {
            // targetGid is passed minus 1 so it indexes the sprite arrays from 0; getChip gets it
            // plus one again.
            methSwitchPopRes(i, _obj.availableSwitchOPtion[i].targetGid - 1, 
                             _obj.availableSwitchOPtion[i].target, 
                             _obj.availableSwitchOPtion[i].targetGameLimit, 
                             _obj.availableSwitchOPtion[i].reward);
        }
    }

    void methSwitchPopRes(int i, int targetGid, string target, long targetGameLim , long reward)
    {
        switchGameObj[i].gameObject.SetActive(true);
        switchGameObj[i].buttonBgImg.image.overrideSprite = bgImgSprite[targetGid];
        switchGameObj[i].buttonTextImg.sprite = bgSpriteTxt[targetGid];
        switchGameObj[i].buttonTextImg.SetNativeSize();
        // x is reset to 50 before the per-game offset, so refills do not pile up offsets. Index 1
        // (targetGid 2) moves 25 further right.
        switchGameObj[i].buttonTextImg.transform.localPosition = new Vector2(50, switchGameObj[i].buttonTextImg.transform.localPosition.y);

        if (targetGid == 1)
        {
            switchGameObj[i].buttonTextImg.transform.localPosition = new Vector2(switchGameObj[i].buttonTextImg.transform.localPosition.x + 25, switchGameObj[i].buttonTextImg.transform.localPosition.y);
        }
        switchGameObj[i].tableType.text = target;
        // Limit and bonus switch to the short form above 99999, and the bonus text gets a leading
        // space.
        switchGameObj[i].gameChips.text = targetGameLim > 99999 ? 			ConversionUtility.getNormalizedNumber(targetGameLim, 2, 4) :
			ConversionUtility.getLocalizedNumber(targetGameLim);
        switchGameObj[i].bonusTxt.text = reward > 99999 ? 			" "+ConversionUtility.getNormalizedNumber(reward, 2, 4) :
		 " "+ConversionUtility.getLocalizedNumber(reward);
        // Stores the option index that the button reads on click.
        switchGameObj[i].SetData(i);
        switchGameObj[i].bonuschipsImg.sprite = UtilLayer.Instance.getChip(targetGid+1);
        switchGameObj[i].gameChipsImg.sprite = UtilLayer.Instance.getChip(targetGid+1);
        
        // Buttons are reused between fills, so everything is shown first and then hidden by value.
        // A 0 limit hides the chip text and icon, and a 0 reward hides the bonus tag.
        switchGameObj[i].gameChips.gameObject.SetActive(true);        
        switchGameObj[i].gameChipsImg.gameObject.SetActive(true);
        switchGameObj[i].bonusTag.SetActive(true);
        if (targetGameLim == 0)
        {
	        switchGameObj[i].gameChips.gameObject.SetActive(false);        
	        switchGameObj[i].gameChipsImg.gameObject.SetActive(false);
        }

        if (reward == 0)
        {
	        switchGameObj[i].bonusTag.SetActive(false);
        }


    }
    
    private void trackSwitchPopupMax()
    {
	    TrackingData data = TrackingData.Instance;
	    data.setSt1("SwitchPopUp");
	    data.setSt3(""+GamePlayUtils.Instance.getTrackGameID());
	    data.setName("SwitchMaximized");
	    
	    AccountDetailResponse accountMsg = GameData.Instance.getSocketMessage<AccountDetailResponse>();
	    if (accountMsg != null)
	    {
		    data.setValue(""+accountMsg.chipsStck);
	    }
	    TrackingUtility.getInstance().trackAction(data);
    }
    
    protected override void popupClosed(CloseType closeType)
	{
		base.popupClosed(closeType);
		
		TrackingData data = TrackingData.Instance;
		data.setSt1("SwitchPopUp");

		// Only CloseButton counts as Manual; every other close type is logged as Auto.
		if (closeType == CloseType.CloseButton)
		{
			data.setSt2("Manual");
		}
		else
		{
			data.setSt2("Auto");
		}
		data.setSt3(""+GamePlayUtils.Instance.getTrackGameID());
		data.setName("SwitchMinimized");
		
		AccountDetailResponse accountMsg = GameData.Instance.getSocketMessage<AccountDetailResponse>();
		if (accountMsg != null)
		{
			data.setValue(""+accountMsg.chipsStck);
		}
		TrackingUtility.getInstance().trackAction(data);	
	}

	public void HidepopupExternal_tracking()
	{
		TrackingData data = TrackingData.Instance;
		data.setSt1("SwitchPopUp");
		data.setSt2("Auto");
		data.setSt3("" + GamePlayUtils.Instance.getTrackGameID());
		data.setName("SwitchMinimized");
	}
}
