/*
 * Runs the Rummy table scene: it builds the table's views at start, then turns each server message
 * (table info, table and game state, seats, turn order, gameplay notifications, stake updates,
 * results) into updates of those views. Most handlers first store the message with
 * setSocketMessage, so later handlers and the resume path can read it back with getSocketMessage.
 * State that spans messages lives in RummyGameData flags such as cardPicked, isDeclaring and
 * everyOneDeclaring, and in local fields such as animateShuffle and jokerOneTimeFlag that link one
 * message to a later one. Outgoing requests (setup, switch table, pick, drop, leave) go through
 * MessageHandler. The table variant (bets, deals, knockout or plain) decides which views are
 * active and which texts are shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CommonLibrary;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static CommonLibrary.CommonData;
using CommonMessage;
using static CommonLibrary.CommonUtility;
using static CommonLibrary.LocalStorageUtility;
using static CommonLibrary.UserData;
using static RummyGameData;
using static RummyGameUtils;
using RummyMessage;
using static SeatShuffleIndicator;

/**
 * Controller for the Rummy game.
 */
public class RummyGameController : GameParentController {
  /**
   * Getter of RummyPlayerProfiles reference
   **/
  public RummyPlayerProfiles getRummyPlayerProfiles() {
    // Returns the profiles view created in instantiatePrefabs; it is null until Start has run.
    return playerProfiles;
  }



  /**
   * Getter for RummyGameController instance.
   */
  public static new RummyGameController Instance {
    // Casts the shared base-class instance with "as", so the result is null whenever the active
    // controller is not a RummyGameController.
    get { return instance as RummyGameController; }
  }

  private RummyDeckView deckView;
  private RummyHandCards handCards;
  private RummyPlayerProfiles playerProfiles;
  private RummyGamePlayButtons rummyGamePlayButtons;
  private RummyTableChips tableChips;
  /// <summary>
  /// Stake view for bets tables. It is created inactive and only setupTable activates it, on bets
  /// tables, so many helpers below check its activeSelf before touching it.
  /// </summary>
  private ExtreamHighStakes betsRummy;

  private readonly string LOGTAG = "RummyGameController";
  private DealsRummyExitAlertPopup drExitAlertPopup;
  private DealsRummy dealsRummy;
  public DRChipContainer drChipContainer;

  /// <summary>
  /// When false, the next showInfoPopup skips its tap-tracking event and sets this back to true, so
  /// only one tracking event is skipped.
  /// </summary>
  private bool isSendInfoTracking = true;
  private ChatButton chatButton;
  private float interval;
  /// <summary>
  /// Set by a TOSS game status and read by the next onPlayerSeq to choose between the shuffle
  /// animation and immediate seating; onPlayerSeq always clears it.
  /// </summary>
  private bool animateShuffle;
  /// <summary>
  /// True only between an IN_PROGRESS game status and the next status of any kind; setupGame reads
  /// it to tell a late joiner to wait.
  /// </summary>
  private bool isStatusInProgress;
  private RummyDeclareTimer declareTimerBar;
  private RummyResultPopup resultPopup;
  private RummyObjectiveController rummyObjectiveController;
  private RummyDeckLoader rummyDeckLoader;
  private DealsRummyBottomBar drBottomBar;
  private SwitchGameMinScript switchGameMinScript;
  /// <summary>
  /// Set by hideTryOtherGames. The next IN_PROGRESS table state hides the try-other button and
  /// clears it, and a STARTING table state clears it without hiding.
  /// </summary>
  private bool isHideTryOtherGames;
  /// <summary>
  /// Last player view looked up while marking tournament winners; showSilverWinner acts on
  /// whichever view was stored last.
  /// </summary>
  RummyPlayerView drResultPV;
  /// <summary>
  /// Armed in setupGame and consumed by the first PLAYER_TURN notification, so the joker check runs
  /// once per dealt hand.
  /// </summary>
  private bool jokerOneTimeFlag;

  /// <summary>
  /// Order matters: the base start runs first, then the views are created, and only then can
  /// codePostinstantiate move drChipContainer, which does not exist before instantiatePrefabs.
  /// </summary>
  void Start() {
    base.Start();

    instantiatePrefabs();
    codePostinstantiate();
  }

  /// <summary>
  /// On deals tables only, moves the chip container into the game header and fills its label from
  /// the stored account data.
  /// </summary>
  void  codePostinstantiate() {
    if (RummyGameData.Instance.isDealsRummy()) {
      AddToGameHeader(drChipContainer.gameObject);
      updateMainChipCount();
    }
  }

  /// <summary>
  /// SetParent keeps the world position, so local x and z are recalculated under the header; only
  /// local y is then forced to 0 to line the object up with the header's origin.
  /// </summary>
  void AddToGameHeader(GameObject objectToBeAdded) {
    Debug.Log ("************************************** AddToGameHeader *******************************");
    objectToBeAdded.transform.SetParent (GameHeader.Instance.transform);
    var position = objectToBeAdded.transform.localPosition;
    position.y = 0f;
    objectToBeAdded.transform.localPosition = position;
  }
 

  /// <summary>
  /// Runs on every scene open. A pending switch-game or mega-bonus flag sends its find-game
  /// request, closes popups and is cleared so it fires once. The table is then reset, the request
  /// named in the load data is sent, and messages left from the previous table are removed.
  /// </summary>
  public override void onSceneLoad(Dictionary<string, object> loadData) {
   
    base.onSceneLoad(loadData);
    if (GameData.Instance.isSwitchGame) {
      sendFindGameReq();
      GamePlayUtils.Instance.removeAllPopups();
      PopupLayer.Instance.switchGameObj.SetActive(false);
      switchGameBonusPopUp();
     
      RummyGameData.Instance.isReturningFromGame = true;
      
      GameData.Instance.isSwitchGame = false;
    }

    if (GameData.Instance.isMegaBonus) {
      senFindMeAGameFromMegaBonus();
      GamePlayUtils.Instance.removeAllPopups();
      PopupLayer.Instance.switchGameObj.SetActive(false);
      
      GameData.Instance.isMegaBonus = false;
    }

    // Resets the table views and game flags before the setup or switch-table request from the load
    // data goes out.
    initValues();

    // SEND_SETUP wins over SWITCH_TABLE when both keys are present. The map is cleared afterwards,
    // so a later call with the same map does not resend either request.
    if (sceneLoadData != null) {
      if (sceneLoadData.ContainsKey(GamePlayConstants.SEND_SETUP)) {
        sendGameSetup();
      } else if (sceneLoadData.ContainsKey(GamePlayConstants.SWITCH_TABLE)) {
        sendSwitchTableRequest(sceneLoadData [GamePlayConstants.SWITCH_TABLE]);
      }
      sceneLoadData.Clear();
    }
    // Lobby, template and tournament messages from earlier screens are removed so later handlers
    // do not read them from the store.
    RummyGameUtils.Instance.removeGameTableMessages();
    GameData.Instance.removeSocketMessage<GetAllTemplateResponse>();
    GameData.Instance.removeSocketMessage<NLBootResponse>();
    GameData.Instance.removeSocketMessage<TrnPlayerList>();
    RummyGameData.Instance.setTrnPlayerList = null;
    RummyGameUtils.Instance.roundCount = 0;
    RummyGameData.Instance.fbGrpChipUpdated = false;
    // Passing true shows any stored deal with its popup hidden.
    showContextualDealWindow(true);
    // On deals tables, shows my pending tournament result from a stored TrnPlayerList; on other
    // tables it returns at once.
    onScoreWindowClosed();
    // Records locally that Rummy has been played at least once; the entry is written only while it
    // is false.
    if (!getBooleanValue("isRummyPlayed")) {
      storeLocally("isRummyPlayed", true);
    }
    
    if (!RummyGameData.Instance.isDealsRummy()) {
      GameHeader.Instance.showFreeChipsBtn();
    }

  }

  /// <summary>
  /// While the stored deal is unexpired, it is parsed from local storage, the deal script is
  /// created on first use, and removeContextualDealButton is scheduled after the remaining expiry
  /// time in seconds. Invoke finds that method by its name string, so renaming it stops the
  /// removal. A stored deal that fails to parse does nothing; an expired deal leads to
  /// checkContextualDealList instead.
  /// </summary>
  public override void showContextualDealWindow(bool isHide = false) {
    if (getContextualDealExpiryTime() > 0) {
      DealContextConfig dealData = MessageHandler.getMessage<DealContextConfig>(
        getStringValue("contextDealData"));
      if (dealData != null) {
        if (contextualDealScript == null) {
          initContextualDeal();
        }
        contextualDealScript.isHidePopup = isHide;
        contextualDealScript.setData(dealData);
        Invoke("removeContextualDealButton", getContextualDealExpiryTime());
      }
    }
    else {
      checkContextualDealList();
    }
  }
    
  /// <summary>
  /// Asks for the current table's setup again as a reconnect, addressed to the stored
  /// CurrentTableInfo's table id, so that message must be in the store before this runs.
  /// </summary>
  private void sendGameSetup() {
    CurrentTableInfo currTableInfo = GameData.Instance.getSocketMessage<CurrentTableInfo>();
    Setup setup = new Setup {
      gameId = 2,
      multiTableSwitch = false,
      recon = true,
      requestType = 0,
      receiverID = currTableInfo.tableId
    };
    MessageHandler.Instance.sendMessage(setup);
  }

  /// <summary>
  /// The data must be a List&lt;long&gt; with the receiver id at index 0 and the template id at
  /// index 1. The stored TableInfo is removed first, so the TableInfo that arrives next is the one
  /// used.
  /// </summary>
  private void sendSwitchTableRequest(object data) {
    GameData.Instance.removeSocketMessage<TableInfo>();
    List<long> switchTableData = (List<long>)data;

    SwitchTable switchTable = new SwitchTable {
      gameId = 2,
      fixedLimit = false,
      ispremium = false,
      receiverID = switchTableData [0],
#pragma warning disable
      templateId = (int)switchTableData [1]
#pragma warning restore
    };
    MessageHandler.Instance.sendMessage(switchTable);
  }

  /// <summary>
  /// Creates each table view under its layer; the layer chosen sets drawing order. The result popup
  /// gets afterResultWindow as its close callback, so table cleanup runs whenever that popup
  /// closes.
  /// </summary>
  private void instantiatePrefabs() {

    chatButton = PrefabInstantiator.Instance.getLoadedPrefab<ChatButton>(layer1.transform);

    deckView = PrefabInstantiator.Instance.getLoadedPrefab<RummyDeckView>(bgLayer.transform);
    RummySprites rummySprites = PrefabInstantiator.Instance.getLoadedPrefab<RummySprites>(layer1.transform);
    SeatShuffleIndicator seatShuffleIndicator = PrefabInstantiator.Instance.getLoadedPrefab<SeatShuffleIndicator>(layer1.transform);

    declareTimerBar = PrefabInstantiator.Instance.getLoadedPrefab<RummyDeclareTimer>(layer2.transform, false);
    handCards = PrefabInstantiator.Instance.getLoadedPrefab<RummyHandCards>(layer3.transform);
    rummyDeckLoader = PrefabInstantiator.Instance.getLoadedPrefab<RummyDeckLoader>(layer3.transform);
    playerProfiles = PrefabInstantiator.Instance.getLoadedPrefab<RummyPlayerProfiles>(layer2.transform);
    rummyGamePlayButtons = PrefabInstantiator.Instance.getLoadedPrefab<RummyGamePlayButtons>(layer2.transform);
    betsRummy = PrefabInstantiator.Instance.getLoadedPrefab<ExtreamHighStakes>(layer1.transform, false);
    dealsRummy = PrefabInstantiator.Instance.getLoadedPrefab<DealsRummy>(layer1.transform, false);
    drChipContainer = PrefabInstantiator.Instance.getLoadedPrefab<DRChipContainer>(layer2.transform, false);
    tableChips = PrefabInstantiator.Instance.getLoadedPrefab<RummyTableChips>(layer2.transform);
    resultPopup = PrefabInstantiator.Instance.getLoadedPrefab<RummyResultPopup>(PopupLayer.Instance.layer1);
    // Wired here once; every later showPopup of resultPopup ends in afterResultWindow.
    resultPopup.popupCloseCallback = new GenericCallback(afterResultWindow);

    // The bottom bar exists only on deals tables; elsewhere drBottomBar stays null, which
    // showDealsRummyBottomBar and onAppResume check.
    if (RummyGameData.Instance.isDealsRummy()) {
      GameObject prefabObj = GameLoader.Instance.GetLoadedGameObject("Prefabs/Rummy/DealsRummyBottomBar");
      GameObject dealsRummyBottomBar = UnityEngine.Object.Instantiate(prefabObj);
      drBottomBar = dealsRummyBottomBar.GetComponent<DealsRummyBottomBar>();
      drBottomBar.transform.SetParent(PopupLayer.Instance.layer3, false);
      // Placed above the bottom edge by three quarters of the bar's own height.
      drBottomBar.transform.localPosition = new Vector2(0, (GameData.BOTTOM_END + (getGameObjectRT(drBottomBar.gameObject).rect.height * 0.75f)));
      drBottomBar.gameObject.SetActive(false);
    }

    signalStrengthIndicator = PrefabInstantiator.Instance.getLoadedPrefab<SignalStrengthIndicator>(layer2.transform);
    signalStrengthIndicator.transform.localPosition = new Vector3 (signalStrengthIndicator.transform.localPosition.x, -136, signalStrengthIndicator.transform.localPosition.z);
    
  }

  /// <summary>
  /// A plain cast, so it works only for UI objects whose transform is a RectTransform; any other
  /// transform makes the cast throw InvalidCastException.
  /// </summary>
  private RectTransform getGameObjectRT(GameObject gameObj) {
    RectTransform rt = (RectTransform)gameObj.transform;
    return rt;
  }

  /// <summary>
  /// Returns at once off deals tables, where the bar was never created. When shown, the bar gets
  /// the stored table's minimum buy-in and the given time.
  /// </summary>
  public void showDealsRummyBottomBar(bool isVisible, int time) {
    if (drBottomBar == null) {
      return;
    }
    drBottomBar.gameObject.SetActive(isVisible);
    if (isVisible) {
      TableInfo tableInfo = GameData.Instance.getSocketMessage<TableInfo>();
      drBottomBar.setData(isVisible, tableInfo.minBuyin, time);
    }
  }

  /// <summary>
  /// Resets per-hand state: playingPlayer 0 means nobody is on turn, cardPicked false allows the
  /// first pick, gameComplete wipes cards, chips and declare state, and the stake view is hidden.
  /// </summary>
  private void initValues() {
    playerProfiles.playingPlayer = 0;
    RummyGameData.Instance.cardPicked = false;
    gameComplete();
    betsRummy.hideStakeView();
  }

  void Update() {
    base.Update();
  }

  protected override Vector2 getAnnouncementViewPosition() {
    return new Vector2(0f, 178f);
  }

  /// <summary>
  /// Applies a new TableInfo: briefly locks the switch-table button, stores the message, saves the
  /// resolved table type, derives the base stake, refreshes the drop buttons and table parts, and
  /// offers the mega bonus when both the client and the table enable it.
  /// </summary>
  public void onTableInfo(TableInfo tableInfo) {

    BackMenu backMenu = getBackMenu();
    if (backMenu != null) {
      backMenu.enableSwitchTableBut(false);
      // The switch-table button stays disabled for 5 seconds after new table info arrives.
      StartCoroutine(ParentController.Instance.ExecuteAfterTime  (5f, (IDictionary parameters) => {
        backMenu.enableSwitchTableBut(true);
        showLog("onTableInfo : backMenu 2 = "+backMenu);
      }));
    }
    // Stored before anything below reads TableInfo from the store, such as showDealsRummyBottomBar
    // and the registering text.
    GameData.Instance.setSocketMessage(tableInfo);
    RummyGameTableType tableType = (RummyGameTableType)tableInfo.tableType;
    // The lobby list ids are mapped to table types. Any value not listed keeps its direct cast as
    // the table type.
    switch ((RummyLobbyItemList)tableInfo.tableType) {
    case RummyLobbyItemList.LOW_STAKES_TABLE:
      tableType = RummyGameTableType.LOW_STAKES_TABLE;
      break;
    case RummyLobbyItemList.EXTREME_STAKES_TABLE:
      tableType = RummyGameTableType.EXTREME_STAKES_TABLE;
      break;
    case RummyLobbyItemList.DEALS_RUMMY:
      tableType = RummyGameTableType.DEALS_RUMMY;
      break;
    case RummyLobbyItemList.KNOCK_OUT_RUMMY:
      tableType = RummyGameTableType.KNOCK_OUT_RUMMY;
      break;
    }
    // Saved as its int value in local storage under "tableType".
    storeLocally("tableType", (int)tableType);
    // The base stake is the minimum buy-in divided by 80, truncated. For example, a minBuyin of
    // 8000 gives a stake of 100.
    RummyGameData.Instance.currentStake = (long)(tableInfo.minBuyin / 80f);
    cancelEnableLeaveTimer();
    disableLeaveTableButtons();
    // Both the forced button refresh and the explicit state follow the table's dropDisabled flag.
    updateDropButton(tableInfo.dropDisabled);
    updateDropButtonState(tableInfo.dropDisabled);
    resetHeaderBarForBonus();
    checkForNextStakeView();
    setupTable();

    // The new-bonus popup is shown once per new bonus: the shown flag is set, and the intermediate
    // and expiry flags are reset so their popups can appear again for this bonus.
    if (GameData.Instance.isMegaBonusEnabled && tableInfo.megaBonusEnabled) {
      showMegaBonusView();
      MegaBonusDetails megaBonusDetails = GameData.Instance.getSocketMessage<MegaBonusDetails>();
      if (megaBonusDetails != null && megaBonusDetails.isNew && !CommonLibrary.LocalStorageUtility.getBooleanValue("isMegaBonusNewInfoShown")) {
        CommonLibrary.LocalStorageUtility.storeLocally("isMegaBonusNewInfoShown", true);
        CommonLibrary.LocalStorageUtility.storeLocally("isMegaBonusIntermediateShown", false);
        CommonLibrary.LocalStorageUtility.storeLocally("isMegaBonusExpiryShown", false);
        
        showMegaBonusPopUp();
      }
    }
  }

  /// <summary>
  /// Bets tables activate the stake view, deals tables add nothing, and other tables load the
  /// objective panel. rummyObjectiveController therefore stays null on bets and deals tables, which
  /// showObjectiveWindow, setMyHandScore and onScoreWindow rely on.
  /// </summary>
  private void setupTable() {
    if (RummyGameData.Instance.isBetsRummy()) {
      betsRummy.gameObject.SetActive(true);
    } else if (RummyGameData.Instance.isDealsRummy()) {
    } else {
        rummyObjectiveController = PrefabInstantiator.Instance.getLoadedPrefab<RummyObjectiveController>(layer2.transform);
    }
  }

  /// <summary>
  /// Shows help once per install on non-bets tables. isSendInfoTracking is cleared before showing,
  /// so showInfoPopup skips its tap event, and the RummyInfoShown event is tracked here with my
  /// balance instead.
  /// </summary>
  private void showInfoPopupOnFirstLaunch() {
    if (!getBooleanValue("Rummy_Help_First_Time_shown") && !RummyGameData.Instance.isBetsRummy()) {
      storeLocally("Rummy_Help_First_Time_shown", true);
      isSendInfoTracking = false;
      showInfoPopup();  
			TrackingData trackingData = TrackingData.Instance;
      trackingData.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
      trackingData.setName("RummyInfoShown");
      trackingData.setValue(RummyPlayerProfiles.Instance.myProfile.playerBalance + String.Empty);
      TrackingUtility.getInstance().trackAction(trackingData);
    }
  }

  /// <summary>
  /// Handles the table lifecycle; each state maps to announcement text, leave-button handling and
  /// popup cleanup.
  /// </summary>
  public void onTableState(TableState state) {

    // States before STARTING, and WAITING_FOR_GAME_END, reset the table before the state-specific
    // handling runs.
    if (state.tableState < (int)TableStatusValues.STARTING ||
      state.tableState == (int)TableStatusValues.WAITING_FOR_GAME_END) {
      gameComplete();
    }
    // May be null; every branch that reads it checks for null first.
    DealInfo dealInfo = GameData.Instance.getSocketMessage<DealInfo>();
    bool dealOrKO = RummyGameData.Instance.isDealsRummy() || RummyGameData.Instance.isKnockOutRummy();
    switch ((TableStatusValues)state.tableState) {

    case TableStatusValues.TABLE_OPEN:
      if (playerProfiles.amIPlayingPlayer) {
        removeTableAnnouncementView();
      }
      break;

    // While players gather, counts seats in any state above EMPTY. On deals and knockout tables
    // the text gets a count, for example " (2/6)" for 2 occupied seats and a maxPlayer of 6.
    case TableStatusValues.REGISTERING:
      TableInfo tableInfo = GameData.Instance.getSocketMessage<TableInfo>();
      List <TableSeat> seats = GameData.Instance.getSocketMessage<TableSeats>().seats;
      int seatCount = 0;
      foreach(TableSeat seat in seats) {
        if (seat.state > (int)RummyGameData.SeatStateValues.EMPTY)
          seatCount += 1;
      }
      string playerText = string.Empty;
      if (tableInfo != null && dealOrKO) {
        playerText = " (" + seatCount + "/" + tableInfo.maxPlayer + ")";
      }
      showTableAnnouncementView("Waiting for other players to join" + playerText);
      cancelDisableLeaveTimer();
      enableLeaveTableButtons();
      if (dealOrKO) {
        removeScoreWindow(false);
      }
      // Cleared so the next tournament result popup can open.
      RummyGameData.Instance.isDRResultPopupOpened = false;
      break;

    // Deals tables past their first deal and knockout tables announce a deal; all other tables
    // announce a game.
    case TableStatusValues.STARTING:
      betsRummy.hideStakeView();
        if (dealInfo != null && dealInfo.currentDeal >= 1 && RummyGameData.Instance.isDealsRummy())
        {
            showTableAnnouncementView("Next deal starts shortly");
        }
        else if (RummyGameData.Instance.isKnockOutRummy())
        {
            showTableAnnouncementView("Next deal starts shortly");
        }
        else
        {
            showTableAnnouncementView("Next game starts shortly");
        }
      // My stake is zeroed so no stake carries over into the new game.
      RummyGameData.Instance.myCurrentStake = 0;
      cancelDisableLeaveTimer();
      removeScoreWindow(false);
      ABFeatures abFeatures = GameData.Instance.getSocketMessage<ABFeatures>();

        // Each started game raises the count that playerDrop compares with endGameCount;
        // onSwitchPopupRes sets it back to 0.
        if (abFeatures.switchGameEnabled) {
          storeLocally("SwitchPopUpGameCount", getIntValue("SwitchPopUpGameCount") + 1);
          if (switchGameMinScript != null) {
            switchGameMinScript.showTryOtherBtn(false);
          }
        }
        isHideTryOtherGames = false;
      break;

    // The waiting text is removed only for a playing player who is not in any declare phase, so
    // declare announcements stay visible.
    case TableStatusValues.IN_PROGRESS:
      if (playerProfiles.amIPlayingPlayer && !RummyGameData.Instance.isDeclaring && !RummyGameData.Instance.everyOneDeclaring) {
        removeTableAnnouncementView();
      }
      if (dealOrKO) {
        RummyGameData.Instance.isDRResultPopupOpened = false;
      }
      if (isHideTryOtherGames) {
        isHideTryOtherGames = false;
        if (switchGameMinScript != null) {
            switchGameMinScript.showTryOtherBtn(false);
        }
      }
      break;

    // Unlike STARTING, a deals table here needs only DealInfo to be present, not a currentDeal of
    // 1 or more.
    case TableStatusValues.IN_BETWEEN_MATCHES:
      betsRummy.hideStakeView();
      if (dealInfo != null && RummyGameData.Instance.isDealsRummy()) {
        showTableAnnouncementView("Next deal starts shortly");
      } else if (dealInfo != null && RummyGameData.Instance.isKnockOutRummy()) {
        showTableAnnouncementView("Next deal starts shortly");
      } else {
        showTableAnnouncementView("Next game starts shortly");
      }
      break;

    // A completed table moves the player on through the base class's table switch.
    case TableStatusValues.COMPLETED:       
      switchGameTable();
      break;
    case TableStatusValues.WAITING_FOR_GAME_END:
        break;
    // At tournament end a PingServer is sent for the tournament table, and the stored tournament
    // list is dropped so a new tournament starts without it.
    case TableStatusValues.TOURNEY_END:
      TableInfo trnTableInfo = GameData.Instance.getSocketMessage<TableInfo>();
      PingServer pingServer = new PingServer {
          receiverID = trnTableInfo.tableID,
          playerID = CommonLibrary.UserData.Instance.playerID
      };
      MessageHandler.Instance.sendMessage(pingServer);
      GameData.Instance.removeSocketMessage<TrnPlayerList>();
      RummyGameData.Instance.setTrnPlayerList = null;
      RummyGameData.Instance.isDRResultPopupOpened = false;
      break;
    }
  }

  public void hideTryOtherGames()
    {
        isHideTryOtherGames = true;
    }

  /**
   * Called when a GameStatus message is received.
   */
  public void onGameStatus(GameStatus gameStatus) {
    // Stored first so afterResultWindow, setupGame and checkIsValidJoker read this latest status.
    GameData.Instance.setSocketMessage(gameStatus);
    // Any status other than IN_PROGRESS clears the board first. isStatusInProgress is then set
    // true only for IN_PROGRESS.
    if (gameStatus.status != (int)RummyGameData.GameStatusValues.IN_PROGRESS) {
      Debug.Log("==============================================================================================" +
      " LocalStorageUtility.getBooleanValue(NameConstants.HAS_PLAYED_MY_TURN) : " 
      +LocalStorageUtility.getBooleanValue("hasPlayedMyTurn") );
      gameComplete();
    }
    isStatusInProgress = false;
    bool dealOrKO = RummyGameData.Instance.isDealsRummy() || RummyGameData.Instance.isKnockOutRummy();
    switch ((GameStatusValues)gameStatus.status) {

    // Arms the shuffle animation for the following onPlayerSeq and drops the last game's setup and
    // stake messages. Deals and knockout tables are marked as tournament started, which
    // onExitToLobbyClicked reads on deals tables.
    case GameStatusValues.TOSS:
      animateShuffle = true;
      GameData.Instance.removeSocketMessage<GameSetup>();
      GameData.Instance.removeSocketMessage<StakeUpdate>();
      RummyGameData.Instance.winPlayerStake = 0;
      if (dealOrKO) {
        RummyGameData.Instance.isTournamentStarted = true;
      }
      break;

    // Same cleanup as TOSS but without arming the shuffle animation, so onPlayerSeq seats players
    // at once.
    case GameStatusValues.SEAT_SHUFFLE:
      GameData.Instance.removeSocketMessage<GameSetup>();
      GameData.Instance.removeSocketMessage<StakeUpdate>();
      RummyGameData.Instance.winPlayerStake = 0;
      break;

    // Dealing hides the deals bottom bar and removes the stored tournament list on deals and
    // knockout tables.
    case GameStatusValues.DEALING:
      if (playerProfiles.myProfile.isPlayingPlayer()) {
        removeTableAnnouncementView();
      }
      RummyGameData.Instance.winPlayerStake = 0;
			if (dealOrKO) {
        showDealsRummyBottomBar(false, 0);
        RummyGameData.Instance.isTournamentStarted = true;
        GameData.Instance.removeSocketMessage<TrnPlayerList>();
			}
      break;

    case GameStatusValues.IN_PROGRESS:
      isStatusInProgress = true;
      break;

    case GameStatusValues.NEAR_COMPLETION:
      break;

    // Deals and knockout tables get the result-window button; all tables drop setup and stake
    // messages and hide the stake view.
    case GameStatusValues.COMPLETED:      
			if (dealOrKO) {
        GameHeader.Instance.showResultWindowButton(true);
			}
      GameData.Instance.removeSocketMessage<GameSetup>();
      GameData.Instance.removeSocketMessage<StakeUpdate>();
      betsRummy.hideStakeView();
      removeDealerMessage();
      break;
    }
  }

  public void hidePlayerOptionButtons() {
    rummyGamePlayButtons.hideAllButtons();
  }

  /// <summary>
  /// Loads the help asset group asynchronously; the callback gets the category and the load status.
  /// </summary>
  private void loadRummyHelpAssets(System.Action<GameLoaderConstants.GameAssetCategory, GameLoaderConstants.LoadStatus> onCompleteAction) {
    GameLoader.Instance.loadAssetsAsync(GameLoaderConstants.GameAssetCategory.k_eRummyHelpAssets, null, onCompleteAction);
  }

  /// <summary>
  /// Opens the help popup once its assets load, anchored at the header's info button. Bets and
  /// deals tables each move the popup with their own SmoothTransition value. The tap event records
  /// the time from this call until the load finished, in milliseconds; for example, a 0.25 second
  /// load is tracked as 250.
  /// </summary>
  public override void showInfoPopup (float autoCloseTimeInSeconds = 0f) {
    float startTime = Time.time;
    loadRummyHelpAssets ((category, status) => {
      // Any status other than loaded leaves the popup closed and tracks nothing.
      if (status == GameLoaderConstants.LoadStatus.k_eLoaded) {
        RummyHelpScript rummyHelpPopup = PrefabInstantiator.Instance.getLoadedPrefab<RummyHelpScript>(PopupLayer.Instance.layer1, false);

        rummyHelpPopup.openClosePoint = GameHeader.Instance.InfoButton;
        rummyHelpPopup.showPopup(autoCloseTimeInSeconds);
        if(betsRummy.gameObject.activeSelf) {
          rummyHelpPopup.SmoothTransition(6);
        }
        if (RummyGameData.Instance.isDealsRummy()) {
          rummyHelpPopup.SmoothTransition(7);
        }



        if (isSendInfoTracking) {
          TrackingData trackingData = TrackingData.Instance;
          trackingData.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
          trackingData.setName("RummyInfoTap");
          long endTime = (long)((Time.time - startTime) * 1000);
          trackingData.setValue(String.Empty + endTime);
          TrackingUtility.getInstance().trackAction(trackingData);
        } else {
          isSendInfoTracking = true;
        }
      }
    });
  }

  /// <summary>
  /// Applies a seat list to the views: optionally rotates it into view order, stores it, fills or
  /// clears each view whose emptiness disagrees with the server, and refreshes the waiting text
  /// while registering. setPlayerAfterShuffle calls back in with rotateSeats false to rebuild from
  /// the stored list.
  /// </summary>
  public void onTableSeats(TableSeats tableSeats, bool rotateSeats = true) {
    List<TableSeat> seats = tableSeats.seats;
    // A null list is ignored and is not stored.
    if (seats == null) {
      return;
    }
    if (rotateSeats) {
      // First rotate seats
      RummyGameUtils.Instance.rotateTableSeats(seats);
      playerProfiles.showPlayerProfiles();
    }
    // Stored after rotation has run, so onPlayerSeq and setPlayerAfterShuffle read this list
    // later.
    GameData.Instance.setSocketMessage(tableSeats);
    bool isRecon = tableSeats.recon;

    foreach (TableSeat seat in seats) {
      RummyPlayerView player = playerProfiles.getPlayerFromSeatID(seat.id);
      if (player == null) {
        continue;
      }
      // A seat is filled only when the view is empty and the server reports it occupied, and
      // cleared only in the reverse case; repeated identical messages change nothing.
      if (player.isSeatEmpty() && seat.state > (int)SeatStateValues.EMPTY) {
        // The second argument is the opposite of recon, so arrival effects run only for live
        // joins.
        player.setPlayerData(seat.player, !isRecon);
        player.updatePlayerChipBalance(seat.seatPlayerBalance, true);
				// Animate arrival only if not recon
        if (!isRecon && player.isMe) {
          AudioPlayer.instance.playSound (AudioPlayer.instance.PLAYER_SIT, 0);
        }
      } else if (!player.isSeatEmpty() && seat.state == (int)SeatStateValues.EMPTY) {
        player.clearPlayerData(true, true);
      }
    }
    // Counted after the views are updated, so the waiting text below shows the server's occupied
    // count.
    int seatCount = 0;
    foreach (TableSeat seat in seats) {
      if (seat.state > (int)SeatStateValues.EMPTY) {
        seatCount += 1;
      }
    }

    // The registering text is refreshed here because a seat change alters the player count.
    TableState tableState = GameData.Instance.getSocketMessage<TableState>();
    if (tableState != null) {
      if (tableState.tableState == (int)TableStatusValues.REGISTERING) {
        string playerText = string.Empty;
        bool dealOrKO = RummyGameData.Instance.isDealsRummy() || RummyGameData.Instance.isKnockOutRummy();
        TableInfo tableInfo = GameData.Instance.getSocketMessage<TableInfo>();
        if (tableInfo != null && dealOrKO) {
          playerText = " (" + seatCount + "/" + tableInfo.maxPlayer + ")";
        }
        showTableAnnouncementView("Waiting for other players to join" + playerText);
      }
    }
  }

  public void onPlayerSeq(PlayerSeq sequence) {
    GameData.Instance.setSocketMessage(sequence);
    List<TableSeat> seats = GameData.Instance.getSocketMessage<TableSeats>().seats;
    List<long> playerList = sequence.playerIdList;
    if (playerList == null) {
      return;
    }
    int seqCount = playerList.Count;
    // Checked before trimming; a sequence that names me removes the waiting text.
    if (playerList.Contains(CommonLibrary.UserData.Instance.playerID)) {
      removeTableAnnouncementView();
    }
    // Drops ids with no matching seat so that later loops only see seated players. The index and
    // count are stepped back after each removal so the next entry is not skipped.
    for (int i = 0; i < seqCount; ++i) {
      long playerId = playerList [i];
      bool isPlayerExits = false;
      if (null != seats) {
        foreach (TableSeat seat in seats) {
          if (seat.player.userID == playerId) {
            isPlayerExits = true;
            break;
          }
        }
      }
      if (!isPlayerExits) {
        playerList.RemoveAt(i);
        --seqCount;
        i--;
      }
    }

    // Check for observers
    playerProfiles.myProfile.setPlayerAsObserver();

    for (int i = 0; i < seqCount; ++i) {
      long playerId = playerList [i];
      if (playerId == CommonLibrary.UserData.Instance.playerID) {
        playerProfiles.myProfile.setPlayerAsPlayingPlayer();
        playerProfiles.myProfile.clearPlayerKnockedOutObjcts();
        chatButton.activate = true;
        break;
      } else {
        if (RummyGameData.Instance.isKnockOutRummy()) {
          playerProfiles.myProfile.setPlayerAsObserver();
          playerProfiles.myProfile.onPlayerKnockedOut(false);
          chatButton.activate = false;
          removeTableAnnouncementView();
        }
      }
    }

    // Rotate seats
    long firstPlayerId = playerList [0];
    int startPos = 0;
    RummyPlayerView player = playerProfiles.getPlayerFromUserID(firstPlayerId);
    if (player != null) {
      startPos = player.chairNumber;
    }
    List<RummyPlayerView> playerViews = playerProfiles.playerViewList;
    int endPos = -1;
    string seatIDs = string.Empty;
    // Assigns player views in sequence order to the matching seat ids. endPos records the seat of
    // the first player and is the target of the shuffle animation.
    for (int i = 0; i < playerList.Count; ++i) {
      long playerId = playerList [i];
      foreach (TableSeat seat in seats) {
        if (seat.player.userID == playerId) {
          if (endPos < 0) {
            endPos = seat.id;
          }
          // seatIDs collects the ids as a digit string, for example "203" for seats 2, 0 and 3.
          seatIDs += seat.id;
          playerViews [i].resetPlayer(true);
          playerViews [i].seatID = seat.id;
          break;
        }
      }
    }

    // Add rest of the seat ids
    for (int i = playerList.Count; i < 5; ++i) {
      for (int j = 0; j < 5; ++j) {
        if (!seatIDs.Contains(j + string.Empty)) {
          seatIDs += j;
          playerViews [i].seatID = j;
          break;
        }
      }
    }

    // Rotate the  seats
    RummyGameUtils.Instance.rotateTableSeats(seats);

    // Get the end position
    int endChairNumber = playerProfiles.getPlayerFromSeatID(endPos).chairNumber;

    // The shuffle is animated only after a toss and only when messages are not being replayed;
    // otherwise seats are applied straight away. animateShuffle is then reset so the animation
    // runs only once per toss.
    if (animateShuffle && !MessageHandler.Instance.isFlushingOutMessages)
    {
      shufflePlayers(startPos, endChairNumber);
    }
    else
    {
      setPlayerAfterShuffle();
    }
    animateShuffle = false;

    // Chat ends disabled even if it was turned on above for me; dealCards and gameInProgress turn
    // it back on.
    chatButton.activate = false;
  }

  /// <summary>
  /// Both positions are chair numbers: the indicator animates from the first player's old chair to
  /// its new chair.
  /// </summary>
  private void shufflePlayers (int startPos, int endPos)
    {
        SeatShuffleIndicator.Instance.setShuffleSeatData(startPos, endPos);

        SeatShuffleIndicator.Instance.startShufflingAnimation(new ShuffleCompleteCallback(() => {
            playerProfiles.fadeIn(.25f, null, .5f);
        }));

        // Profiles fade out while the shuffle runs, and seats are rebuilt when the fade ends. The
        // fade-in is tied to the end of the shuffle animation.
        playerProfiles.fadeOut(1, new RummyPlayerProfiles.FadeCallback(() => {
            setPlayerAfterShuffle();
        }), .5f);
    }

    /// <summary>
    /// Clears every view and rebuilds them from the stored seats through onTableSeats.
    /// </summary>
    private void setPlayerAfterShuffle() {
        playerProfiles.clearAllPlayers();
        TableSeats seats = GameData.Instance.getSocketMessage<TableSeats>();
        // The stored seats are marked as recon so that rebuilding does not replay arrival sounds
        // or animations. Rotation is skipped because the seats were already rotated.
        seats.recon = true;
        onTableSeats(seats, false);
    }

    /// <summary>
    /// Dispatches gameplay notifications by type. isMe compares the acting id with my player id,
    /// and most branches update my hand for me and the player views for others.
    /// </summary>
    public void onGamePlayNotif(GamePlayNotif playNotif) {
      long playerId = playNotif.playingUser;
        bool isMe = playerId == CommonLibrary.UserData.Instance.playerID;
        bool isPlayerFound = playerProfiles.getPlayerFromUserID(playerId) != null;
        // Notifications from players without a profile are ignored, except DECLARE, which must
        // still run for an unseen declarer. A zero or negative id bypasses this check.
        if (playerId > 0 && !isPlayerFound && playNotif.notifType != (int)RummyGameData.GamePlayNotifTypes.DECLARE) {
            return;
        }

        // While replaying queued messages, the open deck is synced from every notification,
        // because the animations that would normally update it are skipped.
        if (MessageHandler.Instance.isFlushingOutMessages) {
            deckView.setOpenCardsList(playNotif.openDeck, true);
        }
        // Any notification other than a card pick calls stopSound.
        if ((playNotif.notifType != (int)RummyGameData.GamePlayNotifTypes.PICK_C) && (playNotif.notifType != (int)RummyGameData.GamePlayNotifTypes.PICK_O)) {
            AudioPlayer.instance.stopSound (1);
        }

        switch ((RummyGameData.GamePlayNotifTypes)playNotif.notifType) {
            case RummyGameData.GamePlayNotifTypes.PLAYER_TURN:
                onNotifTypePlayerTurn(isMe, playerId, playNotif);
                // The joker is checked once per game, on the first turn after setup. The flag is
                // set in setupGame.
                if (jokerOneTimeFlag) {
                    jokerOneTimeFlag = false;
                    checkIsValidJoker();
                }
                break;
            case RummyGameData.GamePlayNotifTypes.PICK_O:
                // PICK_O and PICK_C share one handler; the boolean tells it whether the card came
                // from the open pile.
                playerPickedACard(playerId, isMe, playNotif.cardId, true, playNotif.closedDeckSize, playNotif.currentStake);
                break;
            case RummyGameData.GamePlayNotifTypes.PICK_C:
                playerPickedACard(playerId, isMe, playNotif.cardId, false, playNotif.closedDeckSize, playNotif.currentStake);
                break;
            case RummyGameData.GamePlayNotifTypes.DISCARD:
                playerDiscardedACard(playerId, isMe, playNotif.cardId, playNotif.currentStake, true);
                break;
            case RummyGameData.GamePlayNotifTypes.GAME_WINNER:
                playerDeclared(playerId, playNotif.recon, isMe, false);
                break;
            case RummyGameData.GamePlayNotifTypes.NO_SHOW_WINNER:
                playerDeclared(playerId, playNotif.recon, isMe, true);
                break;
            case RummyGameData.GamePlayNotifTypes.FINISH:
                playerFinished(playerId, playNotif, isMe);
                /// Cards are both discarded and finished by the player, so we do both the tasks; my own
                /// discard is already made by startDeclaring in playerFinished.
                if (!isMe) {
                    playerDiscardedACard(playerId, isMe, playNotif.cardId, playNotif.currentStake, false);
                }
                break;
            case RummyGameData.GamePlayNotifTypes.PLAY_TIMEOUT:
                // When my turn times out, no player is marked on turn and takeOffPickedCard is
                // called on my hand.
                if (isMe) {
                    playerProfiles.playingPlayer = 0;
                    handCards.takeOffPickedCard(true);
                }
                break;
            case RummyGameData.GamePlayNotifTypes.PLAYER_LEFT:
                if (playNotif.recon) {
                    tableChips.updateDroppedChipOnReconnection(playNotif.playerName, playNotif.playerScore, playNotif.chipValue);
                }
                break;
            // Drop and boot-out share one handler. Chip effects are created only for live
            // messages; on reconnect the dropped chips are restored on the table instead.
            case RummyGameData.GamePlayNotifTypes.DROP:
            case RummyGameData.GamePlayNotifTypes.BOOT_OUT:
                playerDrop(playerId, playNotif.playerScore, playNotif.chipValue, !playNotif.recon, isMe);
                if (playNotif.recon) {
                    tableChips.updateDroppedChipOnReconnection(playNotif.playerName, playNotif.playerScore, playNotif.chipValue);
                }
                break;
            // A declare timeout eliminates the player the same way as an invalid declaration, with
            // a message worded for me or for the other player.
            case RummyGameData.GamePlayNotifTypes.FINISH_DECLARE_TIMEOUT:
                wrongShow(isMe);
                if (!isMe) {
                    string msg = playerProfiles.getPlayerName(playerId) + " has failed to declare\nand has been eliminated from this round";
                    showTableAnnouncementView(msg, GamePlayConstants.GAME_ALERT_3);
                } else {
                    showTableAnnouncementView("You have failed to declare\nand has been eliminated from this round", GamePlayConstants.GAME_ALERT_3);
                }

                TrackingData trackingDatatime = TrackingData.Instance;
                trackingDatatime.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
                trackingDatatime.setName("BtnDeclareTimeOut");
                TrackingUtility.getInstance().trackAction(trackingDatatime);
                break;
            case RummyGameData.GamePlayNotifTypes.WRONG_FINISH:
                wrongShow(isMe);
                if (isMe) {
                    showTableAnnouncementView("Your declaration is invalid\nand has been eliminated from this round", GamePlayConstants.GAME_ALERT_3);
                } else {
                    string msg = playerProfiles.getPlayerName(playerId) + " has made invalid declaration\nand has been eliminated from this round";
                    showTableAnnouncementView(msg, GamePlayConstants.GAME_ALERT_3);

                    betsRummy.showStakeView();
                }
                break;
            case RummyGameData.GamePlayNotifTypes.DECLARE:
                // The time remaining is reduced by the measured delay between the server sending
                // and the client receiving.
                startDeclaring(playerId, playNotif.playTimeout, playNotif.timeLeft - (int)playNotif.receivedTimeDiff, playNotif.cardId, playNotif.currentStake, isMe);
                updateWithStakesMessage(false);
                break;
            case RummyGameData.GamePlayNotifTypes.JOKER_PICK:
                onJokerCardClicked();
                break;
            case RummyGameData.GamePlayNotifTypes.RESHUFFLE:
                onReshuffle(playNotif);
                break;
            case RummyGameData.GamePlayNotifTypes.DECLARE_TIMEOUT:
                // Starts the everyone-declares countdown, with the remaining time reduced by the
                // measured transit delay.
                showDeclareTime(playNotif.timeLeft - (int)playNotif.receivedTimeDiff, playNotif.playTimeout, playNotif.recon);
                TrackingData trackingData = TrackingData.Instance;
                trackingData.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
                trackingData.setName("BtnDeclareTimeOut");
                TrackingUtility.getInstance().trackAction(trackingData);
                break;
            case RummyGameData.GamePlayNotifTypes.CURRENT_STAKE:
                // Shows the acting player's stake stack and refreshes the drop button without
                // forcing it.
                playerProfiles.getPlayerFromUserID(playerId).showConstantHsChipStack(playNotif.currentStake);
              updateDropButton(false);
              break;
        }
    }

    /// <summary>
    /// Starts a turn: records the round count, moves the turn highlight and sets the player's
    /// stake. On my turn it plays the turn cue, vibrates when enabled and records my stake. The
    /// first-turn hint stores playerTurnCount as 1, and pickCardRequest later moves it to 2 so the
    /// discard hint also shows only once.
    /// </summary>
    private void onNotifTypePlayerTurn(bool isMe, long playerID, GamePlayNotif playNotif) {
        RummyGameUtils.Instance.roundCount = playNotif.roundCount;
        playerProfiles.clearAllPlayersTurn();
        playerProfiles.getPlayerFromUserID(playerID).setPlayerStake(playNotif.currentStake);
        if (isMe) {
            AudioPlayer.instance.playSound (AudioPlayer.instance.PLAYER_TURN, 0);
            if (CommonData.getIsVibrationOn()) {
                Handheld.Vibrate();
            }
            RummyGameData.Instance.myCurrentStake = playNotif.currentStake;
            showLog("showHSNUJBubble1 : RummyGameData.NUJ_HUD_BUBBLE");
            showHSNUJBubble(1, false);
            // hasEntry makes the pick hint appear only on the first turn ever on this install.
            if (!LocalStorageUtility.hasEntry ("playerTurnCount")) {
                LocalStorageUtility.storeLocally ("playerTurnCount", 1);
                showDealerMessage(1, "It's your turn, pick a card", 500);
            }
        } else {
            removeTurnNuj();
            // A contextual deal held back earlier is checked on another player's turn.
            if (CommonLibrary.LocalStorageUtility.getBooleanValue("contextDealWaitingToShow")) {
              checkContextualDealList();
            }
        }
        // Drop buttons are force-refreshed before the turn starts and refreshed again, unforced,
        // after the timer and auto-drop decision.
        updateDropButton(true);
        // gameInProgress clears every declare flag and the stored declare timer before the turn
        // timer starts.
        gameInProgress();
        startPlayerTurn(playerID, playNotif.timeLeft - (int)playNotif.receivedTimeDiff, playNotif.playTimeout);
        updateDropButton(false);
        playerProfiles.playingPlayer = playerID;
        updateWithStakesMessage(false);
        animateUpArrow();

        showObjectiveWindow();
    }

    /// <summary>
    /// Expands the objective panel on plain tables, where the controller exists, and records the
    /// show locally.
    /// </summary>
    public void showObjectiveWindow () {
      if (rummyObjectiveController != null && !getBooleanValue("Rummy_Objective_shown") && getIntValue("Rummy_Objective_shown_Count") < 3) {
        rummyObjectiveController.ArrowBtnExpand();
        storeLocally("Rummy_Objective_shown_Count", getIntValue("Rummy_Objective_shown_Count") + 1);
        storeLocally("Rummy_Objective_shown", true);
      }
    }

    /// <summary>
    /// Sends a pick only on my turn and outside every declare phase. A second pick in the same turn
    /// shows a discard hint instead. A loader appears on the clicked pile, and the current hand
    /// grouping goes with the request.
    /// </summary>
    public void pickCardRequest(bool isOpenCard) {
        removeTurnNuj();
        if (RummyGameData.Instance.isDeclaring || RummyGameData.Instance.everyOneDeclaring || !RummyPlayerProfiles.Instance.isMyTurn) {
            return;
        }
        if (RummyGameData.Instance.cardPicked) {
            showDealerMessage(2, "Please discard an unwanted card to finish your move");
            return;
        }

        if (isOpenCard) {
            RummyDeckLoader.instance.AddLoaderOnOpenCardClicked();
        }
        else {
            RummyDeckLoader.instance.AddLoaderOnClosedDeckClicked();
        }

        // Second step of the first-turn hint started in onNotifTypePlayerTurn.
        int count = getIntValue("playerTurnCount");
        if (count == 1) {
            showDealerMessage(2, "Discard an unwanted card to complete your move");
            storeLocally("playerTurnCount", 2);
        }
        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
        trackingData.setSt2("Click");
        trackingData.setSt3(playerProfiles.myProfile.handScore + string.Empty);
        trackingData.setValue(RummyGameUtils.Instance.getElapsedTurnTime() + string.Empty);
        if (isOpenCard) {
            MessageHandler.Instance.sendMessage(new Picko { groupCards = handCards.handCardsData });
            trackingData.setName("ClickOpenDeck");
        } else {
            MessageHandler.Instance.sendMessage(new PickC { groupCards = handCards.handCardsData });
            trackingData.setName("ClickClosedDeck");
        }
        TrackingUtility.getInstance().trackAction(trackingData);
    }

    /// <summary>
    /// cardPicked follows whoever picked, so another player's pick sets it to false.
    /// </summary>
    private void playerPickedACard(long playerID, bool isMe, string cardValue, 
    bool isOpenCard, float closedDeckSize, long currentStake) {
      RummyGameData.Instance.cardPicked = isMe;

      RummyPlayerView player = playerProfiles.getPlayerFromUserID(playerID);
      player.setPlayerStake(currentStake);

      // My pick goes into my hand and hides the drop button; another player's pick goes to their
      // view.
      if (isMe) {
        handCards.pickACard(cardValue, isOpenCard);
        rummyGamePlayButtons.hideDropButton();
      } else {
        playerProfiles.pickACard(cardValue, isOpenCard, playerID);
      }

      // Only open-pile picks take a card off the open pile; the closed pile is updated from the
      // server's size for both kinds.
      if (isOpenCard) {
        deckView.removeCardFromOpenCard(cardValue);
      }
      
      deckView.setClosedDeckSize(closedDeckSize);

      AudioPlayer.instance.playSound (AudioPlayer.instance.CARD_PICK, 0);
    }

    /// <summary>
    /// isNotOnFinish false keeps playingPlayer as it is; FINISH notifications from other players
    /// pass false so the finishing player stays marked.
    /// </summary>
    private void playerDiscardedACard(long playerID, bool isMe, string cardValue, long currentStake, bool isNotOnFinish = true) {
      if (RummyGameData.Instance.isBetsRummy() && isMe) {
        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1("BetRummy");
        trackingData.setSt2("Click");
        trackingData.setSt3("hand_discard");
        trackingData.setName("BubbleStakeTaps");
        trackingData.setValue(RummyGameData.Instance.myCurrentStake + string.Empty);
        TrackingUtility.getInstance().trackAction(trackingData);
      }

      if (isNotOnFinish) {
        playerProfiles.playingPlayer = 0;
      }
      RummyGameData.Instance.cardPicked = false;
      enableDownArrow(false);
      deckView.addOpenCard(cardValue);
			// Runs after the discard animation: the open pile view refreshes only if no new card
			// was picked meanwhile, and hand touch is enabled again.
			RummyHandCards.HandCardsAnimationComplete callback = () => {
				if (!RummyGameData.Instance.cardPicked) {
					deckView.refreshOpenCardView();
				}
				handCards.cardsTouchEnabled = true;
			};
      if (isMe) {
        enableUpArrow(false);
        handCards.discardACard(cardValue, callback);
        rummyGamePlayButtons.updateDropButtonStates(false);
        betsRummy.animateHSInfo();
      } else {
        playerProfiles.discardACard(cardValue, callback, playerID);
      }
      playerProfiles.getPlayerFromUserID(playerID).showConstantHsChipStack(currentStake);

      AudioPlayer.instance.playSound (AudioPlayer.instance.CARD_PICK_FOR_ARRANGEMENT, 0);
      rummyGamePlayButtons.removeFinishPopup();
    }

    /// <summary>
    /// Works out the displayed stake from the stored StakeUpdate and sets both arrows; with no
    /// StakeUpdate stored nothing happens.
    /// </summary>
    private void updateWithStakesMessage(bool tick) {
      StakeUpdate stakeUpdate = GameData.Instance.getSocketMessage<StakeUpdate>();
      if (stakeUpdate != null) { 
        // The default shown stake is the lowest ladder entry; on my own turn it is replaced by the
        // entry nearest to my current stake.
        long updatedStake = stakeUpdate.stakeList[0];
        // Snaps myCurrentStake onto the ladder. At the first entry above it, the closer of the two
        // neighbours wins, and a tie picks the upper one. For example, with a ladder of 10, 20, 40
        // and my stake at 25, the gaps are 5 and 15, so 20 is chosen.
        if (playerProfiles.isMyTurn) {
          updatedStake = RummyGameData.Instance.myCurrentStake;
          for (int i = 0; i < stakeUpdate.stakeList.Count; i++) {
            long stake = stakeUpdate.stakeList[i];
            // A stake equal to an entry moves on and snaps to it at the next entry. For example,
            // with 10, 20, 40 and a stake of 20, index 2 gives gaps of 0 and 20, so 20 is kept.
            if (updatedStake < stake) {
             // A stake below the first entry is raised to that entry.
             if (i == 0) {
               updatedStake = stakeUpdate.stakeList[0];
              } else {
                long diff1 = updatedStake - stakeUpdate.stakeList[i - 1];
                long diff2 = stakeUpdate.stakeList[i] - updatedStake;
                updatedStake = stakeUpdate.stakeList[diff1 < diff2 ? i - 1 : i];
              }
              break;
            } else if (i == stakeUpdate.stakeList.Count - 1) {
              updatedStake = stakeUpdate.stakeList[i];
              break;
            }
          }
        }
        // The down arrow is always turned off after this recompute; only incrementStake turns it
        // on.
        enableDownArrow(false);
        updateNewStake(updatedStake, tick);
        // The up arrow is offered only on my turn, outside declaring, and only while the shown
        // stake is below the ladder maximum.
        enableUpArrow(!RummyGameData.Instance.isDeclaring && playerProfiles.isMyTurn && updatedStake < stakeUpdate.maxStake);
      }
    }

    /// <summary>
    /// Acts only on bets tables. A ticked update also shows the next button and its info for the
    /// new value.
    /// </summary>
    private void updateNewStake (long chipValue, bool tick) {
      if(betsRummy.gameObject.activeSelf) {
        betsRummy.updateHSChips(chipValue, tick);
          if (tick) {
              betsRummy.showHSNextButton();
              betsRummy.showHSNextInfo(chipValue);
          }
      }
    }

    /// <summary>
    /// This helper and the arrow, glow and next-button helpers below have no effect unless the bets
    /// view is active, so shared code can call them on any table.
    /// </summary>
    private void enableUpArrow(bool enable) {
      if(betsRummy.gameObject.activeSelf) {
          showLog ("Enabling Up Arrow");
        betsRummy.enableUpArrow(enable);
      }
    }

    private void enableDownArrow(bool enable) {
      if(betsRummy.gameObject.activeSelf) {
        betsRummy.enableDownArrow(enable);
      }
    }

    private void animateUpArrow() {
      if (betsRummy.gameObject.activeSelf) {
        betsRummy.playArrowGlowAnim (true);
      }
    }

    private void hideHSNextButton() {
      if(betsRummy.gameObject.activeSelf) {
        betsRummy.hideHSNextButton ();
      }
    }

    public void sendDropRequest() {
      MessageHandler.Instance.sendMessage(new Drop());
    }

    /// <summary>
    /// Read by startPlayerTurn, which sends a drop in place of starting my turn while the box is
    /// checked.
    /// </summary>
    public bool isAutoDropSelected {
      get {
        return rummyGamePlayButtons.isCheckBoxSelected;
      }
    }

		public void resetAutoDropInPause() {
			rummyGamePlayButtons.setIsCheckBoxSelected(false, false);
		}

    private void onJokerCardClicked() {
        RummyGameData.Instance.cardPicked = false;
        showTableAnnouncementView("You can't pick a Joker Card", GamePlayConstants.GAME_ALERT_3);
    }

    /// <summary>
    /// Rebuilds the piles from the new closed-deck size and open cards.
    /// </summary>
    private void onReshuffle(GamePlayNotif playNotif) {
        deckView.onReshuffle(playNotif.closedDeckSize, playNotif.openDeck);
        showTableAnnouncementView("Reshuffling cards", GamePlayConstants.GAME_ALERT_3);
    }
    
    private void startPlayerTurn(long playerID, int timeLeft, int totalTime) {
      // If auto-drop is checked, my turn is answered with a drop request and no turn timer is
      // started. Times arrive in milliseconds and are shown in whole seconds.
      if (playerID == CommonLibrary.UserData.Instance.playerID && isAutoDropSelected) {
        sendDropRequest();
      }else{
      // Integer division; for example, 14500 ms left and 30000 ms in total show as 14 and 30
      // seconds.
      timeLeft /= 1000;
      totalTime /= 1000;
      RummyPlayerView player = playerProfiles.getPlayerFromUserID(playerID);
      player.startPlayerTurnAnimation(timeLeft, totalTime);
    }
    }

    /// <summary>
    /// A declaration ends the turn cycle: timers and turn highlights are cleared, play and bets
    /// controls are hidden, and the declarer is shown as winner. A no-show win stops there.
    /// Otherwise my own declaration locks my hand, while another player's declaration puts everyone
    /// else into the declare phase.
    /// </summary>
    private void playerDeclared(long playerID, bool isRecon, bool isMe, bool noShowWinner) {

      RummyPlayerView player = playerProfiles.getPlayerFromUserID(playerID);
      // The declarer's stake is kept as the winning stake before any views are reset.
      RummyGameData.Instance.winPlayerStake = player.playerStake;

      RummyGameUtils.Instance.clearPlayerTurnTimer();
			if (RummyGameData.Instance.isDealsRummy()) {
				GameHeader.Instance.showResultWindowButton(false);
			}
      playerProfiles.clearAllPlayersTurn();
      if (playerProfiles.amIPlayingPlayer) {
        removeTableAnnouncementView();
      }
      showLog(LOGTAG + " playerDeclared : hideDropButton : playerID = "+playerID+" : isRecon = "+isRecon);
      rummyGamePlayButtons.hideDeclareButton();
      rummyGamePlayButtons.hideDropButton();
      if (betsRummy.gameObject.activeSelf) {
        hideHSNUJBubble();
        betsRummy.hideStakeView();
        betsRummy.hideHSNextButton();
        betsRummy.enableUpArrow(false);
        betsRummy.hideStakeIncreaseAnnouncement();
      }
          RummyPlayerProfiles.Instance.clearDealerIcon();
      removeTurnNuj();
      // Called on the view looked up above, so a declarer without a view cannot reach this point.
      player.showWinner(isRecon);
      if (!noShowWinner) {
        if (isMe) {
          handCards.cardsTouchEnabled = false;
        } else {
				  // When another player declares, everyone else must now declare and the open card
				  // and joker are redrawn.
				  RummyGameData.Instance.everyOneDeclaring = true;
          deckView.createOpenCardAndJoker(true, deckView.GetClosedDeckPercent(), null);
        }
        // A value of -1 marks that a declaration has ended normal turns; 0 means no player is
        // currently taking a turn.
        playerProfiles.playingPlayer = -1;
        if (!isMe) {
          RummyPlayerView player1 = playerProfiles.myProfile;
          if (player1.isPlayingPlayer()) {
            string msg = playerProfiles.getPlayerName(playerID) 
                    + " declared.\nGroup your cards in sets/sequences and declare.";
            showTableAnnouncementView(msg, GamePlayConstants.GAME_ALERT_2);
          }
        }
        // Refreshed after playingPlayer is set, so the stake arrows match the declare phase.
        updateWithStakesMessage(false);
      }
    }

    /// <summary>
    /// Finishing starts the declare phase for that player. For me, startDeclaring discards and
    /// starts my timer with the declare button; for others, their timer restarts, a sound plays and
    /// AnyOneDeclaring is set.
    /// </summary>
    private void playerFinished(long playerID, GamePlayNotif playNotif, bool isMe) {
			rummyGamePlayButtons.hideDropButton();
			if (isMe) {
				startDeclaring(playerID, (int)playNotif.playTimeout, playNotif.timeLeft - (int)playNotif.receivedTimeDiff, playNotif.cardId, playNotif.currentStake, isMe);
        showTableAnnouncementView("Please arrange your cards in\nsets/sequences and declare", GamePlayConstants.GAME_ALERT_2);
			} else {
				startPlayerTurn(playerID, playNotif.timeLeft - (int)playNotif.receivedTimeDiff, playNotif.playTimeout);
        AudioPlayer.instance.playSound (AudioPlayer.instance.OTHER_PLAYER_DECLARING, 0);
        string msg = playerProfiles.getPlayerName(playerID) + " is declaring...";
        showTableAnnouncementView (msg, GamePlayConstants.GAME_ALERT_2);
        RummyGameData.Instance.AnyOneDeclaring = true;
			}

        betsRummy.hideStakeView();
        hideHSNUJBubble();
    }

    /// <summary>
    /// A non-empty discard card is first handled as a normal discard. The timer and declare button
    /// appear only for me. totalTime comes before timeLeft here, the reverse of startPlayerTurn,
    /// and the call to startPlayerTurn swaps them back.
    /// </summary>
    private void startDeclaring(long playerID, int totalTime, int timeLeft, string discardCard, long currentStake, bool isMe) {
      playerProfiles.clearAllPlayersTurn();
      if (null != discardCard && discardCard.Length > 0) {
        playerDiscardedACard(playerID, isMe, discardCard, currentStake);
      }
      rummyGamePlayButtons.hideDropButton();
      hideHSNextButton();
      if (isMe) {
        startPlayerTurn(playerID, timeLeft, totalTime);
        rummyGamePlayButtons.showDeclareButton(true);
      }
    }

    private void setWinnerState(long winnerID) {
      hidePlayerOptionButtons();
      RummyPlayerView playerView = playerProfiles.getPlayerFromUserID(winnerID);
      if (playerView != null) {
        playerView.showPlayerState(0, 0, RummyGameData.GameResultTypes.WON, true);
        if (winnerID == CommonLibrary.UserData.Instance.playerID) {
          clearPlayerItems(false, false);
        }
      }
    }

    /// <summary>
    /// For my own state, a status other than the IN_PROGRESS value stops the turn timer, and the
    /// deck is cleared when everyone is declaring.
    /// </summary>
    private void setPlayerState(PlayerState state, bool animate, bool createChips, bool saveData) {
      RummyPlayerView playerView = playerProfiles.getPlayerFromUserID(state.gPlayerId);
      if (playerView != null) {
        playerView.showPlayerState(state.points, state.chipValue, (RummyGameData.GameResultTypes)state.status, animate, createChips, saveData);
        if (state.gPlayerId == CommonLibrary.UserData.Instance.playerID) {
          if (state.status != (int)RummyGameData.GameStatusValues.IN_PROGRESS) {
            RummyGameUtils.Instance.clearPlayerTurnTimer();
          }
          if (RummyGameData.Instance.everyOneDeclaring) {
            deckView.clearDeck();
          }
        }
      }
    }

    /// <summary>
    /// My drop clears the play controls and shows the dropped hand. With switch-game enabled, once
    /// the count of games started reaches endGameCount the try-other button opens; before that the
    /// button only wiggles.
    /// </summary>
    private void playerDrop(long playerID, int points, long chips, bool createChips, bool isMe) {
      RummyPlayerView player = playerProfiles.getPlayerFromUserID(playerID);
      player.playerDropped(points, chips, createChips);
      if (isMe) {
        clearPlayerItems(false, true);
        hideHSNextButton();
        hideHSNUJBubble();
        ABFeatures abFeatures = GameData.Instance.getSocketMessage<ABFeatures>();
        if (abFeatures.switchGameEnabled && switchGameMinScript != null) {
          if (getIntValue("SwitchPopUpGameCount") >= abFeatures.endGameCount) {
            showTryOtherBtn();
            switchGameMinScript.onMinBtnClick(true);
          } else {
           showTryOtherBtn_Wiggle();
          }
        }
      }
    }

    public void showTryOtherBtn_Wiggle () {
        if (switchGameMinScript != null) {
            switchGameMinScript.PlayAnim(true);
        }
    }

    /// <summary>
    /// Only my own wrong show changes local controls: turns, buttons and the declare button are
    /// cleared and a speech bubble is shown.
    /// </summary>
    private void wrongShow(bool isMe) {
      if (isMe) {
        playerProfiles.clearAllPlayersTurn();
        clearPlayerItems(false, true);
        rummyGamePlayButtons.showDeclareButton(false);
        RummyPlayerProfiles.Instance.myProfile.showNUJSpeachBubble();
      } 
    }

    /// <summary>
    /// Starts the everyone-declares countdown: the running timer is stopped, the flag is set, the
    /// raw values are saved, the deck is cleared and the bar is shown. When the bar ends,
    /// clearDeclareTimer(true) clears the flags and the saved values.
    /// </summary>
    private void showDeclareTime(long timeLeft, long totalTime, bool isRecon) {
      playerProfiles.clearAllPlayersTurn();
      // clearDeclareTimer resets everyOneDeclaring, so the flag is set again after this call.
      clearDeclareTimer(false);
      // Declare times arrive in milliseconds; they are stored unconverted so they can be restored
      // on resume.
      RummyGameData.Instance.everyOneDeclaring = true;
      if (isRecon) {
        rummyGamePlayButtons.hideDropButton();
      }
      RummyGameUtils.Instance.saveDeclareTimer(totalTime, timeLeft);
      totalTime /= 1000;
      timeLeft /= 1000;
      deckView.clearDeck();
      declareTimerBar.showDeclareTimer(totalTime, timeLeft, new GenericCallback(() => {
        clearDeclareTimer(true);
      }));
      showTableAnnouncementView("Waiting for other players to declare", GamePlayConstants.GAME_ALERT_2);
    }

    /// <summary>
    /// Resets both declare flags and stops the bar. The announcement is removed only while the bar
    /// is visible. Passing false keeps the saved timer values, which onAppResume uses to restore
    /// the countdown.
    /// </summary>
    private void clearDeclareTimer(bool clearStoredValue) {
      RummyGameData.Instance.everyOneDeclaring = false;
      RummyGameData.Instance.AnyOneDeclaring = false;
      if (declareTimerBar != null) {
        if (declareTimerBar.gameObject.activeSelf) {
          removeTableAnnouncementView();
        }
        declareTimerBar.activateDeclareTime = false;
      }
      if (clearStoredValue) {
      RummyGameUtils.Instance.clearDeclareTimer();
      }
    }

    /// <summary>
    /// Hides every play button and locks the hand. showDropState shows the dropped hand, and
    /// clearHandCards also empties the deck and the hand.
    /// </summary>
    private void clearPlayerItems(bool clearHandCards, bool showDropState) {
      rummyGamePlayButtons.hideDropButton();
      hidePlayerOptionButtons();
      rummyGamePlayButtons.hideDeclareButton();
      if (handCards != null) {
        handCards.cardsTouchEnabled = false;
      }
      if (showDropState) {
        handCards.playerDropped();
      }
      if (clearHandCards) {
        deckView.clearDeck();
        handCards.clearCards();
      }
    }

    private void updateDropButton(bool forceUpdate) {
        rummyGamePlayButtons.updateDropButtonStates(forceUpdate);
    }

    private void cancelEnableLeaveTimer() {
    }

    private void cancelDisableLeaveTimer() {
    }

    private void updateDropButtonState(bool isDisabled) {
      rummyGamePlayButtons.updateDropButtonState(isDisabled);
    }

    private void resetHeaderBarForBonus() {
    }

    private void checkForNextStakeView() {
    }

    /// <summary>
    /// Starts a new hand from GameSetup: arms the one-time joker check, resets the table, stores
    /// the setup, lays out the deck and deals. Animation is skipped on reconnect or while queued
    /// messages are replayed.
    /// </summary>
    public void setupGame(GameSetup gameSetup) {
        jokerOneTimeFlag = true;
        gameComplete();
        removeTableAnnouncementView();
        GameData.Instance.setSocketMessage(gameSetup);
        RummyGameData.Instance.winPlayerStake = 0;
        GameStatus gameStatus = GameData.Instance.getSocketMessage<GameStatus>();

        List<List<string>> cards = RummyGameUtils.Instance.getLatestCardsList(gameSetup.playerHandCard, gameSetup.receiverID);
      bool showAnimation = !gameSetup.recon && !MessageHandler.Instance.isFlushingOutMessages;
      deckView.setupDeck(gameSetup.jokerCard, gameSetup.openDeck, gameSetup.closedDeckSize);

      dealCards(cards, showAnimation, gameSetup.closedDeckSize, gameSetup.receiverID);
      showDealerIcon(showAnimation);
      playerProfiles.initiatePlayerStake();
      // Holding any dealt card forces my profile into the playing state.
      if (cards.Count > 0 && cards [0].Count > 0) {
        playerProfiles.myProfile.forceToPlayingPlayer();
      }
      if (!showAnimation) {
        // Counts cards across all groups; for example, groups of 4, 5 and 5 give 14, which counts
        // as already picked.
        int cardCount = 0;
        foreach (List<string> groupList in cards) {
          cardCount += groupList.Count;
        }
        // A hand of more than 13 cards on reconnect means a card was already picked this turn, so
        // the drop option is hidden.
        if (cardCount > 13) {
          RummyGameData.Instance.cardPicked = cardCount > 13;
          rummyGamePlayButtons.hideDropButton();
        }
      }

      // Read from the stored sequence, so an observer check needs an earlier PlayerSeq.
      PlayerSeq playSequence = GameData.Instance.getSocketMessage<PlayerSeq>();
      if (playSequence != null) {
          List <long> playerList = playSequence.playerIdList;
          // An observer who joins mid-game is told to wait when the game is in progress and they
          // are not in the sequence.
          if (isStatusInProgress && !playerList.Contains(CommonLibrary.UserData.Instance.playerID)) {
              showTableAnnouncementView("Please wait for the next game", GamePlayConstants.GAME_ALERT_2);
          }
      }
    }

    private void showDealerIcon (bool animate) {
    GameSetup setup = GameData.Instance.getSocketMessage<GameSetup>();
    // The dealer icon is shown only when setup data is present and the dealer is seated here.
    if (setup != null) {
      RummyPlayerView dealerPlayer = RummyPlayerProfiles.Instance.getPlayerFromUserID(setup.dealer);
      

      if (dealerPlayer != null)
       { dealerPlayer.showDealerIcon(animate); }
        }
    }

    /// <summary>
    /// Sets the hand data at once and then chains the visual deal: the centre closed deck, then the
    /// hand deal, then the open card and joker with their symbols. Leave buttons and chat are
    /// enabled straight away, not at the end of the chain.
    /// </summary>
    private void dealCards(List<List<string>> cards, bool showDealAnimation, float closedDecksize, long tableID) {
        handCards.tableID = tableID;
        handCards.setHandCards(cards);
        playerProfiles.clearPickedCard();
      deckView.displayCenterClosedDeck(() => {
        dealCardsRelated(cards, showDealAnimation, closedDecksize);
        deckView.setClosedDeckSize(closedDecksize);
      }, showDealAnimation);
      enableLeaveTableButtons();
      chatButton.activate = true;
		}

		/// <summary>
		/// When the whole chain has finished, a hand that already picked hides the drop and
		/// next-stake buttons, so a deal animation cannot bring them back.
		/// </summary>
		private void dealCardsRelated(List<List<string>> cards, bool showDealAnimation, float closedDecksize) {
			if (handCards != null) {
				handCards.dealCards(cards, showDealAnimation, () => {
          deckView.createOpenCardAndJoker(showDealAnimation, closedDecksize, () => {
            deckView.showJokerSymbol();
            handCards.showJokerSymbol();
            if (RummyGameData.Instance.cardPicked) {
              CommonLibrary.CommonUtility.debugLog = LOGTAG + " dealCardsRelated : hideDropButton";
              rummyGamePlayButtons.hideDropButton();
              hideHSNextButton();
            }
          });
        });
			}
		}

    /// <summary>
    /// Called at each turn start; clears every declare flag and the saved declare timer, and
    /// re-enables leaving and chat.
    /// </summary>
    public void gameInProgress() {
      enableLeaveTableButtons();
      RummyGameData.Instance.AnyOneDeclaring = false;
      RummyGameData.Instance.everyOneDeclaring = false;
      RummyGameData.Instance.isDeclaring = false;
      chatButton.activate = true;
      clearDeclareTimer(true);
    }

    /// <summary>
    /// Full table reset used between hands and on several state changes: clears hand, chips,
    /// players, deck, stored setup and player state, hides popups and buttons, unchecks auto-drop
    /// and resets declare state. iAmFirstDeclarer is set true and hasPlayedMyTurn false for the
    /// next hand.
    /// </summary>
    public void gameComplete() {
      RummyGameUtils.Instance.roundCount = 0;
      handCards.clearCards();
      tableChips.clearTableChips();
      playerProfiles.resetAllPlayers();
      deckView.hideDiscardedCardsPopup();
      RummyGameData.Instance.everyOneDeclaring = false;
      RummyGameData.Instance.AnyOneDeclaring = false;
      RummyGameUtils.Instance.clearPlayerTurnTimer();
      RummyGameUtils.Instance.clearPlayerStates();
      RummyPlayerProfiles.Instance.myProfile.setMyScore(0);
      GameData.Instance.removeSocketMessage<GameSetup> ();
      GameData.Instance.removeSocketMessage<PlayerState>();
      playerProfiles.clearPickedCard();
      deckView.clearDeck();
      if(RummyDiscardedCardsPopup.Instance) {
        RummyDiscardedCardsPopup.Instance.hidePopup();
      }
      rummyGamePlayButtons.hideEverything();
      rummyGamePlayButtons.unCheckCheckBox();
            RummyTableChips.Instance.clearTableChips();
      hideHSNextButton();
        clearDeclareTimer(true);
        RummyPlayerProfiles.Instance.myProfile.hideNUJSpeachBubble();
            RummyGameUtils.Instance.iAmFirstDeclarer = true;
      CommonLibrary.LocalStorageUtility.storeLocally ("hasPlayedMyTurn", false);
    }

    public void changeSeatBalanceHandler(ChangeSeatBalance seatBalance) {

      // Updates the seat view when the player has one; the stored data below is updated even when
      // no view matches.
      RummyPlayerView playerView = playerProfiles.getPlayerFromUserID(seatBalance.gplayerID);
      if (playerView != null) {
        playerView.updatePlayerChipBalance(seatBalance.updateBal);
      }
      if (seatBalance.gplayerID == CommonLibrary.UserData.Instance.playerID) {

        // Deal and knockout tables use tournament chips, so the account chip stack is left
        // unchanged there.
        if (!RummyGameData.Instance.isDealsRummy() && !RummyGameData.Instance.isKnockOutRummy()) {
          GameData.Instance.getSocketMessage<AccountDetailResponse>().chipsStck = seatBalance.updateBal;
        }

      }
      

      // Also , update the balance in the seat message so that this can be used in the reconnection caclulation
      TableSeats seats = GameData.Instance.getSocketMessage<TableSeats>();
      if (seats != null) {
        List<TableSeat> seatList = seats.seats;
        int count = seats.seats.Count;
        // The stored seat balance is updated as well, so that a reconnect rebuild shows current
        // chips.
        foreach (TableSeat seat in seatList) {
          if (seat.player.userID == seatBalance.gplayerID) {
            seat.seatPlayerBalance = seatBalance.updateBal;
          }
        }
      }
    }

    public void onGroupButtonClick() {
      handCards.onGroupClick();
    }

    public void onDiscardButtonClick() {
      handCards.onDiscardClick ();  
    }

    public void selectedCards(int count) {
      rummyGamePlayButtons.selectedCards(count);  
    }

    /// <summary>
    /// A winnerId above 0 marks the winner first. Each player's result is then shown animated, with
    /// chips, and saved, and my own entry also clears my play controls.
    /// </summary>
    public void onPlayerStateDetails(PlayerStateDetails playerStateDetails) {

      if (playerStateDetails.winnerId > 0) {
        setWinnerState(playerStateDetails.winnerId);
      }

      List<PlayerState> playerDetails = playerStateDetails.playerDetails;
      for (int i = 0; i < playerDetails.Count; ++i) {
        PlayerState state = playerDetails [i];
        setPlayerState(state, true, true, true);
        if (state.gPlayerId == CommonLibrary.UserData.Instance.playerID) {
          clearPlayerItems(false, false);
        }

      }
    }

    /// <summary>
    /// Reopens the result popup with the new scores from the header's result button. With a stored
    /// tournament list, the deals bottom bar is shown with the tournament start time.
    /// </summary>
    public void onScoreWindow(ScoreWindow scoreWindow) {
      if (resultPopup != null) {
        resultPopup.hidePopup();
      }
      resultPopup.openClosePoint = GameHeader.Instance.ResultButton;
      resultPopup.showPopup(scoreWindow);
      if (rummyObjectiveController != null) {
        rummyObjectiveController.clearData();
      }

      TrnPlayerList trnPlayerList = GameData.Instance.getSocketMessage<TrnPlayerList>();
      if (trnPlayerList != null) {
        showDealsRummyBottomBar (true, trnPlayerList.trnStartTime);
      }

      if (RummyGameData.Instance.isDealsRummy()) {
        RummyPlayerView player = playerProfiles.getPlayerFromUserID(CommonLibrary.UserData.Instance.playerID);
        // On deals tables the win animation stops while scores are shown.
        playerProfiles.stopDealsWinAnim();
      }
    }

    public void removeScoreWindow(bool forceClose = false) {
      resultPopup.hidePopup();
    }

    /// <summary>
    /// Clears the table for the result: hints, deck, the player on turn, the deals view, the hand
    /// and the declare timer.
    /// </summary>
    public void onGameWinner(GameWinner gameWinner) 
    {
      removeTurnNuj();
      removeDealerMessage();
      deckView.clearDeck();
      playerProfiles.playingPlayer = 0;
      if (dealsRummy != null && RummyGameData.Instance.isDealsRummy()) {
        dealsRummy.dealsView.SetActive (false);
      }
      // Chips are collected after half a second; the winner may have left by then, in which case
      // nothing is collected.
      GamePlayUtils.Instance.executeAfterTime(0.5f, () => {
        RummyPlayerView player = playerProfiles.getPlayerFromUserID(gameWinner.gplayerID);
        if (player == null) {
          return;
        }
        tableChips.collectAllChips(player, gameWinner.chipsWon);
          betsRummy.hideStakeView();
      });
      clearPlayerItems(true, false);
      clearDeclareTimer(true);
      removeTableAnnouncementView();
    }

    /// <summary>
    /// Re-deals the hand without animation; the deck view's closed-deck percent is passed as the
    /// size value.
    /// </summary>
    public void onResetCards(ResetCards resetCards) {
      List<List<string>> cards = RummyGameUtils.Instance.getLatestCardsList(resetCards.cards, resetCards.receiverID);

        dealCards(cards, false, RummyDeckView.Instance.GetClosedDeckPercent(), resetCards.receiverID);
    }

    /// <summary>
    /// Builds this player's stake ladder from the server's StakeUpdate, stores it, sets maxStake to
    /// its last entry, then refreshes the stake displays according to who raised.
    /// </summary>
    public void onStakeUpdate(StakeUpdate stakeUpdate) {
        GameData.Instance.setSocketMessage(stakeUpdate);
        ABFeatures abFeatures = GameData.Instance.getSocketMessage<ABFeatures>();
        List<long> stakes = new List<long>();
        // With no ABFeatures stored, the fallback ladder below is used.
        if (abFeatures != null && (abFeatures.maxBetsEnabled ||  abFeatures.autoRaiseEnabled)) 
        {
            if (stakeUpdate.stakeList.Count > 0) { 
                // Only the first maxRaiseCnt entries of the server list can serve as the cap. The
                // count is clamped to the list length so the index below stays in range, but a
                // maxRaiseCnt of zero or less makes that index negative.
                int maxStakeCount = stakeUpdate.maxRaiseCnt < stakeUpdate.stakeList.Count ? stakeUpdate.maxRaiseCnt : stakeUpdate.stakeList.Count;
                // A player may stake at most their chip stack divided by 80. For example, 4000
                // chips allow a stake of at most 50; the cast truncates, so 4079 chips also give
                // 50.
                long playerMaxStake = (long)(GameData.Instance.getSocketMessage<AccountDetailResponse>().chipsStck / 80f);
                // The effective cap is the smaller of the affordable stake and the highest raise
                // allowed by maxRaiseCnt.
                long maxStake = playerMaxStake < stakeUpdate.stakeList[maxStakeCount - 1] ? playerMaxStake : stakeUpdate.stakeList[maxStakeCount - 1];
                // When the player can afford more than the current stake, the list is built as:
                // current stake, every server step strictly between current and cap, and then the
                // cap itself. For example, current 10, steps 10, 20, 40, 80 and cap 50 give 10,
                // 20, 40, 50.
                if (playerMaxStake > stakeUpdate.currentStake) { 
                    stakes.Add(stakeUpdate.currentStake);
                    for (int i = 0; i < stakeUpdate.stakeList.Count; ++i) {
                        long stake = stakeUpdate.stakeList[i];
                        // The cap is never above entry maxStakeCount - 1, so some step always
                        // reaches it and the cap is appended once before the loop ends.
                        if (stake >= maxStake) {
                            stakes.Add(maxStake);
                            break;
                        } else if (stake > stakeUpdate.currentStake && stake < maxStake) {
                            stakes.Add(stake);
                        }
                    } 
                } else {
                    // When the player cannot afford more than the current stake, the only option
                    // offered is their affordable maximum, which can be below currentStake.
                    stakes.Add(playerMaxStake);
                }
            } else {
                // With an empty server list, the only option is the current stake.
                long currentStake = stakeUpdate.currentStake;
                stakes.Add(currentStake);
            }
        } else {
            // Fallback stake ladder when neither max bets nor auto raise is enabled: steps from
            // currentStake by incrementVal, then maxStake is appended. For example, current 10,
            // increment 5 and max 22 give 10, 15, 20, 22; when current already equals max the list
            // is just the max. An incrementVal of zero or less never advances i, so the loop only
            // ends if current is already at or above max.
            for (long i = stakeUpdate.currentStake; i < stakeUpdate.maxStake; i += stakeUpdate.incrementVal) {
                stakes.Add(i);
            }
            stakes.Add(stakeUpdate.maxStake);
        }
        // The server list is overwritten in place with the filtered ladder. Later readers of the
        // stored StakeUpdate (arrows, increments, nearest snapping) therefore see only the stakes
        // this player may choose.
        stakeUpdate.stakeList = stakes; 
        // The last entry is always the highest selectable stake in every branch above, and the
        // list is never empty here, so this index is valid.
        long maximumStake = stakes[stakes.Count - 1];
        stakeUpdate.maxStake = maximumStake;
        playerProfiles.initiatePlayerStake();
        // raisedPlayer of zero or less means no player raised; -1 additionally triggers the
        // next-stake bubble and a ticked update. A positive value is the id of the player who
        // raised.
        if (stakeUpdate.raisedPlayer <= 0) {
            updateWithStakesMessage(false);
            if (stakeUpdate.raisedPlayer == -1) {
                showLog("showHSNUJBubble2 : RummyGameData.NUJ_NEXT_STAKE_BUBBLE");
                showHSNUJBubble(2, false);
                updateWithStakesMessage(true);
                playerProfiles.setCurrentPlayerStake(stakeUpdate.raisedPlayer, stakeUpdate.currentStake, false);
            }
        } else {
            // For example, a balance of 8000 allows a stake of 100, so auto-raise ticks while my
            // stake is below 100.
            long playerStake = (long)(playerProfiles.myProfile.playerBalance / 80f);
            // Auto-raise ticks only while my current stake is below what my balance allows, using
            // the same divide-by-80 rule.
            var isAutoRaise = RummyGameData.Instance.myCurrentStake < playerStake;
            updateWithStakesMessage(isAutoRaise);
            playerProfiles.setCurrentPlayerStake(stakeUpdate.raisedPlayer, stakeUpdate.currentStake, true);
            if (stakeUpdate.raisedPlayer != CommonLibrary.UserData.Instance.playerID) {
                showLog("showHSNUJBubble3 : RummyGameData.NUJ_NEXT_STAKE_BUBBLE");
                showHSNUJBubble(2, false);
            }
        }
        // The stake view is shown after every update, whichever branch ran.
        betsRummy.showStakeView();
    }

    /// <summary>
    /// With the arrow enabled, raises my shown stake by one ladder step. Otherwise it tells me why
    /// not: off my turn, raising needs my turn; on my turn with max bets off, the lowest-balance
    /// player limits raises.
    /// </summary>
    public void onBetsRummyUpArrowClicked() {
        if (betsRummy.isUpArrowEnabled()) {
            incrementStake(RummyGameData.Instance.myCurrentStake);
            hideHSNUJBubble();
        } else if (playerProfiles.isMyTurn) {
            ABFeatures abFeatures = GameData.Instance.getSocketMessage<ABFeatures>();
            if (abFeatures == null || !abFeatures.maxBetsEnabled) {
                string msg = "Can't raise more than the lowest chips (" +playerProfiles.getLeastBalancePlayerName() + ")";
                showTableAnnouncementView(msg, GamePlayConstants.GAME_ALERT_3);
            }
        } else {
            showTableAnnouncementView("You can raise only on your turn.", GamePlayConstants.GAME_ALERT_3);
        }
    }

    /// <summary>
    /// For example, with a ladder of 10, 20, 40 and a stake of 20, newStake becomes 40, the down
    /// arrow is enabled and the up arrow turns off because 40 is the last entry.
    /// </summary>
    private void incrementStake (long currentStake) {
        StakeUpdate stakeUpdate = GameData.Instance.getSocketMessage<StakeUpdate>();
        if (stakeUpdate != null) {
            long newStake = currentStake;
            // Finds the ladder entry right after currentStake. If the stake is not on the ladder,
            // or is already the last entry, newStake stays equal to it and nothing changes below.
            for (int i = 0; i < stakeUpdate.stakeList.Count - 1; ++i) {
#pragma warning disable
                if (currentStake == stakeUpdate.stakeList[i]) {
                    newStake = stakeUpdate.stakeList[i+1];
                }
#pragma warning restore
            }
            if (currentStake < newStake) {
                enableDownArrow(true);
                updateNewStake(newStake, true);
#pragma warning disable
                // Raising stays possible until the last ladder entry is reached.
                enableUpArrow(newStake < stakeUpdate.stakeList[stakeUpdate.stakeList.Count-1]);
#pragma warning restore
            }
        }
    }

    public void showStakeIncreaseAnnoucement(long playerId, long chips) { 
        if (!betsRummy.gameObject.activeSelf) { 
            return;
        }
        betsRummy.showStakeIncreaseAnnouncement(playerId, 5, chips);
    }

    public void showPlayerExtreamStakeInfo (long playerId, long currentBet) { 
        if (!betsRummy.gameObject.activeSelf) { 
            return;
        }
        StakeUpdate stakeUpdate = GameData.Instance.getSocketMessage<StakeUpdate>();
        betsRummy.showPlayerExtreamStakeInfo (playerId, 5, currentBet, stakeUpdate.currentStake);
    }

    /// <summary>
    /// Steps the shown stake one entry down, never below the table's current stake.
    /// </summary>
    public void onBetsRummyDownArrowClicked() {
        long myStake = RummyGameData.Instance.myCurrentStake;
        StakeUpdate stakeUpdate = GameData.Instance.getSocketMessage<StakeUpdate>();
        if (stakeUpdate != null) { 
            long newStake = myStake;
            // Steps down to the entry just below the first one that is at least my stake. A stake
            // below every entry stays unchanged, and a stake above every entry also stays
            // unchanged because the loop never breaks.
            for (int i = 0; i < stakeUpdate.stakeList.Count; ++i) {
                // For example, with a ladder of 10, 20, 40 and a stake of 40, the first entry at
                // least 40 is index 2, so newStake is 20.
                if (myStake <= stakeUpdate.stakeList[i]) {
                    if (i > 0) {
                        newStake = stakeUpdate.stakeList[i - 1];
                    }
                    break;
                }
            }
            // Never goes below the table's current stake, even when the ladder holds lower values.
            if (newStake < stakeUpdate.currentStake) {
                newStake = stakeUpdate.currentStake;
            }
            if (myStake > newStake) {
                enableUpArrow(true);
                updateNewStake(newStake, true);
#pragma warning disable
                enableDownArrow(newStake > stakeUpdate.currentStake);
#pragma warning restore
            }
            // Back at the table stake, the next button hides when my profile stake already covers
            // the current stake.
            if (newStake == stakeUpdate.currentStake && stakeUpdate.currentStake <= playerProfiles.myProfile.playerStake) {
                hideHSNextButton();
            }
        }
    }

    /// <summary>
    /// Type 1 is used on my turn and type 2 after stake changes; on tables without the bets view
    /// only the log line runs.
    /// </summary>
    private void showHSNUJBubble (int bubbleType, bool showNextNUJ) {
        showLog("showHSNUJBubble : bubbleType" +bubbleType );
        if (!betsRummy.gameObject.activeSelf) {
            return;
        }
        betsRummy.showHSNUJBubble(bubbleType, showNextNUJ);
    }

    private void hideHSNUJBubble() {
        if (!betsRummy.gameObject.activeSelf) {
            return;
        }
        betsRummy.hideHSNUJBubble();
    }

    private void afterResultWindow() {
      GameStatus gameStatus = GameData.Instance.getSocketMessage<GameStatus>();
      // Cleanup after the result window only runs once the game status is past IN_PROGRESS.
      if (gameStatus == null || gameStatus.status <= (int)RummyGameData.GameStatusValues.IN_PROGRESS) {
        return;
      }

      // Runs when the result popup closes: chips and player views are reset before the next
      // waiting text.
      tableChips.clearTableChips();
      playerProfiles.resetAllPlayers();
      DealInfo dealInfo = GameData.Instance.getSocketMessage<DealInfo>();
      // With more than one playing player a next-game notice is shown, except on deal or knockout
      // tables that have deal info. Otherwise the lobby waiting text with seat counts is shown.
      if (RummyPlayerProfiles.Instance.playingPlayers.Count > 1) {
        if (dealInfo == null || (!RummyGameData.Instance.isDealsRummy() && !RummyGameData.Instance.isKnockOutRummy())) {
          showTableAnnouncementView("Next game starts shortly", int.MaxValue);
        }
      } else {

        TableInfo tableInfo = GameData.Instance.getSocketMessage<TableInfo>();
        List <TableSeat> seats = GameData.Instance.getSocketMessage<TableSeats>().seats;
        int seatCount = 0;
        if (seats != null) {
          for (int i = 0; i < seats.Count; ++i) {
            if (seats[i].state > (int)RummyGameData.SeatStateValues.EMPTY)
              seatCount += 1;
          }
        }
        string playerText = string.Empty;
        bool dealOrKO = RummyGameData.Instance.isDealsRummy() || RummyGameData.Instance.isKnockOutRummy();
        if (dealOrKO && tableInfo != null) {
          playerText = "(" + seatCount + "/" + tableInfo.maxPlayer + ")";
        }
        showTableAnnouncementView("Waiting for other players to join" + playerText);
      }
    }

    /**
     * Called when user clicks on exit to lobby
     **/
    public override void onExitToLobbyClicked()
        {
          // Any open switch popup is hidden without animation before leaving.
          SwitchPopupScript switchPopup = PrefabInstantiator.Instance.getLoadedPrefab<SwitchPopupScript>(PopupLayer.Instance.layer1, false);
          if (switchPopup.gameObject.activeSelf) {
            switchPopup.HidePopupWithoutAnim();
          }
            if (RummyGameData.Instance.isDealsRummy() && RummyGameData.Instance.isTournamentStarted) {
                showTournamentExitAlert(GamePlayConstants.TOURNAMENT_ALERT_EXIT_TO_LOBBY);
            } else {
                RummyGameData.Instance.isExitFromGame = true;
                RummyGameData.Instance.setTrnPlayerList = null;
                GameData.Instance.removeSocketMessage<TrnPlayerList>();
                sendToLobbyRequest();
            }
        }

        /// <summary>
        /// My score goes to the bets view on bets tables, otherwise to the objective panel when it
        /// exists, which is on plain tables.
        /// </summary>
        public void setMyHandScore(int handScore, bool isFirstSeq, bool isSecondSeq) {
            playerProfiles.myProfile.setMyScore(handScore);
            if (betsRummy.gameObject.activeSelf) {
                betsRummy.updateNewScore(handScore);
            } else if (rummyObjectiveController != null) {
                rummyObjectiveController.setData(handScore, isFirstSeq, isSecondSeq);
            }
        }

        /// <summary>
        /// Send leave table request.
        /// </summary>
        /// <param name="closeSocket">If set to true, close socket.</param>
        public override void sendToLobbyRequest(bool closeSocket = false) {
          LeaveTable leaveTable = new LeaveTable (){};
            MessageHandler.Instance.sendMessage(leaveTable);
            // When the socket is closed here, the later take-to-lobby response is ignored so that
            // no scene switch happens.
            ignoreToLobbyResponse = closeSocket;
            if (closeSocket) {
                MessageHandler.Instance.closeSocket();
            }
        }

        /// <summary>
        /// Action to be performed on take player to lobby message.
        /// </summary>
        /// <param name="takeToLobby">Take to lobby message.</param>
        public void takePlayerToLobby(TakeToLobby takeToLobby) {
            // The current table ids are cleared before any scene change, whether or not the
            // response is ignored.
            GameData.Instance.removeSocketMessage<TableInfo>();
            GameData.Instance.currTableID = 0;
            GameData.Instance.currTemplateID = 0;
            // A TakeToLobby switches to scene 6 unless it was marked to be ignored. The flag is
            // reset either way.
            if (!ignoreToLobbyResponse && takeToLobby != null) {
                Dictionary<string, object> map = new Dictionary<string, object> ();
                map.Add ("BootOut", takeToLobby.bootout);
                BaseController.SwitchScene (GameConstants.UR_LOBBY_SCENE, map);
            }
            ignoreToLobbyResponse = false;

       if (RummyGameData.Instance.isDealsRummy()) {
              showDealsRummyBottomBar (false, 0);
        } 

        }

        /// <summary>
        /// On app pause, does the necessary operations.
        /// </summary>
        public override void onAppPause() {
            // Button animations stop during pause; onAppResume turns them back on.
            base.onAppPause();
            rummyGamePlayButtons.setIsAnimate(false);
        }

        /// <summary>
        /// Function which is performed when app is resumed from background.
        /// </summary>
        /// <param name="pauseTime">Time in seconds for which app was in background.</param>
        public override void onAppResume(long pauseTime) {
			// Rebuilds the table after the app returns from the background: stops tweens, rebuilds
			// seats and restores their stakes, replays saved player states, restores deck, timers
			// and buttons, and finishes a game that completed during the pause.
			if (drBottomBar != null) {
				drBottomBar.onAppResume (pauseTime);
          }
            // Kills every running tween without completing it, so views are rebuilt from stored
            // data and not from positions left mid-animation.
            DOTween.KillAll(false);
            SeatShuffleIndicator.Instance.stopAnimations();
            if(GameData.Instance.isMegaBonusEnabled && megaBonusView != null) {
                megaBonusView.OnAppResume();
            }
            hideHSNUJBubble();
            GamePlayUtils.Instance.OnResumeOpenedPopUps();
            // On resume, stake, seat and arrow state for all 5 views is saved before the views are
            // reset, then restored by seat id after the seats are rebuilt.
            List<RummyPlayerData> playerData = new List<RummyPlayerData>();
            for (int i = 0; i < 5; ++i) {
                RummyPlayerView player = playerProfiles.playerViewList[i];
                RummyPlayerData data = new RummyPlayerData();
                data.chairNumber = player.chairNumber;
                data.setPlayerStake(player.playerStake);
                data.seatID = player.seatID;
                if (player.isHSArrowVisible()) {
                  data.isHSArrowVisible = true;
                }
                playerData.Add(data);
                player.resetPlayer(false);
                player.clearAnimations();
                player.resetRaiseBanner();
            }
            setPlayerAfterShuffle();
            playerProfiles.showPlayerProfiles();
            playerProfiles.clearPickedCard();
            // Stakes and arrows are restored only for views that are playing after the rebuild,
            // matched by the saved seat id.
            for (int i = 0; i < 5; ++i) {
                RummyPlayerData data = playerData[i];
                RummyPlayerView player = playerProfiles.getPlayerFromSeatID(data.seatID);
                if (player.isPlayingPlayer()) {
                    player.setPlayerStake(data.playerStake);
                    player.updateConstantHsChipStake();
                    if (data.isHSArrowVisible) {
                        player.showHSArrowOnResume();
                    }
                }
            }
        
            // Saved player results are shown again without animation, chips or saving them a
            // second time.
            List<PlayerState> states = RummyGameUtils.Instance.getPlayerState();
              for (int i = 0; i < states.Count; ++i) {
                PlayerState state = states [i];
                setPlayerState(state, false, false, false);
              }
            // takeOffPickedCard(false) runs only when it is not my turn and the hand is visible.
            if (!playerProfiles.isMyTurn && handCards.gameObject.activeSelf) {
                handCards.takeOffPickedCard(false);
            }
			showDealerIcon(false);
            removeScoreWindow(true);
            deckView.StopReshufflingAnim();
            deckView.createOpenCardAndJoker();
      deckView.hideDiscardedCardsPopup();
            // Delayed so the open deck built just above can be cleared when everyone is declaring.
            Invoke("DelayIsDeclaring", 0.3f);
            {
                long totalTime = RummyGameUtils.Instance.getTotalTurnTime();
                long timeLeft = RummyGameUtils.Instance.getLeftTurnTime();
                // The turn timer is restarted only when stored time remains. Values are in
                // milliseconds and converted to seconds.
                if (timeLeft > 0) {
                    RummyPlayerView player1 = playerProfiles.getPlayerFromUserID(playerProfiles.playingPlayer);
                    if (player1 != null) {
                        player1.startPlayerTurnAnimation((int)(timeLeft / 1000), (int)(totalTime / 1000));
                    }
                }
            }
            rummyGamePlayButtons.setIsAnimate(true);
            if (betsRummy != null && betsRummy.gameObject.activeSelf) {
                betsRummy.onResume();
            }

            handCards.setCardsPositionAfterResume();
            tableChips.resetView();
            removeTurnNuj();
            rummyGamePlayButtons.onResume();

       if (dealsRummy != null && RummyGameData.Instance.isDealsRummy()) {
        dealsRummy.setFinalPosition ();
       }

        // Uses the values saved raw by showDeclareTime; that method converts them to seconds again
        // and restarts the bar.
        if (RummyGameData.Instance.isDeclaring || RummyGameData.Instance.everyOneDeclaring) {
          long totalTime = RummyGameUtils.Instance.getTotalDeclareTime();
          long timeLeft = RummyGameUtils.Instance.getLeftDeclareTime();
          if (timeLeft > 0) {
            showDeclareTime(timeLeft, totalTime, false);
          }
        }

        // A game that completed while paused is cleared once now. The flag is always reset
        // afterwards.
        if (RummyGameData.Instance.onGameCompleteOnPause) {
          RummyTableChips.Instance.clearTableChips();
          gameComplete();
          CommonLibrary.LocalStorageUtility.storeLocally ("hasPlayedMyTurn", false);
        }
        RummyGameData.Instance.onGameCompleteOnPause = false;
        hideFinishNuj();
        }

    /// <summary>
    /// Called by name through Invoke from onAppResume, so renaming it stops the delayed clear.
    /// </summary>
    private void DelayIsDeclaring(){
        if(RummyGameData.Instance.everyOneDeclaring == true){
            deckView.clearOpenDeck();
        }
    }

    void loadHardCodedData() {
    }

    /// <summary>
    /// The hint prefab is fetched on each call and the delay is passed through; type 1 is used for
    /// the pick hint and type 2 for discard hints.
    /// </summary>
    public void showDealerMessage(int type, string messageStr, int delay){
      PickACardNuj pickACardNuj = PrefabInstantiator.Instance.getLoadedPrefab <PickACardNuj>(layer2.transform, false);
       pickACardNuj.showDealerMessage(type,messageStr,delay);
        }

    public void showDealerMessage(int type, string messageStr) {
        showDealerMessage(type, messageStr, 0);
    }

    /// <summary>
    /// Fetches the same hint prefab without a parent and removes its message.
    /// </summary>
    public void removeDealerMessage() {
      PickACardNuj pickACardNuj = PrefabInstantiator.Instance.getLoadedPrefab <PickACardNuj>(null, false);
      pickACardNuj.removeDealerMessage();
    }


    /// <summary>
    /// Clears the dealer hint and the glow on the piles together.
    /// </summary>
    public void removeTurnNuj(){
        removeDealerMessage();
        removePickCardGlow();
    }

    public void removePickCardGlow(){
            deckView.removePickCardGlow();
    }

    public override void showingTableAnnouncement () {
      if (tableChips != null) {
        // Keeps the announcement drawn just above the table chips.
        tableAnnouncementView.transform.SetSiblingIndex(tableChips.transform.GetSiblingIndex() + 1);
      }
    }

    public GameObject getLayer3() {
      return layer3;
    }

    public void hideFinishNuj() {
      rummyGamePlayButtons.closeFinishToolTip();
    }

    public void showFinishNuj() {
      rummyGamePlayButtons.showFinishToolTip();
    }

    /**
   * @inherit
   **/
    public override void handleContextualdeal(DealContextConfig dealContextConfig) {
        string dealData = CommonLibrary.LocalStorageUtility.getStringValue ("contextDealData");
        long expiryTime = 0;
        if (dealData != null && dealData != String.Empty) {
            try {
                // The receive time is stored in seconds, the same unit as timeStampNow below.
                long contextDealDataReceivedTime = CommonLibrary.LocalStorageUtility.getIntValue("contextDealDataReceivedTime");
                DateTime epochStart = new System.DateTime (1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
                // Seconds since the Unix epoch in UTC, truncated to int.
                int timeStampNow = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;
                DealContextConfig o = MessageHandler.getMessage<DealContextConfig> (dealData);
                CommonLibrary.LocalStorageUtility.storeLocally ("contextDealProductId", o.prodId);
                // The deal expiry arrives in milliseconds. The remaining seconds are the expiry
                // minus the seconds elapsed since the deal was stored. For example, an expiry of
                // 600000 ms stored 100 seconds ago leaves 500 seconds.
                expiryTime = o.dealExpiryTime / 1000 - (timeStampNow - contextDealDataReceivedTime);
            } catch (System.IO.IOException err) {
              showLog (err.StackTrace);
            }
        }
        // A new deal replaces the stored one only when the stored deal has expired or there is
        // none.
        if (expiryTime <= 0) {
            CommonLibrary.LocalStorageUtility.storeLocally ("contextDealProductId", dealContextConfig.prodId);
            if (contextualDealScript == null) {
                initContextualDeal ();
            }
            storeDealValues (dealContextConfig);
            showContextualDealWindow ();
            // Records whether the new deal was taken or the stored one kept.
            isContextualDealHandled = true;
        } else {
            isContextualDealHandled = false;
        }
    }

   /**
   * @inherit
   **/
    public override void handleAccDetResponce(AccountDetailResponse acr) {
        base.handleAccDetResponce(acr);
        // Converts the duration to an absolute time in milliseconds. A tick is 100 nanoseconds, so
        // dividing ticks by 10000 gives milliseconds; note that this uses local time.
        acr.timeduration = acr.timeduration + ((DateTime.Now.Ticks) / (10000));
        // On deals tables the header chip label is refreshed from the new account data.
        if (RummyGameData.Instance.isDealsRummy()) {
            updateMainChipCount ();
        }
   }

    /// <summary>
    /// Stored in RummyGameData on every table; only deals tables update their stake view.
    /// </summary>
    public void onDealInfo(DealInfo dealInfo) {
        RummyGameData.Instance.dealInfo = dealInfo;
        if (RummyGameData.Instance.isDealsRummy()) {
            showDRStakeView(dealInfo, !dealInfo.recon);
      }
    }

   /// <summary>
   /// From the second deal on, the header's result button is shown.
   /// </summary>
   private void showDRStakeView (DealInfo dealsInfo, bool isRecon) {
        if (dealsInfo.currentDeal > 1) {
            GameHeader.Instance.showResultWindowButton(true);
        }
        dealsRummy.setData(dealsInfo, isRecon);
    }

    /// <summary>
    /// Any open result popup is closed before tournament winners are marked.
    /// </summary>
    public void onTrnPlayerDetails(TrnPlayerList trnPlayerList) {
      if (resultPopup != null) {
        resultPopup.hidePopup();
      }
      showTournamentWinners(trnPlayerList);
    }

    /// <summary>
    /// On deals tables, shows my final tournament popup from the stored list for 10 seconds,
    /// stopping at my first entry. The list is then removed, so the popup appears only once.
    /// </summary>
    public void onScoreWindowClosed()
        {
            if (!RummyGameData.Instance.isDealsRummy())
                return;
            TrnPlayerList trnPlayerList = GameData.Instance.getSocketMessage<TrnPlayerList>();
            if (trnPlayerList != null)
            {
                for (int i = 0, count = trnPlayerList.playerList.Count; i < count; ++i)
                {
                    TrnPlayerDet trnPlayerDet = trnPlayerList.playerList[i];
                    // A status of 1 means the player placed and gets the result popup; any other
                    // status gets the lost popup with their rank. Only my own entry is shown.
                    if (trnPlayerDet.status == 1 && trnPlayerDet.trnPlayer == CommonLibrary.UserData.Instance.playerID)
                    {
                        DealsRummyTournamentResultPopup drTrn = PrefabInstantiator.Instance.getLoadedPrefab<DealsRummyTournamentResultPopup>(PopupLayer.Instance.layer1, false);
                        drTrn.setData(trnPlayerDet, trnPlayerList.tournamentType, false);
                        drTrn.showPopup(10.0f);
                        RummyGameData.Instance.isDRResultPopupOpened = true;
                        break;
                    }
                    else if (trnPlayerDet.status != 1 && trnPlayerDet.trnPlayer == CommonLibrary.UserData.Instance.playerID)
                    {
                        UnityEngine.Debug.Log("showTournamentResultPopup : trnPlayerDet.status " + trnPlayerDet.status + " " + trnPlayerDet.rank);
                        DealsRummyTournamentLostPopup drLostTrn = PrefabInstantiator.Instance.getLoadedPrefab<DealsRummyTournamentLostPopup>(PopupLayer.Instance.layer1, false);
                        drLostTrn.setData(trnPlayerDet.rank);
                        drLostTrn.showPopup(10.0f);
                        RummyGameData.Instance.isDRResultPopupOpened = true;

                        break;
                    }
                }
                GameData.Instance.removeSocketMessage<TrnPlayerList>();
            }
            GameData.Instance.removeSocketMessage<TrnPlayerList>();
        }

    /// <summary>
    /// The popup is created on first use and reused afterwards, with the alert type changing its
    /// content.
    /// </summary>
    public void showTournamentExitAlert (int alertType) {
        if (drExitAlertPopup == null) {
            drExitAlertPopup = PrefabInstantiator.Instance.getLoadedPrefab<DealsRummyExitAlertPopup>(PopupLayer.Instance.layer1, false);
        }
        drExitAlertPopup.setData(alertType);
        drExitAlertPopup.showPopup(10.0f);
    }

    /// <summary>
    /// Confirms leaving a running deals tournament. Both choices clear tournament-started and the
    /// stored list and send a tracking event; a missing DealInfo is tracked as "-1". Exit then
    /// sends a leave request, and any other type switches tables.
    /// </summary>
    public void onTournamentAlertYesClick(int alertType) {
        RummyGameData.Instance.isTournamentStarted = false;
        TableInfo tableInfo = GameData.Instance.getSocketMessage<TableInfo>();
        DealInfo dealInfo = GameData.Instance.getSocketMessage<DealInfo>();
        if (alertType == GamePlayConstants.TOURNAMENT_ALERT_EXIT_TO_LOBBY) {    
            // Tracking for the exit is wrapped so a failure there cannot stop the leave request
            // below.
            try {
                TrackingData trackingData = TrackingData.Instance;
                trackingData.setSt1(tableInfo.tableID + "_" + tableInfo.gameNo);
                trackingData.setSt2(dealInfo == null ? "-1": dealInfo.currentDeal + string.Empty);
                trackingData.setSt3(tableInfo.maxPlayer + string.Empty);
                trackingData.setName("DRGameLeave");
                trackingData.setValue(playerProfiles.myProfile.playerBalance + string.Empty);
                TrackingUtility.getInstance().trackAction(trackingData);
            } catch (Exception e) {
                Debug.Log(e.StackTrace);
            }
            RummyGameData.Instance.isExitFromGame = true;
            RummyGameData.Instance.setTrnPlayerList = null;
            GameData.Instance.removeSocketMessage<TrnPlayerList>();
            sendToLobbyRequest();
        } else {
            TrackingData trackingData = TrackingData.Instance;
            trackingData.setSt1(tableInfo.tableID + "_" + tableInfo.gameNo);
            trackingData.setSt2(dealInfo == null ? "-1": dealInfo.currentDeal + string.Empty);
            trackingData.setSt3(tableInfo.maxPlayer + string.Empty);
            trackingData.setName("DRGameSwitch");
            trackingData.setValue(playerProfiles.myProfile.playerBalance + string.Empty);
            TrackingUtility.getInstance().trackAction(trackingData);
            RummyGameData.Instance.setTrnPlayerList = null;
            GameData.Instance.removeSocketMessage<TrnPlayerList>();
            GameParentController.Instance.switchGameTable();
        }
    }

    /// <summary>
    /// Ends the tournament locally, drops the deal info, hides the deals stake view, then marks
    /// seated players with status 1 as gold or silver.
    /// </summary>
    public void showTournamentWinners (TrnPlayerList trnPlayerList) {

      RummyGameData.Instance.isTournamentStarted = false;
      GameData.Instance.removeSocketMessage<DealInfo>();
      if(dealsRummy != null) {
       dealsRummy.stakeView.SetActive(false);
    }

      try {
        for (int i = 0, count = trnPlayerList.playerList.Count; i < count; ++i) {
          TrnPlayerDet trnPlayerDet = trnPlayerList.playerList[i];
          drResultPV = playerProfiles.getPlayerFromUserID(trnPlayerDet.trnPlayer);
          if (drResultPV != null && trnPlayerDet.status == 1) {
            // Among placed players, rank 1 shows gold and any other rank shows silver.
            if (trnPlayerDet.rank == 1) {
              drResultPV.showGoldWinner();
            } else {
              drResultPV.showSilverWinner();
            }
          }
        }
      } catch (Exception e) {
        // Failures while marking winners are swallowed so the remaining popups still open.
        if (e.Source != null)
          Console.WriteLine(e.Source);
      }
    }

    private void showSilverWinner () {
      drResultPV.showSilverWinner();
    }

    /// <summary>
    /// On deals tables, shows the account chips plus the won amount without changing the stored
    /// total. For example, 99990 plus 20 gives 100010, which is above 99999 and so shown shortened.
    /// </summary>
    public void updateChipsAfterTournamentPopup(long wonChipAmount) {
      if (RummyGameData.Instance.isDealsRummy()) {
      drChipContainer.gameObject.SetActive(true);
      {
        AccountDetailResponse accDetRes = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        long totalChip = 0;
        if (accDetRes != null) {
          totalChip = accDetRes.chipsStck + wonChipAmount;
          // Totals above 99999 are shown in a shortened form; smaller totals are shown localized.
          drChipContainer.mainChipCount.text = totalChip > 99999 ? ConversionUtility.getNormalizedNumber(totalChip, 2, 4) :
          ConversionUtility.getLocalizedNumber(totalChip);
        }
      }
    }
    }

    /// <summary>
    /// Prefers the account detail chip stack and falls back to lobby tokens; with neither stored,
    /// the label keeps its text.
    /// </summary>
    private void updateMainChipCount () {
        drChipContainer.gameObject.SetActive(true);
        AccountDetailResponse accDetRes = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        if (accDetRes != null) {
            drChipContainer.mainChipCount.text = accDetRes.chipsStck > 99999 ? ConversionUtility.getNormalizedNumber(accDetRes.chipsStck, 2, 4) : 
                ConversionUtility.getLocalizedNumber(accDetRes.chipsStck);
        } else {
            UCMainLobbyResponse accountInfo = GameData.Instance.getSocketMessage<UCMainLobbyResponse>();
            if (accountInfo != null) {
                drChipContainer.mainChipCount.text = accountInfo.tokens > 99999 ? ConversionUtility.getNormalizedNumber(accountInfo.tokens, 2, 4) : 
                    ConversionUtility.getLocalizedNumber(accountInfo.tokens);
            }
        }
    }

    /// <summary>
    /// Stores the response, creates the switch button and sets the game count back to 0, which
    /// restarts the count that playerDrop compares with endGameCount.
    /// </summary>
    public void onSwitchPopupRes(SwitchPopUpResponse switchPopupRes) {
        GameData.Instance.setSocketMessage(switchPopupRes);
        switchGameMinScript = PrefabInstantiator.Instance.getLoadedPrefab<SwitchGameMinScript>(layer1.transform);
        storeLocally("SwitchPopUpGameCount", 0);
        // An empty option list hides the switch button. A null list still opens the popup.
        if (switchPopupRes.availableSwitchOPtion != null && switchPopupRes.availableSwitchOPtion.Count == 0) {
            switchGameMinScript.gameObject.SetActive(false);
        } else {
          SwitchPopupScript switchPopup = PrefabInstantiator.Instance.getLoadedPrefab<SwitchPopupScript>(PopupLayer.Instance.layer1, false);
          switchPopup.MakePopupBehindOfAll();
            switchPopup.openClosePoint = switchGameMinScript.switchGameBtn;
            // autoclosure arrives in milliseconds and the popup takes seconds.
            switchPopup.showPopup(switchPopupRes.autoclosure / 1000);
            SwitchPopUpResponseCommon.Instance.SetData(switchPopupRes);
            switchPopup.setSwitchPopResData();
            switchGameMinScript.ResetPosition();
            stopAnim();
        }
    }

    public void showTryOtherBtn() {
        if (switchGameMinScript != null) {
            switchGameMinScript.showTryOtherBtn(true);
        }
    }

    private void stopAnim () {
        if (switchGameMinScript != null) {
            switchGameMinScript.PlayAnim(false);
        }
    }

    public void onSwitchGameBonusResponse(SwitchGameBonusResponse switchGameBonusResponse) {
        SwitchGameGotBonusPopup popup = PrefabInstantiator.Instance.getLoadedPrefab<SwitchGameGotBonusPopup>(PopupLayer.Instance.layer1, false);
        popup.setData(switchGameBonusResponse.reward, switchGameBonusResponse.text);
        popup.showPopup();
    }

    /// <summary>
    /// Moves the view left of centre by twice its width, and half its height below the top edge;
    /// for example, a width of 100 gives an x of -200.
    /// </summary>
    public override void showMegaBonusView () {
        base.showMegaBonusView();

        Vector2 megaBonusPosition;

        megaBonusPosition = new Vector2();
        megaBonusPosition.x = -((RectTransform)megaBonusView.transform).rect.width * 2;
        megaBonusPosition.y = GameData.TOP_END - ((RectTransform)megaBonusView.transform).rect.height * 0.5f;
        megaBonusView.transform.localPosition = megaBonusPosition;
    }

    /// <summary>
    /// Redeals the stored setup when the joker derived from it differs from RummyGameData's joker
    /// value. For example, a jokerCard of "10x" gives "10".
    /// </summary>
    private void checkIsValidJoker() {
        GameSetup gameSetup = GameData.Instance.getSocketMessage<GameSetup>();

        if (gameSetup != null)
        {
            // The joker rank is the card string with its last character removed; "j" maps to "1".
            // A mismatch with the stored joker value triggers a redeal of the current setup
            // without animation.
            string gameJoker = gameSetup.jokerCard.Equals("j") ? "1" : gameSetup.jokerCard.Substring(0, gameSetup.jokerCard.Length - 1);

            if (!gameJoker.Equals(RummyGameData.Instance.jokerCardValue))
            {
                string jokerValue = RummyGameData.Instance.jokerCardValue;
                GameStatus gameStatus = GameData.Instance.getSocketMessage<GameStatus>();
                List<List<string>> cards = RummyGameUtils.Instance.getLatestCardsList(gameSetup.playerHandCard, gameSetup.receiverID);

                deckView.setupDeck(gameSetup.jokerCard, gameSetup.openDeck, gameSetup.closedDeckSize);
                dealCards(cards, false, gameSetup.closedDeckSize, gameSetup.receiverID);
                // The mismatch is tracked with the joker derived from the setup and the tracked
                // game id.
                TrackingData trackingData = TrackingData.Instance;
                trackingData.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
                trackingData.setSt2("" + gameJoker);
                trackingData.setSt3("" + GamePlayUtils.Instance.getTrackGameID());
                trackingData.setName("jokerissue");
                TrackingUtility.getInstance().trackAction(trackingData);
            }
        }
    }
}
