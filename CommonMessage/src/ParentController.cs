/*
 * Serves as the shared base for scene controllers: it turns server responses into popups, store
 * requests, tracking events and values saved in local storage. Awake registers the object as the
 * static Instance. Start and Update run a countdown for the mega bonus popup. onSceneLoad resets
 * the popup layer and runs the limited-login and contextual-deal checks. Contextual deals are kept
 * as a JSON list in local storage and shown one at a time; each deal schedules
 * removeContextualDealButton by name, and that method checks the list again, so the queue moves
 * forward. Many handlers are empty virtual hooks that subclasses override.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using CommonLibrary;
using Facebook.Unity;


public class ParentController : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the runtime type name, so a subclass reports its own name; it is used as the
	/// prefix of warning log entries.
	/// </summary>
	protected string og;

	[SerializeField]
	private Camera camera;	
	[SerializeField]
	protected GameObject bgLayer;
	[SerializeField]
	protected GameObject uiLayer;
	[SerializeField]
	protected GameObject layer1;
	[SerializeField]
	protected GameObject layer2;
	[SerializeField]
	protected GameObject layer3;

	/// <summary>
	/// Overwritten in every Awake, so Instance points at the controller that woke most recently.
	/// </summary>
	protected static ParentController instance;
	protected GameObject headerBar;
	protected GameObject headerButtons;
	private GameObject PopupsHolder;

	/// <summary>
	/// Set by showStorePopup from isDueToLessBalance and read later by setStoreData when the shop
	/// response arrives, which carries the request's intent across the round trip.
	/// </summary>
	protected bool showOutOfChipsPopup;

	protected Dictionary<string, object> sceneLoadData;
	protected NotEnoughChipsPopup runningOutOfChipsPopup;
	protected ContextualDealScript contextualDealScript;
	protected MegaBonusPopUp megaBonusPopup;
	protected NumberFetchingPopupScript numberFetchingPopup;
	public OtpPopup otpPopup;
	/// <summary>
	/// handleContextualDealList reads this flag right after calling handleContextualdeal and sets
	/// it back to false; when it is true, the first deal is dropped from the stored list.
	/// </summary>
	protected bool isContextualDealHandled;
	private CommonMessage.MegaBonusDetails megaBonusDetails;
	/// <summary>
	/// Seconds left before the mega bonus expires. Start computes it and Update lowers it by the
	/// frame time.
	/// </summary>
	protected double megaBonusTimeLeft;
	/// <summary>
	/// Threshold in seconds: once megaBonusTimeLeft falls below it, Update may show the
	/// intermediate popup in a lobby.
	/// </summary>
	protected double intermediateTime;

	//store
	protected StoreScript shopScript; // reference object of StoreScript called shopScript..
	private StorePromoScript storePromoScript; // reference object of StorePromoScript called storePromoScript..

	// Invite Friends
	protected InviteFriendsScript inviteFriendScript;
	protected SuccessfullChipsAddedPopUpIF successfulChipsAddedPopUp;

	/// <summary>
	/// Default text behind connectingMsgToDisplay.
	/// </summary>
	private string _connectingMsgToDisplay = "Connecting...";

	// Reconnection and Login
	public static long RESET_SESSION_TIME = 30 * 60 * 1000; //Thirty minutes in milliseconds

	public static ParentController Instance{
		get{
			return instance;
		}
	}

	/// <summary>
	/// Runs after Awake. The countdown is set only when mega bonus is enabled and a
	/// MegaBonusDetails message is cached.
	/// </summary>
	protected void Start(){//For Mega Bonus
		if(GameData.Instance.isMegaBonusEnabled) {
			megaBonusDetails = GameData.Instance.getSocketMessage<CommonMessage.MegaBonusDetails>();
			if(megaBonusDetails != null) {
				// Subtracts the current local time in milliseconds (DateTime.Now ticks divided by
				// ticks per millisecond) from timeLeft and divides by 1000 to get seconds. For
				// example, if timeLeft is 90,000 ms past now, the result is 90.
				megaBonusTimeLeft = (megaBonusDetails.timeLeft - DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) / 1000;
				intermediateTime = megaBonusDetails.animationTimer / 1000;
			}
		}
	}

	protected void Awake () {
		instance = this;
		og = this.GetType ().Name;
	}

	/// <summary>
	/// Entry point for each scene load. It turns off queuing of scene-change messages, gives
	/// PopupLayer this scene's camera, stops sound 1, clears the busy cursor and keeps the load
	/// data.
	/// </summary>
	public virtual void onSceneLoad(Dictionary<string, object> loadData) {
		MessageHandler.Instance.queueSceneChangeMessages = false;
		
		PopupLayer.Instance.setCamera(this.camera);
		AudioPlayer.instance.stopSound(1);
		PopupLayer.Instance.enableBusyCursor = false;
		sceneLoadData = loadData;
		// Switching the UI layer off and on fires OnDisable and then OnEnable on its components,
		// so their enable logic runs again for the new scene.
		uiLayer.SetActive(false);
		uiLayer.SetActive(true);
		// Passing null makes handleNfbLogin use the cached LimitFBDetails message and remove it
		// after showing the popup.
		handleNfbLogin(null, UserData.Instance.appScopedFbUserID, UserData.Instance.firstName);
		checkContextualDealAndRemove();
	}

	/// <summary>
	/// Applies only to the UR game. An expiry of zero or less, including the -1 returned when no
	/// deal is stored, removes the button at once. Otherwise the button is shown and its removal is
	/// scheduled after the remaining seconds.
	/// </summary>
	protected void checkContextualDealAndRemove() {
		if(GameData.Instance.gameId == GameConstants.UR_GAME_ID) {
			long expiryTimeInSeconds = getContextualDealExpiryTime();
			if(expiryTimeInSeconds <= 0) {
				removeContextualDealButton();
			} else {
				if(contextualDealScript != null) {
					contextualDealScript.dealBtn.gameObject.SetActive(true);
				}
				Invoke("removeContextualDealButton", expiryTimeInSeconds);
			}
		}
	}

	/// <summary>
	/// Invoke calls this method by its name as a string, so renaming it breaks the scheduled calls.
	/// It clears only three deal keys and keeps contextDealList, then checks the list so the next
	/// queued deal can be shown.
	/// </summary>
	private void removeContextualDealButton() {
		if(contextualDealScript != null) {
			contextualDealScript.dealBtn.gameObject.SetActive(false);
		}
		LocalStorageUtility.clearData("contextDealDataReceivedTime");
		LocalStorageUtility.clearData("contextDealData");
		LocalStorageUtility.clearData("contextDealPopupCloseTime");

		checkContextualDealList();
	}

	/// <summary>
	/// With a null argument, the details come from the socket-message cache and are removed after
	/// the popup is shown, so the cached message shows only once. Details passed in explicitly
	/// leave the cache untouched. No details means no popup.
	/// </summary>
	public void handleNfbLogin(CommonMessage.LimitFBDetails limitFBDetails, long fbid, string name) {
		bool removeDataAftearResponse = false;
		if(limitFBDetails == null) {
			limitFBDetails = GameData.Instance.getSocketMessage<CommonMessage.LimitFBDetails>();
			removeDataAftearResponse = true;
		}
		if(limitFBDetails != null) {
			NfbloginScript nfbloginScript = PrefabInstantiator.Instance.getLoadedPrefab<NfbloginScript>(PopupLayer.Instance.layer3, false);
			nfbloginScript.setData(limitFBDetails, fbid, name);
			nfbloginScript.showPopup(0f);

			if(removeDataAftearResponse) {
				GameData.Instance.removeSocketMessage<CommonMessage.LimitFBDetails>();
			}
		}
	}

	public void Update(){
		// On non-production servers, pressing A opens the payment success popup with fixed test
		// values.
		if(!GameData.Instance.isProductionServer && Input.GetKeyDown(KeyCode.A)) {
			showPaymentSuccessPopup(true, 15000, 2400, 100);
		}
		if(GameData.Instance.isMegaBonusEnabled) {
			// The countdown runs only while time is left. The frame that crosses zero is therefore
			// the only one that can reach the expiry branch.
			if(megaBonusTimeLeft > 0 && megaBonusDetails != null) {
				megaBonusTimeLeft -= Time.deltaTime;
				if(megaBonusTimeLeft <= 0) {
					// At expiry, the popup is shown only if the expiry-shown flag is not stored
					// and the player has not reached the target count.
					if(!LocalStorageUtility.getBooleanValue("isMegaBonusExpiryShown")
						&& megaBonusDetails.currentGCount < megaBonusDetails.targetedGCount) {
						showMegaBonusPopUp();
					}
				} else if(megaBonusTimeLeft < intermediateTime) {
					// The intermediate popup is shown only by LobbyParentController instances, in
					// the lobby of the bonus's own game or in the main lobby. It is checked every
					// frame until the stored flag records that it was shown.
					if(!LocalStorageUtility.getBooleanValue("isMegaBonusIntermediateShown") && this is LobbyParentController) {
						if((megaBonusDetails.gid == GameConstants.UTP_GAME_ID && BaseController.Instance.currentSceneIndex == GameConstants.UTP_LOBBY_SCENE)
							|| (megaBonusDetails.gid == GameConstants.UR_GAME_ID && BaseController.Instance.currentSceneIndex == GameConstants.UR_LOBBY_SCENE)
							|| (megaBonusDetails.gid == GameConstants.POKER_GAME_ID && BaseController.Instance.currentSceneIndex == GameConstants.POKER_LOBBY_SCENE)
							|| BaseController.Instance.currentSceneIndex == GameConstants.MAIN_LOBBY_SCENE) {
							showMegaBonusPopUp();
							LocalStorageUtility.storeLocally("isMegaBonusIntermediateShown", true);
						}
					}
				}
			}
		}

		// The log output below runs only on non-production servers.
		if(GameData.Instance.isProductionServer) {
			return;
		}

		// Prints the shared debug, error and warning log strings on every frame.
		showLog(CommonUtility.debugLog);
		showLog(CommonUtility.errorLog);
		showLog(CommonUtility.warningLog);
	}

	/// <summary>
	/// Reads MegaBonusDetails from the cache again, so the popup uses the newest message instead of
	/// the one read in Start.
	/// </summary>
	protected void showMegaBonusPopUp() {
			megaBonusDetails = GameData.Instance.getSocketMessage<CommonMessage.MegaBonusDetails>();
			if(GameData.Instance.isMegaBonusEnabled && megaBonusDetails != null
				&& megaBonusDetails.currentGCount < megaBonusDetails.targetedGCount) {//For Mega Bonus
				// gameType is "0" in the main lobby and "1" in any game lobby. It stays "2"
				// elsewhere, such as a game scene.
				string gameType = "2";
				if(BaseController.Instance.currentSceneIndex == GameConstants.MAIN_LOBBY_SCENE) {
					gameType = "0";
				} else if(BaseController.Instance.currentSceneIndex == GameConstants.UTP_LOBBY_SCENE || BaseController.Instance.currentSceneIndex == GameConstants.UR_LOBBY_SCENE || BaseController.Instance.currentSceneIndex == GameConstants.POKER_LOBBY_SCENE) {
					gameType = "1";
				}
				// The popup is loaded once and reused on later calls.
				if(megaBonusPopup == null) {
					megaBonusPopup = PrefabInstantiator.Instance.getLoadedPrefab<MegaBonusPopUp>(PopupLayer.Instance.layer1, false);
				}
				megaBonusPopup.setData(gameType, true);
				// Passes 5 to showPopup in game scenes and 20 in lobbies.
				if(gameType == "2") {
					megaBonusPopup.showPopup(5f);
				} else {
					megaBonusPopup.showPopup(20f);
				}
			}
	}

	/// <summary>
	/// Empty in this base class; subclasses override it.
	/// </summary>
	public virtual void showNumberChangePopUp(CommonMessage.MobileVerificationPopup mobileVerificationPopup) {

	}

	public virtual void showOtpPopup(CommonMessage.MobileVerificationOTPConfig mobileVerificationOTPConfig) {

	}

	public virtual void showMobileVerificationBonusPopup(CommonMessage.MobileVerificationResponse mobileVerificationResponse) {

	}

	/// <summary>
	/// Does nothing on production servers. It splits the text on newlines and logs each non-empty
	/// line with a "U-C : " prefix. For example, "a\n\nb" logs two lines.
	/// </summary>
	public static void showLog(string log) {
		if(GameData.Instance.isProductionServer) {
			return;
		}

		if(log.Length > 0) {
			string[] logArr = log.Split('\n');
			foreach(string str in logArr) {
				if(str.Length > 0) {
					Debug.Log("U-C : "+str);
				}
			}
		}
	}

	/// <summary>
	/// Must be started with StartCoroutine. It waits the given seconds of scaled time, then calls
	/// the callback with the parameters, which may be null. A null callback makes it a plain delay.
	/// </summary>
	public IEnumerator ExecuteAfterTime(float seconds, CommonData.GenericCallbackWithDictionaryData callbackFunc, IDictionary parameters = null) {
		yield return new WaitForSeconds(seconds);

		if(callbackFunc != null) {
			callbackFunc(parameters);
		}
	}
	/// <summary>
	/// Creates the tutorial prefab under layer1, prints the name of each child page, sets up the
	/// tutorial text and places it at world position (200, 200).
	/// </summary>
	private void addNuj() {
		GameObject tutorialGO = GameLoader.Instance.GetLoadedGameObject("Prefabs/Common/Tutorial", false);
		GameObject tutorialGO1 = Instantiate(tutorialGO);
		tutorialGO1.transform.SetParent(layer1.transform, false);
		int pageCount = tutorialGO1.transform.childCount;
		for(int i = 0; i < pageCount; i++) {
			print("For loop: " + tutorialGO1.transform.GetChild(i).name);
		}
		tutorialGO1.GetComponent<TutorialScript>().initTutorial(string.Empty, "All bets are collect here. Winning Pot", 1, 3, 2);
		tutorialGO1.transform.position = new Vector2(200,200);
	}

	public virtual void handleAccDetResponce(CommonMessage.AccountDetailResponse acr) {

	}

	/// <summary>
	/// Stores the conversion flag only when exchangeRate is 1. The key depends on whether the
	/// current scene is the lobby or game of UTP, UR or Poker; any other scene stores nothing.
	/// </summary>
	public virtual void onABFeatures(CommonMessage.ABFeatures abFeatures) {
		if(abFeatures != null) {
			if(abFeatures.exchangeRate == 1) {
				if(BaseController.Instance.currentSceneIndex == GameConstants.UTP_LOBBY_SCENE || BaseController.Instance.currentSceneIndex == GameConstants.UTP_GAME_SCENE) {
					LocalStorageUtility.storeLocally("ConversionNUJUTP", true);
				} else if(BaseController.Instance.currentSceneIndex == GameConstants.UR_LOBBY_SCENE || BaseController.Instance.currentSceneIndex == GameConstants.UR_GAME_SCENE) {
					LocalStorageUtility.storeLocally("ConversionNUJUR", true);
				} else if(BaseController.Instance.currentSceneIndex == GameConstants.POKER_LOBBY_SCENE || BaseController.Instance.currentSceneIndex == GameConstants.POKER_GAME_SCENE) {
					LocalStorageUtility.storeLocally("ConversionNUJUP", true);
				}
			}
		}
	}

	public virtual void onPromoStrMsg(CommonMessage.PromotionalStoreMessage promStrMs) {
		setStorePromoData(promStrMs);
	}

	public virtual void handleNLBootRes(CommonMessage.NLBootResponse nlBootResponse) {
		showLog("LobbyParentController : handleNLBootRes : nlBootResponse = "+nlBootResponse);
	}

	public virtual void onPaymentShopResponse(CommonMessage.PaymentShopResponse psr) {
		setStoreData(psr);
	}

	public virtual void onTournamentResponse(CommonMessage.TournamentResponse tournamentResponse) {
		showLog("LobbyParentController : onTournamentResponse : tournamentResponse = "+tournamentResponse);
	}

	public virtual void onEarnChipsResponse(CommonMessage.EarnChipsResponse ecr) {
        ShowInviteFriendsPopUp(ecr);
	}

	public virtual void onVerifyCodeResponse(CommonMessage.VerifyCodeResponse vcr) {
	    ShowSuccessfulPopUp(vcr);
	}

	/// <summary>
	/// Status 2 shows the failure popup and leaves the payment state in place. Any other status
	/// clears the payment state through PaymentUtils, but only status 1 shows the success popup and
	/// sends the tracking events.
	/// </summary>
	public virtual void onPaymentCompleteResponse(CommonMessage.PaymentCompleteResponse response) {
		showLog("onPaymentCompleteResponse : response = " + response);
		if(response != null) {
			if(response.status == 2) {
				showPaymentFailurePopup(true);
			} else {
				if(response.status == 1) {
					showPaymentSuccessPopup(true, response.chips, response.offerChips, response.price);
					if(response.isFirstTXNIn24Hrs) {
						// -1 is sent as the threshold when no ABFeatures message is cached.
						long firstTrackingThresholdTime = -1;
						CommonMessage.ABFeatures abf = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
						if(abf != null) {
							firstTrackingThresholdTime = abf.firstPaymentThresholdTime;
						}
						FacebookConnection.Instance.trackFbAppEvents("purchaseWithinXHours", firstTrackingThresholdTime);
					}
					if(response.isTPurchaseMoreThan5K) {
						long totalPurchaseThreshold = -1;
						CommonMessage.ABFeatures abf = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
						if(abf != null) {
							totalPurchaseThreshold = abf.totalPurchaseThreshold;
						}
						FacebookConnection.Instance.trackFbAppEvents("moreThanXPurchase", totalPurchaseThreshold);
					}
					// The price is converted to a string for the revenue event.
					AppsFlyer_init.instance.trackRevenue(response.productId, ""+response.price, response.isFirstPurchase, response.purchaseDaySlab);
				}
				PaymentUtils.Instance.clearAfterPaymentCompletion();
			}
		}
	}

	/// <summary>
	/// The busy cursor stays on while the platform purchase runs. The numeric productId is
	/// converted to a string for buyConsumableProduct.
	/// </summary>
	public virtual void onPaymentInitResponse(CommonMessage.PaymentInitResponse pir) {
		PopupLayer.Instance.enableBusyCursor = true;
		showLog("onPaymentInitResponse : pir = " + pir);
		if(pir != null) {
			showLog("onPaymentInitResponse : PaymentInitResponse.productId = "+pir.productId+" : PaymentInitResponse.orderId = "+pir.orderId);
			string productId = pir.productId.ToString();
			string orderId = pir.orderId;
			
			PaymentUtils.Instance.buyConsumableProduct(productId, orderId);
		}
	}


	public void showPaymentSuccessPopup(bool isShow, long chipsVal, long offerChips, float priceChips) {
		showLog("showPaymentSuccessPopup : isShow = " + isShow + " : chipsVal = " + chipsVal + " : offerChips = "+offerChips+" : priceChips = ");
		if(isShow) {
			// Every other popup is closed first. The success popup is then placed at sibling index
			// 3 of its layer.
			GamePlayUtils.Instance.removeAllPopups();
			PaymentSuccessPopupScript paymentSuccessPopup = PrefabInstantiator.Instance.getLoadedPrefab<PaymentSuccessPopupScript>(PopupLayer.Instance.layer3, false);
			if(paymentSuccessPopup != null) {
				paymentSuccessPopup.transform.SetSiblingIndex(3);
				paymentSuccessPopup.setChipValue(chipsVal, offerChips);
				paymentSuccessPopup.showPopup(0f);
				// The price is cast to long for the purchase event, so 99.9 is sent as 99.
				FacebookConnection.Instance.trackFbAppEvents("purchases", (long)priceChips);
			}
		}
	}

	public void showPaymentFailurePopup(bool isShow) {
		if(isShow) {
		  PaymentFailurePopupScript paymentFailurePopup = PrefabInstantiator.Instance.getLoadedPrefab<PaymentFailurePopupScript>(PopupLayer.Instance.layer3, false);
		  paymentFailurePopup.showPopup(0f);
		}
	}


	public virtual void handleTargetDeal() {

	}

	public virtual void handleAdhocRes() {
	}
	public virtual void handleClaimNoLimitBonusResponse() {

	}

	/// <summary>
	/// Sends a PaymentShopRequest; the reply reaches onPaymentShopResponse and then setStoreData.
	/// The saved store game ID, kept per player, is used only when the dropdown is on, the player
	/// is not in a game scene, the key exists and the store was not opened for low balance or out
	/// of chips. Otherwise the current game ID is used.
	/// </summary>
	public void showStorePopup(bool isDueToLessBalance = false, bool isFromOutOfChips = false) {
		PopupLayer.Instance.enableBusyCursor = true;
		showOutOfChipsPopup = isDueToLessBalance;
		CommonMessage.PaymentShopRequest psr = new CommonMessage.PaymentShopRequest();
		if(GameData.Instance.isDropDownEnabled && !BaseController.Instance.isInGameScene
			&& PlayerPrefs.HasKey(UserData.Instance.playerID + "storeSelectedGameId")
			&& !isDueToLessBalance && !isFromOutOfChips) {
			psr.gameId = LocalStorageUtility.getIntValue(UserData.Instance.playerID + "storeSelectedGameId");
		} else {
			psr.gameId = GameData.Instance.gameId;
		}
		// Opening from out of chips records that fact per player and forces the current game ID.
		if(isFromOutOfChips) {
			LocalStorageUtility.storeLocally(UserData.Instance.playerID + "storeopenedfromoutofchips", true);
			psr.gameId = GameData.Instance.gameId;
		}
		psr.chipType = 1;//This field no longer holds any value
		psr.paymentSkinType = 1;
		MessageHandler.Instance.sendMessage(psr);
	}

	/// <summary>
	/// Reads shopDetails[0], so the response must contain at least one shop entry.
	/// </summary>
	public void setStoreData(CommonMessage.PaymentShopResponse psr) {
		LocalStorageUtility.storeLocally(UserData.Instance.playerID + "storepsrgameid", psr.shopDetails[0].gameId);
		// Status 1 or a low-balance request marks the store as opened from out of chips, and
		// further down triggers the out-of-chips display.
		if(psr.status == 1 || showOutOfChipsPopup) {
			LocalStorageUtility.storeLocally(UserData.Instance.playerID + "storeopenedfromoutofchips", true);
		}
		shopScript = PrefabInstantiator.Instance.getLoadedPrefab<StoreScript>(PopupLayer.Instance.layer1, true);//make it in store button
		shopScript.transform.SetAsLastSibling();
		shopScript.setData(psr);
		// When isStorePrefChanged is set, the store data is refreshed but the popup is not shown.
		// The flag is then cleared, so the next response shows the popup.
		if(!GameData.Instance.isStorePrefChanged) {
			shopScript.showPopup (0f);
		} else {
			GameData.Instance.isStorePrefChanged = false;
		}
		if (psr.status == 1 || showOutOfChipsPopup) {
			BaseController.Instance.ShowOutOfChips();
		}
		sendStoreTracking();
	}

	/// <summary>
	/// Sends an EarnChipsRequest for free chips from the lobby; the reply reaches
	/// onEarnChipsResponse and then ShowInviteFriendsPopUp. It first tracks "ClickedFreeChips",
	/// with the scene name as st1, the Facebook login state ("1" or "0") as st3 and, if cached, the
	/// chip stack as the value.
	/// </summary>
	public void showInviteFriendPopUp() {
		PopupLayer.Instance.enableBusyCursor = true;
		/*Request for free chips*/
		CommonMessage.EarnChipsRequest ecr = new CommonMessage.EarnChipsRequest();
		ecr.playerID = UserData.Instance.playerID;
		ecr.gid = GameData.Instance.gameId;
		ecr.reqType = GamePlayConstants.EARN_CHIPS_FREE_CHIPS_LOBBY;
		//tracking
		TrackingData td = TrackingData.Instance;
		if(BaseController.Instance.currentSceneIndex == GameConstants.MAIN_LOBBY_SCENE) {
			td.setSt1("MainLobby");
		} else if(BaseController.Instance.currentSceneIndex == GameConstants.UTP_LOBBY_SCENE) {
			td.setSt1("UTPLobby");
		} else if(BaseController.Instance.currentSceneIndex == GameConstants.UR_LOBBY_SCENE) {
			td.setSt1("URLobby");
		} else if(BaseController.Instance.currentSceneIndex == GameConstants.POKER_LOBBY_SCENE) {
			td.setSt1("PokerLobby");
		} else if(BaseController.Instance.currentSceneIndex == GameConstants.UTP_GAME_SCENE) {
			td.setSt1("UTPGame");
		} else if(BaseController.Instance.currentSceneIndex == GameConstants.UR_GAME_SCENE) {
			td.setSt1("URGame");
		} else if(BaseController.Instance.currentSceneIndex == GameConstants.POKER_GAME_SCENE) {
			td.setSt1("PokerGame");
		}
		if(FB.IsLoggedIn){
			td.setSt3("1");
		}else{
			td.setSt3("0");
		}
		CommonMessage.AccountDetailResponse acr = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
		td.setName("ClickedFreeChips");
		if(acr != null) {
			td.setValue(""+acr.chipsStck);
		}
		TrackingUtility.getInstance().trackAction(td);
		MessageHandler.Instance.sendMessage(ecr);
	}

	/// <summary>
	/// Shows the popup and then fills it through the static InviteFriendsScript.instance. The
	/// player ID is used as the referral code in both the small and the large label.
	/// </summary>
	public void ShowInviteFriendsPopUp(CommonMessage.EarnChipsResponse ecr) {
        inviteFriendScript = PrefabInstantiator.Instance.getLoadedPrefab<InviteFriendsScript>(PopupLayer.Instance.layer1, false);
        inviteFriendScript.transform.SetAsLastSibling();
        inviteFriendScript.showPopup(0);

	    InviteFriendsScript.instance.refCodeSmall.text = ""+ UserData.Instance.playerID;
        InviteFriendsScript.instance.refCodeBig.text = ""+ UserData.Instance.playerID;
        InviteFriendsScript.instance.SetData(ecr.subject,ecr.image,ecr.content,ecr.subject,UserData.Instance.playerID.ToString(),ecr.textImage);

        // A logged-in Facebook user sees the invite button; anyone else sees the connect button
        // and its chips text.
        if (FB.IsLoggedIn){
            InviteFriendsScript.instance.fbConnectBtn.SetActive(false);
            InviteFriendsScript.instance.getChipsTxtGO.SetActive(false);
            InviteFriendsScript.instance.fbInviteFriendsBtn.SetActive(true);
        }else{
            InviteFriendsScript.instance.fbConnectBtn.SetActive(true);
            InviteFriendsScript.instance.getChipsTxtGO.SetActive(true);
            InviteFriendsScript.instance.fbInviteFriendsBtn.SetActive(false);
        }
        // bonusStatus 2 hides the claim button and shows the large code. Any other value shows the
        // claim button and the small code.
        if (ecr.bonusStatus == 2){
            InviteFriendsScript.instance.claimRefBonusBtn.SetActive(false);
            InviteFriendsScript.instance.refCodeTxtSmall.SetActive(false);
            InviteFriendsScript.instance.refCodeTxtBig.SetActive(true);
        }
        else{
            InviteFriendsScript.instance.claimRefBonusBtn.SetActive(true);
            InviteFriendsScript.instance.refCodeTxtSmall.SetActive(true);
            InviteFriendsScript.instance.refCodeTxtBig.SetActive(false);
        }
	}

	/// <summary>
	/// Sends the entered code to be checked; the reply reaches onVerifyCodeResponse and then
	/// ShowSuccessfulPopUp.
	/// </summary>
	public void ValidateEnteredCode(string codeEntered = "") {
        PopupLayer.Instance.enableBusyCursor = true;
		CommonMessage.VerifyCode verifyCode = new CommonMessage.VerifyCode();
        verifyCode.playerID = UserData.Instance.playerID;
        verifyCode.gid = GameData.Instance.gameId;
        verifyCode.code = codeEntered;

		MessageHandler.Instance.sendMessage(verifyCode);
	}

	public void ShowSuccessfulPopUp (CommonMessage.VerifyCodeResponse vcr){
		// Any positive chip amount counts as success: the popup shows the localized amount, the
		// claim input is cleared and "EnterCode" is tracked. Zero or a negative amount only shows
		// a toast.
		if(vcr.chips > 0) {
	        successfulChipsAddedPopUp = PrefabInstantiator.Instance.getLoadedPrefab<SuccessfullChipsAddedPopUpIF>(PopupLayer.Instance.layer1, true);
	        successfulChipsAddedPopUp.transform.SetAsLastSibling();
	        successfulChipsAddedPopUp.showPopup(0);
	        SuccessfullChipsAddedPopUpIF.instance.chipsAmount.text = ConversionUtility.getLocalizedNumber(vcr.chips);
	        EnterCodePopUpIF.instance.ClearClaimRefBonus();
			//tracking
			TrackingData td = TrackingData.Instance;
			if(BaseController.Instance.currentSceneIndex == GameConstants.MAIN_LOBBY_SCENE) {
				td.setSt1("MainLobby");
			} else if(BaseController.Instance.currentSceneIndex == GameConstants.UTP_LOBBY_SCENE) {
				td.setSt1("UTPLobby");
			} else if(BaseController.Instance.currentSceneIndex == GameConstants.UR_LOBBY_SCENE) {
				td.setSt1("URLobby");
			} else if(BaseController.Instance.currentSceneIndex == GameConstants.POKER_LOBBY_SCENE) {
				td.setSt1("PokerLobby");
			} else if(BaseController.Instance.currentSceneIndex == GameConstants.UTP_GAME_SCENE) {
				td.setSt1("UTPGame");
			} else if(BaseController.Instance.currentSceneIndex == GameConstants.UR_GAME_SCENE) {
				td.setSt1("URGame");
			} else if(BaseController.Instance.currentSceneIndex == GameConstants.POKER_GAME_SCENE) {
				td.setSt1("PokerGame");
			}
			if(FB.IsLoggedIn){
				td.setSt3("1");
			}else{
				td.setSt3("0");
			}
			td.setName("EnterCode");
			td.setValue("1");
			TrackingUtility.getInstance().trackAction(td);
	    }
	    else{
	        NativeCall.Instance.showToast("Enter Valid Code.!");
	    }
	}

	public void ShowToastOfSuccessfulInvite(CommonMessage.InviteBounsResponse ibr) {
		// A toast appears only when the bonus amount is positive.
		if(ibr.bonusAmt > 0) {
			NativeCall.Instance.showToast(ibr.bonusAmt + " Instant Share Bonus Added");
		}
	}

	public virtual void showNotEnoughChipsPopup() { }

	/// <summary>
	/// The promo data is first sent to an open store. The promo popup is then loaded in layer2, and
	/// the running-out-of-chips popup is moved just after it so it draws on top. For example, if
	/// the promo is at sibling index 4, the chips popup goes to 5.
	/// </summary>
	public void setStorePromoData(CommonMessage.PromotionalStoreMessage proStrMsg) {
		if(shopScript != null) {
			shopScript.setPromoData(proStrMsg);
		}
		storePromoScript = PrefabInstantiator.Instance.getLoadedPrefab<StorePromoScript>(PopupLayer.Instance.layer2, false);
		if(storePromoScript != null) {
			int promoSiblingIndex = storePromoScript.transform.GetSiblingIndex();
			if(runningOutOfChipsPopup != null) {
				runningOutOfChipsPopup.transform.SetSiblingIndex(promoSiblingIndex + 1);
			}
		}
		// enablePopup 2 always shows the promo. Value 1 shows it only while isShowPromoSale is
		// set, and clears that flag, so it shows once. Any other value shows nothing.
		if(proStrMsg.enablePopup == 2) {
			showStorePromoPopup();
		} else if(proStrMsg.enablePopup == 1) {
			if(GameData.Instance.isShowPromoSale) {
				GameData.Instance.isShowPromoSale = false;
				showStorePromoPopup();
			}
		}
		storePromoScript.setPromoData(proStrMsg);
	}

	/// <summary>
	/// Does nothing when no promo popup has been loaded yet.
	/// </summary>
	public void showStorePromoPopup() {
		if(storePromoScript != null) {
			storePromoScript.showPopup(0);
		}
	}

	public virtual void showAdhocMaxPopup() {

	}

	public virtual void sendStoreTracking() {

	}

	/// <summary>
	/// The settings button is fetched only to log it; the base getSettingsButton returns null.
	/// </summary>
	public void showSettingsPopup() {
		GameObject settingsGO = getSettingsButton();
		showLog("Settings button : "+settingsGO);
		SettingsScript ss = PrefabInstantiator.Instance.getLoadedPrefab<SettingsScript>(PopupLayer.Instance.layer1, false);
		ss.showPopup(0f);
	}

    protected virtual GameObject getSettingsButton(){
        return null;
    }

	/// <summary>
	/// The same loaded instance is either shown or hidden.
	/// </summary>
	public void showAboutUsPopup(bool isShow) {
		AboutScript as1 = PrefabInstantiator.Instance.getLoadedPrefab<AboutScript>(PopupLayer.Instance.layer1, false);
		if(isShow) {
			as1.showPopup(0f);
		} else {
			as1.hidePopup();
		}
	}

	public virtual void onBackKeyPressed() {
		GamePlayUtils.Instance.showExitGamePopup();
	}

	public virtual void showInfoPopup(float autoCloseTimeInSeconds = 0f) {

	}

	/// <summary>
	/// Returns the seconds left on the stored deal, or -1 when no deal is stored or reading it
	/// throws. The deal's expiry in milliseconds is turned into seconds, and the time since it was
	/// received, in Unix seconds, is subtracted. For example, 3,600,000 ms received 600 s ago gives
	/// 3000.
	/// </summary>
	public long getContextualDealExpiryTime() {
		string dccString = LocalStorageUtility.getStringValue("contextDealData");
		showLog("*************************************************************** getContextualDealExpiryTime dccString - " + dccString + "***********************************************");
		if(dccString == null || string.Empty.Equals(dccString)) {
			return -1;
		}
		try {
			showLog("*************************************************************** getContextualDealExpiryTime LocalStorageUtility.getIntValue(NameConstants.CONTEXT_DEAL_DATA_RECEIVED_TIME) - " + LocalStorageUtility.getIntValue("contextDealDataReceivedTime") + "***********************************************");
			int dataReceivedTime = LocalStorageUtility.getIntValue("contextDealDataReceivedTime");
			showLog("*************************************************************** getContextualDealExpiryTime dataReceivedTime - " + dataReceivedTime + "***********************************************");
			DateTime jan1St1970 = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			int currentTime = (int)(DateTime.UtcNow - jan1St1970).TotalSeconds;
			CommonMessage.DealContextConfig dcc = MessageHandler.getMessage<CommonMessage.DealContextConfig>(dccString);
			showLog("*************************************************************** getContextualDealExpiryTime dcc.dealExpiryTime/1000 - (currentTime - dataReceivedTime) - " + ((dcc.dealExpiryTime/1000) - (currentTime - dataReceivedTime)) + "***********************************************");
			return (dcc.dealExpiryTime/1000) - (currentTime - dataReceivedTime);
		} catch (Exception e) {//Should never end here
			CommonUtility.warningLog = og + " : getContextualDealExpiryTime() : " + e.Message;
		}
		return -1;
	}

	/// <summary>
	/// Returns -1 when no deal is stored.
	/// </summary>
	private int getDealID() {
		string dccString = LocalStorageUtility.getStringValue("contextDealData");
		if(dccString == null || string.Empty.Equals(dccString)) {
			return -1;
		}
		try {
			CommonMessage.DealContextConfig dcc = MessageHandler.getMessage<CommonMessage.DealContextConfig>(dccString);
			return dcc.dealId;
		} catch (System.IO.IOException e) {//Should never end here
			CommonUtility.warningLog = og + " : getDealID() : " + e.Message;
		}
		return -1;
	}

	/// <summary>
	/// Saves the auto-close time, the deal JSON and the receipt time in Unix seconds, which
	/// getContextualDealExpiryTime and handleContextualDealList later subtract from. It also
	/// increments the deal counter, for example from 2 to 3.
	/// </summary>
	protected void storeDealValues(CommonMessage.DealContextConfig dcc) {
		try {
			LocalStorageUtility.storeLocally("contextDealPopupCloseTime", dcc.autoCloser);
			LocalStorageUtility.storeLocally("contextDealData", dcc.toJSON());
			DateTime jan1St1970 = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			int currentTime = (int)(DateTime.UtcNow - jan1St1970).TotalSeconds;
			LocalStorageUtility.storeLocally("contextDealDataReceivedTime", currentTime);
			LocalStorageUtility.storeLocally("contextDealNumber", LocalStorageUtility.getIntValue("contextDealNumber") + 1);
		} catch(System.IO.IOException e) {
			CommonUtility.warningLog = og + " : storeDealValues() : " + e.Message;
		}
	}

	/// <summary>
	/// Clears all seven contextual-deal keys, including the queued list and the counter.
	/// removeContextualDealButton clears only three of them.
	/// </summary>
	protected void clearDealValues() {
		LocalStorageUtility.clearData("contextDealPopupCloseTime");
		LocalStorageUtility.clearData("contextDealData");
		LocalStorageUtility.clearData("contextDealDataReceivedTime");
		LocalStorageUtility.clearData("contextDealProductId");
		LocalStorageUtility.clearData("contextDealList");
		LocalStorageUtility.clearData("contextDealWaitingToShow");
		LocalStorageUtility.clearData("contextDealNumber");
	}

	public virtual void showContextualDealWindow(bool isHide = false) {

	}

	/// <summary>
	/// Handles the new list at once through handleContextualDealList, without the rummy turn check
	/// done in checkContextualDealList. The old deal data is cleared first only when the server
	/// asks for a flush.
	/// </summary>
	public void onContextualDealList(CommonMessage.DealList dealList) {
		if(dealList.isPreviousDealFlush) {
			clearDealValues();
		}
		try {
			LocalStorageUtility.storeLocally("contextDealList", dealList.toJSON());
		} catch(Exception e) {
			showLog(e.StackTrace);
		}
		handleContextualDealList();
	}

	/// <summary>
	/// During the player's own turn in the rummy game scene, the deal is only marked as waiting. At
	/// any other time the list is handled at once.
	/// </summary>
	public void checkContextualDealList() {
		if(BaseController.Instance.currentSceneIndex == GameConstants.UR_GAME_SCENE && RummyPlayerProfiles.Instance.isMyTurn) {
			LocalStorageUtility.storeLocally("contextDealWaitingToShow", true);
		} else {
			handleContextualDealList();
		}
	}

	/// <summary>
	/// Clears the waiting flag, reads the stored list and shows at most one deal. Expired deals at
	/// the front are removed first. Each removed deal's duration is then subtracted from the
	/// elapsed time, so deals are treated as running back to back. For example, with deals of 600 s
	/// and 1200 s and 900 s elapsed, the first is dropped, the elapsed time becomes 300 and the
	/// second has 900 s left.
	/// </summary>
	private void handleContextualDealList() {
		LocalStorageUtility.clearData("contextDealWaitingToShow");
		string dealListString = LocalStorageUtility.getStringValue("contextDealList");
		if(dealListString == null || dealListString == string.Empty) {
			return;
		}
		CommonMessage.DealList dealContextConfigList = MessageHandler.getMessage<CommonMessage.DealList>(dealListString);
		if(dealContextConfigList != null && dealContextConfigList.DealContextList.Count != 0) {
			int dealListCount = dealContextConfigList.DealContextList.Count;
			long dataReceivedTime = LocalStorageUtility.getIntValue("contextDealDataReceivedTime");
			long timeElapsedFromDataReception = 0;
			// When no receipt time is stored, the elapsed time stays 0 and each deal keeps its
			// full duration.
			if(dataReceivedTime > 0) {
				DateTime jan1St1970 = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
				int currentTime = (int)(DateTime.UtcNow - jan1St1970).TotalSeconds;
				timeElapsedFromDataReception = currentTime - dataReceivedTime;
			}
			for(int i = 0; i < dealListCount; i++) {
				// Always reads index 0, because each expired or handled deal is removed from the
				// front.
				CommonMessage.DealContextConfig dcc = dealContextConfigList.DealContextList[0];
				long expiryTimeForDcc = (dcc.dealExpiryTime/1000) - timeElapsedFromDataReception;
				if(expiryTimeForDcc <= 0) {
					dealContextConfigList.DealContextList.RemoveAt(0);
					timeElapsedFromDataReception -= (dcc.dealExpiryTime/1000);
				} else {
					// Rewrites the expiry as the remaining time in milliseconds, so the handler
					// sees what is left rather than the original duration.
					dcc.dealExpiryTime = expiryTimeForDcc * 1000;
					handleContextualdeal(dcc);
					// The shortened list is saved back only when the handler marks the deal as
					// handled. Removals of expired deals are not saved otherwise.
					if(isContextualDealHandled) {
						isContextualDealHandled = false;
						dealContextConfigList.DealContextList.RemoveAt(0);
						LocalStorageUtility.storeLocally("contextDealList", dealContextConfigList.toJSON());
					}
					// When this removal runs, checkContextualDealList is called again and picks up
					// the next deal.
					Invoke("removeContextualDealButton", expiryTimeForDcc);
					break;//Handle only one deal
				}
			}
		}
	}

	public virtual void initContextualDeal() {

	}

	/// <summary>
	/// Empty here. handleContextualDealList reads isContextualDealHandled after calling this hook.
	/// </summary>
	public virtual void handleContextualdeal(CommonMessage.DealContextConfig dealContextConfig) {

	}
	//Contextual deal ends

	// Reconnection and Login
	public virtual void onAppResume(long pauseTime) {
		// Restarts login when the pause was longer than RESET_SESSION_TIME (1,800,000 ms). A pause
		// of 1,900,000 ms restarts; exactly 1,800,000 does not. Both cases track "UserReturns".
		relaunchApp(pauseTime);
		trackAppPause("UserReturns");
	}

	public virtual void relaunchApp(long pauseTime) {
		if(pauseTime > RESET_SESSION_TIME){
            //Game has been paused for too long. Restart complete login process
            LoginFlowUtil.Instance.startLoginWithNewSession();
        }
	}

	/// <summary>
	/// Stops sound 1 and tracks "UserLeaves".
	/// </summary>
	public virtual void onAppPause() {
		AudioPlayer.instance.stopSound(1);
		trackAppPause("UserLeaves");
	}

	/// <summary>
	/// Only caches the lobby list for later reads.
	/// </summary>
	public virtual void onLobbyList(CommonMessage.LobbyItemList lobbyList) {
		GameData.Instance.setSocketMessage(lobbyList);
	}

	// Handle all game templates
	public CommonMessage.TemplateDetailResponse getSelectedVariationTemplate(int templateId, CommonMessage.NLBootResponse nlBootResponse) {
		// Linear search of the boot response's templates. Because the loop does not stop on a
		// match, the last template with the ID wins. Returns null when there is no list or no
		// match, and nlBootResponse itself must not be null.
		CommonMessage.TemplateDetailResponse selectedTemplate = null;
		List<CommonMessage.TemplateDetailResponse> allTemplatesList = nlBootResponse.getAllTemplate;
		if(allTemplatesList != null) {
			int count = allTemplatesList.Count;
			for(int i = 0; i < count; i++) {
				CommonMessage.TemplateDetailResponse variationTemplate = allTemplatesList[i];
				if(variationTemplate != null) {
					int vtempID = variationTemplate.templateID;
					if(vtempID == templateId) {
						selectedTemplate = variationTemplate;
					}
				}
			}
		}
		return selectedTemplate;
	}

	/// <summary>
	/// Saves the current Unix time in seconds under the storage permission cool-off key before
	/// showing the request.
	/// </summary>
	public void showCustomPermissionWindow() {
		DateTime jan1St1970 = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		int currentTime = (int)(DateTime.UtcNow - jan1St1970).TotalSeconds;

		LocalStorageUtility.storeLocally("STORAGEPERMISSIONCOOLOFF", currentTime);

		InformationPopup permissionPopup = PrefabInstantiator.Instance.getLoadedPrefab<InformationPopup>(PopupLayer.Instance.layer3, false);
		permissionPopup.setHeaderText = "Storage permissions needed!";
		string subtext = "We need to store these images to avoid downloading them again.\n\nDenying these will result in higher data usage.\nPlease allow storage permissions.";
		string okBtn = "Okay";

		// Passed to initNormalPopup as its callback. It hides the popup and asks Android for the
		// storage permission.
		CommonData.GenericCallback cancelCallback = () => {
			permissionPopup.gameObject.SetActive(false);
			NativeCall.Instance.askSingleAndroidPermission("storage");
		};

		permissionPopup.initNormalPopup(subtext, cancelCallback, okBtn);

		permissionPopup.showPopup(0);
	}

	/// <summary>
	/// Requests predefined chat messages only when none are cached.
	/// </summary>
	protected void getPredefinedChatData() {
		CommonMessage.PredefinedMsgResponse pmsg = GameData.Instance.getSocketMessage<CommonMessage.PredefinedMsgResponse>();
		if(pmsg == null) {
			sendPredefinedMsgRequest();
		}
	}

	/// <summary>
	/// Sets the cached entry for this type to null, so the next getPredefinedChatData call sends a
	/// new request.
	/// </summary>
	public void clearPredefinedChatData() {
		CommonMessage.PredefinedMsgResponse pmsg = GameData.Instance.getSocketMessage<CommonMessage.PredefinedMsgResponse>();
		if(pmsg != null) {
			GameData.Instance.setSocketMessage(pmsg.GetType(), null);
		}
	}

	protected void sendPredefinedMsgRequest() {
		long playerId = UserData.Instance.playerID;
		
		// Always asks from messageId 0 and includes the app version, game ID and login channel.
		CommonMessage.PredefinedMsgRequest pmr = new CommonMessage.PredefinedMsgRequest {
			messageId = 0,
			appVersion = Application.version,
			gameId = GameData.Instance.gameId,
			loginChannel = UserData.Instance.loginChannel
		};

		MessageHandler.Instance.sendMessage (pmr);
	}

	/// <summary>
	/// Tracks an "AppSwitch" event with the game ID as st3. The value is the account chip stack if
	/// cached, otherwise the main lobby tokens, and it is left unset when neither is cached.
	/// </summary>
	private void trackAppPause(string pauseStats) {
		CommonMessage.UCMainLobbyResponse mlr = GameData.Instance.getSocketMessage<CommonMessage.UCMainLobbyResponse>(); 
		CommonMessage.AccountDetailResponse acr = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();

		TrackingData track = TrackingData.Instance;
		track.setSt1("AppSwitch");
		track.setSt2("");
		track.setSt3(""+GamePlayUtils.Instance.getTrackGameID());
		if(acr != null) {
			track.setValue(""+acr.chipsStck);
		} else if(mlr != null) {
			track.setValue(""+mlr.tokens);
		}
		track.setName(pauseStats);
		TrackingUtility.getInstance().trackAction(track);
	}

	public void VersionUpdate(CommonMessage.VersionUpdateResponse updateRes) {
		// Turns off the busy cursor and shows the mandatory update popup in layer2, only when the
		// prefab loads.
		MandatoryUpdate updateData = PrefabInstantiator.Instance.getLoadedPrefab<MandatoryUpdate> (PopupLayer.Instance.layer2, false);
		if (updateData != null) {
			PopupLayer.Instance.enableBusyCursor = false;
			updateData.setMandatoryData(updateRes);
			updateData.showPopup(0f);
		}
	}

	/// <summary>
	/// Turns off the busy cursor and shows the maintenance popup with the downtime data in layer2.
	/// </summary>
	public void Downtime(CommonMessage.DownTimePage updateRes) {
		PopupLayer.Instance.enableBusyCursor = false;
		MaintanancePopup downLog = PrefabInstantiator.Instance.getLoadedPrefab<MaintanancePopup>(PopupLayer.Instance.layer2, false);
		downLog.setMaintananceData(updateRes);
		downLog.showPopup(0f);
	}

	public string connectingMsgToDisplay
	{
		get
		{
			return this._connectingMsgToDisplay;
		}
		set
		{
			this._connectingMsgToDisplay = value;
		}
	}

	//Go to new game button press handler
	public void playNowButtonClicked(string btnName) {
		// Removes the cached boot and template responses before switching games, so the next lobby
		// does not read the old game's data.
		short gameID = 0;
		short gameSceneID = 0;
		GameData.Instance.removeSocketMessage<CommonMessage.NLBootResponse>();
		GameData.Instance.removeSocketMessage<CommonMessage.GetAllTemplateResponse>();
		switch(btnName) {
			case "TEEN PATTI":
				gameID = GameConstants.UTP_GAME_ID;
				gameSceneID = GameConstants.UTP_LOBBY_SCENE;
				// The scene switch happens only when the assets report k_eLoaded; any other load
				// status does nothing.
				GameLoader.Instance.loadGameAssetsAsync(gameID, (GameLoaderConstants.GameAssetCategory scriptsAndPrefabs, GameLoaderConstants.LoadStatus loadStatus) => {
					if(loadStatus == GameLoaderConstants.LoadStatus.k_eLoaded){
						PopupLayer.Instance.enableBusyCursor = true;
						StartCoroutine(ShowBtnShrinkAnim(gameSceneID, gameID));
					}
				});
				break;
			case "RUMMY":
				gameID = GameConstants.UR_GAME_ID;
				gameSceneID = GameConstants.UR_LOBBY_SCENE;
				GameLoader.Instance.loadGameAssetsAsync(gameID, (GameLoaderConstants.GameAssetCategory scriptsAndPrefabs, GameLoaderConstants.LoadStatus loadStatus) => {
					if(loadStatus == GameLoaderConstants.LoadStatus.k_eLoaded){
						PopupLayer.Instance.enableBusyCursor = true;
						StartCoroutine(ShowBtnShrinkAnim(gameSceneID, gameID));
					}
				});
				break;
			case "POKER":
				gameID = GameConstants.POKER_GAME_ID;
				gameSceneID = GameConstants.POKER_LOBBY_SCENE;
				GameLoader.Instance.loadGameAssetsAsync(gameID, (GameLoaderConstants.GameAssetCategory scriptsAndPrefabs, GameLoaderConstants.LoadStatus loadStatus) => {
					if(loadStatus == GameLoaderConstants.LoadStatus.k_eLoaded){
						PopupLayer.Instance.enableBusyCursor = true;
						StartCoroutine(ShowBtnShrinkAnim(gameSceneID, gameID));
					}
				});
				break;
			// Any other button name leaves both IDs at 0. The check therefore passes, scene index
			// 0 is loaded and account details are sent for game ID 0.
			default :
				if(gameSceneID <= 12) {
					PopupLayer.Instance.enableBusyCursor = true;
					BaseController.SwitchScene(gameSceneID, null);
					GamePlayUtils.Instance.sendAccountDetails(gameID);
				}
				break;
		}
	}

	/// <summary>
	/// Waits 0.4 seconds of scaled time, then switches to the lobby and requests account details
	/// for the new game.
	/// </summary>
	private IEnumerator ShowBtnShrinkAnim(short gameSceneID, short gameID) {
		yield return new WaitForSeconds(0.4f);
		BaseController.SwitchScene(gameSceneID, null);
		GamePlayUtils.Instance.sendAccountDetails(gameID);
	}

	/// <summary>
	/// Builds the switch request type that belongs to the current game, putting tempID into
	/// bonusId. An unknown current game ID sends nothing.
	/// </summary>
	public void sendSwitchHandlerReq(int tempID, int targetGID, int targetTempID) {
		switch(GameData.Instance.gameId) {
			case GameConstants.UTP_GAME_ID:
				TeenpattiMessage.SwitchGameHandlerRequest switchGameHandlerRequest = new TeenpattiMessage.SwitchGameHandlerRequest();
				switchGameHandlerRequest.bonusId = tempID;
				switchGameHandlerRequest.newGid = targetGID;
				switchGameHandlerRequest.newTemplateId = targetTempID;
				
				MessageHandler.Instance.sendMessage(switchGameHandlerRequest);
				break;

			case GameConstants.UR_GAME_ID:
				RummyMessage.SwitchGameHandlerRequest srr = new RummyMessage.SwitchGameHandlerRequest();
                srr.bonusId = tempID;
                srr.newGid = targetGID;
                srr.newTemplateId = targetTempID;
                
                MessageHandler.Instance.sendMessage(srr);
				break;

			case GameConstants.POKER_GAME_ID:
				PokerMessage.SwitchGameHandlerRequest switchGameHandlerRequest2 = new PokerMessage.SwitchGameHandlerRequest();
				switchGameHandlerRequest2.bonusId = tempID;
				switchGameHandlerRequest2.newGid = targetGID;
				switchGameHandlerRequest2.newTemplateId = targetTempID;
				
				MessageHandler.Instance.sendMessage(switchGameHandlerRequest2);
				break;

			default :
				break;
		}
	}

	/// <summary>
	/// For each of the three reminders, a positive time schedules it and a value of zero or less
	/// cancels it and resets its flag, so a later positive value can schedule it again. The start
	/// and collect reminders are scheduled only once while their flag is set. The one-hour-left
	/// reminder is rescheduled on every call but tracked only once.
	/// </summary>
	public void setMegaBonusNotifications(CommonMessage.MegaBonusNotifDetails megaBonusNotifDetails) {//For Mega Bonus
		//schedule notifications
		if(megaBonusNotifDetails.bonusStarttime > 0) {
			if(!LocalStorageUtility.getBooleanValue("isMegaBonusStartNotifScheduled")) {
				LocalStorageUtility.storeLocally("isMegaBonusStartNotifScheduled", true);
				MegaBonusNotification.Instance.ScheduleMegaBonusStartNotif(megaBonusNotifDetails.bonusStarttime);
				trackMegaBonusNotifSchedule("C_ReminderNoPlayMB", megaBonusNotifDetails.bonusStarttime);//For Mega Bonus
			}
		} else {
			MegaBonusNotification.Instance.CancelMegaBonusStartNotif();
			LocalStorageUtility.storeLocally("isMegaBonusStartNotifScheduled", false);
		}
		if(megaBonusNotifDetails.playNowtime > 0) {
			MegaBonusNotification.Instance.ScheduleMegaBonus1HourLeftNotif(megaBonusNotifDetails.playNowtime);
			if(!LocalStorageUtility.getBooleanValue("isMegaBonus1HrLeftNotifScheduled")) {
				LocalStorageUtility.storeLocally("isMegaBonus1HrLeftNotifScheduled", true);
				trackMegaBonusNotifSchedule("C_ReminderOneHourLeftMB", megaBonusNotifDetails.playNowtime);//For Mega Bonus
			}
		} else {
			MegaBonusNotification.Instance.CancelMegaBonus1HourLeftNotif();
			LocalStorageUtility.storeLocally("isMegaBonus1HrLeftNotifScheduled", false);
		}
		if(megaBonusNotifDetails.claimTimer > 0) {
			if(!LocalStorageUtility.getBooleanValue("isMegaBonusCollectNotifScheduled")) {
				LocalStorageUtility.storeLocally("isMegaBonusCollectNotifScheduled", true);
				MegaBonusNotification.Instance.ScheduleMegaBonusCollectNotif(megaBonusNotifDetails.claimTimer);
				trackMegaBonusNotifSchedule("C_ReminderCollectMB", megaBonusNotifDetails.claimTimer);//For Mega Bonus
			}
		} else {
			MegaBonusNotification.Instance.CancelMegaBonusCollectNotif();
			LocalStorageUtility.storeLocally("isMegaBonusCollectNotifScheduled", false);
		}
	}

	/// <summary>
	/// st3 holds the local time when the notification fires, formatted by the current culture, with
	/// spaces replaced by underscores.
	/// </summary>
	private void trackMegaBonusNotifSchedule(string st2, long timeInMilis) {//For Mega Bonus
		TrackingData trackingData = TrackingData.Instance;
		trackingData.setSt1("ClientNotifications");
		trackingData.setSt2(st2);
		trackingData.setSt3("" + DateTime.Now.AddMilliseconds(timeInMilis).ToString().Replace(" ", "_"));
		trackingData.setName("NotificationScheduled");
		TrackingUtility.getInstance().trackAction(trackingData);
	}

	/// <summary>
	/// Empty hooks for the mega bonus and mobile verification messages; subclasses override them.
	/// </summary>
	public virtual void megaBonusClaimResponseHandler(CommonMessage.MegaBonusClaimResponse megaBonusClaimResponse) {//For Mega Bonus

	}

	public virtual void megaBonusDetailsHandler(CommonMessage.MegaBonusDetails megaBonusDetails) {//For Mega Bonus

	}

	public virtual void MobileVerificationPopupHandler(CommonMessage.MobileVerificationPopup mobileVerificationPopup) {

	}
}
