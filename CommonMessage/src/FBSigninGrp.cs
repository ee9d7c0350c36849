/*
 * Displays the Facebook sign-in bonus on a chip panel, hides the panel for users already logged in
 * through Facebook, and runs the sign-in prompt. OnEnable and Start refresh the bonus text and
 * chip sprite through setChipsValues, which reads the ABFeatures socket message held in GameData.
 * A click opens a yes/no confirmation popup, and Yes starts the Facebook login after a short
 * delay; the click, the popup opening and each answer are reported through TrackingUtility.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CommonLibrary;

public class FBSigninGrp : MonoBehaviour {
    public Text tokenText;
    private bool isUpdated;
    public Image chipImage;
    public double tokenVal = 100000;
	private readonly string CLASSNAME = "FBSigninGrp";

    /// <summary>
    /// Runs every time the panel is shown, so the text follows the current stored bonus and
    /// exchange rate.
    /// </summary>
    void OnEnable()
    {
        setChipsValues();
    }

    // Use this for initialization
    void Start () {        
        // RummyGameData and PokerGameData each hold their own fbGrpChipUpdated flag, so this
        // refresh runs once per flag; later panels that start find the flag set and skip it.
        var rummyGrp = RummyGameData.Instance;
        if (!rummyGrp.fbGrpChipUpdated)
        {            
            rummyGrp.fbGrpChipUpdated = true;
            CommonMessage.ABFeatures abFeature = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
            setTokenData(abFeature);
        }
        var pokerRummyGrp = PokerGameData.Instance;
        if (!pokerRummyGrp.fbGrpChipUpdated)
        {            
            pokerRummyGrp.fbGrpChipUpdated = true;
            CommonMessage.ABFeatures abFeature = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
            setTokenData(abFeature);
        }

        // Users already logged in through Facebook get no sign-in offer.
        if(CommonLibrary.UserData.Instance.isFBLogin) {
            this.gameObject.SetActive(false);
        }
    }

    public void fbLoginClick() {
        ConfirmationPopup popup = PrefabInstantiator.Instance.getLoadedPrefab<ConfirmationPopup>(PopupLayer.Instance.layer2, false);
        popup.showHeader = false;
        popup.setHeaderText = "Login using Fconnect?";
        GamePlayUtils.playButtonClickSound();
        trackingSignInClicked("Facebook");
        // Yes calls fbLogin through Invoke after 0.5 s and tracks value 1, while No tracks 0.
        // Invoke finds fbLogin by its name, so renaming that method breaks the Yes path.
        popup.initNormalPopup("Login using Fconnect? your current \nbalance will be saved only if its a\nfresh FB account", 
                        () => { GamePlayUtils.playButtonClickSound(); Invoke("fbLogin", 0.5f); trackAccountSwitchPopup("Guest", "AccountSwitched", "1"); }, 
                        () => { GamePlayUtils.playButtonClickSound(); trackAccountSwitchPopup("Guest", "AccountSwitched", "0");}, 
                        null, "Yes", "No");
        // Records the popup opening with value 0 before the user answers.
        trackAccountSwitchPopup("Guest", "AccountSwitched", "0");
        TrackingData trackingData = TrackingData.Instance;
        // Maps the current build index to a screen label for st1, so index 8 gives PokerLobby;
        // indices outside 3 to 9 set no st1 here.
        if(BaseController.Instance.currentSceneIndex == 3) {
            trackingData.setSt1("MainLobby");
        } else if(BaseController.Instance.currentSceneIndex == 4) {
            trackingData.setSt1("UTPLobby");
        } else if(BaseController.Instance.currentSceneIndex == 6) {
            trackingData.setSt1("URLobby");
        } else if(BaseController.Instance.currentSceneIndex == 8) {
            trackingData.setSt1("PokerLobby");
        } else if(BaseController.Instance.currentSceneIndex == 5) {
            trackingData.setSt1("UTPGame");
        } else if(BaseController.Instance.currentSceneIndex == 7) {
            trackingData.setSt1("URGame");
        } else if(BaseController.Instance.currentSceneIndex == 9) {
            trackingData.setSt1("PokerGame");
        }

        trackingData.setName("FBSignIn");
        TrackingUtility.getInstance().trackAction(trackingData);
    }

    private void fbLogin() {
        LoginHandler.Instance.fbLogin();
    }

	/// <summary>
	/// Refreshes the display from the ABFeatures message currently held in GameData, through
	/// setChipsValues.
	/// </summary>
	public void setTokenData(CommonMessage.ABFeatures abFeature)
    {        
        setChipsValues();
    }

    // this function is designed to trcak the text 'Popup open' when user clicks exit btn or outer box.
	private  void trackAccountSwitchPopup(string accName, string switchType, string accType) {
        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1("AccountSwitch");
        trackingData.setSt2(accName);
        string gameID = GamePlayUtils.Instance.getTrackGameID();
        trackingData.setSt3(gameID);
        trackingData.setName(switchType);
        trackingData.setValue(accType);
        TrackingUtility.getInstance().trackAction(trackingData);
    }

    private void trackingSignInClicked(string btnname) {
        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1(string.Empty);
        trackingData.setSt2("Lobby");
        string gameID = GamePlayUtils.Instance.getTrackGameID();
        trackingData.setSt3(gameID);
        trackingData.setName("ClickedFconnect");
        trackingData.setValue(string.Empty);
        TrackingUtility.getInstance().trackAction(trackingData);
    }
	
	private void showLog(string msg) {
		ParentController.showLog(DateTime.Now.ToString("h:mm:ss:fff tt")+" : "+CLASSNAME+" : "+msg);
	}
        private void setChipsValues(){
                CommonMessage.ABFeatures abFeature = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
		// With gameId 0 or no ABFeatures, the raw LOGIN_FBBONUS is shown; otherwise it is scaled,
		// so a bonus of 500 at exchangeRate 2 shows 1000.
		if (GameData.Instance.gameId != 0 && abFeature != null) {
			tokenText.text = ConversionUtility.getLocalizedNumber(LocalStorageUtility.getIntValue("LOGIN_FBBONUS") * abFeature.exchangeRate);
		} else {
			tokenText.text = ConversionUtility.getLocalizedNumber(LocalStorageUtility.getIntValue("LOGIN_FBBONUS"));
		}
		// The chip artwork follows the current gameId.
		chipImage.sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
        }
}
