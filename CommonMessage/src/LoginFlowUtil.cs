/*
 * Drives the client's login handshake over the game socket and routes the player to a game table,
 * a game lobby or the main lobby once the server has answered. The flow runs as a chain of server
 * round trips: startLogin reconnects the socket, onSocketConnect sends the user-id request, the
 * user-id response starts the heartbeat and sends a handshake, each heartbeat response asks for
 * the main lobby data, and that lobby response picks the scene. Along the way receivedMessage
 * stores most incoming messages in GameData so later steps can read them back. The
 * runningLoginFlow flag stops a second login from starting while one is in progress.
 */
using System;
using System.Collections.Generic;
using CommonLibrary;
using CommonMessage;
using UnityEngine;
using static GameLoaderConstants;

public sealed class LoginFlowUtil
{
	/// <summary>
	/// Built once when the type is first used and returned by Instance.
	/// </summary>
	private static readonly LoginFlowUtil instance = new LoginFlowUtil ();
	/// <summary>
	/// Set when the socket connects and cleared on disconnect, on an errorCode 1 error, after lobby
	/// routing or by clearData; while set, startLogin does nothing.
	/// </summary>
	private bool runningLoginFlow;
	private readonly string CLASSNAME = null;

	/// <summary>
	/// An explicit static constructor, even an empty one, keeps C# from marking the type
	/// beforefieldinit, so the static instance is built on the first access to the type.
	/// </summary>
	static LoginFlowUtil ()
	{
	}

	private LoginFlowUtil ()
	{
		CLASSNAME = GetType ().Name;
	}

	public static LoginFlowUtil Instance {
		get {
			return instance;
		}
	}

    /// <summary>
    /// The new session id has to be generated before startLogin, because sendUserIDRequest and
    /// sendHandShake read GameData.sessionId later in the same flow.
    /// </summary>
    public void startLoginWithNewSession()
    {
        GameData.Instance.firstTimeLogin = true;
        generateNewSessionID();
        startLogin();
    }

    /// <summary>
    /// Reads the id back from NativeCall after generating it, and then stores it in GameData and
    /// the tracking layer so both use the same value.
    /// </summary>
    public void generateNewSessionID()
    {
        NativeCall.Instance.generateSessionID();
        GameData.Instance.sessionId = NativeCall.Instance.getSessionID();
        TrackingUtility.setSessionID(GameData.Instance.sessionId);
        GameData.Instance.firstTimeLogin = true;
        Debug.Log("generate New SessionID ==== " + GameData.Instance.sessionId);
    }
	
	public void startLogin()
    {
		showLog ("startLogin : this.runningLoginFlow = " + runningLoginFlow);
		
		// A login that is already past socket connect is left to finish rather than restarted.
		if (runningLoginFlow) {
			return;
		}

		LoginHandler.Instance.closeFailurePopup ();
		
		ParentController.Instance.connectingMsgToDisplay = GamePlayConstants.CONNECTING_TO_SERVER_MESSAGE;
		GameData.Instance.isComingFromGS = false;
		// Stored messages are cleared before reconnecting, so the table and lobby checks in
		// processUCMainLobbyResponse see only messages from this connection.
		GameData.Instance.clearAllSocketMessages ();
							
		MessageHandler.Instance.loginFlow = true;
		// Nothing is sent here; the flow continues in onSocketConnect once the new socket is up.
		MessageHandler.Instance.disconnectAndReconnectSocket ();
		
		ParentController.Instance.clearPredefinedChatData ();
	}
	
	public void onSocketConnect ()
    {
		ParentController.Instance.connectingMsgToDisplay = GamePlayConstants.VALIDATING_YOUR_LOGIN;
		NativeCall.Instance.setConnectionType ();
		PopupLayer.Instance.enableBusyCursor = true;
		// The flag is raised here rather than in startLogin, so a startLogin call made before the
		// socket connects is not blocked.
		runningLoginFlow = true;
		MessageHandler.Instance.loginFlow = true;
		GamePlayUtils.Instance.removeAllPopups ();
        sendUserIDRequest();
    }
    public void onSocketDisconnect()
    {
        runningLoginFlow=false;
    }
	public	void receivedMessage (Frame frame)
    {
		showLog ("receivedMessage() : " + SocketUtil.byteArrayToString (frame.payload));
		// A classID with no case here is ignored without any action.
		switch (frame.classID) {
		case MessageConstants.USERIDRESPONSE:
			handleUserIDResponse (frame);
			break;

		case MessageConstants.PREDEFINEDMSGRESPONSE:
			PredefinedMsgResponse predefinedMsgResponse = MessageHandler.getMessage<PredefinedMsgResponse>(frame);
            GameData.Instance.setSocketMessage(predefinedMsgResponse);
			break;

		case MessageConstants.RUMMYHSCONDLIST:
            GameData.Instance.setSocketMessage(MessageHandler.getMessage<RummyHSCondList>(frame));
			break;

		case MessageConstants.MOBILEVERIFICATIONPOPUP:
            MobileVerificationPopup reqPage = MessageHandler.getMessage<MobileVerificationPopup>(frame);
            GameData.Instance.setSocketMessage(reqPage);
            // The message is stored before the popup is shown, so code run by the popup can read
            // it back from GameData.
            ParentController.Instance.showNumberChangePopUp(reqPage);
			break;

		case MessageConstants.MOBILEVERIFICATIONOTPCONFIG:
            MobileVerificationOTPConfig confirmationPage = MessageHandler.getMessage<MobileVerificationOTPConfig>(frame);
            GameData.Instance.setSocketMessage(confirmationPage);
            ParentController.Instance.showOtpPopup(confirmationPage);
			break;

		case MessageConstants.MOBILEVERIFICATIONRESPONSE:
            MobileVerificationResponse resp = MessageHandler.getMessage<MobileVerificationResponse>(frame);
            GameData.Instance.setSocketMessage(resp);
            ParentController.Instance.showMobileVerificationBonusPopup(resp);
			break;

			case MessageConstants.MEGABONUSDETAILS:
                MegaBonusDetails megaMsg = MessageHandler.getMessage<MegaBonusDetails>(frame);
                GameData.Instance.megaBonusOriginalTimeLeft = megaMsg.timeLeft;
                // Ticks are 100 ns units, so Ticks / 10000 is the current time in milliseconds;
                // this turns the remaining time into an absolute deadline. For example, with 60000
                // left, the deadline is the current millisecond count plus 60000. The raw value is
                // kept in megaBonusOriginalTimeLeft.
                megaMsg.timeLeft = megaMsg.timeLeft + DateTime.Now.Ticks / 10000;
                GameData.Instance.setSocketMessage(megaMsg);
                ParentController.Instance.megaBonusDetailsHandler(megaMsg);
                // A new bonus resets all the notification flags, and an existing one only resets
                // the new-info flag.
                if(megaMsg.isNew)
                {
                    LocalStorageUtility.storeLocally("isMegaFirstGamePlayed", false);
                    LocalStorageUtility.storeLocally("isMegaBonusStartNotifScheduled", false);
                    LocalStorageUtility.storeLocally("isMegaBonus1HrLeftNotifScheduled", false);
                    LocalStorageUtility.storeLocally("isMegaBonusCollectNotifScheduled", false);
                }
                else
                {
                    LocalStorageUtility.storeLocally("isMegaBonusNewInfoShown", false);
                }

                // Runs once per bonus: the flag is reset above when isNew is set, and it is set
                // here before tracking, so later messages with a count of 1 skip this block.
                if (megaMsg.currentGCount == 1 && !LocalStorageUtility.getBooleanValue("isMegaFirstGamePlayed"))
                {
                    LocalStorageUtility.storeLocally("isMegaFirstGamePlayed", true);
                    TrackingData trackData = TrackingData.Instance;
                    trackData.setSt1("ClientNotifications");
                    trackData.setSt2("C_ReminderNoPlayMB");
                    trackData.setSt3("" + DateTime.Now.ToString().Replace(" ", "_"));
                    trackData.setName("NotificationCancelled");
                    TrackingUtility.getInstance().trackAction(trackData);
                    MegaBonusNotification.Instance.CancelMegaBonusStartNotif();
                }
                // Notifications need both messages. Whichever of MegaBonusDetails and
                // MegaBonusNotifDetails arrives second sees the other in GameData and triggers
                // setMegaBonusNotifications.
                MegaBonusNotifDetails megaNotifMsg = GameData.Instance.getSocketMessage<MegaBonusNotifDetails>();
                if (megaNotifMsg != null)
                {
                    ParentController.Instance.setMegaBonusNotifications(megaNotifMsg);
                }
                break;

            case MessageConstants.MEGABONUSNOTIFDETAILS:
                MegaBonusNotifDetails megaNotifMessage = MessageHandler.getMessage<MegaBonusNotifDetails>(frame);
                GameData.Instance.setSocketMessage(megaNotifMessage);
                if(GameData.Instance.getSocketMessage<MegaBonusDetails>() != null)
                {
                    ParentController.Instance.setMegaBonusNotifications(megaNotifMessage);
                }
                break;
            
		case MessageConstants.UCMAINLOBBYRESPONSE:
            UCMainLobbyResponse ucmainlobbyresponse = MessageHandler.getMessage<UCMainLobbyResponse>(frame);
			// Uses the same relative-to-absolute millisecond conversion as timeLeft above.
			ucmainlobbyresponse.lastbonustime = ucmainlobbyresponse.lastbonustime + DateTime.Now.Ticks / 10000;
            GameData.Instance.isDropDownEnabled = ucmainlobbyresponse.storedropdown;
            GameData.Instance.isNewStoreSkin = ucmainlobbyresponse.storeSkin;
            // These flags are set before processUCMainLobbyResponse runs, because
            // cancleAllMegaBonusNotif reads isMegaBonusEnabled at its end.
            GameData.Instance.isMegaBonusEnabled = ucmainlobbyresponse.megaBonusEnabled;

			processUCMainLobbyResponse (ucmainlobbyresponse);
			break;

		case MessageConstants.ERRORDET:
            ErrorDet errorDet = MessageHandler.getMessage<ErrorDet>(frame);
			// Only errorCode 1 is acted on. It logs the user out with the error and the stored
			// Facebook id and name, and it clears both login flags so a later startLogin can run.
			if(errorDet.errorCode == 1)
			{
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add(MessageConstants.ERRORDET + "", errorDet);
                data.Add(GamePlayConstants.NFBID + "", UserData.Instance.appScopedFbUserID);
                data.Add(GamePlayConstants.NFBNAME + "", UserData.Instance.firstName);
				LoginHandler.Instance.logoutUser(data, true);
				MessageHandler.Instance.loginFlow = false;
				runningLoginFlow = false;
			}
			break;

        case MessageConstants.LIMITFBDETAILS:
            LimitFBDetails limitFbDetails = MessageHandler.getMessage<LimitFBDetails>(frame);
            GameData.Instance.setSocketMessage(limitFbDetails);
            break;

		case MessageConstants.HEARTBEATRESPONSE:
			// Every heartbeat response sends another main lobby request; the first of these moves
			// the login on to lobby routing.
			sendUCMainLobbyRequest();
			break;

		case MessageConstants.VERSIONUPDATERESPONSE:
            VersionUpdateResponse versionUpdateResponse = MessageHandler.getMessage<VersionUpdateResponse>(frame);
            ParentController.Instance.VersionUpdate(versionUpdateResponse);
			break;

		case MessageConstants.DOWNTIMEPAGE:
            DownTimePage downTimePage= MessageHandler.getMessage<DownTimePage>(frame);
			ParentController.Instance.Downtime(downTimePage);
			break;

            case MessageConstants.CURRENTTABLEINFO:
                CurrentTableInfo currentTableInfo = MessageHandler.getMessage<CurrentTableInfo>(frame);
                GameData.Instance.setSocketMessage(currentTableInfo);
                break;

			case MessageConstants.CLAIMNOLIMITBONUSRESPONSE:
                ClaimNoLimitBonusResponse no_limit_bonus_response = MessageHandler.getMessage<ClaimNoLimitBonusResponse>(frame);
                GameData.Instance.setSocketMessage(no_limit_bonus_response);
				break;

            case MessageConstants.CHANGELOBBYMESSAGE:
                ChangeLobbyMessage changelobbyMsg = MessageHandler.getMessage<ChangeLobbyMessage>(frame);
                GameData.Instance.setSocketMessage(changelobbyMsg);
                break;
            case MessageConstants.RETURNINGBONUSRESPONSE:
                ReturningBonusResponse retu_bonus_response = MessageHandler.getMessage<ReturningBonusResponse>(frame);
                showLog("Dev RETURNINGBONUSRESPONSE : Login Flow Utils @@@@@@@@@@@ ~~~~~~~~~~ " + retu_bonus_response);
                GameData.Instance.returningBonusResponse = retu_bonus_response;
                // The shown flag is reset so the popup for this returning bonus can appear again.
                LocalStorageUtility.storeLocally("returningBonusPopupShown", false);
                break;
		}
	}

	/// <summary>
	/// By the time this response arrives, CurrentTableInfo and ChangeLobbyMessage are expected to
	/// be stored already. Routing gives priority to an active table over a lobby redirect, and uses
	/// the main lobby when neither applies.
	/// </summary>
	private void processUCMainLobbyResponse ( UCMainLobbyResponse ucmainlobbyresponse)
	{
		// Routing below runs only after the lobby response is stored and loginFlow is cleared.
		GameData.Instance.setSocketMessage (ucmainlobbyresponse);
        MessageHandler.Instance.loginFlow = false;
		
        CurrentTableInfo currentTableInfo = GameData.Instance.getSocketMessage<CurrentTableInfo>();
        ChangeLobbyMessage changeLobbyMsg = GameData.Instance.getSocketMessage<ChangeLobbyMessage>();
        long tableId = 0;
        if (currentTableInfo != null){
            tableId = currentTableInfo.tableId;
        }

		// For example, when no CurrentTableInfo was received, tableId stays 0 and the redirect
		// checks below decide the scene.
		if (tableId > 0) {
			// The SEND_SETUP entry is captured by the load callbacks and passed to the game scene.
			Dictionary<string, object> data = new Dictionary<string, object> ();
			data.Add ( GamePlayConstants.SEND_SETUP, true );
			GamePlayUtils.Instance.sendAccountDetails(currentTableInfo.gid);

			// For Teen Patti, rummy and poker, the scene switches only after the asset load
			// reports k_eLoaded. Any other status leaves the current scene in place. A gid not
			// listed here causes no scene switch at all.
			switch (currentTableInfo.gid) {
			case GameConstants.UTP_GAME_ID:
				GameLoader.Instance.loadGameAssetsAsync(GameConstants.UTP_GAME_ID, (GameAssetCategory _, LoadStatus y) =>
					{
						if (y == LoadStatus.k_eLoaded)
						{
							BaseController.SwitchScene(GameConstants.UTP_GAME_SCENE, data);
						}
					});
				break;
			case GameConstants.UR_GAME_ID:
				GameLoader.Instance.loadGameAssetsAsync(GameConstants.UR_GAME_ID, (GameAssetCategory _, LoadStatus y) =>
					{
						if (y == LoadStatus.k_eLoaded)
						{
							BaseController.SwitchScene(GameConstants.UR_GAME_SCENE, data);
						}
					});
				break;
			case GameConstants.POKER_GAME_ID:
				GameLoader.Instance.loadGameAssetsAsync(GameConstants.POKER_GAME_ID, (GameAssetCategory _, LoadStatus y) =>
					{
						if (y == LoadStatus.k_eLoaded)
						{
							BaseController.SwitchScene(GameConstants.POKER_GAME_SCENE, data);
						}
					});
				break;
			}
		} else if (changeLobbyMsg != null && changeLobbyMsg.gid == GameConstants.POKER_GAME_ID) { // redirected from server to Poker lobby
            short gameID = GameConstants.POKER_GAME_ID;
            short gameSceneID = GameConstants.POKER_LOBBY_SCENE;
            GameLoader.Instance.loadGameAssetsAsync(gameID, (GameAssetCategory x, LoadStatus y) =>
            {
                if (y == LoadStatus.k_eLoaded)
                {
                    PopupLayer.Instance.enableBusyCursor = true;
                    BaseController.SwitchScene(gameSceneID, null);
                    GamePlayUtils.Instance.sendAccountDetails(gameID);
                }
            });
        } else if (changeLobbyMsg != null && changeLobbyMsg.gid == 21) {
			short gameID = GameConstants.UR_GAME_ID;
			short gameSceneID = 4;
			GameLoader.Instance.loadGameAssetsAsync (gameID, (GameAssetCategory x, LoadStatus y) =>
            {
	       	    if ( y == LoadStatus.k_eLoaded ) 
		        {
					PopupLayer.Instance.enableBusyCursor = true;
				    BaseController.SwitchScene(gameSceneID, null);
					GamePlayUtils.Instance.sendAccountDetails(gameID);
                }
            });
        } else if (changeLobbyMsg != null && changeLobbyMsg.gid == 22) {
            short gameID = GameConstants.POKER_GAME_ID;
            short gameSceneID = GameConstants.POKER_LOBBY_SCENE;
            GameLoader.Instance.loadGameAssetsAsync(gameID, (GameAssetCategory x, LoadStatus y) =>
            {
                if (y == LoadStatus.k_eLoaded)
                {
                    PopupLayer.Instance.enableBusyCursor = true;
                    BaseController.SwitchScene(gameSceneID, null);
                    GamePlayUtils.Instance.sendAccountDetails(gameID);
                }
            });
		} else {
			// The main lobby is switched to at once, with no asset load.
			BaseController.SwitchScene(GameConstants.MAIN_LOBBY_SCENE, null);
		}

		 // Cleared as soon as routing starts, not when an asset load completes, so the load
		 // callbacks above may still be pending at this point.
		 runningLoginFlow = false;

		initPurchase ();

		cancleAllMegaBonusNotif ();
	}

	private void cancleAllMegaBonusNotif()
	{
		// Local mega bonus notifications are cancelled only when the lobby response marked the
		// feature as disabled.
		if (!GameData.Instance.isMegaBonusEnabled) {
			MegaBonusNotification.Instance.CancelAllLocalNotifs();
		}
	}

	private void initPurchase ()
    {
		// The pending product id is stored per player, keyed by PRODUCT_ID followed by playerID.
		string idName = GamePlayConstants.PRODUCT_ID + UserData.Instance.playerID;
		string offerid = LocalStorageUtility.getStringValue (idName);
		showLog ("initPurchase : productIDName = " + idName + " : productId = " + offerid);

		// An empty value starts the general purchasing setup; otherwise the stored value must
		// parse as an int and only that product is initialized.
		if (offerid == string.Empty) {
			PaymentUtils.Instance.InitPurchasing ();
		} else {
			int prodId = int.Parse (offerid);
			showLog ("initPurchase : prodId = " + prodId);
			PaymentUtils.Instance.initializeStorePurchasingSingle( prodId );
		}
	}

	public void clearData ()
	{
		runningLoginFlow = false;
	}

	// Message send methods
	private void sendUserIDRequest ()
    {
		PopupLayer.Instance.enableBusyCursor = true;
		UserData userData = UserData.Instance;
		DeviceData deviceData = DeviceData.Instance;
		String sessionData = GameData.Instance.sessionId;
		String deviceID = string.Empty;
		String deviceID1 = string.Empty;
		int deviceIDType = -1;
		int deviceIDType1 = -1;

		// Only the primary device id read is guarded. int.TryParse sets the out value to 0 when
		// parsing fails, so a non-numeric type ends up as 0, not -1.
		try {
			deviceID = deviceData.deviceID;
			int.TryParse (deviceData.deviceIDType, out deviceIDType);
		} catch (Exception e) {
			CommonUtility.warningLog = CLASSNAME + " : sendUserIDRequest() : " + e.Message + "\n" + e.StackTrace;
		}
		deviceID1 = deviceData.deviceID1;
		int.TryParse (deviceData.deviceIDType1, out deviceIDType1);

		showLog ("===============>DeviceID=======>" + deviceID);
		showLog ("===============>DeviceIDType=======>" + deviceIDType);
		Debug.Log ("User ID Request SessionID ==== " + GameData.Instance.sessionId);
		List<long> users = userData.requestedUsers;
		string versionNumber = Application.version;
		// Fallback order: device id, then advertising id, then the session id, each with its own
		// id type. Only an id chosen here is resized to the 36-character template.
		if (string.IsNullOrEmpty (deviceID)) {
			deviceID = deviceData.adID;
			deviceIDType = (int)DeviceData.DeviceIDType.kEADID;

			if (string.IsNullOrEmpty (deviceID)) {
				deviceID = GameData.Instance.sessionId;
				deviceIDType = (int)DeviceData.DeviceIDType.kGDeviceIDSession;

			}

			string sessionID = "000000000000000000000000000000000000";
			// Longer ids keep their first 36 characters; shorter ones are left-padded from the
			// template. For example, a 20-character id gets 16 template characters in front of it,
			// giving 36.
			if (deviceID.Length >= sessionID.Length) {
				deviceID = deviceID.Substring (0, sessionID.Length);
			}
			else {
				deviceID = sessionID.Substring(0, sessionID.Length - deviceID.Length) + deviceID;
			}
		}

		GetUserIDRequest userIDRequest = new GetUserIDRequest ();
		userIDRequest.playerID = userData.playerID;
		userIDRequest.email = userData.email;
		userIDRequest.name = userData.firstName;
		userIDRequest.fbUid = userData.appScopedFbUserID;
		userIDRequest.deviceId = deviceID;
		userIDRequest.idType = deviceIDType;
		userIDRequest.deviceId1 = deviceID1;
		userIDRequest.idType1 = deviceIDType1;
		userIDRequest.loginChannel = userData.loginChannel;
		userIDRequest.sessionId = sessionData;
		userIDRequest.versionNo = versionNumber;

		// Two specific bundle identifiers select STORE_24X7 with acqGame 2; any other identifier
		// gets STORE_GPLUS with acqGame 0.
		if (Application.identifier.Equals ("com.evsanor.ultimaterummy.playstore")
		    || Application.identifier.Equals ("com.evsanor.ultimaterummy.ios")) {
			userIDRequest.appType = (int)AppStoreType.AppStoreTypeConstants.STORE_24X7;
      userIDRequest.acqGame = 2;
		} else {
			userIDRequest.appType = (int)AppStoreType.AppStoreTypeConstants.STORE_GPLUS;
      userIDRequest.acqGame = 0;
		}
        userIDRequest.skinId = 1;
		userIDRequest.fbBusinessToken = userData.fbBusinessToken;

		String GCMId = NativeCall.Instance.getGCMID ();

		// regKey is left unset when there is no GCM id or it is empty.
		if (GCMId != null && GCMId.Length > 0) {
			userIDRequest.regKey = NativeCall.Instance.getGCMID ();
		}
		MessageHandler.Instance.sendMessage (userIDRequest);
	}
   
    private void handleUserIDResponse(Frame frame)
    {
        UserIDResponse userIDResponse = MessageHandler.getMessage<UserIDResponse>(frame);
        GameData.Instance.setSocketMessage(userIDResponse);

        UserData userData = UserData.Instance;
        // The server's player id and name replace the local values before anything later in the
        // flow reads them.
        userData.playerID = userIDResponse.playerID;
        userData.firstName = userIDResponse.name;

        if (Application.platform == RuntimePlatform.Android) {
			AppsFlyer_init.instance.init(Application.identifier, "YOUR_APPSFLYER_DEV_KEY", "INR", "" + DeviceData.Instance.androidID);
            NativeCall.Instance.nanigans_init();
        }
		else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			AppsFlyer_init.instance.init ("YOUR_IOS_APP_ID", "YOUR_APPSFLYER_DEV_KEY", "INR", "" + DeviceData.Instance.deviceID );
		}
        

        // Starting the heartbeat moves the flow on, since each HEARTBEATRESPONSE triggers
        // sendUCMainLobbyRequest.
        MessageHandler.Instance.startHeartBeat(); // Start HeartBeat Timer
        GameData.Instance.bonusInfo = userIDResponse.bonusInfo;

        if (userIDResponse.isInstallDay)
        {
            // loginCount and login tracking are updated only on the install day.
            userData.loginCount = userIDResponse.loginCnt;
            AppsFlyer_init.instance.trackLogin(userIDResponse.loginCnt);
        }
        GameData.Instance.isNewUser = userIDResponse.firstUser;
        sendHandShake();
        // 0 is written first, so a failed cast below leaves 0 rather than an earlier value.
        LocalStorageUtility.storeLocally("LOGIN_FBBONUS", 0);
        try
        {
            LocalStorageUtility.storeLocally("LOGIN_FBBONUS", (int)userIDResponse.fbBonusChips);
        }
        catch(Exception)
        { }
		MessageHandler.Instance.TrackSocketConnectCount(true, true);
    }
	
	private void sendHandShake ()
    {
		PopupLayer.Instance.enableBusyCursor = true;
		UserData userData = UserData.Instance;

		// The handshake uses fixed values for the service, recon, game id and appType; only fbUid,
		// sessionId and deviceId come from current data.
		HandShake handShake = new HandShake () { 
			serviceID = (int)ClassID.LOGIN_SERVICE,
			fbUid = userData.appScopedFbUserID,
			recon = false,
            gameId = GameConstants.UR_GAME_ID,
            sessionId = GameData.Instance.sessionId,
			deviceId = DeviceData.Instance.deviceID,
            appType = (int)AppStoreType.AppStoreTypeConstants.STORE_GPLUS,
		};
		MessageHandler.Instance.sendMessage (handShake);
	}

	private void sendUCMainLobbyRequest ()
    {
		PopupLayer.Instance.enableBusyCursor = true;
        UCMainLobbyRequest request = GameData.Instance.getUcMainLobbyRequest(0); // 0: the main lobby itself, no game chosen yet
        MessageHandler.Instance.sendMessage(request);
	}

	private void showLog (string log)
    {
		// Each message is prefixed with the class name set in the constructor.
		ParentController.showLog (CLASSNAME + " : " + log);
	}
}
