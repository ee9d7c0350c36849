/*
 * Runs the Teenpatti table scene. On start it builds the table's UI prefabs and wires them
 * together. On scene load it sends the opening matchmaking, setup or switch-table request. After
 * that it reacts to each table, seat, turn, notification, status and winner message by updating
 * the seats, pot, bottom bar and animations. Many handlers store their message in GameData for
 * later handlers to read, so setupGame must run before the dealing code that reads GameSetup, and
 * onTableInfo before code that reads TableInfo. Per-round state (whose turn it is, whether the
 * local user packed, whether dealing is under way, who deals) lives in fields shared across
 * handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

using CommonLibrary;
using DG.Tweening;
using UnityEngine.Events;
using static CommonLibrary.CommonData;
using static PopupLayer;
using static GamePlayUtils;

using static GameLoaderConstants;

public class TeenpattiGameController : GameParentController {

	private readonly string TAG = "TeenpattiGameController";
	public NoLimitBonusBtn noLimitBonusBtn;
	BottomBarGamePlayButtons bottomBarGamePlayButtons;

	public SideShowScript sideshowScript = null;
	public ShowTextBg showTextGrp = null;
	public JackpotScript jackpotScript = null;
	public tablepotscript tablepot = null;
	public TeenpattiPlayerViews teenpattiPlayerViews = null;
	public CardDealing cardDealing = null;
	public ForceTokensDisplay forceTokensDisplay = null;

	public Sprite defaultPic;
	bool isGameStart = true;
	SwitchGameMinScript switchGameMinScript;
	public ChipsFlying chipsFlying;
	/// <summary>
	/// Set when the local user packs or times out. Cleared by isPlayingPlayer whenever the user
	/// appears in the cached GameSetup player sequence. changeBottomInfoBarState reads it to keep
	/// the info bar up.
	/// </summary>
	bool isUserPacked;
	/// <summary>
	/// True from a DEALING game status until a PLAYER_TURN notification starts a turn timer. While
	/// it is set, turn messages for other players put the bottom bar back to its default pack
	/// state.
	/// </summary>
	bool isInDealingState;
	/// <summary>
	/// Mirrors the flag handed to ActionCards through setTurnFlag. setPlayerTurn reads it to decide
	/// whether the force side-show button may appear.
	/// </summary>
	bool isMyTurn;
	/// <summary>
	/// Dealer id and its view are recorded by showDelaerIcon during setupGame and passed to
	/// Variation when a VARIANT_SELECT notification arrives.
	/// </summary>
	long currentDealerId;
	PlayerView deladerPlayerView;
	int tabletype;

	public GameObject bonusPopup;

	/// <summary>
	/// Casts the base class's shared instance with "as", so it yields null when that instance is
	/// not a TeenpattiGameController.
	/// </summary>
	public static TeenpattiGameController Instance
	{
		get
		{
			return instance as TeenpattiGameController;
		}
	}
	// Use this for initialization
	new void Start()
	{
		// The base start-up runs before the table prefabs are built and wired.
		base.Start();

		instantiatePrefabs();
	}

	/// <summary>
	/// Picks the opening server request from the GameData flags and loadData. A switch-game or
	/// mega-bonus entry sends its own find request and clears popups. Otherwise a SWITCH_TABLE key
	/// sends a switch for the cached table's template, and a true SEND_SETUP value sends a setup
	/// request. With neither key, the normal find-me-a-game request is built from loadData.
	/// </summary>
	public override void onSceneLoad(Dictionary<string, object> loadData)
	{
		base.onSceneLoad(loadData);

		PopupLayer.Instance.enableBusyCursor = true;

		showLog("onSceneLoad : loadData = " + loadData);

		if (GameData.Instance.isSwitchGame)
		{
			sendFindGameReq();

			GamePlayUtils.Instance.removeAllPopups();

			PopupLayer.Instance.switchGameObj.SetActive(false);

			switchGameBonusPopUp();
		}

		if (GameData.Instance.isMegaBonus)
		{
			senFindMeAGameFromMegaBonus();

			GamePlayUtils.Instance.removeAllPopups();
			PopupLayer.Instance.switchGameObj.SetActive(false);
		}

		// Templates are fetched only when no GetAllTemplateResponse is cached. getTemplateDetail
		// and onTableInfo read that cached response later.
		if (GameData.Instance.getSocketMessage<CommonMessage.GetAllTemplateResponse>() == null)
		{
			sendTemplateRequest();
		}

		bool switchTable = false;
		bool setUp = false;

		if (loadData != null)
		{
			switchTable = loadData.ContainsKey(GamePlayConstants.SWITCH_TABLE);
			bool containsSetup = loadData.ContainsKey(GamePlayConstants.SEND_SETUP);

			if (containsSetup)
			{
				// The stored value must be a boxed bool; the cast throws for any other type.
				setUp = (bool)loadData[GamePlayConstants.SEND_SETUP];
			}
		}

		showLog("onSceneLoad : switchTable = " + switchTable + " : setUp = " + setUp);

		// The branches are exclusive and checked in this order. With both SWITCH_TABLE and a true
		// SEND_SETUP present, only the switch request goes out, and if no TableInfo is cached
		// nothing is sent at all.
		if (switchTable)
		{
			TeenpattiMessage.TableInfo tableInfo = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();

			if (tableInfo != null)
			{
				int currentTemplateId = tableInfo.templateId;

				showLog("onSceneLoad : currentTemplateId = " + currentTemplateId);

				sendSwitchTableRequest(currentTemplateId);
			}
		}
		else if (setUp)
		{
			sendSetupRequest();
		}
		else if (!GameData.Instance.isSwitchGame && !GameData.Instance.isMegaBonus)
		{
			triggerFindMeAGameRequest(loadData);
		}

		// Cleared after use so a later scene load takes the default path unless the flags are set
		// again.
		GameData.Instance.isSwitchGame = false;
		GameData.Instance.isMegaBonus = false;

		ActionCards.Instance.init(forceTokensDisplay);

		if (!LocalStorageUtility.getBooleanValue("isTeenpattiPlayed"))
		{
			LocalStorageUtility.storeLocally("isTeenpattiPlayed", true);
		}

		NumberData.popupLocation = 2;
	}

	private void sendTemplateRequest()
	{
		CommonMessage.GetAllTemplate message = new CommonMessage.GetAllTemplate();
		message.gameId = GameData.Instance.gameId;
		MessageHandler.Instance.sendMessage(message);
	}

	/// <summary>
	/// Creates each table prefab under layer1 or layer2 and wires the cross references: the pot
	/// into the jackpot and player views, the side-show display into the side-show script, the
	/// jackpot and its hint both ways, and the variation indicator into Variation. The returned
	/// instances overwrite the matching public fields.
	/// </summary>
	private void instantiatePrefabs() {
		noLimitBonusBtn = PrefabInstantiator.Instance.getLoadedPrefab<NoLimitBonusBtn>(layer1.transform, true);
		noLimitBonusBtn.tpontroller = this;

		tablepot = PrefabInstantiator.Instance.getLoadedPrefab<tablepotscript>(layer2.transform, false);
		Sideshowdisplay sideshowdisplay = PrefabInstantiator.Instance.getLoadedPrefab<Sideshowdisplay>(layer2.transform, false);

		jackpotScript = PrefabInstantiator.Instance.getLoadedPrefab<JackpotScript>(layer2.transform, true);
		jackpotScript.tablepotscript = tablepot;

		VariationIndicatorScript variationIndicator = PrefabInstantiator.Instance.getLoadedPrefab<VariationIndicatorScript>(layer2.transform, false);

		bottomBarGamePlayButtons = PrefabInstantiator.Instance.getLoadedPrefab<BottomBarGamePlayButtons>(layer2.transform, true);
		teenpattiPlayerViews = PrefabInstantiator.Instance.getLoadedPrefab<TeenpattiPlayerViews>(layer2.transform, true);

		teenpattiPlayerViews.tablepot = tablepot;
		teenpattiPlayerViews.jackpotscript = jackpotScript;

		forceTokensDisplay = PrefabInstantiator.Instance.getLoadedPrefab<ForceTokensDisplay>(layer2.transform, true);
		forceTokensDisplay.gamePlayBottomBar = bottomBarGamePlayButtons.gameObject;

		cardDealing = PrefabInstantiator.Instance.getLoadedPrefab<CardDealing>(layer2.transform, true);
		teenpattiPlayerViews.cardDealing = cardDealing;

		sideshowScript = PrefabInstantiator.Instance.getLoadedPrefab<SideShowScript>(layer2.transform, true);
		sideshowScript.sideshowdisplay = sideshowdisplay;

		showTextGrp = PrefabInstantiator.Instance.getLoadedPrefab<ShowTextBg>(layer2.transform, false);

		JackpotHint jackpotHint = PrefabInstantiator.Instance.getLoadedPrefab<JackpotHint>(layer2.transform, true);
		jackpotHint.jackpotScript = jackpotScript;
		jackpotScript.jackpotHint = jackpotHint;

		Variation variation = PrefabInstantiator.Instance.getLoadedPrefab<Variation>(layer2.transform, true);
		variation.variationIndicator = variationIndicator.gameObject;
		variation.attachVariationIndicator();

		// GameSeats is built from the player-view array, so it has to follow that prefab. Seat
		// indexes used throughout this class index into that array.
		gameSeats = new GameSeats(teenpattiPlayerViews.playerviews, this);
		gameSeats.defaultPic = defaultPic;
		gameSeats.setMyPlayerID(CommonLibrary.UserData.Instance.playerID);

		chipsFlying = PrefabInstantiator.Instance.getLoadedPrefab<ChipsFlying>(layer2.transform, true);
		// Hidden until needed; onAppResume calls KillAnim on it.
		chipsFlying.gameObject.SetActive(false);

		signalStrengthIndicator = PrefabInstantiator.Instance.getLoadedPrefab<SignalStrengthIndicator>(layer1.transform, true);

		// Places the signal indicator 132 units (56 + 76) above the bottom bar's local y, keeping
		// its own x and z.
		signalStrengthIndicator.transform.localPosition = new Vector3(signalStrengthIndicator.transform.localPosition.x, bottomBarGamePlayButtons.transform.localPosition.y + 56f + 76f, signalStrengthIndicator.transform.localPosition.z);
	}

	/// <summary>
	/// Builds a reconnect Setup message from the cached CurrentTableInfo, using its tableId as
	/// receiver and its gid as game id. That info has to be cached before this call.
	/// </summary>
	private void sendSetupRequest()
	{
		CommonMessage.CurrentTableInfo currentTableInfo = GameData.Instance.getSocketMessage<CommonMessage.CurrentTableInfo>();

		long receiverID = currentTableInfo.tableId;
		long playerID = UserData.Instance.playerID;
		bool recon = true;

		TeenpattiMessage.Setup setUpMessage = new TeenpattiMessage.Setup();

		setUpMessage.receiverID = receiverID;
		setUpMessage.playerID = playerID;
		setUpMessage.recon = recon;
		setUpMessage.gameId = currentTableInfo.gid;

		MessageHandler.Instance.sendMessage(setUpMessage);
	}
	/// <summary>
	/// Builds the find-me-a-game request from loadData. Defaults are table number 1, OPTION_DEFAULT
	/// and the template from TeenPattiGameData; the TABLE_INDEX, USER_SELECTED_TEMPLATE_ID and
	/// USER_SELECTED_TABLE_TYPE entries override them. Values are parsed from their ToString form,
	/// so numbers stored as strings or as boxed integers both work, and non-numeric text throws
	/// FormatException.
	/// </summary>
	private void triggerFindMeAGameRequest(Dictionary<string, object> data)
	{
		long tableNumber = 1;
		int spinnerOption = GamePlayConstants.OPTION_DEFAULT;

		int selectedTemplateID = TeenPattiGameData.Instance.TemplateId;

		if (data != null && data.ContainsKey(GamePlayConstants.TABLE_INDEX))
		{
			tableNumber = long.Parse(data[GamePlayConstants.TABLE_INDEX].ToString());
		}

		if (data != null && data.ContainsKey(GamePlayConstants.USER_SELECTED_TEMPLATE_ID))
		{
			selectedTemplateID = int.Parse(data[GamePlayConstants.USER_SELECTED_TEMPLATE_ID].ToString());
		}

		// A private table uses the default option whatever table type was chosen; a null
		// table-type entry also falls back to the default.
		if (tableNumber == GamePlayConstants.PRIVATE_TABLE)
		{
			spinnerOption = GamePlayConstants.OPTION_DEFAULT;
		}
		else if (data != null && data.ContainsKey(GamePlayConstants.USER_SELECTED_TABLE_TYPE))
		{
			var temp = data[GamePlayConstants.USER_SELECTED_TABLE_TYPE];
			spinnerOption = temp == null ? GamePlayConstants.OPTION_DEFAULT : int.Parse(temp.ToString());
		}
		else
		{
			spinnerOption = GamePlayConstants.OPTION_DEFAULT;
		}
		
		tabletype = spinnerOption;

		sendFindMeAGameRequest(tableNumber, spinnerOption, selectedTemplateID);

		TrackingData trackingData = TrackingData.Instance;

		trackingData.setSt1("Lobby");
		trackingData.setSt2(string.Empty);
		trackingData.setSt3(string.Empty);
		trackingData.setName("PlayNowTable");

		// Only the tracked value changes, because the request above was already sent with 0.
		// Example: TeenPattiGameData.TemplateId 0 and no selection gives a tracking value of "-1".
		if (selectedTemplateID == 0)
		{
			selectedTemplateID = -1;
		}

		trackingData.setValue(selectedTemplateID.ToString());

		TrackingUtility.getInstance().trackAction(trackingData);
	}

	// Update is called once per frame
	new void Update()
	{
		base.Update();
	}

	/// <summary>
	/// Applies a seat's new balance. The local user's force-token count is refreshed first. The
	/// seat is then found by player id; if it is not in the list (IndexOf gives -1), nothing else
	/// changes. For a seat in a winner or jackpot-win state, the amount goes to
	/// setStoreWinAmountTemp instead of setChip, so the chips on screen are not replaced while that
	/// state lasts.
	/// </summary>
	public void changeSeatBalanceHandler(TeenpattiMessage.ChangeSeatBalance changeSeatBalance)
	{
		if (UserData.Instance.playerID == changeSeatBalance.gplayerID)
		{
			ActionCards.Instance.setAvailableForceTokens(changeSeatBalance.forceTokens);
		}

		TeenpattiMessage.TableSeat tableSeat = gameSeats.getSeatFromID(changeSeatBalance.gplayerID);

		if (gameSeats == null)
		{
			return;
		}

		int seatIndex = -1;

		// Any exception from the lookup leaves seatIndex at -1, which ends the method below.
		try
		{
			seatIndex = gameSeats.getTableSeats().IndexOf(tableSeat);
		}
		catch (Exception)
		{

		}

		if (seatIndex == -1)
		{
			return;
		}

		PlayerView playerView = gameSeats.getPlayerView(seatIndex);

		if (playerView.getState() == PlayerView.PlayerStates.WINNERWITHOPEN ||
			playerView.getState() == PlayerView.PlayerStates.WINNERWITHCLOSE ||
			playerView.getState() == PlayerView.PlayerStates.JACKPOTWIN)
		{
			playerView.setStoreWinAmountTemp(changeSeatBalance.updateBal);
		}
		else
		{
			playerView.setChip(changeSeatBalance.updateBal);
		}
	}

	/// <summary>
	/// Acts only on no-limit boot responses for UTP_GAME_ID. When the response is both a variation
	/// and a reconnect one, as requested by variationsResponseHandler, the template matching the
	/// cached table's templateId is resolved and stored as the selected variation template.
	/// </summary>
	public override void handleNLBootRes(CommonMessage.NLBootResponse nlBootResponse)
	{
		if (nlBootResponse.gameId != GameConstants.UTP_GAME_ID)
		{
			return;
		}

		CommonMessage.AccountDetailResponse accountDetailResponse = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();

		showLog("handleNLBootRes : nlBootResponce = " + nlBootResponse + " : accDetResponse = " + accountDetailResponse
		+ " : nlBootResponce.variation = " + nlBootResponse.variation + " : nlBootResponse.recon = " + nlBootResponse.recon);

		if (nlBootResponse.variation && nlBootResponse.recon)
		{
			// get the new boot amount if the response was because of the player joining and not because of anything.

			TeenpattiMessage.TableInfo tableInfo = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();

			showLog("handleNLBootRes : tableInfo = " + tableInfo);

			if (tableInfo != null)
			{
				int selectedVariationTemplateID = tableInfo.templateId;

				showLog("handleNLBootRes : templateId = " + selectedVariationTemplateID);

				CommonMessage.TemplateDetailResponse templateDetailResponse = getSelectedVariationTemplate(selectedVariationTemplateID, nlBootResponse);

				showLog("handleNLBootRes : TemplateDetailResponse = " + templateDetailResponse);

				TeenPattiGameData.Instance.selectedVariationTemplate = templateDetailResponse;
			}
		}
	}

	/// <summary>
	/// A turn message with a non-empty betAmounts list counts as an actual turn and raises the turn
	/// flag; an empty list only refreshes state. The insufficient-chip state is set before
	/// setPlayerTurn refreshes the bottom bar, and the low-balance button change is applied after
	/// it. Messages without betAmounts are ignored.
	/// </summary>
	public void handleGamePlayTurn(TeenpattiMessage.GamePlayTurn gpt)
	{
		showLog("handleGamePlayTurn : gpt = " + gpt.toJSON().ToString());

		if (gpt != null && gpt.betAmounts != null)
		{
			bool isActualTurn = gpt.betAmounts.Count > 0;

			showLog("handleGamePlayTurn : isActualTurn = " + isActualTurn);

			if (isActualTurn)
			{
				setTurnFlag(true);
			}

			setInSufficientChipsState(gpt.lowBal);
			setPlayerTurn(gpt, isActualTurn);
			updateButtonsForInsufficientChips(gpt.lowBal);
		}
	}

	/// <summary>
	/// With the side-show flag set, the force side-show button appears only on the local user's
	/// turn when the bottom bar does not auto-check. Example: sideShow true, isMyTurn true and
	/// auto-check false shows it; isMyTurn false hides it. Without the flag, an actual turn hides
	/// it.
	/// </summary>
	private void setPlayerTurn(TeenpattiMessage.GamePlayTurn gpt, bool isActualTurn)
	{
		showLog("setPlayerTurn : gpt.sideShow = " + gpt.sideShow + " : this.isMyTurn = " + isMyTurn + " : isActualTurn = " + isActualTurn + " : isInDealingState = " + isInDealingState);

		if (gpt.sideShow)
		{
			if (isMyTurn)
			{
				bool autoCheck = isAutoCheck(gpt, isActualTurn);

				showLog("setPlayerTurn : autoCheck = " + autoCheck);

				if (!autoCheck)
				{
					ActionCards.Instance.showForceSideShowButton(true);
				}
			}
			else
			{
				ActionCards.Instance.showForceSideShowButton(false);
			}
		}
		else if (isActualTurn)
		{
			ActionCards.Instance.showForceSideShowButton(false);
		}

		updateBottomBar(gpt, isActualTurn);

		// Turn messages for other players that arrive while cards are still being dealt reset the
		// bar to its default pack state.
		if (isInDealingState && !isMyTurn)
		{
			initBottomBarStates(gpt);
		}

		Variation.instance.setJokerCards(gpt.jokerCard, gpt.jokerInHandCard);

		// Cards are revealed only for the local player's own message and only when that message is
		// not blind.
		if (!gpt.blind && gpt.playerID == UserData.Instance.playerID)
		{
			gameSeats.showMyCards(gpt.playerHandCard, gpt.jokerCard, gpt.jokerInHandCard, isActualTurn);
		}

		// Sound and vibration mark only actual turns, not state refreshes.
		if (isActualTurn)
		{
			AudioPlayer.instance.playSound(AudioPlayer.instance.PLAYER_TURN);

			if (CommonData.getIsVibrationOn())
			{
				Handheld.Vibrate();
			}
		}
	}

	/// <summary>
	/// Returns false when there is no bottom bar, which lets the force side-show button appear.
	/// </summary>
	private bool isAutoCheck(TeenpattiMessage.GamePlayTurn gpt, bool isActualTurn)
	{
		bool isAutoCheck = false;

		if (bottomBarGamePlayButtons != null)
		{
			isAutoCheck = bottomBarGamePlayButtons.isAutoCheck(gpt, isActualTurn);
		}

		return isAutoCheck;
	}

	private void updateBottomBar(TeenpattiMessage.GamePlayTurn gpt, bool isActualTurn)
	{
		if (bottomBarGamePlayButtons != null)
		{
			bottomBarGamePlayButtons.updateBottomBar(gpt, isActualTurn);
		}
	}

	/// <summary>
	/// Dispatches one gameplay notification by type. The acting seat index comes from IndexOf over
	/// the table seats, so an unseated user gives -1 and a missing seat list leaves 0. isFromServer
	/// is true only for messages with no received-time difference, and several cases play their
	/// animation or sound only then. Delayed messages therefore update state without animating. The
	/// jackpot total is refreshed for each notification on jackpot tables.
	/// </summary>
	public void handleGamePlayNotifications(TeenpattiMessage.GamePlayNotif gamePlayNotif)
	{
		showLog("handleGamePlayNotifications : gamePlayNotif.playingUser = " + gamePlayNotif.playingUser + " : UserData.Instance.playerID = " + UserData.Instance.playerID);

		TeenpattiMessage.TableInfo tableInfo = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();

		NotificationTypes notifVal = (NotificationTypes)gamePlayNotif.notifType;

		showLog("handleGamePlayNotifications : notifVal = " + notifVal);

		bool isFromServer = ISMessageFromServer(gamePlayNotif);

		// To tackle this error
		if (gameSeats == null)
		{
			return;
		}

		TeenpattiMessage.TableSeat playerSeat = gameSeats.getSeatFromID(gamePlayNotif.playingUser);

		int playerIndex = 0;

		List<TeenpattiMessage.TableSeat> tableSeats = gameSeats.getTableSeats();

		if (tableSeats != null)
		{
			playerIndex = gameSeats.getTableSeats().IndexOf(playerSeat);
		}

		if (tableInfo.jackpotEnabled)
		{
			jackpotScript.showTotalJackpot(gamePlayNotif.jackpotValue, true);
		}

		switch (notifVal)
		{
			case NotificationTypes.PLAYER_TURN:
				// Starts the turn timer on the acting seat and closes any pending force-card
				// confirmation popup. While the app is paused, it also posts a local turn
				// notification.
				showPlayerTurn(playerIndex, gamePlayNotif);

				ActionCards.Instance.showPopup("pTypeForceCardUseConfirm", false);

				sendTurnNotification(gamePlayNotif);

				break;
			
			// BLIND and CHAAL differ only in the bet label and button name passed on. Both update
			// the pot, record the bet and stop every turn timer.
			case NotificationTypes.BLIND:
				AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_TO_POT);

				tablepot.setPotAmount(gamePlayNotif.potSize);

				gameSeats.setPlayerBet(playerIndex, notifVal.ToString(), gamePlayNotif, isFromServer);

				updateBottombarOnServerResponse("blind", gamePlayNotif.playingUser);

				killturnAnimation();

				break;
			
			case NotificationTypes.CHAAL:
				AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_TO_POT);

				tablepot.setPotAmount(gamePlayNotif.potSize);

				gameSeats.setPlayerBet(playerIndex, notifVal.ToString(), gamePlayNotif, isFromServer);

				updateBottombarOnServerResponse("chal", gamePlayNotif.playingUser);

				killturnAnimation();

				break;
			
			case NotificationTypes.CARD_SEEN:

				gameSeats.setPlayerState(playerIndex, PlayerView.PlayerStates.SEEN);

				if (UserData.Instance.playerID != gamePlayNotif.playingUser)
				{
					AudioPlayer.instance.playSound(AudioPlayer.instance.OPPONENT_SEEN);
				}
				else
				{
					AudioPlayer.instance.playSound(AudioPlayer.instance.CARDS_REVEALING);
				}

				break;
			
			// For the local user, the packed flag keeps the info bar up and, with switch game
			// enabled, the try-other prompt appears. SwitchPopUpGameCount, raised by onTableState
			// and reset by onSwitchPopupRes, picks the form. At or above endGameCount the still
			// button shows and onMinBtnClick(true) runs; below it the wiggle plays. Example: count
			// 3 and endGameCount 3 shows the still button.
			case NotificationTypes.PACK:
				AudioPlayer.instance.playSound(AudioPlayer.instance.PACK);

				setTurnFlag(false);

				if (gamePlayNotif.playingUser == UserData.Instance.playerID)
				{
					isUserPacked = true;

					bottomBarGamePlayButtons.showInfoBar(true, isPlayingPlayer());

					CommonMessage.ABFeatures abFeature = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
					if (abFeature.switchGameEnabled && switchGameMinScript != null)
					{
						if (LocalStorageUtility.getIntValue("SwitchPopUpGameCount") >= abFeature.endGameCount)
						{
							//show non-wiggle try other button
							showTryOtherBtn();
							switchGameMinScript.onMinBtnClick(true);
						}
						else
						{
							showTryOtherBtn_Wiggle();
						}
						
					}

				}

				gameSeats.setPlayerState(playerIndex, PlayerView.PlayerStates.PACKED);

				updateBottombarOnServerResponse("pack", gamePlayNotif.playingUser);

				killturnAnimation();

				break;
			
			// Packs the player like PACK but shows no try-other prompt.
			case NotificationTypes.PLAY_TIMEOUT:
				AudioPlayer.instance.playSound(AudioPlayer.instance.PACK);

				setTurnFlag(false);

				if (gamePlayNotif.playingUser == UserData.Instance.playerID)
				{
					isUserPacked = true;
					bottomBarGamePlayButtons.showInfoBar(true, isPlayingPlayer());
				}

				gameSeats.setPlayerState(playerIndex, PlayerView.PlayerStates.PACKED);

				updateBottombarOnServerResponse("pack", gamePlayNotif.playingUser);

				isUserPacked = true;

				killturnAnimation();

				break;
			
			// Records the bet. For a live message with both seats found, it flies the show banner
			// from caller to opponent.
			case NotificationTypes.SHOW:
				AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_TO_POT);

				tablepot.setPotAmount(gamePlayNotif.potSize);

				gameSeats.setPlayerBet(playerIndex, "Show", gamePlayNotif, isFromServer);

				updateBottombarOnServerResponse("show", gamePlayNotif.playingUser);

				// Trigger the Show animation here.

				PlayerView showCallerView = gameSeats.getPlayerViewFromPlayerID(gamePlayNotif.playingUser);
				PlayerView showOpponentView = gameSeats.getPlayerViewFromPlayerID(gamePlayNotif.opponentUser);

				if (showCallerView != null && showOpponentView != null && isFromServer)
				{
					showShowRequestAnimation(showCallerView, showOpponentView);
				}

				killturnAnimation();

				break;
			
			// Accepted, rejected and timed-out side shows stop the side-show animation. For live
			// messages they play the accept or reject result over the opponent's seat; a timeout
			// uses the reject form.
			case NotificationTypes.SIDE_SHOW_ACCETPTED:
				sideshowScript.killSideShowAnim(false);

				PlayerView acceptingView = gameSeats.getPlayerViewFromPlayerID(gamePlayNotif.opponentUser);

				if (acceptingView != null && isFromServer)
				{
					//Show SideShow Accepted from opponent.
					sideshowScript.showAcceptRejAnimation(true, acceptingView);
				}
				break;
			
			case NotificationTypes.SIDE_SHOW_REJECTED:
				sideshowScript.killSideShowAnim(false);
				PlayerView rejectingView = gameSeats.getPlayerViewFromPlayerID(gamePlayNotif.opponentUser);
				if (rejectingView != null && isFromServer)
				{
					//Show SideShow Rejected from opponent.
					sideshowScript.showAcceptRejAnimation(false, rejectingView);
				}
						
				break;
			
			// Records the request as a chaal bet and starts the side-show timer with
			// sideShowTimeout divided by 1000 (20000 gives 20). If the opponent has no seat, the
			// method returns here and skips the reconnect info-bar check at the end.
			case NotificationTypes.SIDE_SHOW_REQ:
				AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_TO_POT);

				tablepot.setPotAmount(gamePlayNotif.potSize);

				gameSeats.setPlayerBet(playerIndex, "Chaal", gamePlayNotif, isFromServer);

				sideshowScript.setSideShowTimer(gamePlayNotif.sideShowTimeout / 1000);

				TeenpattiMessage.TableSeat opponentSeat = gameSeats.getSeatFromID(gamePlayNotif.opponentUser);

				int opponentIndex = gameSeats.getTableSeats().IndexOf(opponentSeat);

				if (opponentIndex == -1)
				{
					return;
				}

				PlayerView pw1 = gameSeats.getPlayerView(playerIndex);

				string player1PlayerId = gameSeats.getSeatFromID(gamePlayNotif.playingUser).player.loginID;

				PlayerView pw2 = gameSeats.getPlayerView(opponentIndex);

				sideshowScript.sideShowRequestAnimation(pw1, pw2, false, teenpattiPlayerViews.playerviews);

				killturnAnimation();

				if (gamePlayNotif.playingUser == UserData.Instance.playerID)
				{
					// Only the requester gets the side-show display.
					sideshowScript.showSideshowDisplay();
				}

				updateBottombarOnServerResponse("sideshow", gamePlayNotif.playingUser);

				killturnAnimation();
				break;
			
			// Announces the departure and, when the booted user is the local one, sends a leave
			// request.
			case NotificationTypes.BOOT_OUT:
				if (tableAnnouncementView != null)
				{
					tableAnnouncementView.show(true, string.Empty + gamePlayNotif.playingUser + "has left the table", GamePlayConstants.GAME_ANNOUNCEMENTS_DURATION);
				}

				if (gamePlayNotif.playingUser == UserData.Instance.playerID)
				{
					sendToLobbyRequest();
				}

				break;
			
			case NotificationTypes.PLAYER_LEFT:
				if (tableAnnouncementView != null)
				{
					tableAnnouncementView.show(true, string.Empty + gamePlayNotif.playingUser + "has left the table", GamePlayConstants.GAME_ANNOUNCEMENTS_DURATION);
				}

				break;
			
			case NotificationTypes.SIDE_SHOW_TIMEOUT:

				tablepot.setPotAmount(gamePlayNotif.potSize);

				sideshowScript.killSideShowAnim(false);

				PlayerView timedOutView = gameSeats.getPlayerViewFromPlayerID(gamePlayNotif.opponentUser);

				if (timedOutView != null && isFromServer)
				{
					//Show SideShow Rejected for opponent.
					sideshowScript.showAcceptRejAnimation(false, timedOutView);
				}

				break;
			
			// The winner's cards glow only when neither view's chairNumber is 2 and the message is
			// live; the win sound also needs a live message.
			case NotificationTypes.SIDE_SHOW_WON:

				sideshowScript.killSideShowAfterAnim();

				PlayerView p9 = gameSeats.getPlayerViewFromPlayerID(gamePlayNotif.playingUser);
				PlayerView p10 = gameSeats.getPlayerViewFromPlayerID(gamePlayNotif.opponentUser);

				if (p9 != null && p10 != null)
				{
					if (p9.chairNumber != 2 && p10.chairNumber != 2 && isFromServer)
					{
						p9.cardGlowAnimation(0, true, 4);
					}
				}

				//Handle the side Show won here.
				if (isFromServer)
				{
					AudioPlayer.instance.playSound(AudioPlayer.instance.SIDESHOW_WON);
				}
				break;
			
			case NotificationTypes.FORCE_SHOW_REFUND:
				AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_TO_POT);

				break;
			
			case NotificationTypes.FORCE_SHOW:
				if (tableAnnouncementView != null)
				{
					// Moves the announcement 35 units down from its default place.
					Vector2 offset = new Vector2(0, -35);

					tableAnnouncementView.show(
							true,
							"Pot Limit has reached. Forced show begins",
						GamePlayConstants.GAME_ANNOUNCEMENTS_DURATION,
							offset);
				}
				break;
			
			// Mirrors SIDE_SHOW_REQ with the forced flag set, but without a timer or requester
			// display. It also returns early when the opponent is not seated.
			case NotificationTypes.FORCE_SIDESHOW:
				TeenpattiMessage.TableSeat opponentSeatFS = gameSeats.getSeatFromID(gamePlayNotif.opponentUser);

				int opponentIndexFS = gameSeats.getTableSeats().IndexOf(opponentSeatFS);

				if (opponentIndexFS == -1)
				{
					return;
				}

				killturnAnimation();
				
				AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_TO_POT);

				tablepot.setPotAmount(gamePlayNotif.potSize);

				gameSeats.setPlayerBet(playerIndex, "Chaal", gamePlayNotif, isFromServer);

				PlayerView pw1FS = gameSeats.getPlayerView(playerIndex);

				PlayerView pw2FS = gameSeats.getPlayerView(opponentIndexFS);

				sideshowScript.sideShowRequestAnimation(pw1FS, pw2FS, true, teenpattiPlayerViews.playerviews);

				updateBottombarOnServerResponse("show", gamePlayNotif.playingUser);

				break;
			
			// Acts only while BaseController's current scene index is 5. It resets the bottom bar,
			// stops the selecting animation and hands Variation the dealer recorded by
			// showDelaerIcon, along with the notification's timeout.
			case NotificationTypes.VARIANT_SELECT:
				int currentScene = BaseController.Instance.currentSceneIndex;

				bool isInGamePlayScreen = currentScene == 5;

				showLog("handleGamePlayNotifications : VARIANT_SELECT : isInGamePlayScreen = " + isInGamePlayScreen);

				if (isInGamePlayScreen)
				{
					long timeout = gamePlayNotif.playTimeout;

					initBottomBarStates();

					killSelectingVariationAnimation();

					showLog("handleGamePlayNotifications : VARIANT_SELECT : this.currentDealerId = " + currentDealerId + " : UserData.Instance.playerID = " + UserData.Instance.playerID + " : this.deladerPlayerView = " + deladerPlayerView + " : timeout = " + timeout);

					Variation.instance.handleVariationSelection(currentDealerId, UserData.Instance.playerID, deladerPlayerView, timeout);
				}
				break;
			
			default:
				
				break;
		}

		// After a reconnect notification for the local user, PACK excepted, the info bar is shown
		// if the user is not in the current GameSetup player sequence.
		if (UserData.Instance.playerID == gamePlayNotif.playingUser && gamePlayNotif.recon && notifVal != NotificationTypes.PACK)
		{
			if (!isPlayingPlayer())
			{
				bottomBarGamePlayButtons.showInfoBar(true, isPlayingPlayer());
			}
		}
	}

	/// <summary>
	/// Clears the cached table info and the current table and template ids on each call. The lobby
	/// scene (index 4) with the BootOut flag loads only when ignoreToLobbyResponse is false and a
	/// message was given; sendToLobbyRequest sets that flag when it closes the socket. The flag is
	/// cleared afterwards, so it covers a single response.
	/// </summary>
	public void takePlayerToLobby(TeenpattiMessage.TakeToLobby takeToLobby)
	{
		GameData.Instance.removeSocketMessage<TeenpattiMessage.TableInfo>();

		GameData.Instance.currTableID = 0;

		GameData.Instance.currTemplateID = 0;

		if (!ignoreToLobbyResponse && takeToLobby != null)
		{
			Dictionary<string, object> dataForNextScene = new Dictionary<string, object>();

			dataForNextScene.Add("BootOut", takeToLobby.bootout);

			BaseController.SwitchScene(4, dataForNextScene);
		}

		ignoreToLobbyResponse = false;
	}

	/// <summary>
	/// True when the cached GameSetup lists the local player id in playerSeq, false with no
	/// GameSetup. A true result also clears isUserPacked, so code reading that flag after this call
	/// sees it reset for the new round.
	/// </summary>
	bool isPlayingPlayer()
	{
		bool playingPlayer = false;

		TeenpattiMessage.GameSetup gameSetup = GameData.Instance.getSocketMessage<TeenpattiMessage.GameSetup>();

		if (gameSetup != null && gameSetup.playerSeq.Contains(UserData.Instance.playerID))
		{
			playingPlayer = true;
		}

		if (playingPlayer)
		{
			isUserPacked = false;
		}

		return playingPlayer;
	}

	/// <summary>
	/// Shows the info bar when the user has packed, is not in the player sequence, or the view at
	/// index 2 is PACKED or LEFT. isPlayingPlayer runs first and may clear isUserPacked, so a user
	/// dealt into the new round no longer counts as packed. Example: in playerSeq, not packed, view
	/// state BLIND hides the bar.
	/// </summary>
	private void changeBottomInfoBarState()
	{
		bool playingPlayer = isPlayingPlayer();

		showLog("changeBottomInfoBarState : playingPlayer = " + playingPlayer);

		bool showBottomInfoBar = false;

		if (isUserPacked)
		{
			showBottomInfoBar = true;
		}
		else
		{
			showBottomInfoBar = !playingPlayer;
		}

		PlayerView userPlayerView = gameSeats.getPlayerView(2);

		PlayerView.PlayerStates userPlayerState = userPlayerView.getState();
		if (userPlayerState == PlayerView.PlayerStates.PACKED || userPlayerState == PlayerView.PlayerStates.LEFT)
		{
			showBottomInfoBar = true;
		}

		showLog("changeBottomInfoBarState : showBottomInfoBar = " + showBottomInfoBar + " : isGameStart = " + isGameStart + " : this.isUserPacked = " + isUserPacked + " : playingPlayer = " + playingPlayer);

		bottomBarGamePlayButtons.showInfoBar(showBottomInfoBar, playingPlayer);
	}

	/// <summary>
	/// Turn time in seconds is playTimeout minus receivedTimeDiff, divided by 1000: 15000 and 3000
	/// give 12. The 10 second default is used only when no notification is given. Starting a timer
	/// also ends the dealing state, so later turn messages stop resetting the bottom bar.
	/// </summary>
	private void showPlayerTurn(int pos, TeenpattiMessage.GamePlayNotif gpn)
	{
		float configTurnTime = 10.0f;

		if (gpn != null)
		{
			configTurnTime = ((gpn.playTimeout - gpn.receivedTimeDiff) / 1000);

			showLog("MINMAXTURN : showPlayerTurn : pos = " + pos + " : gpn.playTimeout = " + gpn.playTimeout + " : gpn.receivedTimeDiff = " + gpn.receivedTimeDiff + " : configTurntime = " + configTurnTime);
		}

		if (gpn != null)
		{
			bool isPlayerTurn = gpn.playingUser == UserData.Instance.playerID;

			setTurnFlag(isPlayerTurn);

			if (gameSeats != null)
			{
				PlayerView turnPlayerView = gameSeats.getPlayerView(pos);

				if (turnPlayerView != null)
				{
					setPlayerTurnValue(turnPlayerView, configTurnTime);
					isInDealingState = false;
				}
			}

			if (gpn.playingUser != UserData.Instance.playerID)
			{
				ActionCards.Instance.showForceSideShowButton(false);
			}
		}
	}

	private void setPlayerTurnValue(PlayerView turnPlayerView, float configTurnTime)
	{
		// Stops every seat's timer first so only one turn timer runs.
		killturnAnimation();

		if (turnPlayerView != null)
		{
			turnPlayerView.setTurn(true, configTurnTime);
		}
	}

	/// <summary>
	/// Only the local player's own actions update the bottom bar, with the button name passed
	/// through unchanged.
	/// </summary>
	private void updateBottombarOnServerResponse(string buttonName, long playingUser)
	{
		showLog("updateBottombarOnServerResponse : buttonName = " + buttonName + " : playingUser = " + playingUser + " : UserData.Instance.playerID = " + UserData.Instance.playerID);

		if (UserData.Instance.playerID == playingUser)
		{
			if (bottomBarGamePlayButtons != null)
			{
				bottomBarGamePlayButtons.updateServerResponse(buttonName);
			}
		}
	}

	/// <summary>
	/// Stops the turn timer on every player view; the variation-selection and card-animation
	/// stoppers below loop over the views the same way.
	/// </summary>
	private void killturnAnimation()
	{
		if (gameSeats != null)
		{
			for (int g = 0; g < gameSeats.getPlayerViewSize(); g++)
			{
				PlayerView turnPlayerView = gameSeats.getPlayerView(g);

				if (turnPlayerView != null)
				{
					turnPlayerView.setTurn(false, 0);
				}
			}
		}
	}

	private void killSelectingVariationAnimation()
	{
		if (gameSeats != null)
		{
			for (int g = 0; g < gameSeats.getPlayerViewSize(); g++)
			{
				PlayerView turnPlayerView = gameSeats.getPlayerView(g);

				if (turnPlayerView != null)
				{
					Variation.instance.showSelectingVariationAnim(false, turnPlayerView);
				}
			}
		}
	}

	private void killPlayerViewCardAnimations()
	{
		if (gameSeats != null)
		{
			for (int g = 0; g < gameSeats.getPlayerViewSize(); g++)
			{
				PlayerView turnPlayerView = gameSeats.getPlayerView(g);

				if (turnPlayerView != null)
				{
					turnPlayerView.killPlayerViewCardAnimations();
				}
			}
		}

	}

	/// <summary>
	/// A message counts as live only when its receivedTimeDiff is 0. Any other value returns false,
	/// and so does null; callers use this to skip animations and sounds for delayed messages.
	/// </summary>
	public bool ISMessageFromServer(AbstractMessage abs)
	{
		if (abs == null)
		{
			return false;
		}
		if (abs.receivedTimeDiff == 0)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// giveCards runs for every status before the switch, so views still in DEALME become BLIND
	/// once the status number exceeds 2. DEALING takes boots and deals cards (animated only for
	/// live messages), resets the bar for participants and shows the ante. COMPLETED announces the
	/// next game and clears the whole table. INPROGRESS and NEAR_COMPLETION change nothing here.
	/// </summary>
	public void handleGameStatusMessage(TeenpattiMessage.GameStatus gameStatus)
	{
		giveCards(gameStatus); // Give all the users the cards.

		switch ((GamePlayUtils.GameState)gameStatus.status)
		{
			case GamePlayUtils.GameState.DEALING:
				isInDealingState = true;
				startDeal(ISMessageFromServer(gameStatus));

				bool isPlayingPlayer = this.isPlayingPlayer();

				if (isPlayingPlayer)
				{
					bottomBarGamePlayButtons.showInfoBar(false, false);
					initBottomBarStates();
				}

				TeenpattiMessage.TableInfo tableInfo = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();

				if (tableInfo != null)
				{
					bottomBarGamePlayButtons.updateBottomBarBetAmount(tableInfo.ante);
				}

				/**
				 * Track breadcrumbs for gameplayed
				 */
				CommonMessage.AccountDetailResponse accountDetailsResponse = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();

				// Games-played tracking is sent only when the account response is cached and its
				// isGamesPlayed flag is set.
				if (accountDetailsResponse != null && accountDetailsResponse.isGamesPlayed)
				{
					int numOfGamesPlayed = accountDetailsResponse.noOfGamePlayed;
					AppsFlyer_init.instance.trackGamePlay(numOfGamesPlayed);
				}
				break;
			
			case GamePlayUtils.GameState.INPROGRESS:
				break;
			
			case GamePlayUtils.GameState.COMPLETED:
				this.showLog("VVVV : handleGameStatusMessage");

				nextGameDuration = 0;

				if (tableAnnouncementView != null)
				{
					tableAnnouncementView.show(true, "Next game starts shortly", 0);
				}

				bottomBarGamePlayButtons.showInfoBar(true, this.isPlayingPlayer());

				clearWholeScreen();
				break;
			
			case GamePlayUtils.GameState.NEAR_COMPLETION:
				break;
		}
	}

	/// <summary>
	/// Without a turn message, or with a blind one, the bar returns to PACK_BLIND; a non-blind turn
	/// message gives PACK_CHAAL. Either way the bar's user-turn state is switched off.
	/// </summary>
	private void initBottomBarStates(TeenpattiMessage.GamePlayTurn gpt = null) {
		BottomBarGamePlayButtons.States bottomBarState = BottomBarGamePlayButtons.States.PACK_BLIND;

		if (gpt != null && !gpt.blind) {
			bottomBarState = BottomBarGamePlayButtons.States.PACK_CHAAL;
		}

		bottomBarGamePlayButtons.setState(bottomBarState);
		bottomBarGamePlayButtons.setUserTurn(false);
	}

	/// <summary>
	/// Only states 2 and 3 are handled. State 2 shows the waiting message with a zero duration.
	/// State 3 shows the next-game message for tableState.timeDiff and clears isFirstGame on its
	/// first arrival. With switch game enabled, each state-3 message adds one to
	/// SwitchPopUpGameCount (the counter PACK compares with endGameCount) and hides the try-other
	/// button.
	/// </summary>
	public void onTableState(TeenpattiMessage.TableState tableState)
	{
		if (tableState.tableState == 2)
		{
			nextGameDuration = 0;

			if (tableAnnouncementView != null)
			{
				tableAnnouncementView.show(true, "Waiting for other players to join", nextGameDuration);
			}
		}
		else if (tableState.tableState == 3)
		{
			if (isFirstGame)
			{
				isFirstGame = false;

				nextGameDuration = tableState.timeDiff;

				if (tableAnnouncementView != null)
				{
					tableAnnouncementView.show(true, "Next game starts shortly", nextGameDuration);
				}
			}
			else
			{
				nextGameDuration = tableState.timeDiff;

				if (tableAnnouncementView != null)
				{
					tableAnnouncementView.show(true, "Next game starts shortly", nextGameDuration);
				}
			}

			CommonMessage.ABFeatures abFeature = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();

			if (abFeature.switchGameEnabled)
			{
				LocalStorageUtility.storeLocally("SwitchPopUpGameCount", LocalStorageUtility.getIntValue("SwitchPopUpGameCount") + 1);
				if (switchGameMinScript != null)
				{
					switchGameMinScript.showTryOtherBtn(false);
				}
			}
			
		}
	}

	/// <summary>
	/// Keeps isMyTurn and ActionCards' turn flag equal by setting both together.
	/// </summary>
	private new void setTurnFlag(bool imt)
	{
		isMyTurn = imt;
		ActionCards.Instance.setTurnFlag(imt);
	}

	/// <summary>
	/// Prefixes each line with a clock time to the millisecond and the class tag, e.g. "3:07:09:045
	/// PM : TeenpattiGameController : msg".
	/// </summary>
	private new void showLog(string msg)
	{
		ParentController.showLog(DateTime.Now.ToString(@"h:mm:ss:fff tt") + " : " + TAG + " : " + msg);
	}

	/// <summary>
	/// For status values above 2, turns every view still in DEALME into BLIND and clears card
	/// dealing through killandClear. Lower status values change nothing.
	/// </summary>
	private void giveCards(TeenpattiMessage.GameStatus status)
	{
		if (status.status > 2)
		{
			for (int g = 0; g < gameSeats.getPlayerViewSize(); g++)
			{
				PlayerView pw = gameSeats.getPlayerView(g);

				if (pw.getState() == PlayerView.PlayerStates.DEALME)
				{
					gameSeats.setPlayerState(g, PlayerView.PlayerStates.BLIND);
				}
			}

			cardDealing.killandClear();
		}
	}

	public void setTablePotVal(long val)
	{
		if (tablepot != null)
		{
			tablepot.setPotAmount(val);
		}
	}

	/// <summary>
	/// Caches the GameSetup first, because isPlayingPlayer, startDeal and takeAllBets read it back
	/// from GameData. It then hides the announcement, sets the pot, places the dealer icon and
	/// marks each seated player in playerSeq as DEALME, skipping ids with no seat. Finally it
	/// refreshes the info bar and clears the joker cards.
	/// </summary>
	public void setupGame(TeenpattiMessage.GameSetup gameSetup)
	{
		GameData.Instance.setSocketMessage(gameSetup);

		if (tableAnnouncementView != null)
		{
			tableAnnouncementView.show(false, string.Empty, 0);
		}

		tablepot.setPotAmount(gameSetup.potSize);

		// On reconnect the existing pot amount is added back without animation.
		if (gameSetup.recon)
		{
			tablepot.addBetToPot(tablepot.getPotAmount(), false);
		}

		bool animate = true;

		if (gameSetup.recon || gameSetup.receivedTimeDiff > 0)
		{ /** No animation for dealer change animation if recon or pause*/
			animate = false;
		}

		showDelaerIcon(gameSetup.dealer, animate);

		this.showLog("setupGame : gameSeats.cou" + gameSeats);

		for (int g = 0; g < gameSetup.playerSeq.Count; g++)
		{
			TeenpattiMessage.TableSeat playerSeat = gameSeats.getSeatFromID(gameSetup.playerSeq[g]);

			int chairIndex = gameSeats.getTableSeats().IndexOf(playerSeat);

			if (chairIndex >= 0)
			{
				gameSeats.setPlayerState(chairIndex, PlayerView.PlayerStates.DEALME);
			}
		}

		changeBottomInfoBarState();

		Variation.instance.setJokerCards(null, null);
	}

	// This function takes all the bets for boot amount.
	private void startDeal(bool isFromServer)
	{
		// For live messages the boot is the table ante, replaced on variant tables by the cached
		// variation's bootAmount when one exists; cards are then dealt to the views in playerSeq
		// order. Example: ante 100 with bootAmount 250 takes 250 from each player. A delayed
		// message skips both and only re-adds the pot.
		TeenpattiMessage.TableInfo tableInfo = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();

		TeenpattiMessage.GameSetup gameSetup = GameData.Instance.getSocketMessage<TeenpattiMessage.GameSetup>();

		if (isFromServer)
		{
			int ante = tableInfo.ante;

			if (tableInfo.isVariant)
			{
				TeenpattiMessage.VariationSelectResponse variation = GameData.Instance.getSocketMessage<TeenpattiMessage.VariationSelectResponse>();

				if (variation != null)
				{ 
					ante = (int) variation.bootAmount;
				}
			}

			takeAllBets(ante);

			PlayerView[] playerViews = new PlayerView[gameSetup.playerSeq.Count];

			for (int g = 0; g < gameSetup.playerSeq.Count; g++)
			{
				long userId = gameSetup.playerSeq[g];

				playerViews[g] = gameSeats.getPlayerViewFromPlayerID(userId);
			}

			cardDealing.doCardDealing(PlayerView.PLAYERBETSPEED, new List<PlayerView>(playerViews));
		}
		else
		{
			tablepot.addBetToPot(tablepot.getPotAmount(), false);
		}
	}

	// This function take the boot amount from all players and bets it..
	private void takeAllBets(long bet)
	{
		// Plays a boot bet on each seat whose player id appears in GameSetup.playerSeq. Seat g of
		// the table-seat list is paired with view g, so the list must hold at least as many seats
		// as there are views.
		TeenpattiMessage.GameSetup gameSetup = GameData.Instance.getSocketMessage<TeenpattiMessage.GameSetup>();

		AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_COLLECTION);

		for (int g = 0; g < gameSeats.getPlayerViewSize(); g++)
		{
			for (int h = 0; h < gameSetup.playerSeq.Count; h++)
			{
				long playerID = gameSeats.getTableSeats()[g].player.userID;

				if (gameSetup.playerSeq[h] == playerID)
				{
					gameSeats.getPlayerView(g).playBet(bet, "boot", true);
				}
			}
		}
	}

	/// <summary>
	/// Only a show-cards response for the local player refreshes the turn. It is passed as not an
	/// actual turn, so no turn flag, sound or vibration follows.
	/// </summary>
	public void onShowCardResponse(TeenpattiMessage.ShowCardsResponse showCardsResponse)
	{
		if (showCardsResponse != null)
		{
			TeenpattiMessage.GamePlayTurn gpt = showCardsResponse.playerTurn;

			if (gpt != null)
			{
				showLog("onShowCardResponse : gpt = " + gpt.ToString());

				if (showCardsResponse.playerID == UserData.Instance.playerID)
				{
					setInSufficientChipsState(gpt.lowBal);
					setPlayerTurn(gpt, false);
					updateButtonsForInsufficientChips(gpt.lowBal);
				}
			}
		}
	}

	private void setInSufficientChipsState(bool isInSufficientChipsState)
	{
		bottomBarGamePlayButtons.setInSufficientChipsState(isInSufficientChipsState);
	}

	private void updateButtonsForInsufficientChips(bool isLowBal)
	{
		if (isLowBal)
		{
			bottomBarGamePlayButtons.updateButtonsForInsufficientChips();
		}
	}

	/// <summary>
	/// Uses only messageType 1 broadcasts, and only on tables whose privateTableCode is negative.
	/// The parameters, message text and criteria are collected into oList in that order and read
	/// back by index. The jackpot display is shown only when the broadcast's templateId equals the
	/// table's. Any exception, such as criteria that is not a JackpotBroadcastCriteria, is caught
	/// and the broadcast dropped.
	/// </summary>
	public void handleBroadCastMessage(CommonMessage.BroadcastMessage bcMsg)
	{
		showLog("handleBroadCastMessage : bcMsg = " + bcMsg);

		List<object> oList = new List<object>();

		try
		{
			String message = bcMsg.message;

			oList.Add(bcMsg.paramsList);

			oList.Add(message);

			CommonMessage.BroadcastCriteria broadCastCriteria = bcMsg.broadcastCriteria;

			showLog("handleBroadCastMessage : broadCastCriteria = " + broadCastCriteria);
			
			if (broadCastCriteria != null)
			{
				int msgType = broadCastCriteria.messageType;

				showLog("handleBroadCastMessage : msgType = " + msgType);

				if (msgType == 1)
				{
					var tableInfo = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();

					showLog("handleBroadCastMessage : tableInfo = " + tableInfo + " : tableInfo.privateTableCode = " + tableInfo.privateTableCode);

					if (tableInfo == null || tableInfo.privateTableCode >= 0)
					{
						return;
					}

					CommonMessage.JackpotBroadcastCriteria jackpotBroadCast = (CommonMessage.JackpotBroadcastCriteria)broadCastCriteria;

					oList.Add(jackpotBroadCast);

					showLog("handleBroadCastMessage : jackpotBroadCast.templateId = " + jackpotBroadCast.templateId + " : tableInfo.templateId = " + tableInfo.templateId);

					if (jackpotBroadCast.templateId == tableInfo.templateId)
					{
						jackpotScript.showBroadCastMessage((List<string>)oList[0], oList[1].ToString(), (CommonMessage.JackpotBroadcastCriteria)oList[2]);
					}

				}
			}
		}
		catch (Exception)
		{
		}
	}

	public void handleJackPotWinner(TeenpattiMessage.JackpotWinner jackpotWinner)
	{
		gameSeats.handleJackPotWinner(jackpotWinner);
	}

	public void showJackpotWinnerPopup(TeenpattiMessage.JackpotSideshowWinner jackpotSideshowWinner)
	{
		jackpotScript.showJackpotWinnerPopup(jackpotSideshowWinner.potAmount);
	}

	public void onSideShowRequest(TeenpattiMessage.SideShowRequest sideShowReq)
	{
		sideshowScript.setFromUser(sideShowReq);

		TeenpattiMessage.TableSeat playerSeat = gameSeats.getSeatFromID(sideShowReq.fromUser);

		sideshowScript.showSideShowLayout(playerSeat.player.loginID, sideShowReq.receivedTimeDiff);

		AudioPlayer.instance.playSound(AudioPlayer.instance.NOTIFICATION);
	}

	/// <summary>
	/// Caches the winners before the seats handle them, and stops turn timers and the show banner.
	/// The bottom bar is reset only for results that are neither a side show nor a forced side
	/// show.
	/// </summary>
	public void potWinnersHandler(TeenpattiMessage.PotWinners winners)
	{
		GameData.Instance.setSocketMessage(winners);
		killturnAnimation();
		killshowShowAnimation();
		gameSeats.handlePotWinner(winners);

		if (!winners.sideShow && !winners.isForceSideShow)
		{
			bottomBarGamePlayButtons.reset();
		}
	}

	/// <summary>
	/// Seats not in LEFT go back to JOINED, and LEFT seats get their left-state setup. The pot is
	/// zeroed as value and text, then hidden.
	/// </summary>
	public void clearPlayerTable()
	{
		for (int g = 0; g < gameSeats.getPlayerViewSize(); g++)
		{
			if (gameSeats.getPlayerView(g).getState() != PlayerView.PlayerStates.LEFT)
			{
				gameSeats.setPlayerState(g, PlayerView.PlayerStates.JOINED);
			}
			else if (gameSeats.getPlayerView(g).getState() == PlayerView.PlayerStates.LEFT)
			{
				PlayerView plv = gameSeats.getPlayerView(g);

				if (plv != null)
				{
					plv.initLeftState();
				}
			}
		}

		killturnAnimation();
		tablepot.setPotAmount(0);
		tablepot.tablepottext.setInitialValue(0, true);
		tablepot.tablepottext.text.text = "0";
		tablepot.gameObject.SetActive(false);
	}

	/// <summary>
	/// Runs when a game completes. DOTween.KillAll(false) stops every running tween without jumping
	/// it to its end value, so animations in flight are dropped before the views are reset. The bar
	/// is reset and given the ante again, seats and pot are cleared, and the variation, show,
	/// hammer, bet-state, jackpot and side-show visuals are hidden.
	/// </summary>
	private void clearWholeScreen()
	{
		this.showLog("VVVV : clearWholeScreen");

		DG.Tweening.DOTween.KillAll(false);

		bottomBarGamePlayButtons.reset();

		TeenpattiMessage.TableInfo tableInfo = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();

		if (tableInfo != null)
		{
			bottomBarGamePlayButtons.updateBottomBarBetAmount(tableInfo.ante);
		}

		isGameStart = true;

		clearPlayerTable();

		Variation.instance.showVariationIndicator(false, 0, false);

		killshowShowAnimation();

		sideshowScript.hammer.removeHammer(true);

		if (gameSeats != null) {
			gameSeats.clearBetStates();
		}

		postKillingFixes();

		if (jackpotScript != null)
		{
			jackpotScript.showWinningText(false);
		}

		if (sideshowScript != null)
		{
			sideshowScript.clearAll();
		}
	}

	private void postKillingFixes()
	{
		if (jackpotScript != null)
		{
			jackpotScript.handleHintCloseTime();
		}
	}

	private void killshowShowAnimation()
	{
		showTextGrp.gameObject.SetActive(false);
	}

	/// <summary>
	/// Moves the show banner from the first view's world position to the second's at 600 units per
	/// second, so a 300-unit gap takes 0.5 s. On arrival it grows to full size over 0.7 s, then
	/// after 0.9 s shrinks back and fades out over 0.7 s. It is deactivated when the fade ends, and
	/// killshowShowAnimation can hide it earlier.
	/// </summary>
	private void showShowRequestAnimation(PlayerView p1, PlayerView p2)
	{
		AudioPlayer.instance.playSound(AudioPlayer.instance.SHOWSOUND);

		float gravity = 600.0f;

		Vector3 playerViewOne = new Vector3(p1.transform.position.x, p1.transform.position.y, 0);

		Vector3 playerViewTwo = new Vector3(p2.transform.position.x, p2.transform.position.y, 0);

		float duration = Vector3.Distance(playerViewOne, playerViewTwo) / gravity;

		showTextGrp.showtextbg.rectTransform.localScale = new Vector3(0.7f, 0.7f, 0);

		showTextGrp.gameObject.SetActive(true);

		CanvasGroup showTextCanvasGrp = showTextGrp.GetComponent<CanvasGroup>();

		showTextCanvasGrp.alpha = 1;

		Vector3 placePosition = new Vector3(p1.transform.position.x, p1.transform.position.y, 0);

		showTextGrp.showtextbg.rectTransform.position = placePosition;

		Vector3 endPosition = new Vector3(p2.transform.position.x, p2.transform.position.y, 0);

		showTextGrp.transform.DOMove(endPosition, duration).OnComplete(() =>
		{
			showTextGrp.transform.DOScale(new Vector3(1, 1, 1), 0.7f);
			showTextGrp.transform.DOScale(new Vector3(0.7f, 0.7f, 1), 0.7f).SetDelay(0.9f);

			DOTween.To(() => showTextCanvasGrp.alpha, x => showTextCanvasGrp.alpha = x, 0f, 0.7f).SetDelay(0.9f).OnComplete(() =>
			{
				showTextGrp.gameObject.SetActive(false);
			});
		});
	}

	/// <summary>
	/// Caches the table info first, since later handlers read it from GameData. It refreshes the
	/// info bar and jackpot and applies no-limit view settings. The variation help shows up to
	/// three times with a 10 s auto-close: stored counts 0, 1 and 2 show it, 3 stops it. It also
	/// refreshes the no-limit bonus from any cached claim and sets the max buy-in from the template
	/// matching GameData.currTemplateID, where the last match wins.
	/// </summary>
	public void onTableInfo(TeenpattiMessage.TableInfo tableInfo)
	{
		GameData.Instance.setSocketMessage(tableInfo);

		long receivedID = -1;

		if (tableInfo != null)
		{
			receivedID = tableInfo.receiverID;
		}

		var backMenu = getBackMenu();

		// Initially disable the back button for 5 seconds giving a chance for switch table responses to come.
		showLog("onTableInfo : backMenu 1 = " + backMenu);

		if (backMenu != null)
		{
			backMenu.enableSwitchTableBut(false);

			// Each TableInfo starts its own timer, and the captured backMenu is re-enabled when it
			// fires.
			StartCoroutine(ExecuteAfterTime(5.0f, parameters =>
			{
				backMenu.enableSwitchTableBut(true);

				showLog("onTableInfo : backMenu 2 = " + backMenu);
			}));
		}

		bottomBarGamePlayButtons.updateInfoBar(tableInfo);

		if (tableInfo.jackpotEnabled)
		{
			jackpotScript.showTotalJackpot(tableInfo.jackpotValue, true);
		}

		if (gameSeats != null)
		{
			changeBottomInfoBarState();
		}

		tableInfoHandler(tableInfo);

		if (tableInfo.isVariant && LocalStorageUtility.getIntValue("varitionshow") < 3)
		{
			showInfoPopup(10f);
			LocalStorageUtility.storeLocally("varitionshow", LocalStorageUtility.getIntValue("varitionshow") + 1);
		}

		claimNoLimitBonusLogic(false);

		CommonMessage.GetAllTemplateResponse getAllTemplateRes = GameData.Instance.getSocketMessage<CommonMessage.GetAllTemplateResponse>();

		if (getAllTemplateRes != null)
		{
			List<CommonMessage.TemplateDetailResponse> templateDetailResponses = getAllTemplateRes.getAllTemplate;

			if (templateDetailResponses != null)
			{
				for (int i = 0; i < templateDetailResponses.Count; i++)
				{
					if (GameData.Instance.currTemplateID == templateDetailResponses[i].templateID)
					{
						TeenPattiGameData.Instance.teenpattiMaxBuyIn = templateDetailResponses[i].maxBuyin;
					}
				}
			}
		}
		/**
		* Check for megaBonus properties.
		*/
		if (GameData.Instance.isMegaBonusEnabled && tableInfo.megaBonusEnabled)
		{
			showMegaBonusView();
			CommonMessage.MegaBonusDetails megaBonusDetail = GameData.Instance.getSocketMessage<CommonMessage.MegaBonusDetails>();
			if (megaBonusDetail != null && megaBonusDetail.isNew && !LocalStorageUtility.getBooleanValue("isMegaBonusNewInfoShown"))
			{
				LocalStorageUtility.storeLocally("isMegaBonusNewInfoShown", true);
				LocalStorageUtility.storeLocally("isMegaBonusIntermediateShown", false);
				LocalStorageUtility.storeLocally("isMegaBonusExpiryShown", false);
				showMegaBonusPopUp();
			}

		}

	}

	/// <summary>
	/// Replaces the seat list and redraws the seats. A table counts as fixed only when chaalLimit
	/// and potLimit are both positive; with no cached TableInfo it is treated as fixed. Example:
	/// chaalLimit 0 and potLimit 5000 gives false.
	/// </summary>
	public void onTableSeats(TeenpattiMessage.TableSeats tableSeats)
	{
		TeenpattiMessage.TableInfo tableInfo = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();

		gameSeats.setTableSeats(tableSeats.seats);

		bool isFixedNolimit = true;

		if (tableInfo != null)
		{
			isFixedNolimit = tableInfo.chaalLimit > 0 && tableInfo.potLimit > 0;
		}

		gameSeats.updateSeatsUI(isFixedNolimit);

		changeBottomInfoBarState();

		gameSeats.playerProfileLogic(tableSeats);
	}

	/// <summary>
	/// Shows the dealer icon on the seat whose userID matches and hides it on the rest. IndexOf
	/// returns the first matching seat, which is g unless the same seat object appears twice. If no
	/// seat matches, currentDealerId still changes but deladerPlayerView keeps its previous value.
	/// </summary>
	private void showDelaerIcon(long dealerId, bool animate)
	{
		currentDealerId = dealerId;

		for (int g = 0; g < gameSeats.getTableSeats().Count; g++)
		{
			TeenpattiMessage.TableSeat ts = gameSeats.getTableSeats()[g];

			int seatIndex = gameSeats.getTableSeats().IndexOf(ts);

			bool isDealerUser = ts.player.userID == dealerId;

			PlayerView pw = gameSeats.getPlayerView(seatIndex);

			if (pw != null)
			{
				pw.showDealerIcon(isDealerUser, animate);
			}

			if (isDealerUser)
			{
				deladerPlayerView = pw;
			}
		}
	}

	/// <summary>
	/// Builds the find request only for non-private table indexes. The chip balance comes from
	/// cached account details, or 0 if there are none. fixedLimit stays true unless the table type
	/// is OPTION_DEFAULT and the template found for the index has a fixedLimit other than 1. gameId
	/// is fixed at 1 and receiverID at -1.
	/// </summary>
	private void sendFindMeAGameRequest(long index, int tableType, int templateId)
	{
		tabletype = tableType;
		CommonMessage.TemplateDetailResponse templateDetail = getTemplateDetail(index);

		long receiverID = -1;
		long playerID = UserData.Instance.playerID;

		CommonMessage.FindMeAGame findMeAGameMsg = null;

		if (index != GamePlayConstants.PRIVATE_TABLE)
		{
			long chipsBal = 0;

			CommonMessage.AccountDetailResponse accountDetailResponse = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();

			if (accountDetailResponse != null)
			{
				chipsBal = accountDetailResponse.chipsStck;
			}

			bool isRealPlayer = true;

			bool isFixedLimit = true;
			bool isPremium = false;

			if (tableType == GamePlayConstants.OPTION_DEFAULT)
			{
				if (templateDetail != null)
				{
					isFixedLimit = templateDetail != null && templateDetail.fixedLimit == 1 ? true : false;
				}
			}

			findMeAGameMsg = new CommonMessage.FindMeAGame();
			findMeAGameMsg.chipsBal = chipsBal;
			findMeAGameMsg.fixedLimit = isFixedLimit;
			findMeAGameMsg.isRealPlayer = isRealPlayer;
			findMeAGameMsg.isPremium = isPremium;
			findMeAGameMsg.gameId = 1;
			findMeAGameMsg.templateID = templateId;
			findMeAGameMsg.receiverID = receiverID;
			findMeAGameMsg.playerID = playerID;

		}
		MessageHandler.Instance.sendMessage(findMeAGameMsg);
	}

	/// <summary>
	/// Returns the first cached template whose fixedLimit equals the given value; a lookup of 0
	/// also matches fixedLimit 2. Example: templates with fixedLimit 2 then 0 and a lookup of 0
	/// return the first one, while a lookup of 1 matches neither. Returns null when nothing is
	/// cached or nothing matches.
	/// </summary>
	private CommonMessage.TemplateDetailResponse getTemplateDetail(long tableType)
	{
		CommonMessage.GetAllTemplateResponse allGames = GameData.Instance.getSocketMessage<CommonMessage.GetAllTemplateResponse>();

		showLog("getTemplateDetail : GetAllTemplateResponse = " + allGames);
		
		if (allGames != null)
		{
			List<CommonMessage.TemplateDetailResponse> templateDetailResponseList = allGames.getAllTemplate;

			showLog("getTemplateDetail : templateDetailResponseList = " + templateDetailResponseList);

			if (templateDetailResponseList != null)
			{
				for (int i = 0; i < templateDetailResponseList.Count; i++)
				{
					if (tableType == 0)
					{
						if (tableType == templateDetailResponseList[i].fixedLimit ||
						templateDetailResponseList[i].fixedLimit == 2)
						{
							return templateDetailResponseList[i];
						}
					}
					else
					{
						if (tableType == templateDetailResponseList[i].fixedLimit)
						{
							return templateDetailResponseList[i];
						}
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Turns the busy cursor on before any check. A request is sent only when TableInfo is cached
	/// and its tournamentId is 0 or below. fixedLimit is the inverse of isNoLimitTable, and nlType
	/// becomes 2 only for a no-limit table whose ABFeatures has nlVariableBoot.
	/// </summary>
	private void sendSwitchTableRequest(int templateId)
	{
		PopupLayer.Instance.enableBusyCursor = true;

		this.showLog("sendSwitchTableRequest : templateId");

		long receiverID = -1;
		long playerID = UserData.Instance.playerID;

		CommonMessage.SwitchTable switchTableRequest = null;

		TeenpattiMessage.TableInfo tableInfo = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();

		if (tableInfo != null)
		{
			long tournamentId = tableInfo.tournamentId;
			
			if (tournamentId <= 0)
			{
				bool isFixedLimit = !TeenPattiGameData.Instance.isNoLimitTable();
				bool isPremium = false;

				int nlType = 0;

				CommonMessage.ABFeatures aBFeatures = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();

				if (aBFeatures != null)
				{
					var variableBoot = aBFeatures.nlVariableBoot;

					if (!isFixedLimit && variableBoot)
					{
						nlType = 2;
					}
				}

				receiverID = tableInfo.tableID;

				switchTableRequest = new CommonMessage.SwitchTable();
				switchTableRequest.receiverID = receiverID;
				switchTableRequest.playerID = playerID;
				switchTableRequest.fixedLimit = isFixedLimit;
				switchTableRequest.gameId = 1;
				switchTableRequest.ispremium = isPremium;
				switchTableRequest.templateId = templateId;
				switchTableRequest.nlType = nlType;
			}

			this.showLog("~~~~~~~~~~~~~~~~~~~~~ sendSwitchTableRequest : switchTableRequest = " + switchTableRequest);

			if (switchTableRequest != null)
			{
				MessageHandler.Instance.sendMessage(switchTableRequest);
			}
		}
	}

	public override void showInfoPopup(float autoCloseTimeInSeconds = 0)
	{
		// The help popup opens only after its asset category reports loaded; any other status does
		// nothing.
		GameLoader.Instance.loadAssetsAsync(GameAssetCategory.k_eTeenpattiHelpAssets, null, (category, status) =>
		{
			if (status == LoadStatus.k_eLoaded)
			{
				InfoHelp helpPopUp = PrefabInstantiator.Instance.getLoadedPrefab<InfoHelp>(PopupLayer.Instance.layer1, false);

				helpPopUp.openClosePoint = GameHeader.Instance.InfoButton;

				helpPopUp.showPopup(autoCloseTimeInSeconds);
			}
		});
	}

	/// <summary>
	/// Caches the response so startDeal can take its bootAmount. A reconnect response sends an NL
	/// boot request with variation and recon set, which handleNLBootRes answers by storing the
	/// selected template. The selection animation and popup are then closed and the chosen
	/// variation type is shown.
	/// </summary>
	public void variationsResponseHandler(TeenpattiMessage.VariationSelectResponse variationSelectResponse)
	{
		GameData.Instance.setSocketMessage(variationSelectResponse);

		showLog("variationsResponseHandler : variationSelectResponse.recon = " + variationSelectResponse.recon);

		if (variationSelectResponse.recon)
		{
			sendNLBootRequest(true, variationSelectResponse.recon);
		}

		Variation.instance.showSelectingVariationAnim(false, null);

		tablepot.setPotAmount(variationSelectResponse.potSize);

		Variation.instance.showSelectVariationPopup(false, null, 0);

		Variation.instance.showVariationIndicator(true, variationSelectResponse.variationType, true);
	}

	protected override Vector2 getAnnouncementViewPosition()
	{
		var p = new Vector2(0, -30);

		return p;
	}

	protected void sendNLBootRequest(bool isVariation, bool recon)
	{
		// The game id is fixed at 1, and the request is always single-table.
		var gameID = 1;

		CommonMessage.NLBootRequest nLBootRequest = new CommonMessage.NLBootRequest();

		nLBootRequest.gameId = gameID;

		nLBootRequest.variation = isVariation;

		nLBootRequest.isMultipleTable = false;

		nLBootRequest.recon = recon;

		MessageHandler.Instance.sendMessage(nLBootRequest);
	}

	public override void handleAccDetResponce(CommonMessage.AccountDetailResponse acr)
	{
		base.handleAccDetResponce(acr);

		// Ticks count 100 ns units, so dividing by 10000 gives milliseconds. Adding that turns the
		// relative timeduration into an absolute millisecond value on DateTime's tick scale: 60000
		// becomes now plus one minute.
		acr.timeduration = acr.timeduration + DateTime.Now.Ticks / 10000;

		ActionCards.Instance.updateData();
	}

	/// <summary>
	/// A visible switch popup is closed without animation before the leave request is sent.
	/// </summary>
	public override void onExitToLobbyClicked()
	{
		SwitchPopupScript switchPopup = PrefabInstantiator.Instance.getLoadedPrefab<SwitchPopupScript>(PopupLayer.Instance.layer1, false);
		if (switchPopup.gameObject.activeSelf)
		{
			switchPopup.HidePopupWithoutAnim();
		}

		sendToLobbyRequest();
	}

	/// <summary>
	/// Sends the leave message. With closeSocket true it also closes the socket, and
	/// takePlayerToLobby then skips the scene change for the next lobby response.
	/// </summary>
	public override void sendToLobbyRequest(bool closeSocket = false)
	{
		TeenpattiMessage.LeaveTable leaveTable = new TeenpattiMessage.LeaveTable();

		MessageHandler.Instance.sendMessage(leaveTable);

		ignoreToLobbyResponse = closeSocket;
		if (closeSocket)
		{
			MessageHandler.Instance.closeSocket();
		}
	}

	/// <summary>
	/// Coroutine that downloads a player image. A null or empty URL ends it without notifying
	/// gameSeats. Otherwise imageLoadComplete is called on both success and failure, with the
	/// sprite (pivot at its bottom-left corner) set only on success.
	/// </summary>
	public IEnumerator loadImage(PlayerImageDataSmall playerImageDataSmall)
	{
		if (playerImageDataSmall != null)
		{
			string imageURL = playerImageDataSmall.getDownloadURL();

			if (imageURL == null || imageURL.Length == 0)
			{
				yield break;
			}

			{
				WWW www = new WWW(imageURL);

				yield return www;

				if (string.IsNullOrEmpty(www.error))
				{
					byte[] imgBytes = www.bytes;

					Texture2D tex = www.texture;
					Sprite sps = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));

					playerImageDataSmall.setPixmap(sps);

					gameSeats.imageLoadComplete(playerImageDataSmall);
				}
				else
				{
					gameSeats.imageLoadComplete(playerImageDataSmall);
				}
			}
		}
	}

	public void buttonSoundClick()
	{
		GamePlayUtils.playButtonClickSound();
	}

	private void tableInfoHandler(TeenpattiMessage.TableInfo tableInfo)
	{
		// A table counts as no-limit when chaalLimit or potLimit is 0 or below, and every player
		// view then gets its no-limit setup. Example: chaalLimit 500 and potLimit 0 counts as
		// no-limit.
		bool isFixedNolimit = tableInfo.chaalLimit > 0 && tableInfo.potLimit > 0;

		if (!isFixedNolimit)
		{
			for (int g = 0; g < gameSeats.getPlayerViewSize(); g++)
			{
				gameSeats.getPlayerView(g).setNoLimitRelated();
			}
		}

		ActionCards.Instance.updateData();
	}

	public override void handleClaimNoLimitBonusResponse()
	{
		claimNoLimitBonusLogic(true);
	}

	/// <summary>
	/// isServer is false when called from onTableInfo and true from the claim response handler.
	/// Nothing happens without a cached claim response.
	/// </summary>
	public void claimNoLimitBonusLogic(bool isServer)
	{
		CommonMessage.ClaimNoLimitBonusResponse claimNoLimitBonusResponse = GameData.Instance.getSocketMessage<CommonMessage.ClaimNoLimitBonusResponse>();

		if (claimNoLimitBonusResponse != null)
		{
			noLimitBonusBtn.onMessage(isServer, claimNoLimitBonusResponse, this);
		}
	}

	public void showLobbyBonosWindow(BonusWindow.WindowType bonusType, String bonusMessage, long chipsVal, long hammer)
	{
		BonusWindow popup = PrefabInstantiator.Instance.getLoadedPrefab<BonusWindow>(PopupLayer.Instance.layer1, false);
		popup.setData(bonusType, "CONGRATS !", "You've got", bonusMessage, chipsVal, hammer);
		popup.showPopup(5f);
	}

	public void showBonusCountLeft(int count)
	{
		NolimitCountPopup popup = PrefabInstantiator.Instance.getLoadedPrefab<NolimitCountPopup>(PopupLayer.Instance.layer1, true);

		popup.setCount(count);
	}
	/**
	 * Send Local Notification for turn if the user is not in app.
	 * @param gamePlayNotif
	 */
	public void sendTurnNotification(TeenpattiMessage.GamePlayNotif gamePlayNotif)
	{
		// Fires only when it is the local user's turn and GameData reports the game paused. The
		// player's loginID fills the greeting, or an empty string if the player is not seated.
		if (gamePlayNotif.playingUser == UserData.Instance.playerID && GameData.Instance.isGamePaused)
		{
			List<string> msgStr = new List<string>();
			msgStr.Add("UC-Ultimate TeenPatti");
			msgStr.Add("Hi " + getPlayerName(gamePlayNotif.playingUser) + ", it's your turn to play!");
			NativeCall.Instance.callToPlatform("LOCALNOTIFICATION", msgStr);
		}
	}

	/// <summary>
	/// Returns the seat's loginID. It returns an empty string when there are no seats, no seat for
	/// the id, or no player on that seat.
	/// </summary>
	private String getPlayerName(long playID)
	{
		if (gameSeats != null)
		{
			TeenpattiMessage.TableSeat seat = gameSeats.getSeatFromID(playID);

			String loginID = String.Empty;

			if (seat != null)
			{
				TeenpattiMessage.Player player = seat.player;

				if (player != null)
				{
					loginID = player.loginID;
				}
			}
			
			return loginID;
		}
		return String.Empty;
	}

	/// <summary>
	/// Passes the paused duration to fixTurn on every player view.
	/// </summary>
	public void fixTurnTimer(long pausedTime)
	{
		if (gameSeats != null)
		{
			for (int g = 0; g < gameSeats.getPlayerViewSize(); g++)
			{
				gameSeats.getPlayerView(g).fixTurn(pausedTime);
			}
		}
	}

	public override void onAppResume(long pauseTime)
	{
		// After the base resume, turn and side-show timers receive the pause time. Show, chip and
		// card animations in flight are then stopped, and the pot amount is added back without
		// animation.
		base.onAppResume(pauseTime);

		fixTurnTimer(pauseTime);

		if (sideshowScript != null)
		{
			sideshowScript.onAppResume(pauseTime);
		}
		killshowShowAnimation();
		chipsFlying.KillAnim();
		tablepot.addBetToPot(tablepot.getPotAmount(), false);
		killPlayerViewCardAnimations();
	}

	public override void onABFeatures(CommonMessage.ABFeatures abFeatures)
	{
		base.onABFeatures(abFeatures);

		ActionCards.Instance.showTotalFCountDisplay(true);
	}

	public override void handleContextualdeal(CommonMessage.DealContextConfig dealContextConfig)
	{
		// Applies the deal config only when its game id and receiver id match the current game and
		// table.
		if (GameData.Instance.gameId == dealContextConfig.gid && GameData.Instance.currTableID == dealContextConfig.receiverID)
		{
			contextualDealScript.setData(dealContextConfig);
		}
	}

	/// <summary>
	/// Caches the response, fetches the mini switch script and resets SwitchPopUpGameCount to 0,
	/// restarting the count PACK compares against. An empty option list hides the mini button. Any
	/// other list, including null, opens the popup with autoclosure divided by 1000 (10000 gives
	/// 10), fills it from the response and stops the button's wiggle.
	/// </summary>
	public void onSwitchPopupRes(TeenpattiMessage.SwitchPopUpResponse switchPopupRes)
	{
		GameData.Instance.setSocketMessage(switchPopupRes);
		switchGameMinScript = PrefabInstantiator.Instance.getLoadedPrefab<SwitchGameMinScript>(layer1.transform, true);

		//reset SwitchPopUpGameCount
		LocalStorageUtility.storeLocally("SwitchPopUpGameCount", 0);
					
		if (switchPopupRes.availableSwitchOPtion != null && switchPopupRes.availableSwitchOPtion.Count == 0)
		{
			switchGameMinScript.gameObject.SetActive(false);
		}
		else
		{
			SwitchPopupScript switchPopup = PrefabInstantiator.Instance.getLoadedPrefab<SwitchPopupScript>(PopupLayer.Instance.layer1, false);
			switchPopup.MakePopupBehindOfAll();
			switchPopup.openClosePoint = switchGameMinScript.switchGameBtn;
			switchPopup.showPopup(switchPopupRes.autoclosure / 1000);
			SwitchPopUpResponseCommon.Instance.SetData(switchPopupRes);
			switchPopup.setSwitchPopResData();
			switchGameMinScript.ResetPosition();
			stopAnim();
		}
	}

	public void showTryOtherBtn()
	{
		// This and the two animation helpers below do nothing until onSwitchPopupRes has created
		// switchGameMinScript.
		if (switchGameMinScript != null)
		{
			switchGameMinScript.showTryOtherBtn(true);
		}
	}
	public void showTryOtherBtn_Wiggle()
	{
		if (switchGameMinScript != null)
		{
			switchGameMinScript.PlayAnim(true);
		}
	}
	void stopAnim()
	{
		if (switchGameMinScript != null)
		{
			switchGameMinScript.PlayAnim(false);
		}
	}
	public void onSwitchGameBonusResponse(TeenpattiMessage.SwitchGameBonusResponse switchGameBonusResponse)
	{
		SwitchGameGotBonusPopup popup = PrefabInstantiator.Instance.getLoadedPrefab<SwitchGameGotBonusPopup>(PopupLayer.Instance.layer1, false);
		popup.setData(switchGameBonusResponse.reward, switchGameBonusResponse.text);
		popup.showPopup(5f);
	}

	public override void showMegaBonusView()
	{
		base.showMegaBonusView();

		Vector2 positionVec2 = new Vector2();
		// Places the view half its width right of GameData.LEFT_END and half its height up: a 200
		// by 100 rect gives x = LEFT_END + 100 and y = 50.
		positionVec2.x = GameData.LEFT_END + megaBonusView.GetComponent<RectTransform>().rect.width * 0.5f;
		positionVec2.y = megaBonusView.GetComponent<RectTransform>().rect.height * 0.5f;

		megaBonusView.transform.localPosition = positionVec2;

	}
}
