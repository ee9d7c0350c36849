/*
 * One option button in the switch popup; SetData stores its position in the option list. On a
 * click with network reachable, it shows the switch overlay and records the switch in GameData. It
 * then reads the cached switch response for the current game and sends a switch-hand request with
 * that option's id, target game id and template id. Finally it logs the tap and hides the switch
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonMessage;

public class SwitchGameBtnScript : MonoBehaviour
{
    public GameObject bonusTag;
    public Text bonusTxt;

    public Text tableType;
    public Text gameChips;

    public Image bonuschipsImg;
    public Image gameChipsImg;
    public Button buttonBgImg;
    public Image buttonTextImg;

    /// <summary>
    /// Index into availableSwitchOPtion of the cached response; SwitchPopupScript sets it when it
    /// fills the buttons.
    /// </summary>
    private int itemCount;

    public SwitchPopupScript switchGameScript;
    
    public void SetData(int itemcount)
    {
        itemCount = itemcount;
    }

    public void btnClicked()
    {
        // With no network the click does nothing, and the popup stays open.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
	
        
        PopupLayer.Instance.switchGameObj.SetActive(true);
        GameData.Instance.isSwitchGame = true;
        GameData.Instance.switchGameItem = itemCount;
        
       
        // Game ids 1 to 3 each read their own SwitchPopUpResponse type, which must be cached and
        // hold an entry at itemCount. Any other id sends nothing but still hides the popup.
        switch (GameData.Instance.gameId)
        {
            case 1:
                TeenpattiMessage.SwitchPopUpResponse msgT = GameData.Instance.getSocketMessage<TeenpattiMessage.SwitchPopUpResponse>();
                sendSwitchGameHandReq(msgT.availableSwitchOPtion[itemCount].id,
                    msgT.availableSwitchOPtion[itemCount].targetGid, msgT.availableSwitchOPtion[itemCount].targetTemplateId);
                trackSwitchBtnClick(msgT.availableSwitchOPtion[itemCount].target);
                break;
            case 2:
                RummyMessage.SwitchPopUpResponse msgR = GameData.Instance.getSocketMessage<RummyMessage.SwitchPopUpResponse>();
                sendSwitchGameHandReq(msgR.availableSwitchOPtion[itemCount].id,
                    msgR.availableSwitchOPtion[itemCount].targetGid, msgR.availableSwitchOPtion[itemCount].targetTemplateId);
                trackSwitchBtnClick(msgR.availableSwitchOPtion[itemCount].target);
                break;
            case 3:
                PokerMessage.SwitchPopUpResponse msgP = GameData.Instance.getSocketMessage<PokerMessage.SwitchPopUpResponse>();
                sendSwitchGameHandReq(msgP.availableSwitchOPtion[itemCount].id,
                    msgP.availableSwitchOPtion[itemCount].targetGid, msgP.availableSwitchOPtion[itemCount].targetTemplateId);
                trackSwitchBtnClick(msgP.availableSwitchOPtion[itemCount].target);
                break;
        }
	switchGameScript.hidePopup(); 
    }

    void sendSwitchGameHandReq(int tempID, int targetGID, int targetTempID)
    {
        ParentController.Instance.sendSwitchHandlerReq(tempID, targetGID, targetTempID);
    }
    
    void trackSwitchBtnClick(string targetName)
    {
	    // Logs TappedSwitch with the target name and tracked game id; the chip stack is attached
	    // as the value only when an account message is cached.
	    TrackingData data = TrackingData.Instance;
	    data.setSt1("SwitchPopUp");
	    data.setSt2(targetName);
	    data.setSt3(""+GamePlayUtils.Instance.getTrackGameID());
	    data.setName("TappedSwitch");
	    
	    AccountDetailResponse accountMsg = GameData.Instance.getSocketMessage<AccountDetailResponse>();
	    if (accountMsg != null)
	    {
		    data.setValue(""+accountMsg.chipsStck);
	    }
	    
	    TrackingUtility.getInstance().trackAction(data);
    }
}
