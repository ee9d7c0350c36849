/*
 * Runs the poker table scene. Start builds the table's UI prefabs and wires their references
 * together, then reads the locally stored auto-refill preference and sends it to the server.
 * Server messages arrive through the public on* handlers, which cache some of them in GameData and
 * pass the rest to TableCtrl and the pokergameSeats model. Pot winners are played back as a chain
 * of animations: CurrentPot and WinnerPlayerCounter track the position, and Invoke or
 * TriggerPotWin calls move it forward. On resume after a pause, the elapsed time is used to skip
 * pot animations that would already have finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PokerGame;
using CommonLibrary;
using CommonMessage;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PokerGameController : GameParentController
{

	/// <summary>
	/// Casts the base class's shared instance with as, so the result is null when the running
	/// controller is not a PokerGameController.
	/// </summary>
	public static new PokerGameController Instance { 
		get {
			return instance as PokerGameController;
		}
	}

    /// <summary>
    /// Always the poker game constant; requestAGame sends it as the game id.
    /// </summary>
    protected int gameID {
	    get {
		    return  GameConstants.POKER_GAME_ID;
        }
    }


	public  AutoRefillButton autoRefillButton ;
    /// <summary>
    /// Becomes the parent of autoRefillButton once ResetAutoRefill runs.
    /// </summary>
    GameObject autoRefillMask;
    public MainChipContainer mainChipContainer;
    public ChipsFlying chipsFlying;
    public BasicCardBack basicCardBack;
    /// <summary>
    /// Stays null until onSwitchPopupRes loads it, so every use checks for null first.
    /// </summary>
    private SwitchGameMinScript switchGameMinScript = null;
    public PokerTableController TableCtrl;
    /// <summary>
    /// Lets onTableSeats play the seated sound only once; codePostinstantiate sets it back to
    /// false.
    /// </summary>
    bool OneTimePlay = false;

    /// <summary>
    /// Holds the last seats message. While it is null, onTableSeats treats the next message as the
    /// first one and not as an update.
    /// </summary>
    PokerMessage.TableSeats tsGlobal = null;
    public PokerPlayerProfiles pokerPlayerProfiles;
    public Sprite defaultPic;
    public HandCardsThrow handCardsThrow;

    int type = 0;
    int aa = 0;
	private PokerMessage.PotWinners potWinners = null;
    private SwitchPopupScript switchGameScript;

    /// <summary>
    /// Order matters here. The prefabs must exist before codePostinstantiate reads autoRefillButton
    /// and mainChipContainer, and sendAutoRefill runs last so it reads the preference that
    /// codePostinstantiate may have just created.
    /// </summary>
    void Start()
    {
        base.Start();

        instantiatePrefabs();

        codePostinstantiate();

        sendAutoRefill();
    }

    /// <summary>
    /// Loads every table prefab under bgLayer or layer2 and hands them references to each other.
    /// TableCtrl receives the community cards, pot holder, profiles and bottom bar, while
    /// tableContents and handCardsThrow receive a back-reference to this controller.
    /// </summary>
    private void instantiatePrefabs()
    {

        // The card back is loaded first because handCardsThrow needs its gameObject further down.
        basicCardBack = PrefabInstantiator.Instance.getLoadedPrefab<BasicCardBack>(transform, true);

        PotHolder potHolder = PrefabInstantiator.Instance.getLoadedPrefab<PotHolder>(bgLayer.transform, true);

        CommunityCards communityCards = PrefabInstantiator.Instance.getLoadedPrefab<CommunityCards>(bgLayer.transform, true);

        TableCtrl = PrefabInstantiator.Instance.getLoadedPrefab<PokerTableController>(layer2.transform, true);
        TableCtrl.communityCards = communityCards;
        TableCtrl.potHolder = potHolder;
        

        WinBanner winBanner = PrefabInstantiator.Instance.getLoadedPrefab<WinBanner>(bgLayer.transform, true);
        // The win banner starts hidden.
        winBanner.gameObject.SetActive(false);
        pokerPlayerProfiles = PrefabInstantiator.Instance.getLoadedPrefab<PokerPlayerProfiles>(layer2.transform, true);
        TableCtrl.pokerPlayerProfiles = pokerPlayerProfiles;

        TableContents tableContents = PrefabInstantiator.Instance.getLoadedPrefab<TableContents>(layer2.transform, true);

        tableContents.pokerGameController = this;
        tableContents.winBanner = winBanner;

        communityCards.tableContents = tableContents;

        handCardsThrow = PrefabInstantiator.Instance.getLoadedPrefab<HandCardsThrow>(layer2.transform, true);

        handCardsThrow.pokerGameController = this;

        handCardsThrow.BasicCardBack = basicCardBack.gameObject;

        pokerPlayerProfiles.cardDealing = handCardsThrow;

        signalStrengthIndicator = PrefabInstantiator.Instance.getLoadedPrefab<SignalStrengthIndicator>(layer2.transform, true);

        // Keeps the indicator's x and z and pins its local y to -220.
        signalStrengthIndicator.transform.localPosition = new Vector3(signalStrengthIndicator.transform.localPosition.x, -220f, signalStrengthIndicator.transform.localPosition.z);

        PokerBottomBar pokerBottomBar = PrefabInstantiator.Instance.getLoadedPrefab<PokerBottomBar>(layer2.transform, true);
        TableCtrl._bottomBarGamePlayButtons = pokerBottomBar;
        autoRefillButton = PrefabInstantiator.Instance.getLoadedPrefab<AutoRefillButton>(layer2.transform, true);
        autoRefillMask = PrefabInstantiator.Instance.getLoadedPrefab<AutoRefillMask>(layer2.transform, true).gameObject;

        mainChipContainer = PrefabInstantiator.Instance.getLoadedPrefab<MainChipContainer>(layer2.transform, true);
        PrefabInstantiator.Instance.getLoadedPrefab<TeenPattiSprites>(layer2.transform, true);

        // As the first sibling under layer2, the mask is drawn before, and so behind, the other
        // children of that layer.
        autoRefillMask.transform.SetAsFirstSibling();

        chipsFlying = PrefabInstantiator.Instance.getLoadedPrefab<ChipsFlying>(layer2.transform, true);
        // Stays hidden until changeSeatBalanceHandler turns it on for a live refill.
        chipsFlying.gameObject.SetActive(false);

    }



    /// <summary>
    /// Builds the seats model for the current player, then sets up the two stored keys. On a first
    /// run both keys are missing, both are stored as 1, and the button is shown. If
    /// "pokerautorefill" is stored as false, "pokerautorefill_nuj" is forced to 0 and the button
    /// stays hidden. If "pokerautorefill_nuj" was already set to 0 by hideAutoRefillNUJAnim, the
    /// button also stays hidden.
    /// </summary>
    private void codePostinstantiate()
    {
        OneTimePlay = false;
        pokergameSeats = new PokerGameSeats(getPokerPlayerViews(), this);
        pokergameSeats.defaultPic = defaultPic;
        pokergameSeats.setMyPlayerID(UserData.Instance.playerID);
        
        bool hasAutorefillEntry = LocalStorageUtility.hasEntry("pokerautorefill_nuj");
        if (!hasAutorefillEntry)
        {
            LocalStorageUtility.storeLocally("pokerautorefill_nuj", 1);
        }
        bool hasAutorefillValueEntry = LocalStorageUtility.hasEntry("pokerautorefill");
        if (!hasAutorefillValueEntry)
        {
            LocalStorageUtility.storeLocally("pokerautorefill", 1);

        }
        else if (!LocalStorageUtility.getBooleanValue("pokerautorefill"))
        {
            LocalStorageUtility.storeLocally("pokerautorefill_nuj", 0);
        }

        int val = LocalStorageUtility.getIntValue("pokerautorefill_nuj");
        if (val == 1)
        {
            EnableAutoRefill(true);
            // In both branches the tooltip starts hidden.
            EnableAutoRefillToolTip(false);
        }
        else
        {
            EnableAutoRefill(false);
            EnableAutoRefillToolTip(false);
        }

        // Moves the chip counter and the refill button into the shared game header.
        AddToGameHeader(mainChipContainer.gameObject);
        AddToGameHeader(autoRefillButton.gameObject);
        // Invoke looks the method up by its name string, so the string must match ResetAutoRefill.
        // The call runs 0.2 s later, after the header move.
        Invoke("ResetAutoRefill", 0.2f);
        updateMainChipCount();
    }
    /// <summary>
    /// Reads the world position of the button's pivot, reparents the button under the mask and
    /// writes the position back, so the button stays where it appears. The tooltip then gets the
    /// same treatment under layer2, so it stops following the button's new parent.
    /// </summary>
    void ResetAutoRefill()
    {

        Vector3 newPosition = autoRefillButton.transform.TransformPoint(Vector3.zero);
        autoRefillButton.gameObject.transform.SetParent(autoRefillMask.transform);
        autoRefillButton.transform.position = newPosition;

        Vector3 tooltipNewPosition = autoRefillButton.autoRefillToolTip.transform.TransformPoint(Vector3.zero);
        autoRefillButton.autoRefillToolTip.gameObject.transform.SetParent(layer2.transform);
        autoRefillButton.autoRefillToolTip.transform.position = tooltipNewPosition;
    }
    /// <summary>
    /// Hiding the button also hides its tooltip.
    /// </summary>
    void EnableAutoRefill(bool value)
    {
        autoRefillButton.gameObject.SetActive(value);
        if (!value)
            EnableAutoRefillToolTip(false);

    }
    /// <summary>
    /// The tooltip can be shown only while the button itself is active, but it can always be
    /// hidden.
    /// </summary>
    void EnableAutoRefillToolTip(bool value)
    {
        if (value)
        {
            if (autoRefillButton.gameObject.activeSelf)
                autoRefillButton.autoRefillToolTip.SetActive(value);
        }
        else
        {
            autoRefillButton.autoRefillToolTip.SetActive(value);
        }

    }

    /// <summary>
    /// Flips the check mark and stores 1 or 0 under "pokerautorefill", which sendAutoRefill then
    /// reads and sends to the server. The call to hideAutoRefillNUJAnim stores 0 under
    /// "pokerautorefill_nuj", so on a later scene load codePostinstantiate leaves the button
    /// hidden.
    /// </summary>
    public void ToggleAutoRefillButton()
    {

        autoRefillButton.autoRefillCheck.SetActive(!autoRefillButton.autoRefillCheck.activeSelf);
        autoRefillButton.autoRefillToolTip.SetActive(autoRefillButton.autoRefillCheck.activeSelf);

        if (autoRefillButton.autoRefillCheck.activeSelf)
        {
            EnableAutoRefillToolTip(false);
            LocalStorageUtility.storeLocally("pokerautorefill", 1);
        }
        else
        {
            LocalStorageUtility.storeLocally("pokerautorefill", 0);
        }
        sendAutoRefill();
        hideAutoRefillNUJAnim();
    }
    /// <summary>
    /// Cancels the 5 s hide that changeSeatBalanceHandler may have scheduled, so it cannot run a
    /// second time after this call.
    /// </summary>
    void hideAutoRefillNUJAnim()
    {
        CancelInvoke("hideAutoRefillNUJAnim");
        LocalStorageUtility.storeLocally("pokerautorefill_nuj", 0);
        autoRefillButton.hideAutoRefillAnim();
    }

    public void CloseToolTip()
    {
        EnableAutoRefillToolTip(false);
        hideAutoRefillNUJAnim();
    }

    /// <summary>
    /// Sets the check mark without storing the preference or sending it to the server. The stored
    /// flag is cleared only while the button is visible.
    /// </summary>
    public void ToggleAutoRefillOption(bool enable)
    {

        autoRefillButton.autoRefillCheck.SetActive(enable);

        if (autoRefillButton.gameObject.activeSelf)
            hideAutoRefillNUJAnim();
    }
    /// <summary>
    /// Reparents the object under the header and sets its local y to 0. The local x and z come from
    /// its world position at the moment of reparenting.
    /// </summary>
    void AddToGameHeader(GameObject objectToBeAdded)
    {
        objectToBeAdded.transform.SetParent(GameHeader.Instance.transform);
        Vector3 pos = objectToBeAdded.transform.localPosition;
        pos.y = 0;
        objectToBeAdded.transform.localPosition = pos;
    }

    public PokerGameSeats GetPokerSeat()
    {
        return pokergameSeats;
    }

    /// <summary>
    /// The loop variable is an index into the views array, not a player id. Each view receives the
    /// paused duration so it can adjust its own turn timer.
    /// </summary>
    public void fixTurnTimer(long pausedTime)
    {
        for (int playerId = 0; playerId < getPokerPlayerViews().Length; ++playerId)
        {
            getPokerPlayerViews()[playerId].fixTurn(pausedTime);
        }
    }

    /// <summary>
    /// When a refill chip flight is still active, its target balance is written at once. The
    /// DOTween.KillAll in onAppResume would otherwise kill the delayed sequence that sets the
    /// balance in changeSeatBalanceHandler. A seatBalance of 0 or more together with a current
    /// player marks a pending flight.
    /// </summary>
    public override void onAppPause() {
		base.onAppPause();
		if (chipsFlying != null && chipsFlying.gameObject.activeSelf && chipsFlying.seatBalance >= 0 && chipsFlying.pvCurrentPlayer) {
			setUpdateBal (chipsFlying.pvCurrentPlayer, chipsFlying.seatBalance);
		}
    }

    public override void onAppResume(long pauseTime)
    {
        base.onAppResume(pauseTime);
        AudioPlayer.instance.stopSound(0); // the one-shot source, where the chips-collect sound plays
        showLog("pauseTimepauseTime" + pauseTime);


        // The minimised switch button is hidden when it is not clickable at the moment of resume.
        if (switchGameMinScript != null&&!switchGameMinScript.IsClickable ) {
			switchGameMinScript.hideBtn ();

		}
		// Stops every DOTween tween, not only this scene's, so all state those tweens would have
		// set has to be repaired by the steps that follow.
		DOTween.KillAll ();

        if (GameData.Instance.isMegaBonusEnabled &&megaBonusView!=null)
        {
            megaBonusView.OnAppResume();
        }
        mainChipContainer.FadeGlowAnimation();
        autoRefillButton.OnAppResume();
        fixTurnTimer(pauseTime);

        chipsFlying.KillAnim();
        TableCtrl.ResetCommunity_OnResume();

        // Local_WonPots is emptied when the winner sequence ends in WinnerPotIncre, so it is
        // non-empty only while a sequence is mid-way. In that case the stored message is marked as
        // a reconnect and the pause length is added to its delay. The counters go back to -1, and
        // HandlePotWinners replays the pots from the first one still left.
        if (Local_WonPots != null && Local_WonPots.Count != 0)
        {
            Local_WonPots_Unprocessed.recon = true;
            Local_WonPots_Unprocessed.receivedTimeDiff += pauseTime;
            showLog("EnteeeeeeeeeeeeereddasfasdfSADF");

            CurrentPot = -1;
            WinnerPlayerCounter = -1;
            HandlePotWinners(Local_WonPots_Unprocessed);
        }

        // Runs after the pot winners have been handled again.
        MessageHandler.Instance.processAllPauseMessage();

        GamePlayUtils.Instance.OnResumeOpenedPopUps();

        for (int i = 0; i < getPokerPlayerViews().Length; i++)
        {
            getPokerPlayerViews()[i].ResetOnResume();
        }

        // Refreshes the header chip count after everything else has been reset.
        updateMainChipCount();
    }

    // Update is called once per frame
    new void Update()
    {
        
        base.Update();
    }

    /// <summary>
    /// pokerMinBuyIn is filled by onTableInfo from the cached templates and stays 0 until a match
    /// is found.
    /// </summary>
    public override void showNotEnoughChipsPopup()
    {
        int minBuyin = PokerGameData.Instance.pokerMinBuyIn;
        showNotEnoughChipsPopup(minBuyin);
    }

    public void showNotEnoughChipsPopup(int minBuyin)
    {
            // The popup is stored in the base class's runningOutOfChipsPopup field and placed on
            // layer2 of the popup layer.
            runningOutOfChipsPopup = PrefabInstantiator.Instance.getLoadedPrefab<NotEnoughChipsPopup>(PopupLayer.Instance.layer2, false);
        runningOutOfChipsPopup.setData(minBuyin);
        runningOutOfChipsPopup.showPopup(0);
        trackNotEnoungChips(minBuyin);
    }

    /// <summary>
    /// Sends an "InsufficientLoaded" event with st1 "Store" and st3 set to the minimum buy-in. The
    /// chip stock is added as the value only when account details are cached.
    /// </summary>
    void trackNotEnoungChips(int minBuyin)
    {
        UCMainLobbyResponse ucMainLobbyResponse = GameData.Instance.getSocketMessage<UCMainLobbyResponse>();

        AccountDetailResponse records = GameData.Instance.getSocketMessage<AccountDetailResponse>();

        TrackingData trackingData = TrackingData.Instance;

        trackingData.setSt1("Store");
        trackingData.setSt3(minBuyin.ToString() );
        if (records != null)
        {
            trackingData.setValue("" + records.chipsStck);
        }

        trackingData.setName("InsufficientLoaded");

        TrackingUtility.getInstance().trackAction(trackingData);

    }
    /// <summary>
    /// The switch-game and mega-bonus flags each send their own find request. After that, at most
    /// one more request goes out, chosen in this order: switch table, then setup, then
    /// requestAGame, and requestAGame runs only when neither flag was set. Both flags are cleared
    /// at the end, so the next load falls back to the default path.
    /// </summary>
    public override void onSceneLoad(Dictionary<string, object> loadData)
    {
        base.onSceneLoad(loadData);

        if(GameData.Instance.isSwitchGame){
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

        showLog("onSceneLoad : loadData = " + loadData);
        // Templates are requested only if none are cached, because onTableInfo reads them to find
        // the minimum buy-in.
        if (GameData.Instance.getSocketMessage<GetAllTemplateResponse>() == null)
        {
            sendTemplateRequest();
        }
        bool isSwitchTable = false;
        bool isSetUp = false;

        if (loadData != null)
        {
            isSwitchTable = loadData.ContainsKey(GamePlayConstants.SWITCH_TABLE);
            bool containsSetUp = loadData.ContainsKey(GamePlayConstants.SEND_SETUP);
            if (containsSetUp)
            {
                // Unboxing with (bool) throws InvalidCastException when the stored value is not a
                // bool.
                isSetUp = (bool)loadData[GamePlayConstants.SEND_SETUP];
            }
        }
        showLog("onSceneLoad : switchTable = " + isSwitchTable + " : setUp = " + isSetUp);
        if (isSwitchTable)
        {

            PokerMessage.TableInfo currentTable = GameData.Instance.getSocketMessage<PokerMessage.TableInfo>();
            // With no cached table, no switch request is sent.
            if (currentTable != null)
            {
                int currentTemplateId = currentTable.templateId;
                showLog("onSceneLoad : currentTemplateId = " + currentTemplateId);
                sendSwitchTableRequest(currentTemplateId);
            }
        }
        else if (isSetUp)
        {
            sendSetupRequest();
        }
        else if(!GameData.Instance.isSwitchGame && !GameData.Instance.isMegaBonus)
            {
            requestAGame(loadData);
        }
        PokerGameData.Instance.fbGrpChipUpdated = false;
        GameData.Instance.isSwitchGame = false;
		GameData.Instance.isMegaBonus = false;
        if (!LocalStorageUtility.getBooleanValue("isPokerPlayed"))
        {
            LocalStorageUtility.storeLocally("isPokerPlayed", true);
        }
    }

    void sendTemplateRequest()
    {

        GetAllTemplate tableTemplateReq = new GetAllTemplate();
        tableTemplateReq.gameId = GameData.Instance.gameId;
        MessageHandler.Instance.sendMessage(tableTemplateReq);

    }

    #region senddata
    /// <summary>
    /// Builds a SwitchTable request from the cached TableInfo and turns on the busy cursor.
    /// fixedLimit is the opposite of isNoLimitTable, and premium is always false. nlType defaults
    /// to MICRO_STAKES_TABLE and becomes LOW_RAKE_TABLE only for a no-limit table whose cached AB
    /// features enable nlVariableBoot.
    /// </summary>
    void sendSwitchTableRequest(int templateId)
    {
        PopupLayer.Instance.enableBusyCursor = true;
        showLog("sendSwitchTableRequest : templateId");
        long tableId = -1;
        long playerID = UserData.Instance.playerID;
        SwitchTable switchTableRequest = null;

        
        PokerMessage.TableInfo currentTable = GameData.Instance.getSocketMessage<PokerMessage.TableInfo>();

        if (currentTable != null)
        {
            bool fixedLimit = !TeenPattiGameData.Instance.isNoLimitTable();
            
            bool premium = false;

            int nlType = (int)PokerGameData.GameTableType.MICRO_STAKES_TABLE;
            
            ABFeatures features = GameData.Instance.getSocketMessage<ABFeatures>();
            if (features != null)
            {
                bool nlVariableBootEnabled = features.nlVariableBoot;
                if(!fixedLimit && nlVariableBootEnabled)
                    nlType = (int)PokerGameData.GameTableType.LOW_RAKE_TABLE;
            }
       
            tableId = currentTable.tableID;
            switchTableRequest = new SwitchTable();
            switchTableRequest.receiverID = tableId;
            switchTableRequest.playerID = playerID;
            switchTableRequest.fixedLimit = fixedLimit;
            switchTableRequest.gameId = GameConstants.POKER_GAME_ID;
            switchTableRequest.ispremium = premium;
            switchTableRequest.templateId = templateId;
            switchTableRequest.nlType = nlType;

            showLog("~~~~~~~~~~~~~~~~~~~~~ sendSwitchTableRequest : switchTableRequest = " + switchTableRequest.ToString());
            MessageHandler.Instance.sendMessage(switchTableRequest);
        }
        
    }

    /// <summary>
    /// Expects a cached CurrentTableInfo, since its fields are read without a null check. The setup
    /// message is always sent with recon set to true and the game id taken from gid.
    /// </summary>
    void sendSetupRequest()
    {
        CurrentTableInfo currentTable = GameData.Instance.getSocketMessage<CurrentTableInfo>();
        long receiverID = currentTable.tableId;

        long playerID = UserData.Instance.playerID;
        bool recon = true;
        PokerMessage.Setup setupRequest = new PokerMessage.Setup();
        setupRequest.receiverID = receiverID;
        setupRequest.playerID = playerID;
        setupRequest.recon = recon;
        setupRequest.gameId = (int)currentTable.gid;

        MessageHandler.Instance.sendMessage(setupRequest);
    }

    /// <summary>
    /// loadData must be non-null and hold both TABLE_INDEX and USER_SELECTED_TEMPLATE_ID, otherwise
    /// the indexer throws KeyNotFoundException. The chip balance is 0 when no account details are
    /// cached. fixedLimit is true only for HIGH_STAKES_TABLE, and receiverID -1 means no table yet.
    /// </summary>
    void requestAGame(Dictionary<string, object> loadData)
    {

        long chipsBal = 0;

        AccountDetailResponse records = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        if (records != null)
        {
            chipsBal = records.chipsStck;
        }

        FindMeAGame findMeAGame = new FindMeAGame();
        findMeAGame.chipsBal = chipsBal;
        findMeAGame.fixedLimit = (PokerGameData.GameTableType)loadData[GamePlayConstants.TABLE_INDEX] == PokerGameData.GameTableType.HIGH_STAKES_TABLE;
        findMeAGame.isRealPlayer = true;
        findMeAGame.gameId = gameID;
        findMeAGame.templateID = (int)loadData[GamePlayConstants.USER_SELECTED_TEMPLATE_ID];
        findMeAGame.receiverID = -1;
        findMeAGame.playerID = UserData.Instance.playerID;

        MessageHandler.Instance.sendMessage(findMeAGame);
        return;
    }

    #endregion senddata

    /// <summary>
    /// Clears the cached table and the current ids first. The scene switches to the lobby only for
    /// a real message while ignoreToLobbyResponse is false. The flag is reset on every call, so it
    /// suppresses just one response.
    /// </summary>
    public void takePlayerToLobby(PokerMessage.TakeToLobby takeToLobby)
    {
        GameData.Instance.removeSocketMessage<PokerMessage.TableInfo>();
        GameData.Instance.currTableID = 0;
        GameData.Instance.currTemplateID = 0;
        if (!ignoreToLobbyResponse && takeToLobby != null) {
		Dictionary<string,object> loadData=new Dictionary<string, object>();
		loadData.Add ("BootOut",takeToLobby.bootout);
		BaseController.SwitchScene(GameConstants.MAIN_LOBBY_SCENE,loadData);
        }

		ignoreToLobbyResponse=false;
    }

  


    /// <summary>
    /// If the switch popup is open it is closed without animation before the leave request is sent.
    /// </summary>
    public override void onExitToLobbyClicked()
    {

        SwitchPopupScript switchPopup = PrefabInstantiator.Instance.getLoadedPrefab<SwitchPopupScript>(PopupLayer.Instance.layer1, false);
        if (switchPopup.gameObject.activeSelf)
        {
            switchPopup.HidePopupWithoutAnim();
        }

        sendToLobbyRequest(false); 

    }

    /// <summary>
    /// Sends LeaveTable first. With closeSocket true, the flag tells takePlayerToLobby to ignore
    /// the reply, and the socket is closed immediately afterwards.
    /// </summary>
    public override void sendToLobbyRequest(bool closeSocket = false)
    {

        PokerMessage.LeaveTable takeToLobbyReq = new PokerMessage.LeaveTable();

        MessageHandler.Instance.sendMessage(takeToLobbyReq);
        ignoreToLobbyResponse = closeSocket;
        if (closeSocket)
            MessageHandler.Instance.closeSocket();
    }
    public void onDealCards(PokerMessage.DealCards ti)
    {
        
        TableCtrl.onDealCards(ti);
    }
    /// <summary>
    /// Stores the table and template ids. When pokerMinBuyIn is still 0 it is filled from the
    /// cached template list, and the last entry with a matching id wins. For example, with
    /// currTemplateID 7 and templates 5 and 7, template 7's minBuyin is used. If no templates are
    /// cached, the value stays 0.
    /// </summary>
    public void onTableInfo(PokerMessage.TableInfo ti)
    {
        
        TableCtrl.onTableInfo(ti);

        GameData.Instance.currTableID = ti.tableID;
        GameData.Instance.currTemplateID = ti.templateId;
        if(PokerGameData.Instance.pokerMinBuyIn==0){
            CommonMessage.GetAllTemplateResponse getAllTemplateResponse = GameData.Instance.getSocketMessage<CommonMessage.GetAllTemplateResponse>();
            if (getAllTemplateResponse != null)
            {
                List<CommonMessage.TemplateDetailResponse> allTemplate = getAllTemplateResponse.getAllTemplate;
                if (allTemplate != null)
                {
                    for (int index = 0; index < allTemplate.Count; index++)
                    {
                        if (GameData.Instance.currTemplateID == allTemplate[index].templateID)
                        {
                            PokerGameData.Instance.pokerMinBuyIn = allTemplate[index].minBuyin;
                        }
                    }
                }
            }

        }

        // The view needs both the global flag and the table's flag. The "new" popup is shown once,
        // tracked in local storage, and showing it resets the intermediate and expiry flags so
        // those can be shown again.
        if (GameData.Instance.isMegaBonusEnabled && ti.megaBonusEnabled)
        {
            showMegaBonusView();
            MegaBonusDetails megaBonusDetails = GameData.Instance.getSocketMessage<MegaBonusDetails>();

            if (megaBonusDetails!=null&&megaBonusDetails.isNew && !LocalStorageUtility.getBooleanValue("isMegaBonusNewInfoShown"))
            {
                LocalStorageUtility.storeLocally("isMegaBonusNewInfoShown", true);
                LocalStorageUtility.storeLocally("isMegaBonusIntermediateShown", false);
                LocalStorageUtility.storeLocally("isMegaBonusExpiryShown", false);
                showMegaBonusPopUp();
            }
        }
    }
    /// <summary>
    /// The first seats message is drawn as a fresh layout and later ones as updates. The seats must
    /// be set on the model before the UI update and the profile logic run, and TableCtrl sees the
    /// message last.
    /// </summary>
    public void onTableSeats(PokerMessage.TableSeats ts)
    {
        bool isUpdate = true;
        if (tsGlobal == null)
            isUpdate = false;

        tsGlobal = ts;

        PokerMessage.TableInfo currenttable = GameData.Instance.getSocketMessage<PokerMessage.TableInfo>();

        pokergameSeats.setTableSeats(ts.seats);
        pokergameSeats.updateSeatsUI(true, isUpdate);
        pokergameSeats.playerProfileLogic(ts);
       
        if (!OneTimePlay)
        {
			AudioPlayer.instance.playSound(AudioPlayer.instance.PLAYER_SEATED, 0);
            OneTimePlay = true;
        }
        TableCtrl.onTableSeats(ts);

      
    }
    /// <summary>
    /// Caches the state so other code can read it. When tableState equals 3, the all-in bet view is
    /// reset before TableCtrl handles the state.
    /// </summary>
    public void onTableState(PokerMessage.TableState st)
    {

        GameData.Instance.setSocketMessage(st);
        if (TableContents.instance && st.tableState==3)
		{
			TableContents.instance.BetViewAllInReset();
		}
		TableCtrl.onTableState(st,tableAnnouncementView);
      
    }
    /// <summary>
    /// Caches the setup before anything else, because OpenSelfCards and startDeal read it back from
    /// GameData. Each id in playerSeq whose seat is found is put into DEALME. An id without a seat
    /// gives IndexOf -1 and is skipped.
    /// </summary>
    public void onGameSetup(PokerMessage.GameSetup gameSetup)
    {
    
		GameData.Instance.setSocketMessage(gameSetup);

        TableCtrl.onGameSetup(gameSetup);

        //State logic
        for (int i = 0; i < gameSetup.playerSeq.Count; i++)
        {
            PokerMessage.TableSeat eachSeat = pokergameSeats.getSeatFromID(gameSetup.playerSeq[i]);
            int eachSeatIndex = pokergameSeats.getTableSeats().IndexOf(eachSeat);
            if (eachSeatIndex >= 0)
            {
                pokergameSeats.setPlayerState(eachSeatIndex, PokerPlayerView.PlayerStates.DEALME, true);

            }

        }


        bool shouldAnimateTimer = true;

        // The dealer timer is animated only for a live setup, not for a reconnect or a delayed
        // message.
        if (gameSetup.recon || gameSetup.receivedTimeDiff > 0)
            shouldAnimateTimer = false;

        pokergameSeats.SetDealer_Nsks(gameSetup.dealer, shouldAnimateTimer);

    }

	public void OnBetListReceived(PokerMessage.PlayerBetList pbl)
    {
		TableCtrl.OnBetListReceived(pbl);
    }
    public void onGamePlayNotif(PokerMessage.GamePlayNotif gpn)
    {
        // A message that arrived late is handled like a reconnect.
        if (gpn.receivedTimeDiff > 0)
            gpn.recon = true;
        TableCtrl.onGamePlayNotif(gpn);
    }
    public void onGameStatus(PokerMessage.GameStatus gs)
    {
        TableCtrl.onGameStatus(gs);
    }
    public void onGamePlayTurn(PokerMessage.GamePlayTurn gs)
    {
       TableCtrl.onGamePlayTurn(gs);
    }



    /// <summary>
    /// Every loop in this controller calls this again instead of keeping the array.
    /// </summary>
    public PokerPlayerView[] getPokerPlayerViews()
    {
        return pokerPlayerProfiles.playerviews;
    }

    PokerMessage.PotWinners getDummyPotWinner(long playerid, int potType)
    {
        type++;
        if (type == 2)
            type = 3;
        if (type > 11)
            type = 1;

        List<string> _playerHandCard = new List<string>();
        _playerHandCard.Add("1d");
        _playerHandCard.Add("1d");

        PokerMessage.PotWinners dummyWinner = new PokerMessage.PotWinners();
        dummyWinner.playerID = playerid;
        PokerMessage.PlayerCardDetails plc = new PokerMessage.PlayerCardDetails();
        plc.receiverID = 0;
        plc.playerID = 0;
        plc.playerHandCard = _playerHandCard;
        dummyWinner.winnerCardList = plc;
        dummyWinner.winnerCardType = type;
        dummyWinner.potAmount = 1000;
        dummyWinner.potType = potType;
        return dummyWinner;
    }

    PokerMessage.PotWinnerList getDummyPotWinnerList(int NoOfPotsRequired, int TotPlayers)
    {
        List<string> _playerHandCard = new List<string>();
        _playerHandCard.Add("1d");
        _playerHandCard.Add("4d");

        List<PokerMessage.PlayerCardDetails> opponentList = new List<PokerMessage.PlayerCardDetails>();
        for (int i = 0; i < TotPlayers; i++)
        {
            PokerMessage.PlayerCardDetails eachPlayerCards = new PokerMessage.PlayerCardDetails();
            eachPlayerCards.playerHandCard = _playerHandCard;
            eachPlayerCards.receiverID = 0;
            eachPlayerCards.playerID = i;
            opponentList.Add(eachPlayerCards);
        }

        PokerMessage.PotWinnerList dummpotWinnerList = new PokerMessage.PotWinnerList();
        dummpotWinnerList.elapsedTime = 204001;
        dummpotWinnerList.opponentCardList = opponentList;
        List<PokerMessage.PotWinners> completeWinners = new List<PokerMessage.PotWinners>();
        for (int a = 0; a < NoOfPotsRequired; a++)
        {
            for (int i = 0; i < TotPlayers; i++)
            {
                completeWinners.Add(getDummyPotWinner(i, a));

            }
        }
        dummpotWinnerList.potWinners = completeWinners;
        return dummpotWinnerList;
    }

    PokerMessage.PotWinners dummyDatas()
    {
        if (potWinners != null)
            return potWinners;

        aa++;

        List<string> _playerHandCard = new List<string>();
        _playerHandCard.Add("3s");
        _playerHandCard.Add("2d");
        _playerHandCard.Add("5d");


        int iMax = _playerHandCard.Count;
        _playerHandCard.Reverse();

        List<string> newCards = new List<string>();
        for (int i = 0; i < iMax; i++)
            newCards.Add(_playerHandCard[i]);

        PokerMessage.PlayerCardDetails dt = new PokerMessage.PlayerCardDetails();
        dt.playerHandCard = newCards;

        potWinners = new PokerMessage.PotWinners();
        potWinners.winnerCardType = 3;
        potWinners.winnerCardList = dt;
        potWinners.potAmount = 1000;
        potWinners.animationType = true;

        return potWinners;
    }

    /// <summary>
    /// Expects a cached GameSetup, since its hand cards are read without a null check.
    /// </summary>
    public void OpenSelfCards(bool ShouldAnimate)
    {
        PokerMessage.GameSetup gs = GameData.Instance.getSocketMessage<PokerMessage.GameSetup>();
        pokergameSeats.showMyCardsNsks(gs.playerHandCard, ShouldAnimate);
    }

    void setDummyPlayerids()
    {
        for (int i = 0; i < getPokerPlayerViews().Length; i++)
        {
            getPokerPlayerViews()[i].setPlayerId(i);
        }
    }
    /// <summary>
    /// Index of the pot now playing in Local_WonPots; -1 means none has started.
    /// </summary>
    int CurrentPot = -1;
    /// <summary>
    /// Index of the winner now playing within the current pot; -1 means none.
    /// </summary>
    int WinnerPlayerCounter = -1;
    /// <summary>
    /// Winners grouped by pot, in playback order.
    /// </summary>
    List<List<PokerMessage.PotWinners>> Local_WonPots = new List<List<PokerMessage.PotWinners>>();
    /// <summary>
    /// The current pot's winners, as set by WinnerPotIncre.
    /// </summary>
    List<PokerMessage.PotWinners> Local_PotwinnersList = new List<PokerMessage.PotWinners>();
    /// <summary>
    /// The last winners message as received, kept so onAppResume can replay it.
    /// </summary>
    public PokerMessage.PotWinnerList Local_WonPots_Unprocessed = new PokerMessage.PotWinnerList();
    /// <summary>
    /// Groups the winners by potType, using the descending order from GetUniquePotTypes, and keeps
    /// each group in input order. For example, types [0,1,0,2] give the groups [[w3],[w1],[w0,w2]].
    /// </summary>
    public List<List<PokerMessage.PotWinners>> GetWinnersEachPotWise(List<PokerMessage.PotWinners> AllPotWinners)
    {
        List<int> PotTypes = new List<int>();
        PotTypes = GetUniquePotTypes(AllPotWinners);

        List<List<PokerMessage.PotWinners>> AllEachpotWinners = new List<List<PokerMessage.PotWinners>>();

        for (int a = 0; a < PotTypes.Count; a++)
        {
            List<PokerMessage.PotWinners> newpotwinnertemp = new List<PokerMessage.PotWinners>();
            AllEachpotWinners.Add(newpotwinnertemp);
        }

        for (int j = 0; j < AllPotWinners.Count; j++)
        {
            PokerMessage.PotWinners potwinnerGeneric = new PokerMessage.PotWinners();
            potwinnerGeneric = AllPotWinners[j];
            int originalIndex = PotTypes.IndexOf(potwinnerGeneric.potType);
            AllEachpotWinners[originalIndex].Add(potwinnerGeneric);
        }
        for (int c = 0; c < AllEachpotWinners.Count; c++)
        {
            for (int C = 0; C < AllEachpotWinners[c].Count; C++)
            {
                showLog("Pot: " + c + "  winner No: " + C);
            }
        }
        return AllEachpotWinners;

    }
    /// <summary>
    /// Collects the distinct pot types, then sorts and reverses them into descending order. An
    /// empty input gives an empty list.
    /// </summary>
    public List<int> GetUniquePotTypes(List<PokerMessage.PotWinners> AllPotWinners)
    {
        List<int> PotType = new List<int>();
        for (int i = 0; i < AllPotWinners.Count; i++)
        {
            if (!PotType.Contains(AllPotWinners[i].potType))
            {
                PotType.Add(AllPotWinners[i].potType);
            }
        }
        PotType.Sort();
        PotType.Reverse();
        return PotType;
    }

    public void DummyHandlePotWinners(PokerMessage.PotWinnerList PotwinnersList, int DesiredNoOfPots, int TotalPlayers)
    {
    }

    /// <summary>
    /// Entry point for a winners message. It resets the all-in view, disables the play buttons and
    /// timers, cancels any pending TriggerPotWin and flags each seated winner. For a delayed
    /// message, elapsedTime becomes the total animation time minus the delay. With pots of 1 and 2
    /// winners the total is 19100 ms, so a 5000 ms delay gives 14100 and recon is set.
    /// </summary>
    public void HandlePotWinners(PokerMessage.PotWinnerList PotwinnersList)
    {
        if (TableContents.instance)
        {
            TableContents.instance.BetViewAllInReset();
        }
        TableCtrl._bottomBarGamePlayButtons.disablePlayButtons();
        CurrentPot = -1;
        WinnerPlayerCounter = -1;
        showLog("DDHandlePotWinnersHandlePotWinners");
        CancelInvoke("TriggerPotWin");
        TableCtrl.RemoveTurnTimerForAll();

        showLog("PotwinnersList.receivedTimeDiff: " + PotwinnersList.receivedTimeDiff + "PotwinnersList.elapsedTime:  " + PotwinnersList.elapsedTime);

        for (int j = 0; j < PotwinnersList.potWinners.Count; j++)
        {

            PokerPlayerView newPlayer = new PokerPlayerView();
            newPlayer = pokergameSeats.getPlayerViewFromPlayerID(PotwinnersList.potWinners[j].playerID);
            if (newPlayer != null)
            {
                newPlayer.AmiAWinner = true;
            }
        }

      
        Local_WonPots_Unprocessed = PotwinnersList;
        Local_WonPots = new List<List<PokerMessage.PotWinners>>();
        Local_WonPots = GetWinnersEachPotWise(PotwinnersList.potWinners);
        if (PotwinnersList.receivedTimeDiff > 0)
        {
            long ReducedTime = GetTotTimeForAnim(Local_WonPots) - PotwinnersList.receivedTimeDiff;
            PotwinnersList.elapsedTime = ReducedTime;
            showLog("vallue to pussh" + PotwinnersList.elapsedTime);
            PotwinnersList.recon = true;
        }

        Local_WonPots_Unprocessed = PotwinnersList;

        showLog("Local_Wonpots: " + Local_WonPots.Count);


        
        showLog("pot winner recon:  "+PotwinnersList.recon+" elapsed time:  "+PotwinnersList.elapsedTime);
        // When reconnecting, the cards open at once, pots whose time has passed are trimmed, and
        // playback starts immediately. Note that OpenOpponentPlayersCards inverts the flag it is
        // given.
        if (PotwinnersList.recon)
        {
            OpenOpponentPlayersCards(PotwinnersList.opponentCardList, true);
            Local_WonPots = ProcessPotWinnersOnRecon(Local_WonPots, PotwinnersList.elapsedTime);

            for (int i = 0; i < Local_WonPots.Count; i++)
            {
                showLog("Pot types after process:  " + Local_WonPots[i][0].potType);
            }

            TriggerPotWin();
        }
        else
        {
            OpenOpponentPlayersCards(PotwinnersList.opponentCardList, false);
            // A live message waits 1.5 s before the first pot when every opponent has cards to
            // show.
            if (CheckifWait(PotwinnersList.opponentCardList))
                TriggerPotWinWithDelay();
            else              
                TriggerPotWin();


           
        }
        showLog("Local_WonPots.Count: " + Local_WonPots.Count);
        TableCtrl.disablePreSelections();
    }

    /// <summary>
    /// Returns true only when every entry holds at least one card, and also for an empty list.
    /// </summary>
    bool CheckifWait(List<PokerMessage.PlayerCardDetails> opponentcards)
    {
        for (int i = 0; i < opponentcards.Count; i++)
        {
            if (opponentcards[i].playerHandCard.Count == 0)
                return false;
        }
        return true;
    }

    /// <summary>
    /// Scheduled by name. HandlePotWinners cancels it through CancelInvoke, so a newer message
    /// cannot overlap this one.
    /// </summary>
    void TriggerPotWinWithDelay()
    {
        showLog("wait trigger pot win delay");
        Invoke("TriggerPotWin", 1.5f);
    }

    /// <summary>
    /// Each pot costs 3600 ms plus 3500 ms per winner, and 1400 ms is added at the end. For pots of
    /// 1 and 2 winners: 7100 + 10600 + 1400 = 19100 ms.
    /// </summary>
    long GetTotTimeForAnim(List<List<PokerMessage.PotWinners>> locpots)
    {
        long toNumber = 0;
        for (int i = 0; i < locpots.Count; i++)
        {
            toNumber += 3600 + locpots[i].Count * 3500;
        }
        toNumber += 600 + 800;
        showLog("Tot time for anim:  " + toNumber);
        return (toNumber);


    }
    /// <summary>
    /// Pots present in the original list but missing from the processed one, compared by reference,
    /// will not be animated. Each of their winners is credited the pot amount directly, at most
    /// once per view while IsUnhandledPotWinner is set, and TableCtrl then clears those pot types.
    /// When the processed list is empty, no pot counts as unhandled.
    /// </summary>
    void SetPlayerChipsForDiscardedPots(List<List<PokerMessage.PotWinners>> OriginalPotwinnerslst, List<List<PokerMessage.PotWinners>> ProcessedPotWinnerslst)
    {
        List<List<PokerMessage.PotWinners>> UnhandledPots = new List<List<PokerMessage.PotWinners>>();
        for (int i = 0; i < OriginalPotwinnerslst.Count; i++)
        {
            if (ProcessedPotWinnerslst.Count != 0 && (!ProcessedPotWinnerslst.Contains(OriginalPotwinnerslst[i])))
            {
                showLog("adding to unhandled: " + OriginalPotwinnerslst[i][0].potType);
                UnhandledPots.Add(OriginalPotwinnerslst[i]);
            }
        }
        showLog("UnhandledPots Count:  " + UnhandledPots.Count);
        for (int i = 0; i < UnhandledPots.Count; i++)
        {
            for (int j = 0; j < UnhandledPots[i].Count; j++)
            {
                PokerPlayerView pv = pokergameSeats.getPlayerViewFromPlayerID(UnhandledPots[i][j].playerID);
                if (pv != null)
                {
                    showLog("setting chips: " + pv.getChip() + UnhandledPots[i][j].potAmount);
                    if (!pv.IsUnhandledPotWinner)
                    {
                        pv.setChip(pv.getChip() + UnhandledPots[i][j].potAmount);
                        pv.IsUnhandledPotWinner = true;
                    }
                }

            }
        }

        List<int> UnhandledPotTypes = new List<int>();
        for (int i = 0; i < UnhandledPots.Count; i++)
        {
            if (UnhandledPots[i].Count != 0)
                UnhandledPotTypes.Add(UnhandledPots[i][0].potType);
        }
        TableCtrl.ClearUnhandledPots(UnhandledPotTypes);
    }

    /// <summary>
    /// Converts the time to seconds and walks the pots from last to first, each costing 3.6 s plus
    /// 3.5 s per winner. Take 14.1 s with pots A(1) and B(2). B costs 10.6 s and is kept, leaving
    /// 3.5 s. A costs 7.1 s and does not fit, so the result is [B] and A's amount is credited
    /// directly.
    /// </summary>
    List<List<PokerMessage.PotWinners>> ProcessPotWinnersOnRecon(List<List<PokerMessage.PotWinners>> locpots, float Elapsed1)
    {
        float Elapsed = Elapsed1 / 1000;
        showLog("received at kovan Elapsed:  " + Elapsed);
        List<List<PokerMessage.PotWinners>> tempListPokerWinners = new List<List<PokerMessage.PotWinners>>();
        float RunningDelayForAnimation = 0;
     
        for (int i = locpots.Count - 1; i >= 0; i--)
        {
            RunningDelayForAnimation = 3.6f + (locpots[i].Count * 3.5f);
            if (Elapsed - RunningDelayForAnimation >= 0)
            {
                Elapsed -= RunningDelayForAnimation;
                showLog("processed elapsed time:  " + Elapsed);
                tempListPokerWinners.Add(locpots[i]);
            }
            else
            {

                // With 3.6 s or more but under 7.1 s left, this pot's winners are marked -786 and
                // the kept pots are returned at once. Earlier pots are not examined. The list is
                // the same object as in locpots, so the caller sees the mark.
                if (Elapsed >= 3.6f && Elapsed < 7.1)
                {
                    showLog("Elapsed time: " + Elapsed);
                    List<PokerMessage.PotWinners> tempwinners = new List<PokerMessage.PotWinners>();
                    tempwinners = locpots[i];
                    for (int index = 0; index < tempwinners.Count; index++)
                    {
                        tempwinners[index].winnerCardType = -786;
                    }
                    tempListPokerWinners.Add(tempwinners);
                    tempListPokerWinners.Reverse();
                    SetPlayerChipsForDiscardedPots(locpots, tempListPokerWinners);
                    return tempListPokerWinners;
                }

                // For each j from the winner count down to 1 whose cost of 3.6 + 3.5·j s still
                // fits, the cost is subtracted and the first j winners are appended to
                // tempwinnerpots.
                int pot1timeCulc = 1;
                List<PokerMessage.PotWinners> tempwinnerpots = new List<PokerMessage.PotWinners>();
                for (int j = locpots[i].Count; j > 0; j--)
                {

                    RunningDelayForAnimation = 3.6f + (j * 3.5f);
                    showLog("running delay 2nd loop:  " + RunningDelayForAnimation);
                    showLog("Elapsed cal 2nd loop:  " + (Elapsed - RunningDelayForAnimation).ToString());
                    if (Elapsed - RunningDelayForAnimation >= 0)
                    {
                        Elapsed -= RunningDelayForAnimation;
                        showLog("Finalized Elapsed Time:  " + Elapsed);
                        showLog("j value:  " + j);
                        for (int k = 0; k < j; k++)
                        {
                            showLog("k vlaue:  " + k);
                            tempwinnerpots.Add(locpots[i][k]);
                        }

                        if (tempwinnerpots.Count != 0)
                            tempListPokerWinners.Add(tempwinnerpots);

                    }
                }
            }
        }
        // Pots were collected from back to front, so reversing restores the playback order.
        tempListPokerWinners.Reverse();
        SetPlayerChipsForDiscardedPots(locpots, tempListPokerWinners);
        return tempListPokerWinners;
    }


    int CalculateElapsedPotCount(PokerMessage.PotWinnerList PotwinnersList, int count)
    {
        float _pot1WinningTime = 3.6f;
        float _potShowTime = 2.4f;
        float _playersWinningTime = 3.5f;
        long elapsedTimeSecs = PotwinnersList.elapsedTime / 1000;
        float FloatingElapsedtime = 0;
        FloatingElapsedtime = elapsedTimeSecs - (_potShowTime + (_playersWinningTime*count));
        FloatingElapsedtime += _playersWinningTime;
        showLog("FloatingElapsedtim:  " + FloatingElapsedtime);
        float valueToFloor = FloatingElapsedtime / (_pot1WinningTime + _playersWinningTime);
        showLog("BeforeFloorValue:  " + valueToFloor);
        int intValue = 0;
        if (valueToFloor <= 1)
        {
            intValue = 1;
        }
        else
            intValue = Mathf.FloorToInt(valueToFloor);
        return intValue;
    }
	

    /// <summary>
    /// Starts the next pot. ShowStarParticlesForAllWinners also calls it when no winner is seated.
    /// With nothing queued it does nothing.
    /// </summary>
    public void TriggerPotWin()
    {
        showLog("Trigger pot win");
        if (Local_WonPots == null || Local_WonPots.Count == 0)
            return;
        WinnerPotIncre(Local_WonPots,false);
    }

    /// <summary>
    /// Moves on to the next winner of the current pot.
    /// </summary>
    public void TriggerPlayerWin()
    {
        showLog("TriggerPlayerWin");
        if (Local_PotwinnersList == null || Local_PotwinnersList.Count == 0)
            return;
        PlayerWinner_Pot(Local_PotwinnersList);
    }

    /// <summary>
    /// Moves to the next pot. After the last pot it clears every piece of winner state, including
    /// the stored message, resets the players and clears the thrown cards.
    /// </summary>
    void WinnerPotIncre(List<List<PokerMessage.PotWinners>> potwinerlistbytyp,bool IsReconnected)
    {
        showLog("potwinerlistbytyp: " + potwinerlistbytyp.Count);
        showLog("CurrentPot value Before condtion:  " + CurrentPot);
        if (CurrentPot + 1 < potwinerlistbytyp.Count)
        {
            CurrentPot = CurrentPot + 1;
            showLog("CurrentPot value:  " + CurrentPot);
            Local_PotwinnersList = potwinerlistbytyp[CurrentPot];
            PlayerWinner_Pot(potwinerlistbytyp[CurrentPot]);
        }
        else
        {
            showLog("In else WinnerPotIncre");
            CurrentPot = -1;
            Local_PotwinnersList = new List<PokerMessage.PotWinners>();
            Local_WonPots = new List<List<PokerMessage.PotWinners>>();
            Local_WonPots_Unprocessed = new PokerMessage.PotWinnerList();

            ResetAllPokerPlayers();
			handCardsThrow.killandClear();
        }
    }
    /// <summary>
    /// Does the same reset as the end of a sequence, but leaves Local_WonPots_Unprocessed as it is.
    /// </summary>
    public void HardReset()
    {
        WinnerPlayerCounter = -1;
        CurrentPot = -1;
        Local_PotwinnersList = new List<PokerMessage.PotWinners>();
        Local_WonPots = new List<List<PokerMessage.PotWinners>>();
        ResetAllPokerPlayers();
        handCardsThrow.killandClear();
    }
    /// <summary>
    /// For a pot with 2 winners, the counter goes -1→0 (highlight), then 0→1 (highlight), and the
    /// third call resets it and plays the stars. A winner marked -786 skips its highlight and goes
    /// straight to the stars.
    /// </summary>
    void PlayerWinner_Pot(List<PokerMessage.PotWinners> AllWinnersForEachPot)
    {
        showLog("AllWinnersForEachPot length:  "+AllWinnersForEachPot.Count+"WinnerPlayerCounter:  "+WinnerPlayerCounter);
        if (WinnerPlayerCounter + 1 < AllWinnersForEachPot.Count)
        {
            WinnerPlayerCounter = WinnerPlayerCounter + 1;
            if (AllWinnersForEachPot[WinnerPlayerCounter].winnerCardType == -786)
            {
                WinnerPlayerCounter = -1;
                ShowStarParticlesForAllWinners();
            }
            else
            {
                ShowPlayerHighlights(AllWinnersForEachPot[WinnerPlayerCounter],false);
            }
        }
        else
        {
            WinnerPlayerCounter = -1;
            
			showLog("show star animations to all players who win for this pot");
            ShowStarParticlesForAllWinners();

        }
    }

    /// <summary>
    /// Every view in the OPENCARDS state highlights the winning hand, and then the table plays the
    /// win animation.
    /// </summary>
    void ShowPlayerHighlights(PokerMessage.PotWinners potwinnerEach, bool IsReconnected)
    {

        for (int i = 0; i < getPokerPlayerViews().Length; i++)
        {
            PokerPlayerView player = getPokerPlayerViews()[i];
            if (player.getState() == PokerPlayerView.PlayerStates.OPENCARDS)
            {
                
                    player.HighLightFinalCards(potwinnerEach.winnerCardList.playerHandCard, IsReconnected);
            }
        }
        TableCtrl.performWinAnimation(potwinnerEach);
    }

    /// <summary>
    /// Each seated winner stores its pot amount. Only the first match in this call gets
    /// ShouldIcallFirst. The -786 mark chooses the pot animation over the star animation. If no
    /// winner is seated, the next pot starts right away so the chain keeps moving.
    /// </summary>
    void ShowStarParticlesForAllWinners()
    {
        showLog("ShowStarParticlesForAllWinners");
        if (Local_PotwinnersList == null || Local_PotwinnersList.Count == 0)
            return;
        bool isAnyPlayerWinning = false;
		bool shouldICallFirst = false;
        for (int j = 0; j < Local_PotwinnersList.Count; j++)
        {
            for (int i = 0; i < getPokerPlayerViews().Length; i++)
            {

                if (Local_PotwinnersList[j].playerID == getPokerPlayerViews()[i].getPlayerID())
                {
					getPokerPlayerViews()[i].setStoreWinAmountTemp(Local_PotwinnersList[j].potAmount);
					if (!shouldICallFirst) {
						getPokerPlayerViews () [i].ShouldIcallFirst = true;
						shouldICallFirst = true;
					}
					if (Local_PotwinnersList [j].winnerCardType == -786)
						getPokerPlayerViews () [i].ShowPotAnim_prilador (Local_PotwinnersList [j]); 
					else
						getPokerPlayerViews () [i].ShowWinning_Stars_Prilador (Local_PotwinnersList [j]);
					isAnyPlayerWinning = true;
                }
            }
        }
        if (!isAnyPlayerWinning)
        {
            TriggerPotWin();
        }

    }


    void ResetAllPokerPlayers()
    {
        for (int i = 0; i < getPokerPlayerViews().Length; i++)
        {
            getPokerPlayerViews()[i].ResetPlayerForNewGame();
        }
    }
    PokerPlayerView getdummyplayervew(long playerid)
    {

        for (int i = 0; i < getPokerPlayerViews().Length; i++)
        {
            if (getPokerPlayerViews()[i].getPlayerID() == playerid)
                return getPokerPlayerViews()[i];
        }
        return null;
    }

    void OpenOpponentPlayersCards_Dummy(List<PokerMessage.PlayerCardDetails> OpponentCards,bool IsReconnected)
    {
        for (int i = 0; i < OpponentCards.Count; i++)
        {
            PokerPlayerView dummyplayerview = new PokerPlayerView();

            for (int j = 0; j < getPokerPlayerViews().Length; j++)
            {
                if (OpponentCards[i].playerID == getPokerPlayerViews()[j].getPlayerID())
                {
                    getPokerPlayerViews()[j].setOpenCardsDataPrilador(OpponentCards[i].playerHandCard,IsReconnected);
                }
            }
        }
    }

    /// <summary>
    /// Skips the current player and empty hands. The reconnect flag is passed on inverted.
    /// </summary>
    void OpenOpponentPlayersCards(List<PokerMessage.PlayerCardDetails> OpponentCards, bool IsReconnected)
    {
        showLog("OpenOpponentPlayersCards- Opponent cards count" + OpponentCards.Count);
        for (int i = 0; i < OpponentCards.Count; i++)
        {
            PokerPlayerView dummyplayerview = new PokerPlayerView();
            if (OpponentCards[i].playerID != UserData.Instance.playerID)
            {
                for (int j = 0; j < getPokerPlayerViews().Length; j++)
                {
                    if (OpponentCards[i].playerID == getPokerPlayerViews()[j].getPlayerID() && OpponentCards[i].playerHandCard.Count!=0)
                    {
                        getPokerPlayerViews()[j].setOpenCardsDataPrilador(OpponentCards[i].playerHandCard,!IsReconnected);
                    }
                }
            }
        }
    }



    /// <summary>
    /// Does nothing without a cached GameSetup or when the call is not from the server. Views are
    /// listed in playerSeq order, and an id without a view leaves a null entry.
    /// </summary>
    public void startDeal(bool isFromServer)
    {
        PokerMessage.TableInfo currentPokerTable = GameData.Instance.getSocketMessage<PokerMessage.TableInfo>();
        PokerMessage.GameSetup gs = GameData.Instance.getSocketMessage<PokerMessage.GameSetup>();
        if (gs == null)
            return;
        if (isFromServer)
        {
            
            PokerPlayerView[] players = new PokerPlayerView[gs.playerSeq.Count];
            for (int i = 0; i < gs.playerSeq.Count; i++)
            {
                long playerId = gs.playerSeq[i];
                players[i] = pokergameSeats.getPlayerViewFromPlayerID(playerId);
            }

            handCardsThrow.doCardDealing(PokerPlayerView.PLAYERBETSPEED, new List<PokerPlayerView>(players));
        }

    }

    /// <summary>
    /// Called once the deal finishes; it sets the blind state on the table.
    /// </summary>
    public void dealingComplete()
    {
        TableCtrl.setBlindState(true);
	}

	void startPlayerTurn(long playerID, int timeLeft, int totalTime)
	{
        timeLeft /= 1000;
        totalTime /= 1000;
    }




    public void SetDummyTableSeats()
    {
        List<PokerMessage.TableSeat> dummyseatlst = new List<PokerMessage.TableSeat>();
        PokerMessage.TableSeats dummyseats = new PokerMessage.TableSeats();
        for (int i = 0; i < 5; i++)
        {
            PokerMessage.TableSeat onetime = new PokerMessage.TableSeat();
            onetime.playerID = i;
            dummyseatlst.Add(onetime);


        }
        dummyseats.seats = dummyseatlst;
        pokergameSeats.updateSeatsUI(true, true);
    }



    // community cards

	public void OnCommunityCardsReceive(PokerMessage.DealCards CommunityCards)
	{
		if (CommunityCards.receivedTimeDiff > 0) {
			CommunityCards.recon = true;
			CommunityCards.dealType = 1000; 
		}
		TableCtrl.handleCommunityCards(CommunityCards);
	}

    /// <summary>
    /// Applied only when both the game id and the table id match the current ones.
    /// </summary>
    public override void handleContextualdeal(CommonMessage.DealContextConfig dealContextConfig)
    {
        if (GameData.Instance.gameId == dealContextConfig.gid && GameData.Instance.currTableID==dealContextConfig.receiverID)
        {
            contextualDealScript.setData(dealContextConfig);
        }
    }
    /// <summary>
    /// Coroutine. An empty or null URL ends it without notifying the seats. A failed download still
    /// calls imageLoadComplete, just without a sprite, so the seats hear back in both cases. The
    /// sprite's pivot is its bottom-left corner.
    /// </summary>
    public IEnumerator loadImage(PlayerImageDataSmall playerImageDataSmall)
	{
		if (playerImageDataSmall != null) {
			string imageURL = playerImageDataSmall.getDownloadURL ();
			if (imageURL == null || imageURL.Length == 0) {
				yield break;
			}
			WWW www = new WWW (imageURL);
			yield return www;
			
			if ( string.IsNullOrEmpty(www.error) )
			{
				Byte[] jpg = www.bytes;
				Texture2D tex = www.texture;
				Sprite newSprite = Sprite.Create(tex, new Rect(0,0,tex.width,tex.height), new Vector2(0, 0));
				showLog(newSprite + "++++++++++++++++++++++++++++++++++++++++++++++" + imageURL);
				playerImageDataSmall.setPixmap(newSprite);
				pokergameSeats.imageLoadComplete(playerImageDataSmall);
			}
			else
			{
				pokergameSeats.imageLoadComplete(playerImageDataSmall);
			}
		}
	}

    /// <summary>
    /// The player view must exist, since pv is used without a null check. For a live refill, the
    /// tooltip shows and is hidden after 5 s, chips fly from the header, and the balance is written
    /// after a 1 s DOTween delay. Delayed or non-refill updates set the balance at once.
    /// </summary>
    public void changeSeatBalanceHandler(PokerMessage.ChangeSeatBalance changeSeatBalance)
	{
		PokerPlayerView pv = pokergameSeats.getPlayerViewFromPlayerID(changeSeatBalance.gplayerID);

        if (changeSeatBalance.refill && changeSeatBalance.receivedTimeDiff <= 0) {
			EnableAutoRefillToolTip(true);
			Invoke("hideAutoRefillNUJAnim",5);
			chipsFlying.gameObject.SetActive (true);
			chipsFlying.animate (mainChipContainer.chipIcon, pv.chip.gameObject, 1);
			chipsFlying.setSeatBalance (pv,changeSeatBalance.updateBal);
			Sequence changeBal= DOTween.Sequence ();
			changeBal.SetDelay(1);
			changeBal.AppendCallback(() => { setUpdateBal(pv,changeSeatBalance.updateBal); });
		} else 
			pv.setChip(changeSeatBalance.updateBal);
    }
	void  setUpdateBal(PokerPlayerView pv , long updateBal)
	{
		pv.setChip (updateBal);
	}

    public override void handleAccDetResponce(AccountDetailResponse acr)
    {
        base.handleAccDetResponce(acr);
        // DateTime.Ticks counts 100 ns units, so dividing by 10000 gives milliseconds, which are
        // added to timeduration.
        acr.timeduration = acr.timeduration + (System.DateTime.Now.Ticks) / 10000;
        updateMainChipCount();
        sendAutoRefill();
    }

    /// <summary>
    /// Sends the stored preference, the cached table's receiverID (or -1 without a table) and
    /// isRebuy set to false.
    /// </summary>
    public void sendAutoRefill()
    {
        bool autoRefillValue = LocalStorageUtility.getBooleanValue("pokerautorefill");

        PokerMessage.TableInfo socketMessage = GameData.Instance.getSocketMessage<PokerMessage.TableInfo>();
        long tableId = -1;
        if (socketMessage != null)
        {
            tableId = socketMessage.receiverID;
        }
        long playerID = UserData.Instance.playerID;

        AutoRefill autoRefillRequest = new AutoRefill();
        autoRefillRequest.receiverID = tableId;
        autoRefillRequest.playerID = playerID;
        autoRefillRequest.autoRefill = autoRefillValue;
        autoRefillRequest.isRebuy = false;

        MessageHandler.Instance.sendMessage(autoRefillRequest);
    }

    /// <summary>
    /// Account details take priority over lobby tokens. Above 99999 the short form is used, so
    /// 150000 is shortened while 99999 is localised in full. If neither message is cached, the
    /// container is shown with its text unchanged.
    /// </summary>
    void updateMainChipCount()
    {
        mainChipContainer.gameObject.SetActive(true);
        if (GameData.Instance.getSocketMessage<AccountDetailResponse>() != null)
        {
            AccountDetailResponse records = GameData.Instance.getSocketMessage<AccountDetailResponse>();
            mainChipContainer.mainChipCount.text = records.chipsStck > 99999 ?
												ConversionUtility.getNormalizedNumber(records.chipsStck, 2, 4) :
												ConversionUtility.getLocalizedNumber(records.chipsStck);

        }
        else if (GameData.Instance.getSocketMessage<UCMainLobbyResponse>() != null)
        {
            UCMainLobbyResponse records = GameData.Instance.getSocketMessage<UCMainLobbyResponse>();
            mainChipContainer.mainChipCount.text = records.tokens > 99999 ?
												ConversionUtility.getNormalizedNumber(records.tokens, 2, 4) :
												ConversionUtility.getLocalizedNumber(records.tokens);
        }
        
    }

    public void onBuyButtonClick(){
        GamePlayUtils.playButtonClickSound();
        ParentController.instance.showStorePopup(false, false);
		trackChipBuyButtonClick ();
    }

    /// <summary>
    /// The help assets load asynchronously, and the popup opens only when the callback reports
    /// k_eLoaded.
    /// </summary>
    public override void showInfoPopup(float autoCloseTimeInSeconds = 0)
    {
        GameLoader.Instance.loadAssetsAsync(GameLoaderConstants.GameAssetCategory.k_ePokerHelpAssets, null, (_, y) =>
        {
            if (y == GameLoaderConstants.LoadStatus.k_eLoaded)
            {
                PokerInfoHelp pokerInfoHelp = PrefabInstantiator.Instance.getLoadedPrefab<PokerInfoHelp>(PopupLayer.Instance.layer1, false);
                pokerInfoHelp.openClosePoint = GameHeader.Instance.InfoButton;
                pokerInfoHelp.showPopup(autoCloseTimeInSeconds);
            }
        });
    }

    public override void handleNLBootRes(NLBootResponse nlBootResponse) {
        ParentController.showLog("receieved NL boot res in game scene");
    }


    /// <summary>
    /// st1 is the table id and game id joined by "_", so table 42 with no cached setup gives
    /// "42_0". The chip stock is added only when account details exist.
    /// </summary>
    void trackChipBuyButtonClick(){

		UCMainLobbyResponse ucMainLobbyResponse = GameData.Instance.getSocketMessage<UCMainLobbyResponse>();

		AccountDetailResponse accountDetailsResponse = GameData.Instance.getSocketMessage<AccountDetailResponse>();

		TrackingData trackingData = TrackingData.Instance;

		PokerMessage.GameSetup  gameSetup = GameData.Instance.getSocketMessage<PokerMessage.GameSetup>();

		long gameID = 0;

		if (gameSetup != null)
		{
			gameID = gameSetup.gameId;
		}
		trackingData.setSt1 (GameData.Instance.currTableID+"_"+gameID);

		if (accountDetailsResponse != null)
		{
			trackingData.setValue ("" + accountDetailsResponse.chipsStck);
		}

		trackingData.setName ("ChipsBuySelectContainer");

		TrackingUtility.getInstance().trackAction(trackingData);

    }

    /// <summary>
    /// Caches the response and sets the stored game count back to 0. An empty options list hides
    /// the minimised button. Any other list, including null, opens the popup with the auto-close
    /// time divided by 1000 and stops the wiggle.
    /// </summary>
    public void onSwitchPopupRes(PokerMessage.SwitchPopUpResponse switchPopupRes)
    {
        GameData.Instance.setSocketMessage(switchPopupRes);
        switchGameMinScript = PrefabInstantiator.Instance.getLoadedPrefab<SwitchGameMinScript>(layer1.transform, true);
        LocalStorageUtility.storeLocally("SwitchPopUpGameCount", 0);


        if (switchPopupRes.availableSwitchOPtion != null && switchPopupRes.availableSwitchOPtion.Count == 0)
        {
            switchGameMinScript.gameObject.SetActive(false);
        }
        else
        {
            switchGameScript = PrefabInstantiator.Instance.getLoadedPrefab<SwitchPopupScript>(PopupLayer.Instance.layer1, false);
            switchGameScript.MakePopupBehindOfAll();
            switchGameScript.openClosePoint = switchGameMinScript.switchGameBtn;
            switchGameScript.showPopup((switchPopupRes.autoclosure/1000));
            SwitchPopUpResponseCommon.Instance.SetData(switchPopupRes);
            switchGameScript.setSwitchPopResData();
            switchGameMinScript.ResetPosition();
            stopAnim ();
        }
    }

    public void showTryOtherBtn()
    {
        if(switchGameMinScript != null)
        {
            switchGameMinScript.showTryOtherBtn(true);
        }
    }
	private void stopAnim(){
		if (switchGameMinScript != null) {
			switchGameMinScript.PlayAnim (false);
		}
	}
    /// <summary>
    /// Loads the bonus popup, fills in the reward and text, and passes 5 to showPopup.
    /// </summary>
    public void  onSwitchGameBonusResponse(PokerMessage.SwitchGameBonusResponse switchGameBonusResponse)
    {
        SwitchGameGotBonusPopup switchGameGotBonusPopup = PrefabInstantiator.Instance.getLoadedPrefab<SwitchGameGotBonusPopup>(PopupLayer.Instance.layer1, false);
        switchGameGotBonusPopup.setData(switchGameBonusResponse.reward, switchGameBonusResponse.text);
        switchGameGotBonusPopup.showPopup(5);
    }


    public void hideTryOtherBtn()
    {
        if (switchGameMinScript != null)
        {
            switchGameMinScript.showTryOtherBtn(false);
        }
    }

    public void showTryOtherBtn_Wiggle()
    {
        SwitchPopupScript switchGameScript = PrefabInstantiator.Instance.getLoadedPrefab<SwitchPopupScript>(PopupLayer.Instance.layer1, false);
        if (switchGameMinScript != null)
        {
            switchGameMinScript.PlayAnim(true);
        }
    }

    /// <summary>
    /// Needs switchGameEnabled in the AB features and a loaded minimised script. Once the stored
    /// game count reaches endGameCount, the button is shown and opened. Otherwise the button only
    /// wiggles, and only while the popup exists and is hidden.
    /// </summary>
    public void onPlayerFold()
    {
        ABFeatures aBFeatures = GameData.Instance.getSocketMessage<ABFeatures>();
        if (aBFeatures!=null&&aBFeatures.switchGameEnabled && switchGameMinScript != null)
        {

            if (LocalStorageUtility.getIntValue("SwitchPopUpGameCount") >= aBFeatures.endGameCount)
            {
				showTryOtherBtn();
				switchGameMinScript.onMinBtnClick (true);
            }
            else if (switchGameScript != null && !switchGameScript.gameObject.activeSelf)
            {
                showTryOtherBtn_Wiggle();
            }
        }
    }

    public override void showMegaBonusView()
    {
        base.showMegaBonusView();
        Vector2 megaBonusViewPosition = new Vector2();
        // Moves the view right of GameData.LEFT_END by half its width and sets its local y to half
        // its height.
        megaBonusViewPosition.x = GameData.LEFT_END + megaBonusView.transform.GetComponent<RectTransform>().rect.width * 0.5f;
        megaBonusViewPosition.y = megaBonusView.transform.GetComponent<RectTransform>().rect.height*0.5f;
        megaBonusView.transform.localPosition = megaBonusViewPosition;
    }
}
