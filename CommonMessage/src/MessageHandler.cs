/*
 * Takes frames from the game's socket connection, queues them, and hands them out one per Unity
 * frame, routed by class ID and then by the current scene to lobby, game or per-game handlers.
 * Frames that arrive while the game is paused go to a separate pause list. Update drains that list
 * before the normal queue once the poker game scene is not showing. Both lists are shared under
 * messageListLock. The socket status and signal-strength callbacks only store a value, and Update
 * later acts on it: connect, disconnect, heartbeat start and stop, auto-reconnect and the
 * disconnection popup. Connection attempts, errors and disconnects are also reported to
 * TrackingUtility, using counters and timestamps kept in local storage.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using CommonLibrary;
using CommonMessage;
using UnityEngine.SceneManagement;
using Newtonsoft.Json;
using Fabric.Crashlytics;
using System.Timers;

/// <summary>
/// Acts as a singleton: Instance always returns the object built by the static constructor, and all
/// socket callbacks and the frame receiver are bound to that object.
/// </summary>
public class MessageHandler : MonoBehaviour
{
	private static readonly MessageHandler instance;
	static MessageHandler()
	{
		instance = new MessageHandler();
	}
	/// <summary>
	/// Set when a DISCONNECTPLAYER frame arrives during a pause, after which messageQueueHandling
	/// drops every later paused frame; setting queueMessagesOnPause to true clears it again.
	/// </summary>
	private bool _stopQueuingMessages = false;
	/// <summary>
	/// While true, parseTheMessage sends every frame to LoginFlowUtil instead of scene routing, and
	/// messageReceiver queues heartbeat responses instead of dropping them.
	/// </summary>
	private bool isLoginFlow = false;
	/// <summary>
	/// While true, Update takes nothing from either queue, so frames build up until the flag is
	/// cleared; processSceneMessage also leaves the busy cursor alone.
	/// </summary>
	private bool isSceneChangeQueue = false;
	readonly string CLASSNAME;
	/// <summary>
	/// True only after a disconnect with auto-reconnect off; startAutoReconnect reconnects only in
	/// that state, and connectSocket clears it.
	/// </summary>
	private bool noConnection;
	public bool onetime;

	/// <summary>
	/// One-shot timer that calls connectSocket 1000 ms after each Start; Elapsed is raised on a
	/// thread-pool thread rather than from Update.
	/// </summary>
	Timer autoReconnectTimer;
	/// <summary>
	/// Frames received while the game runs, consumed one per Update in arrival order.
	/// </summary>
	List<Frame> receivedMessageList = new List<Frame>();
	/// <summary>
	/// Frames held during a pause, either added directly or filtered by a per-game handleGamePause;
	/// Update drains it before receivedMessageList.
	/// </summary>
	List<Frame> pauseMessageList = new List<Frame>();
	readonly object messageListLock = new object();
	/// <summary>
	/// Written by socketConnectionCallback and handled from Update through handleSocketCallback,
	/// which normally resets it to NONE so each status is acted on once.
	/// </summary>
	SocketData.SocketStatus socketStatus = SocketData.SocketStatus.NONE;
	SignalStrengthLogic.SignalStrengthStates currentSignalState = SignalStrengthLogic.SignalStrengthStates.MODERATE;
	/// <summary>
	/// Update compares the current and previous state so the controller is told only when the
	/// signal state changes.
	/// </summary>
	SignalStrengthLogic.SignalStrengthStates prevSignalState = SignalStrengthLogic.SignalStrengthStates.MODERATE;
	MessageHandler()
	{
		CLASSNAME = this.GetType().Name;
		autoReconnectTimer = new System.Timers.Timer(1000);
		autoReconnectTimer.Elapsed += (source, e) =>
		{
			connectSocket();
		};
		// AutoReset false means each disconnect schedules one retry; a retry that fails is
		// expected to lead to another disconnect, which starts the timer again.
		autoReconnectTimer.AutoReset = false;
		autoReconnectTimer.Stop();
	}

	public static MessageHandler Instance
	{
		get
		{
			return instance;
		}
	}

	/// <summary>
	/// Re-reads host and port from the current config before reconnecting, so a config change takes
	/// effect on the new socket; Convert.ToInt32 throws on a port string that is not numeric.
	/// </summary>
	public void disconnectAndReconnectSocket()
	{
		SocketConnection.Instance.closeSocket();
		SocketData.Host = GameData.Instance.getCurrentConfig("server");
		SocketData.Port = Convert.ToInt32(GameData.Instance.getCurrentConfig("port"));
		connectSocket();
	}
	public void connectSocket()
	{
		// Clears noConnection and counts the attempt through TrackSocketConnectCount(false,
		// false), which increments the stored count without clearing it.
		noConnection = false;
		TrackSocketConnectCount(false, false);
		// The status and signal callbacks only record values; the connect, disconnect and popup
		// work happens later in Update.
		SocketConnection.Instance.connectSocket(new SocketData.SocketConnectionReceiver(socketConnectionCallback), new SocketData.SignalStrength(signalStrengthCallback), HandleSocketConnectionStatusForTracking, HandleSocketExceptionForTracking, HandleSocketOptionsForTracking);
	}

	/// <summary>
	/// Reports whether the IPv6 socket option was being set (IsTry true) or failed; like the other
	/// trackers it does nothing in the Windows editor.
	/// </summary>
	private void HandleSocketOptionsForTracking(bool IsTry)
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return;
		}

		TrackingData _myTrackingData = TrackingData.Instance;

		_myTrackingData.setSt1(string.Empty + DeviceData.Instance.deviceID);
		string socketConnStatus = string.Empty;
		if (IsTry == true)
		{
			socketConnStatus = "SettingSocketOptionLevelIPv6";
		}
		else
		{
			socketConnStatus = "FailedSettingSocketOptionLevelIPv6";
		}
		_myTrackingData.setSt2(socketConnStatus);
		_myTrackingData.setSt3(string.Empty);
		_myTrackingData.setName("SocketOptionLevel");
		_myTrackingData.setValue(string.Empty);

		TrackingUtility.getInstance().trackAction(_myTrackingData);
	}

	/// <summary>
	/// Reports a SocketError with the IP address; St2 says whether the error came from messaging or
	/// from connecting, and St3 holds the error name.
	/// </summary>
	private void HandleSocketConnectionStatusForTracking(SocketError socketError, bool IsMessage, String ipaddress)
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return;
		}

		TrackingData _myTrackingData = TrackingData.Instance;

		_myTrackingData.setSt1(ipaddress);

		string socketConnStatus = string.Empty;
		if (IsMessage == true)
		{
			socketConnStatus = "MessageRelated";
		}
		else
		{
			socketConnStatus = "SocketConnRelated";
		}
		_myTrackingData.setSt2(socketConnStatus);
		_myTrackingData.setSt3(socketError.ToString());

		_myTrackingData.setName("SocketErrorCode");
		_myTrackingData.setValue(string.Empty);

		showLog("nsks TrackSocketDisconnect: " + _myTrackingData.getData());
		TrackingUtility.getInstance().trackAction(_myTrackingData);
	}

	private void HandleSocketExceptionForTracking(string msg, bool IsSocketException, bool IsMessage, String ipaddress)
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return;
		}

		TrackingData _myTrackingData = TrackingData.Instance;

		_myTrackingData.setSt1(ipaddress);

		string socketConnStatus = string.Empty;
		if (IsMessage == true)
		{
			socketConnStatus = "MessageRelated";
		}
		else
		{
			socketConnStatus = "SocketConnRelated";
		}
		_myTrackingData.setSt2(socketConnStatus);

		// St3 is capped at 25 characters: a 40-character message is cut to its first 25, while a
		// null or shorter message is passed through as is.
		if (msg != null && msg.Length > 25)
		{
			_myTrackingData.setSt3(msg.Substring(0, 25));
		}
		else
		{
			_myTrackingData.setSt3(msg);
		}

		string exceptionName = string.Empty;
		if (IsSocketException == true)
		{
			exceptionName = "SocketException";
		}
		else
		{
			exceptionName = "ResponseException";
		}
		_myTrackingData.setName(exceptionName);

		_myTrackingData.setValue(string.Empty);

		showLog("nsks TrackSocketDisconnect: " + _myTrackingData.getData());
		TrackingUtility.getInstance().trackAction(_myTrackingData);
	}

	/// <summary>
	/// Stops the connection checker before closing the socket, so no heartbeat is sent on a closed
	/// connection.
	/// </summary>
	public void closeSocket()
	{
		stopHeartBeat();
		SocketConnection.Instance.closeSocket();
	}

	/// <summary>
	/// Handles at most one queued frame per Unity frame, which spreads a burst of messages over
	/// several frames. While the poker game scene is showing, paused frames wait and normal frames
	/// are served instead. Socket status and signal changes are handled after the queues, on every
	/// frame, even while paused.
	/// </summary>
	public void Update()
	{
		if (!GameData.Instance.isGamePaused)
		{
			// This if has no braces and governs the whole lock block. The nested lock in
			// processPauseMessage is taken again by the same thread, which C# locks allow.
			if (!isSceneChangeQueue)
			lock (messageListLock)
			{
				if (pauseMessageList.Count > 0 && BaseController.Instance.currentSceneIndex != GameConstants.POKER_GAME_SCENE)
				{
					processPauseMessage();
				}
				else if (receivedMessageList.Count > 0)
				{
					// The frame is removed only after parsing, and parseTheMessage catches every
					// exception, so a frame that throws is still removed and cannot stall the
					// queue.
					Frame frame = receivedMessageList[0];
					parseTheMessage(frame);
					receivedMessageList.RemoveAt(0);
				}
			}
		}

		if (socketStatus != SocketData.SocketStatus.NONE)
		{
			handleSocketCallback();
		}

		if (currentSignalState != prevSignalState)
		{
			prevSignalState = currentSignalState;
			handleSignaleStrenthStateChange();
		}
	}

	private void processPauseMessage()
	{
		lock (messageListLock)
		if (pauseMessageList.Count > 0)
		{
			Frame frame = pauseMessageList[0];
			parseTheMessage(frame);
			pauseMessageList.RemoveAt(0);
		}
	}

	/// <summary>
	/// Drains all paused frames at once on the caller's thread. Count is read outside the lock, and
	/// each step takes the lock itself.
	/// </summary>
	public void processAllPauseMessage()
	{
		while (pauseMessageList.Count > 0)
		{
			processPauseMessage();
		}
	}

	private void processResumeMessage()
	{
		lock (messageListLock)
		if (receivedMessageList.Count > 0)
		{
			Frame frame = receivedMessageList[0];
			parseTheMessage(frame);
			receivedMessageList.RemoveAt(0);
		}
	}

	/// <summary>
	/// Same pattern as processAllPauseMessage, for the normal queue; used to flush everything
	/// rather than waiting one frame per message.
	/// </summary>
	public void processAllResumeMessage()
	{
		while (receivedMessageList.Count > 0)
		{
			processResumeMessage();
		}
	}

	public bool stopQueuingMessages
	{
		set
		{
			_stopQueuingMessages = value;
		}
		get
		{
			return _stopQueuingMessages;
		}
	}

	public bool queueSceneChangeMessages
	{
		set
		{
			isSceneChangeQueue = value;
		}
	}
	/// <summary>
	/// Setting true moves any frames still waiting in receivedMessageList to the end of the pause
	/// list in order and allows pause queuing again. Setting false only checks for a socket that
	/// was closed while paused. Either way the Rummy handler's queue is cleared.
	/// </summary>
	public bool queueMessagesOnPause
	{
		set
		{
			if (value)
			{
				stopQueuingMessages = false;
				lock (messageListLock)
				{
					foreach (Frame frame in receivedMessageList)
					{
						pauseMessageList.Add(frame);
					}
					receivedMessageList.Clear();
				}
			}
			else
			{
				// CLOSED_MANUALLY is left untouched by handleSocketCallback; a socket that closed
				// while paused is only treated as a disconnect here when pausing ends.
				if (socketStatus == SocketData.SocketStatus.CLOSED_MANUALLY)
				{
					onSocketDisconnect();
				}
			}
			RummyMessageHandler.clearQueue(true);
		}
	}

	/// <summary>
	/// Fills defaults before sending: a receiverID of 0 or less becomes the current table ID, and a
	/// playerID of 0 or less becomes the logged-in player, so callers may leave both unset.
	/// </summary>
	public void sendMessage(AbstractMessage message)
	{
		if (message.receiverID <= 0)
		{
			message.receiverID = GameData.Instance.currTableID;
		}
		if (message.playerID <= 0)
		{
			message.playerID = UserData.Instance.playerID;
		}
		// The message is sent as its JSON text turned into bytes, wrapped in a Frame that carries
		// its class ID, receiver and type name.
		byte[] array = SocketUtil.stringToByteArray(message.toJSON());
		Frame frame = new Frame(message.classID, message.receiverID, message.GetType().Name, array);
		SocketConnection.Instance.sendMessage(frame);
	}

	/// <summary>
	/// Registered as the connection's receiver in onSocketConnect. gotResponse is called before the
	/// null check, so any arrival, even a null frame, counts as a sign of life for the connection
	/// checker.
	/// </summary>
	public void messageReceiver(Frame frame)
	{
		ConnectionChecker.Instance.gotResponse();
		if (frame != null)
		{
			switch (frame.classID)
			{
				// Heartbeats are dropped without queuing, except the response the login flow waits for.
				case CommonMessage.MessageConstants.HEARTBEATREQUEST:
					break;
				case CommonMessage.MessageConstants.HEARTBEATRESPONSE:
					if (isLoginFlow)
						lock (messageListLock) receivedMessageList.Add(frame);
					break;
				// Force-token details bypass the queues and are stored at once, even during a
				// pause or a scene change.
				case CommonMessage.MessageConstants.FORCETOKENDETAILS:
					GameData.Instance.setSocketMessage(getMessage<ForceTokenDetails>(frame));
					break;
				default:
					// While paused, frames are stamped with their receive time and go through the
					// pause filtering; otherwise they join the normal queue for Update.
					lock (messageListLock)
					if (GameData.Instance.isGamePaused)
					{
						frame.setReceivedTime();
						messageQueueHandling(frame);
					}
					else
					{
						receivedMessageList.Add(frame);
					}
					break;
			}
		}
		else
		{
			// A null frame is only reported to Crashlytics; any failure in reporting is swallowed
			// so the receiver keeps running.
			try
			{
				Crashlytics.RecordCustomException("Frame is null", string.Empty, string.Empty);
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// Tells the socket layer the connection is lost, so the normal disconnect handling runs after
	/// the app returns from the lock screen.
	/// </summary>
	public void onGameReopenFromLock()
	{
		if (SocketConnection.Instance != null)
		{
			SocketConnection.Instance.connectionLost();
		}
	}

	/// <summary>
	/// Does nothing unless the last disconnect happened with auto-reconnect off. It then turns
	/// auto-reconnect on, so later disconnects retry through the timer instead of showing Try
	/// Again.
	/// </summary>
	public void startAutoReconnect()
	{
		showLog("Nsks startAutoReconnect noConnection: " + noConnection);
		if (noConnection)
		{
			SocketData.autoReconnect = true;
			connectSocket();
		}
	}

	public bool loginFlow
	{
		set
		{
			isLoginFlow = value;
		}
	}

	/// <summary>
	/// Deserializes JSON with the JavaWrapper converter; the constraint limits it to AbstractPopup
	/// types, while getMessage handles AbstractMessage types.
	/// </summary>
	public static T getMessage_Valdanix<T>(string message) where T : AbstractPopup
	{
		return JsonConvert.DeserializeObject<T>(message, new JsonConverter[] { new JavaWrapper() });
	}

	public static T getMessage<T>(string message) where T : AbstractMessage
	{
		return JsonConvert.DeserializeObject<T>(message, new JsonConverter[] { new JavaWrapper() });
	}

	/// <summary>
	/// Besides deserializing, it copies the frame's receivedTimeDiff onto the message and sets
	/// frame.messageName to the concrete type name, which the processed-message logs print later.
	/// </summary>
	public static T getMessage<T>(Frame frame) where T : AbstractMessage
	{
		T t = JsonConvert.DeserializeObject<T>(frame.message, new JsonConverter[] { new JavaWrapper() });
		t.receivedTimeDiff = frame.receivedTimeDiff;
		frame.messageName = t.GetType().Name;
		return t;
	}

	/// <summary>
	/// Only the Clear is inside the lock, because the lock statement has no braces. The pause list
	/// is left as it is, and the login flow is ended.
	/// </summary>
	public void clearData()
	{
		lock (messageListLock)
		receivedMessageList.Clear();
		isLoginFlow = false;
	}

	/// <summary>
	/// A DISCONNECTPLAYER frame replaces the whole pause list with itself and blocks further
	/// queuing. After the pause it is then the only frame left, and the logout is the only thing
	/// processed. It is not added twice, because the stopQueuingMessages check returns right after.
	/// </summary>
	void messageQueueHandling(Frame frame)
	{
		frame.setReceivedTime();

		if (frame.classID == CommonMessage.MessageConstants.DISCONNECTPLAYER)
		{
			stopQueuingMessages = true;
			pauseMessageList.Clear();
			pauseMessageList.Add(frame);
		}

		if (stopQueuingMessages)
		{
			return;
		}

		// Game scenes pass the frame and the pause list to their own handleGamePause, which
		// decides what to keep; any other scene keeps every frame.
		switch (BaseController.Instance.currentSceneIndex)
		{
			case GameConstants.UTP_GAME_SCENE:
				TeenpattiMessageHandler.handleGamePause(frame, pauseMessageList);
				break;
			case GameConstants.UR_GAME_SCENE:
				RummyMessageHandler.handleGamePause(frame, pauseMessageList);
				break;
			case GameConstants.POKER_GAME_SCENE:
				PokerMessageHandler.handleGamePause(frame, pauseMessageList);
				break;
			default:
				pauseMessageList.Add(frame);
				break;
		}
	}

	/// <summary>
	/// True while any paused frame is still waiting; the count is read without taking the lock.
	/// </summary>
	public bool isFlushingOutMessages
	{
		get
		{
			return pauseMessageList.Count > 0;
		}
	}

	/// <summary>
	/// Stores only; Update compares it with prevSignalState and forwards the change.
	/// </summary>
	private void signalStrengthCallback(SignalStrengthLogic.SignalStrengthStates state)
	{
		currentSignalState = state;
	}

	/// <summary>
	/// Stores only; Update calls handleSocketCallback on the next frame when this is not NONE.
	/// </summary>
	private void socketConnectionCallback(SocketData.SocketStatus status)
	{
		socketStatus = status;
	}

	/// <summary>
	/// Does nothing when no GameParentController exists, for example outside a game scene.
	/// </summary>
	public void handleSignaleStrenthStateChange()
	{
		GameParentController gpc = GameParentController.Instance;
		if (gpc != null)
		{
			gpc.setSignalStrength(currentSignalState);
		}
	}

	/// <summary>
	/// CHECK_CONNECTION (a missed ping) with no internet declares the connection lost; the
	/// CONNECTION_LOST that connectionLost reports is then kept and handled next frame. Any other
	/// status is handled once and reset to NONE.
	/// </summary>
	public void handleSocketCallback()
	{
		// Cleared only for a missed ping with no internet, so that the lost-connection status can
		// replace CHECK_CONNECTION instead of being reset. A missed ping while the internet is
		// reachable is simply reset to NONE.
		bool resetStatus = true;
		switch (socketStatus)
		{
			case SocketData.SocketStatus.CONNECTED:
				onSocketConnect();
				break;
			case SocketData.SocketStatus.CONNECTION_LOST:
				onSocketDisconnect();
				break;
			case SocketData.SocketStatus.CHECK_CONNECTION:
				if (Application.internetReachability == NetworkReachability.NotReachable)
				{
					resetStatus = false;
					SocketConnection.Instance.connectionLost();
				}
				break;
			case SocketData.SocketStatus.CLOSED_MANUALLY:
				break;
		}
		if (resetStatus)
		{
			socketStatus = SocketData.SocketStatus.NONE;
		}
	}

	/// <summary>
	/// Order: bind the receiver, start the heartbeat, dismiss any disconnection popup, then start
	/// login. The popup is dismissed only when getInstance(false) returns one. Facebook login is
	/// repeated only when the stored app-scoped Facebook ID equals 10000; every other case goes
	/// through LoginFlowUtil.
	/// </summary>
	private void onSocketConnect()
	{
		showLog("onSocketConnect");
		SocketConnection.Instance.setMessageReceiverDelegate(Instance.messageReceiver);
		startHeartBeat();
		if (DisconnectionPopup.getInstance(false) != null)
		{
			DisconnectionPopup.getInstance(true).dismiss();
		}
		if (UserData.Instance.isFBLogin && UserData.Instance.appScopedFbUserID == 10000)
		{
			LoginHandler.Instance.fbLogin();
		}
		else
		{
			LoginFlowUtil.Instance.onSocketConnect();
		}
	}

	/// <summary>
	/// With auto-reconnect on, a retry is scheduled in 1000 ms. Otherwise noConnection is set and
	/// only startAutoReconnect or an explicit connect will reconnect. The socket is closed after
	/// LoginFlowUtil has been told of the disconnect.
	/// </summary>
	private void onSocketDisconnect()
	{
		showLog("onSocketDisconnect");
		TrackSocketDisconnect(false);

		ViewUtils.netConnected = false;
		stopHeartBeat();
		if (SocketData.autoReconnect == true)
		{
			autoReconnectTimer.Start();
		}
		else
		{
			noConnection = true;
		}

		LoginFlowUtil.Instance.onSocketDisconnect();
		closeSocket();

		DisconnectionPopup.DisconnectionStates state;
		// Paused or no auto-reconnect shows the Try Again popup, which needs the user. Otherwise
		// INIT keeps the popup hidden (a virtual connect) while the timer retries.
		if (ViewUtils.gamePaused || !SocketData.autoReconnect)
		{
			// setState is always called with getInstance(true), so the popup is shown or updated
			// on every disconnect, including one reached from queueMessagesOnPause.
			state = DisconnectionPopup.DisconnectionStates.TRY_AGAIN;
		}
		else
		{
			state = DisconnectionPopup.DisconnectionStates.INIT;
		}
		DisconnectionPopup.getInstance(true).setState(state);
	}

	/// <summary>
	/// Builds one heartbeat frame with receiver -1 and hands it to ConnectionChecker with the
	/// values 1500 and 5. Errors are logged and not rethrown, so onSocketConnect still goes on to
	/// login.
	/// </summary>
	public void startHeartBeat()
	{
		try
		{
			HeartBeatRequest beatReq = new HeartBeatRequest();
			Frame frame = new Frame(beatReq.classID, -1, beatReq.GetType().Name, SocketUtil.stringToByteArray(beatReq.toJSON()));
			ConnectionChecker.Instance.initialize(1500, 5, frame);
			ConnectionChecker.Instance.startInternetChecker();
		}
		catch (Exception e)
		{
			showLog("startHeartBeat Error : " + e.Message + "\n" + e.StackTrace);
		}
	}

	void stopHeartBeat()
	{
		ConnectionChecker.Instance.stopInternetChecker();
	}

	/// <summary>
	/// The frame is first stored in MessageBank by class ID, ignoring errors, so a storage failure
	/// never stops routing. Then it goes to the login flow or to scene routing, and any exception
	/// there is logged with the class ID.
	/// </summary>
	void parseTheMessage(Frame frame)
	{
		try
		{
			MessageBank.Instance.setSocketMessage(frame.classID, frame.message);
		}
		catch (Exception) { }
		try
		{
			if (isLoginFlow)
			{
				LoginFlowUtil.Instance.receivedMessage(frame);
			}
			else
			{
				processSceneMessage(frame);
			}
		}
		catch (Exception e)
		{
			if (frame != null && e != null)
			{
				ParentController.showLog("ERROR IN PARSING MESSAGE " + frame.classID + " :\n" + e.Message + "\n" + e.StackTrace);
			}
		}
	}

	private void processSceneMessage(Frame frame)
	{
		ParentController pc = ParentController.Instance;

		//taking care of busy cursor for unterminated scene messages.
		bool isProcessed = true;
		// Table-info and main-lobby responses leave the busy cursor on, because their scene work
		// is not finished yet; every other class ID turns it off unless a scene-change queue is
		// active.
		switch (frame.classID)
		{
			case CommonMessage.MessageConstants.CURRENTTABLEINFO:
			case CommonMessage.MessageConstants.UCMAINLOBBYRESPONSE:
			case TeenpattiMessage.MessageConstants.TABLEINFO:
			case RummyMessage.MessageConstants.TABLEINFO:
			case PokerMessage.MessageConstants.TABLEINFO:
				isProcessed = false;
				break;
		}

		if (!isSceneChangeQueue && isProcessed)
		{
			PopupLayer.Instance.enableBusyCursor = false;
		}

		// Messages handled here are processed the same way in every scene; any class ID not listed
		// falls through to processSceneSpecificMessages.
		bool messageProcessed = true;
		switch (frame.classID)
		{
			case CommonMessage.MessageConstants.ABFEATURES:
				ABFeatures abFeatures = getMessage<ABFeatures>(frame);
				GameData.Instance.setSocketMessage(abFeatures);
				pc.onABFeatures(abFeatures);
				break;
			case CommonMessage.MessageConstants.ZAPRDETAILS:
				ZaprDetails zaprDetails = getMessage<ZaprDetails>(frame);
				GameData.Instance.setSocketMessage(zaprDetails);
				break;
			case CommonMessage.MessageConstants.RUMMYHSCONDLIST:
				GameData.Instance.setSocketMessage(getMessage<RummyHSCondList>(frame));
				break;
			case CommonMessage.MessageConstants.JACKPOTWINNERDETAILS:
				GameData.Instance.setSocketMessage(getMessage<JackpotWinnerDetails>(frame));
				break;
			case CommonMessage.MessageConstants.PAYMENTSHOPRESPONSE:
				PaymentShopResponse paymentShopResponse = getMessage<PaymentShopResponse>(frame);
				pc.onPaymentShopResponse(paymentShopResponse);
				break;
			case CommonMessage.MessageConstants.EARNCHIPSRESPONSE:
				EarnChipsResponse earnChipsResponse = getMessage<EarnChipsResponse>(frame);
				pc.onEarnChipsResponse(earnChipsResponse);
				break;
			case CommonMessage.MessageConstants.VERIFYCODERESPONSE:
				VerifyCodeResponse verifyCodeResponse = getMessage<VerifyCodeResponse>(frame);
				pc.onVerifyCodeResponse(verifyCodeResponse);
				break;
			case CommonMessage.MessageConstants.INVITEBOUNSRESPONSE:
				InviteBounsResponse inviteBonusResponse = getMessage<InviteBounsResponse>(frame);
				pc.ShowToastOfSuccessfulInvite(inviteBonusResponse);
				break;
			case CommonMessage.MessageConstants.PROMOTIONALSTOREMESSAGE:
				PromotionalStoreMessage promoStoreMessage = getMessage<PromotionalStoreMessage>(frame);
				pc.onPromoStrMsg(promoStoreMessage);
				break;
			case CommonMessage.MessageConstants.ACCOUNTDETAILRESPONSE:
				AccountDetailResponse accountDetailResponse = getMessage<AccountDetailResponse>(frame);
				GameData.Instance.setSocketMessage(accountDetailResponse);
				pc.handleAccDetResponce(accountDetailResponse);
				AppsFlyer_init.instance.trackReturningPlayer(accountDetailResponse.dayReturnCount);
				break;
			case CommonMessage.MessageConstants.LOBBYITEMLIST:
				LobbyItemList lobbyItemList = getMessage<LobbyItemList>(frame);
				GameData.Instance.setSocketMessage(lobbyItemList);
				showLog("nsks LOBBYITEMLIST");
				pc.onLobbyList(lobbyItemList);
				break;
			case CommonMessage.MessageConstants.PAYMENTINITRESPONSE:
				PaymentInitResponse paymentInitResponse = getMessage<PaymentInitResponse>(frame);
				pc.onPaymentInitResponse(paymentInitResponse);
				break;
			case CommonMessage.MessageConstants.PAYMENTCOMPLETERESPONSE:
				PaymentCompleteResponse paymentCompleteResponse = getMessage<PaymentCompleteResponse>(frame);
				pc.onPaymentCompleteResponse(paymentCompleteResponse);
				break;
			case CommonMessage.MessageConstants.GETALLTEMPLATERESPONSE:
				GameData.Instance.setSocketMessage(getMessage<GetAllTemplateResponse>(frame));
				break;
			case CommonMessage.MessageConstants.DEALCONTEXTCONFIG:
				DealContextConfig dealContextConfig = getMessage<DealContextConfig>(frame);
				pc.handleContextualdeal(dealContextConfig);
				break;
			case CommonMessage.MessageConstants.DEALLIST:
				DealList dealList = getMessage<DealList>(frame);
				pc.onContextualDealList(dealList);
				break;
			case CommonMessage.MessageConstants.ADHOCMESSAGERESPONSE:
				AdhocMessageResponse adhocMessageResponse = getMessage<AdhocMessageResponse>(frame);
				GameData.Instance.setSocketMessage(adhocMessageResponse);
				pc.handleAdhocRes();
				break;
			case CommonMessage.MessageConstants.TARGETDEALCONFIGRESPONSE:
				TargetDealConfigResponse targetDealConfig = getMessage<TargetDealConfigResponse>(frame);
				// Converts a relative expiry in milliseconds into an absolute local time in
				// milliseconds since year 1: a received 60000 becomes the current time in ms plus
				// 60000. Later comparisons must use the same DateTime.Now ticks base.
				targetDealConfig.dealExpiryTime = targetDealConfig.dealExpiryTime + DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				GameData.Instance.setSocketMessage(targetDealConfig);
				pc.handleTargetDeal();
				break;
			case CommonMessage.MessageConstants.DISCONNECTPLAYER:
				Dictionary<string, object> multipleLoginData = new Dictionary<string, object>();
				multipleLoginData.Add(GamePlayConstants.ISMULTIPLELOGIN, true);
				// Marks the logout as a multiple-login case; this is also the frame that
				// messageQueueHandling keeps alone after a pause.
				LoginHandler.Instance.logoutUser(multipleLoginData, false);
				break;
			case CommonMessage.MessageConstants.ERRORDET:
				ErrorDet errorDet = getMessage<ErrorDet>(frame);
				// Only error code 1 logs the user out, passing the error plus the stored Facebook
				// ID and first name; every other code is ignored here.
				if (errorDet.errorCode == 1)
				{
					Dictionary<string, object> errorLogoutData = new Dictionary<string, object>();
					errorLogoutData.Add(string.Empty + CommonMessage.MessageConstants.ERRORDET, errorDet);
					errorLogoutData.Add(string.Empty + GamePlayConstants.NFBID, UserData.Instance.appScopedFbUserID);
					errorLogoutData.Add(string.Empty + GamePlayConstants.NFBNAME, UserData.Instance.firstName);
					LoginHandler.Instance.logoutUser(errorLogoutData, true);
				}
				break;
			case CommonMessage.MessageConstants.CLAIMNOLIMITBONUSRESPONSE:
				ClaimNoLimitBonusResponse claimNoLimitBonusResponse = getMessage<ClaimNoLimitBonusResponse>(frame);
				GameData.Instance.setSocketMessage(claimNoLimitBonusResponse);
				pc.handleClaimNoLimitBonusResponse();
				break;
			case CommonMessage.MessageConstants.NLBOOTRESPONSE:
				pc.handleNLBootRes(getMessage<NLBootResponse>(frame));
				break;
			case CommonMessage.MessageConstants.PREDEFINEDMSGRESPONSE:
				PredefinedMsgResponse predefinedMsgResponse = getMessage<PredefinedMsgResponse>(frame);
				GameData.Instance.setSocketMessage(predefinedMsgResponse);
				break;
			case CommonMessage.MessageConstants.TOURNAMENTRESPONSE:
				pc.onTournamentResponse(getMessage<TournamentResponse>(frame));
				break;
			case CommonMessage.MessageConstants.VIDEOTOSHOWRESPONSE:
				VideoToShowResponse videoToShowResponse = getMessage<VideoToShowResponse>(frame);
				showLog("Nsks VIDEOTOSHOWRESPONSE: " + videoToShowResponse.showVideo);
				LobbyParentController.Instance.ShowVideoResponse(videoToShowResponse);
				break;

			case CommonMessage.MessageConstants.ADVVIDEOCOMPLETERESPONSE:
				AdvVideoCompleteResponse AdvVideoCompleteRes = getMessage<AdvVideoCompleteResponse>(frame);
				VideoAdHandler.instance.ShowVideoCompleteResponse(AdvVideoCompleteRes);
				break;

			case CommonMessage.MessageConstants.MOBILEVERIFICATIONPOPUP:
				MobileVerificationPopup mobileNumberChangePopup = getMessage<MobileVerificationPopup>(frame);
				GameData.Instance.setSocketMessage(mobileNumberChangePopup);
				ParentController.Instance.showNumberChangePopUp(mobileNumberChangePopup);
				break;
			case CommonMessage.MessageConstants.MOBILEVERIFICATIONOTPCONFIG:
				MobileVerificationOTPConfig mobileOtpPopup = getMessage<MobileVerificationOTPConfig>(frame);
				GameData.Instance.setSocketMessage(mobileOtpPopup);
				ParentController.Instance.showOtpPopup(mobileOtpPopup);
				break;
			case CommonMessage.MessageConstants.MOBILEVERIFICATIONRESPONSE:
				MobileVerificationResponse mobileVerificationResponse = getMessage<MobileVerificationResponse>(frame);
				GameData.Instance.setSocketMessage(mobileVerificationResponse);
				ParentController.Instance.showMobileVerificationBonusPopup(mobileVerificationResponse);
				break;
			case CommonMessage.MessageConstants.MEGABONUSDETAILS:
				MegaBonusDetails details = getMessage<MegaBonusDetails>(frame);
				// The relative time left is saved before it is turned into an absolute millisecond
				// time in the same way as dealExpiryTime.
				GameData.Instance.megaBonusOriginalTimeLeft = details.timeLeft;
				details.timeLeft = details.timeLeft + DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				GameData.Instance.setSocketMessage(details);
				ParentController.Instance.megaBonusDetailsHandler(details);
				// A new bonus resets the first-game and notification-scheduled flags so they can
				// fire again; an existing one resets the new-info-shown flag.
				if (details.isNew)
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

				// Runs once per bonus: the first game count of 1 sets isMegaFirstGamePlayed, so
				// later messages with count 1 skip the tracking and the cancellation.
				if (details.currentGCount == 1 && !LocalStorageUtility.getBooleanValue("isMegaFirstGamePlayed"))
				{
					LocalStorageUtility.storeLocally("isMegaFirstGamePlayed", true);
					TrackingData noPlayTracking = TrackingData.Instance;
					noPlayTracking.setSt1("ClientNotifications");
					noPlayTracking.setSt2("C_ReminderNoPlayMB");
					// The local date and time string has spaces replaced with underscores for the
					// St3 field.
					noPlayTracking.setSt3(string.Empty + DateTime.Now.ToString().Replace(" ", "_"));
					noPlayTracking.setName("NotificationCancelled");
					TrackingUtility.getInstance().trackAction(noPlayTracking);
					MegaBonusNotification.Instance.CancelMegaBonusStartNotif();
				}
				break;
			case CommonMessage.MessageConstants.MEGABONUSNOTIFDETAILS:
				MegaBonusNotifDetails notifDetails = getMessage<MegaBonusNotifDetails>(frame);
				GameData.Instance.setSocketMessage(notifDetails);
				ParentController.Instance.setMegaBonusNotifications(notifDetails);
				break;
			case CommonMessage.MessageConstants.MEGABONUSCLAIMRESPONSE:
				MegaBonusClaimResponse claimResponse = getMessage<MegaBonusClaimResponse>(frame);
				ParentController.Instance.megaBonusClaimResponseHandler(claimResponse);
				TrackingData collectTracking = TrackingData.Instance;
				collectTracking.setSt1("ClientNotifications");
				collectTracking.setSt2("C_ReminderCollectMB");
				collectTracking.setSt3(string.Empty + DateTime.Now.ToString().Replace(" ", "_"));
				collectTracking.setName("NotificationCancelled");
				TrackingUtility.getInstance().trackAction(collectTracking);
				MegaBonusNotification.Instance.CancelMegaBonusCollectNotif();
				break;
			default:
				messageProcessed = false;
				processSceneSpecificMessages(frame);
				break;
		}

		// Only messages matched in this switch are logged here; forwarded ones are left to the
		// later handlers.
		if (messageProcessed)
		{
			showLog("processedSceneMessage : " + frame.messageName + " : " + frame.message);
		}
	}

	/// <summary>
	/// Frames for scenes not listed here, such as loading scenes, are dropped without any handling.
	/// </summary>
	private void processSceneSpecificMessages(Frame frame)
	{
		switch (BaseController.Instance.currentSceneIndex)
		{
			case GameConstants.MAIN_LOBBY_SCENE:
			case GameConstants.UTP_LOBBY_SCENE:
			case GameConstants.UR_LOBBY_SCENE:
			case GameConstants.POKER_LOBBY_SCENE:
			case GameConstants.TWENTYNINE_LOBBY_SCENE:
				processLobbyMessages(frame);
				break;
			case GameConstants.UTP_GAME_SCENE:
			case GameConstants.UR_GAME_SCENE:
			case GameConstants.POKER_GAME_SCENE:
			case GameConstants.TWENTYNINE_GAME_SCENE:
				processGameMessages(frame);
				break;
		}
	}

	private void processLobbyMessages(Frame frame)
	{
		LobbyParentController lpc = LobbyParentController.Instance;

		bool messageProcessed = true;
		switch (frame.classID)
		{
			case CommonMessage.MessageConstants.UCMAINLOBBYRESPONSE:
				UCMainLobbyResponse ucMainLobbyResponse = getMessage<UCMainLobbyResponse>(frame);
				// Turns lastbonustime into an absolute local millisecond time, then stores the
				// lobby flags before switching to the main lobby scene.
				ucMainLobbyResponse.lastbonustime = ucMainLobbyResponse.lastbonustime + DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				GameData.Instance.setSocketMessage(ucMainLobbyResponse);
				GameData.Instance.isDropDownEnabled = ucMainLobbyResponse.storedropdown;
				GameData.Instance.isNewStoreSkin = ucMainLobbyResponse.storeSkin;
				GameData.Instance.isMegaBonusEnabled = ucMainLobbyResponse.megaBonusEnabled;
				BaseController.SwitchScene(GameConstants.MAIN_LOBBY_SCENE, null);
				break;
			case CommonMessage.MessageConstants.CLAIMDETAILRESPONSE:
				ClaimDetailResponse claimDetailResponse = getMessage<ClaimDetailResponse>(frame);
				lpc.onClaimDetailResponse(claimDetailResponse);
				break;
			case CommonMessage.MessageConstants.ADHOCMESSAGERESPONSE:
				break;
			case CommonMessage.MessageConstants.COMMONACCOUNTUXRESPONSE:
				CommonAccountUxResponse ca_Response = getMessage<CommonAccountUxResponse>(frame);
				LobbyParentController.Instance.showConversionPopup(ca_Response);
				break;
			case CommonMessage.MessageConstants.POPUPLIST:
				showLog("AutoRateUs processLobbyMessages : popupList");
				PopupList popupListPopup = getMessage<PopupList>(frame);
				lpc.VideoAdsAutoPopup(popupListPopup);
				showLog("AutoRateUs processLobbyMessages : popupList = " + popupListPopup);
				// The same POPUPLIST frame is deserialized a second time as an
				// InviteFriendBonusPopup. The rate-us, invite and bonus popups are shown only when
				// this is not a game switch.
				if (!GameData.Instance.isSwitchGame)
				{
					lpc.showAutoRateUsPopup(popupListPopup);
					lpc.showAutoInviteFriendPopup(popupListPopup);
					InviteFriendBonusPopup inviteBonusPopup = getMessage<InviteFriendBonusPopup>(frame);
					lpc.showInviteFriendBonusPopup(inviteBonusPopup);
				}
				break;
			case CommonMessage.MessageConstants.INVITEFRIENDBONUSPOPUP:
				InviteFriendBonusPopup inviteBonusPopup2 = getMessage<InviteFriendBonusPopup>(frame);
				lpc.showInviteFriendBonusPopup(inviteBonusPopup2);
				break;
			case CommonMessage.MessageConstants.RETURNINGBONUSRESPONSE:
				ReturningBonusResponse response = getMessage<ReturningBonusResponse>(frame);
				showLog("************************** Nsks RETURNINGBONUSRESPONSE : " + response);
				GameData.Instance.returningBonusResponse = response;
				// Stores the response and resets the shown flag, so the returning-bonus popup can
				// be shown again.
				LocalStorageUtility.storeLocally("returningBonusPopupShown", false);
				break;
			default:
				messageProcessed = false;
				processIndividualLobbyMessages(frame);
				break;
		}

		if (messageProcessed)
		{
			showLog("processedLobbyMessages : " + frame.messageName + " : " + frame.message);
		}
	}

	private void processGameMessages(Frame frame)
	{
		GameParentController gpc = GameParentController.Instance;

		bool messageProcessed = true;
		// Chat is handled the same way in every game scene; all other game frames go to the
		// handler of the game scene showing.
		switch (frame.classID)
		{
			case CommonMessage.MessageConstants.CHATRESPONSE:
				ChatResponse chatResponse = getMessage<ChatResponse>(frame);
				gpc.showChatMessage(chatResponse);
				break;
			default:
				messageProcessed = false;
				processIndividualGameMessages(frame);
				break;
		}

		if (messageProcessed)
		{
			showLog("processedGameMessages : " + frame.messageName + " : " + frame.message);
		}
	}

	private void processIndividualGameMessages(Frame frame)
	{
		switch (BaseController.Instance.currentSceneIndex)
		{
			case GameConstants.UTP_GAME_SCENE:
				TeenpattiMessageHandler.processGameMessages(frame);
				break;
			case GameConstants.UR_GAME_SCENE:
				RummyMessageHandler.processGameMessages(frame);
				break;
			case GameConstants.POKER_GAME_SCENE:
				PokerMessageHandler.processGameMessages(frame);
				break;
			case GameConstants.TWENTYNINE_GAME_SCENE:
				TwentyNineMessageHandler.processGameMessages(frame);
				break;
		}
	}

	private void processIndividualLobbyMessages(Frame frame)
	{
		// The main lobby has no handler of its own, so its unmatched frames are only logged; each
		// other lobby goes to its game's handler.
		switch (BaseController.Instance.currentSceneIndex)
		{
			case GameConstants.MAIN_LOBBY_SCENE:
				processMainLobbyMessages(frame);
				break;
			case GameConstants.UTP_LOBBY_SCENE:
				TeenpattiMessageHandler.processLobbyMessages(frame);
				break;
			case GameConstants.UR_LOBBY_SCENE:
				RummyMessageHandler.processLobbyMessages(frame);
				break;
			case GameConstants.POKER_LOBBY_SCENE:
				PokerMessageHandler.processLobbyMessages(frame);
				break;
			case GameConstants.TWENTYNINE_LOBBY_SCENE:
				TwentyNineMessageHandler.processLobbyMessages(frame);
				break;
		}
	}
	private void processMainLobbyMessages(Frame frame)
	{
		MainLobbyController mlc = MainLobbyController.Instance;

		showLog("Unprocessed Message in Main Lobby : " + frame.classID + " : " + frame.message);
	}

	/* track On Socket Disconnect Event and the time between */
	void TrackSocketDisconnect(bool SocketStatus)
	{
		// Reports the seconds since the previous stored disconnect, or -1 when none is stored,
		// then saves the current time. For example, a stored time of 10:00:00 and a disconnect at
		// 10:00:30 reports 30. Times are written with DateTime.ToString and read back with
		// Convert.ToDateTime, both using the current culture.
		double _myTimeStamp = -1;

		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return;
		}

		if (LocalStorageUtility.getStringValue("SocketDisConnectTimeStamp") == string.Empty ||
			  LocalStorageUtility.getStringValue("SocketDisConnectTimeStamp") == null)
		{
			_myTimeStamp = -1;
		}
		else
		{
			_myTimeStamp = (DateTime.Now - Convert.ToDateTime(LocalStorageUtility.getStringValue("SocketDisConnectTimeStamp"))).TotalSeconds;
		}
		LocalStorageUtility.storeLocally("SocketDisConnectTimeStamp", DateTime.Now.ToString());

		TrackingData _myTrackingData = TrackingData.Instance;

		_myTrackingData.setSt1(string.Empty + DeviceData.Instance.deviceID);
		string socketConnStatus = "false";
		if (SocketStatus == true)
		{
			socketConnStatus = "Connected";
		}
		else
		{
			socketConnStatus = "Disconnected";
		}
		_myTrackingData.setSt2(socketConnStatus);
		_myTrackingData.setSt3(_myTimeStamp.ToString());

		_myTrackingData.setName("OnSocketDisconnect");
		_myTrackingData.setValue(string.Empty);

		TrackingUtility.getInstance().trackAction(_myTrackingData);
	}

	/// <summary>
	/// Sends the attempt count as the value and the seconds since the previous attempt as St3;
	/// unlike the other trackers it also runs in the Windows editor.
	/// </summary>
	public void TrackSocket(bool SocketStatus, int NoOfAttempts, double TimeStamp)
	{
		TrackingData _myTrackingData = TrackingData.Instance;

		_myTrackingData.setSt1(string.Empty + DeviceData.Instance.deviceID);
		string socketConnStatus = "false";
		if (SocketStatus == true)
		{
			socketConnStatus = "Connected";
		}
		else
		{
			socketConnStatus = "Disconnected";
		}
		_myTrackingData.setSt2(socketConnStatus);
		_myTrackingData.setSt3(TimeStamp.ToString());

		_myTrackingData.setName("SocketConnectAttempt");
		_myTrackingData.setValue(NoOfAttempts.ToString());

		TrackingUtility.getInstance().trackAction(_myTrackingData);
	}


	/// <summary>
	/// A false status counts one more attempt: a stored count of 2 becomes 3 and is reported. A
	/// true status reports the count unchanged. With ShouldClear, the count and both timestamps are
	/// reset after reporting, so the next attempt again reports -1 seconds.
	/// </summary>
	public void TrackSocketConnectCount(bool SocketStatus, bool ShouldClear)
	{
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			return;
		}

		int _noOfAttPts = 0;
		double _myTimeStamp = -1;

		_noOfAttPts = LocalStorageUtility.getIntValue("SocketConnectCount");

		if (SocketStatus == false)
		{
			_noOfAttPts = _noOfAttPts + 1;
			LocalStorageUtility.storeLocally("SocketConnectCount", _noOfAttPts);
		}

		if (LocalStorageUtility.getStringValue("SocketConnectTimeStamp") == string.Empty ||
			  LocalStorageUtility.getStringValue("SocketConnectTimeStamp") == null)
		{
			_myTimeStamp = -1;
		}
		else
		{
			_myTimeStamp = (DateTime.Now - Convert.ToDateTime(LocalStorageUtility.getStringValue("SocketConnectTimeStamp"))).TotalSeconds;
		}
		LocalStorageUtility.storeLocally("SocketConnectTimeStamp", DateTime.Now.ToString());

		TrackSocket(SocketStatus, _noOfAttPts, _myTimeStamp);

		if (ShouldClear == true)
		{
			LocalStorageUtility.storeLocally("SocketConnectCount", 0);
			LocalStorageUtility.storeLocally("SocketConnectTimeStamp", string.Empty);
			LocalStorageUtility.storeLocally("SocketDisConnectTimeStamp", string.Empty);
		}
	}

	/// <summary>
	/// Skips messages that are empty or only whitespace, and prefixes the others with the local
	/// time to the millisecond and the class name.
	/// </summary>
	private void showLog(string log)
	{
		if (log.Trim().Length > 0)
		{
			ParentController.showLog(DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + log);
		}
	}
}
