/*
 * Handles a tap on one row of the lobby switch popup. It reads the current game's
 * SwitchPopUpResponse, logs a TappedSwitch event with the option's target name, then asks
 * ParentController to open the target game by name. The switch and rate-us popups are then hidden.
 * SetData must run first, because itemCount picks the option from availableSwitchOPtion.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonMessage;

/// <summary>
/// Row in the lobby switch popup; it opens the target game rather than sending a switch request.
/// </summary>
public class SwitchLobbyBtnScript : MonoBehaviour
{
    public Button bgBtn;
    public Text gameName;
    public Image gameImg;

    public GameObject batchObj;
    public Text batchText;

    public GameObject bounsObj;
    public Text bonusText;

    public Text gameText;
    public Image gameChips;

    /// <summary>
    /// Index of this row's option in availableSwitchOPtion, set by SetData; it must be below the
    /// list's count or the lookup in btnClicked throws.
    /// </summary>
    private int itemCount;

    public SwithLobbyPopupScript switchLobbyScript;

    /// <summary>
    /// targetGid-1 indexes this array, so targetGid must be 1, 2 or 3.
    /// </summary>
    private string[] gameNameVal = {"TEEN PATTI", "RUMMY", "POKER" };
    void Start()
    {
    }

    public void SetData(int itemcount)
    {
        itemCount = itemcount;
    }

    public void btnClicked()
    {
        PopupLayer.Instance.switchGameObj.SetActive(true);
        GameData.Instance.isSwitchGame = true;
        // The row index is saved in GameData along with the isSwitchGame flag before the game is
        // opened.
        GameData.Instance.switchGameItem = itemCount;
        
        // gameId 1, 2 or 3 picks which game's response holds the options; for any other id nothing
        // is tracked or opened, but both popups still hide.
        switch (GameData.Instance.gameId)
        {
            case 1:
                TeenpattiMessage.SwitchPopUpResponse msgT = GameData.Instance.getSocketMessage<TeenpattiMessage.SwitchPopUpResponse>();
                // The tap is tracked before the game is opened.
                trackSwitchBtnClick(msgT.availableSwitchOPtion[itemCount].target);
                // For example, targetGid 3 gives gameNameVal[2], so "POKER" is passed to
                // playNowButtonClicked.
                ParentController.Instance.playNowButtonClicked(gameNameVal[msgT.availableSwitchOPtion[itemCount].targetGid - 1]);
                break;
            case 2:
                RummyMessage.SwitchPopUpResponse msgR = GameData.Instance.getSocketMessage<RummyMessage.SwitchPopUpResponse>();
                trackSwitchBtnClick(msgR.availableSwitchOPtion[itemCount].target);
                ParentController.Instance.playNowButtonClicked(gameNameVal[msgR.availableSwitchOPtion[itemCount].targetGid -1]);
                break;
            case 3:
                PokerMessage.SwitchPopUpResponse msgP = GameData.Instance.getSocketMessage<PokerMessage.SwitchPopUpResponse>();
                trackSwitchBtnClick(msgP.availableSwitchOPtion[itemCount].target);
                ParentController.Instance.playNowButtonClicked(gameNameVal[msgP.availableSwitchOPtion[itemCount].targetGid - 1]);
                break;
        }
	    // The rate-us popup is hidden as well, so it does not sit over the game being opened.
	    switchLobbyScript.hidePopup(); 
        RateUsScript _rateUsScript = PrefabInstantiator.Instance.getLoadedPrefab<RateUsScript>(PopupLayer.Instance.layer1);
        _rateUsScript.hidePopup();
    }
    
    
    void trackSwitchBtnClick(string targetName)
    {
	    TrackingData data = TrackingData.Instance;
	    data.setSt1("SwitchPopUp");
	    data.setSt2(targetName);
	    data.setSt3(""+GamePlayUtils.Instance.getTrackGameID());
	    data.setName("TappedSwitch");
	    
	    // The chip stack is added as the value only when an account message has arrived; otherwise
	    // the event is sent without one.
	    AccountDetailResponse accountMsg = GameData.Instance.getSocketMessage<AccountDetailResponse>();
	    if (accountMsg != null)
	    {
		    data.setValue(""+accountMsg.chipsStck);
	    }
	    
	    TrackingUtility.getInstance().trackAction(data);
    }
}
