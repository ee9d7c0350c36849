/*
 * Runs the in-game side that the Teen Patti, Rummy and Poker scenes have in common. Start builds
 * the header, contextual deal, table announcement view and back menu, and later calls rely on
 * those fields. Most methods switch on GameData.Instance.gameId, where 1 is Teen Patti, 2 is Rummy
 * and 3 is Poker, to pick the matching socket message type, game data singleton or seat helper. An
 * incoming chat goes from showChatMessage through template lookup and tracking into
 * chatResponseHandler, which shows it on the sender's seat. The switch-table bonus, find-game and
 * mega bonus paths read the latest cached socket messages from GameData, send requests through
 * MessageHandler and then drop the messages they have consumed.
 */
using System.Collections.Generic;
using System.IO;
using System;

using UnityEngine;

using CommonLibrary;
using CommonMessage;



/// <summary>  
/// Parent Controller For all Games
/// </summary>
public class GameParentController : ParentController
{

    /// <summary>
    /// Created once in Init and hidden straight away, so showTableAnnouncementView and
    /// removeTableAnnouncementView only work after Start has run.
    /// </summary>
    protected TableAnnouncementView tableAnnouncementView;
    /// <summary>
    /// Not assigned in this class; setSignalStrength does nothing while it is null.
    /// </summary>
    protected SignalStrengthIndicator signalStrengthIndicator;
    /// <summary>
    /// Read only for Teen Patti (gameId 1) when a chat line is placed on a seat.
    /// </summary>
    public GameSeats gameSeats;
    /// <summary>
    /// Read only for Poker (gameId 3) when a chat line is placed on a seat.
    /// </summary>
    protected PokerGameSeats pokergameSeats;
    protected bool isFirstGame = true;
    protected int nextGameDuration; 
    protected bool ignoreToLobbyResponse = false;
    /// <summary>
    /// Stays null until showMegaBonusView loads it, so the mega bonus handlers check it for null
    /// before use.
    /// </summary>
    public MegaBonusView megaBonusView;
    /// <summary>
    /// Loaded in Init; showBackMenu uses it without a null check.
    /// </summary>
    BackMenu backMenu = null;
    /// <summary>
    /// Indexed by targetGid - 1, so the order has to match the game ids used in the switches:
    /// target 1 gives "TEEN PATTI", 2 gives "RUMMY" and 3 gives "POKER".
    /// </summary>
    string[] gameName = { "TEEN PATTI", "RUMMY", "POKER" };


    /// <summary>
    /// Casts the base class's shared instance with as, so this returns null when the active
    /// controller is not a GameParentController.
    /// </summary>
    public static new GameParentController Instance
    {
        get { return instance as GameParentController; }
    }

    // Use this for initialization
    public new void Start()
    {
        // The base setup runs first, and the game-specific prefabs are built afterwards.
        base.Start();
        Init();
    }

    // Update is called once per frame
    public new void Update()
    {
        base.Update();
    }

    /// <summary>
	/// Hides the chat window, requests the predefined chat data and enables the busy cursor
	/// </summary>
	public override void onSceneLoad(Dictionary<string, object> loadData)
    {
        base.onSceneLoad(loadData);
        // Passing false loads the chat window prefab and hides it in the same call.
        ChatWindowScript chatWindowScript = getChatWindowScript(false);
        chatWindowScript.ContentSet = false;
        getPredefinedChatData();
        PopupLayer.Instance.enableBusyCursor = true;
        GameData.Instance.isComingFromGS = true;
    }

    public BackMenu getBackMenu()
    {
        return backMenu;
    }

   
    /// <summary>  
    /// Creates the game header, contextual deal, table announcement view and back menu.
    /// </summary>
    void Init()
    {
        // Create the header etc.
        PrefabInstantiator.Instance.getLoadedPrefab<GameHeader>(layer1.transform, true);
        initContextualDeal();
        InitTableAnnouncementView();
      
        // isSceneChanging is cleared on every fresh load; while it is true, showBackMenu refuses
        // to open the menu.
        backMenu = PrefabInstantiator.Instance.getLoadedPrefab<BackMenu>(PopupLayer.Instance.layer2, false);
        backMenu.isSceneChanging = false;

    }


    /// <summary>
    /// Creates the deal script and its popup and links them to each other in both directions.
    /// handleContextualdeal calls this again if the script has gone missing.
    /// </summary>
    public override void initContextualDeal()
    {
        contextualDealScript = PrefabInstantiator.Instance.getLoadedPrefab<ContextualDealScript>(layer2.transform, true);
        ContextualDealPopup popUp = PrefabInstantiator.Instance.getLoadedPrefab<ContextualDealPopup>(PopupLayer.Instance.layer1, false);
        contextualDealScript.popup = popUp;
        popUp.contextualDealScript = contextualDealScript;
    }
    public override void handleContextualdeal(DealContextConfig dealContextConfig)
    {
        // A previously stored deal blocks a new one until the stored deal's time has run out.
        string contextualDealJsonString = LocalStorageUtility.getStringValue("contextDealData");
        long remainingDealTime = 0;
        if (contextualDealJsonString != null && contextualDealJsonString != string.Empty)
        {
            try
            {
                // The received time is compared with cur_time, so it is stored as whole seconds
                // since the Unix epoch.
                long receivedTime = LocalStorageUtility.getIntValue("contextDealDataReceivedTime");
                DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                int cur_time = (int)(DateTime.UtcNow - dt).TotalSeconds;
                DealContextConfig dealContextConfigStored = MessageHandler.getMessage<DealContextConfig>(contextualDealJsonString);
                LocalStorageUtility.storeLocally("contextDealProductId", dealContextConfigStored.prodId);
                // dealExpiryTime is in milliseconds. For example, an expiry of 3,600,000 gives
                // 3600 s; if the deal was received 1000 s ago, 2600 s remain and the new deal is
                // ignored.
                remainingDealTime = (dealContextConfigStored.dealExpiryTime / 1000) - (cur_time - receivedTime);
            }
            catch (IOException e)
            {
                showLog(e.StackTrace);
            }
        }
        //The new contextual deal is shown only when the stored one has timed out
        if (remainingDealTime <= 0)
        {
            LocalStorageUtility.storeLocally("contextDealProductId", dealContextConfig.prodId);
            if (contextualDealScript == null)
            {
                initContextualDeal();
            }
            storeDealValues(dealContextConfig);
            showContextualDealWindow(false);
        }
    }
    protected override GameObject getSettingsButton()
    {
        return GameHeader.Instance.SettingsButton;
    }


    void InitTableAnnouncementView()
    {
        // The view is placed with the virtual getAnnouncementViewPosition and then hidden until a
        // game asks to show it.
        tableAnnouncementView = PrefabInstantiator.Instance.getLoadedPrefab<TableAnnouncementView>(layer2.transform, true);
        tableAnnouncementView.init(getAnnouncementViewPosition());
        removeTableAnnouncementView();
    }

    /// <summary>
    /// The default is the origin; a subclass can override this to place the announcement somewhere
    /// else.
    /// </summary>
    protected virtual Vector2 getAnnouncementViewPosition()
    {
        Vector2 position = Vector2.zero;
        return position;
    }

    public void showTableAnnouncementView(string line1, int closeTimeInSeconds = 0)
    {
        tableAnnouncementView.show(true, line1, closeTimeInSeconds);
    }

    public void removeTableAnnouncementView()
    {
        tableAnnouncementView.show(false, string.Empty, 0f);
    }
   
    /// <summary>  
    /// Opens the back menu when users interact with Menu.
    /// </summary>
    public void showBackMenu(string type)
    {
        // Only Deals Rummy (gameId 2) labels the option "Join New Table"; every other game shows
        // "Switch Table".
        if (GameData.Instance.gameId == 2 && RummyGameData.Instance.isDealsRummy())
        {
            backMenu.txtSwitchTable.text = "Join New Table";
        }
        else
        {
            backMenu.txtSwitchTable.text = "Switch Table";
        }
        // The popup is not opened while a scene change is in progress.
        if (!backMenu.isSceneChanging)
        {
            backMenu.showPopup(0f);
        }
        
    }


    /// <summary>
    /// Called when user clicks on exit to lobby; overridden by the games.
    /// </summary>
    public virtual void onExitToLobbyClicked()
    {
        
    }

    /// <summary>
    /// Sends a request to return to the lobby; overridden by the games.
    /// </summary>
    public virtual void sendToLobbyRequest(bool closeSocket = false)
    {
      
    }

    public override void onBackKeyPressed()
    {
        // The device back key opens the back menu instead of leaving the scene directly.
        showBackMenu("DeviceBack");
    }
    /// <summary>
    /// Show incoming chat text 
    /// </summary>
    /// <param name="chatResponse"></param>
    public virtual void showChatMessage(ChatResponse chatResponse)
    {
        // Originals are kept in locals because chatResponse.chatText may be overwritten below.
        string chatText = chatResponse.chatText;
        long playerID = chatResponse.playerID;
        int chatMessageId = chatResponse.messageId;

        long tableId = chatResponse.receiverID;
        // The value -1 stays when no TableInfo is cached for the current game, so the message is
        // handled as coming from another table unless its receiverID is also -1.
        long currentTableId = -1;

        switch (GameData.Instance.gameId)
        {
            case 2:
                RummyMessage.TableInfo rummyTableInfo = GameData.Instance.getSocketMessage<RummyMessage.TableInfo>();
                if (rummyTableInfo != null)
                {
                    currentTableId = rummyTableInfo.tableID;
                }
                break;

            case 1:
                TeenpattiMessage.TableInfo teenPattiTableInfo = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();
                if (teenPattiTableInfo != null)
                {
                    currentTableId = teenPattiTableInfo.tableID;
                }
                break;
            case 3:
                PokerMessage.TableInfo pokerTableInfo = GameData.Instance.getSocketMessage<PokerMessage.TableInfo>();
                if (pokerTableInfo != null)
                {
                    currentTableId = pokerTableInfo.tableID;
                }
                break;
        }

        // This tracking label stays "Custom" unless a predefined message matches; message id 4,
        // for example, gives "Pre_4".
        string chatType = "Custom";

        //chatMessage for currently loaded table
        if (tableId == currentTableId)
        {
            //checking whether it is a predefined chat message or not 
            //messageId = 0 if it is custom text chat
            if (chatMessageId > 0)
            {
                ChatWindowScript cws = getChatWindowScript(false);
                List<MessageDetails> predefinedMsgList = cws.getPredefinedMsgList();
                if (predefinedMsgList != null)
                {
                    // Linear search over the predefined list; the first entry with a matching id
                    // supplies the template name and ends the loop.
                    for (int i = 0; i < predefinedMsgList.Count; i++)
                    {
                        MessageDetails message = predefinedMsgList[i];
                        int msgId = message.msgId;
                        if (msgId == chatMessageId)
                        {
                            chatType = "Pre_" + chatMessageId;
                            switch (GameData.Instance.gameId)
                            {
                                case 2:
                                    chatText = RummyGameData.Instance.getChatTemplateData(message.msgName);
                                    break;

                                case 1:
                                    chatText = TeenPattiGameData.Instance.getChatTemplateData(message.msgName);
                                    break;

                                case 3:
                                    chatText = PokerGameData.Instance.getChatTemplateData(message.msgName);
                                    break;
                            }
                            break;
                        }
                    }
                }
                // The resolved text is written back so that chatResponseHandler can fall back to
                // it when messageName is empty.
                chatResponse.chatText = chatText;

            }
            //Track chat received event
            TrackingData data = TrackingData.Instance;
            long gameNumber = getGameNumber();
            // st1 joins the table and game numbers; table 1201 and game 57 give "1201_57".
            data.setSt1(string.Empty + GameData.Instance.currTableID + "_" + gameNumber);
            data.setSt2(string.Empty);
            data.setSt3(chatType);
            if (GameData.Instance.gameId == 3)
            {
                data.setName("Poker_ChatRecieved");
            }
            else {
                data.setName("ChatRecieved");
            }
            data.setValue(chatResponse.playerID.ToString());
            TrackingUtility.getInstance().trackAction(data);

            // Only chats for the loaded table are tracked and shown on a seat.
            chatResponseHandler(chatResponse);
        }

        // The notification sound plays for any chat not sent by the local player, including chats
        // for another table.
        if (playerID != UserData.Instance.playerID)
        {
            AudioPlayer.instance.playSound(AudioPlayer.instance.NOTIFICATION, 0);
        }
    }

    /// <summary>
    /// Returns the gameId field of the cached GameSetup for the current game, or 0 when none is
    /// cached or the game id is not 1 to 3.
    /// </summary>
    public long getGameNumber()
    {
        long gameNumber = 0;
        switch (GameData.Instance.gameId)
        {
            case 1:
                TeenpattiMessage.GameSetup teenpattiGameSetup = GameData.Instance.getSocketMessage<TeenpattiMessage.GameSetup>();
                if (teenpattiGameSetup != null)
                {
                    gameNumber = teenpattiGameSetup.gameId;
                }
                break;

            case 2:
                RummyMessage.GameSetup rummyGameSetup = GameData.Instance.getSocketMessage<RummyMessage.GameSetup>();
                if (rummyGameSetup != null)
                {
                    gameNumber = rummyGameSetup.gameId;
                }
                break;

            case 3:
                PokerMessage.GameSetup pokerGameSetup = GameData.Instance.getSocketMessage<PokerMessage.GameSetup>();
                if (pokerGameSetup != null)
                {
                    gameNumber = pokerGameSetup.gameId;
                }
                break;
        }

        return gameNumber;
    }

    void chatResponseHandler(ChatResponse chatResponse)
    {
        if (chatResponse != null)
        {
            long playerId = chatResponse.playerID;
            // A non-empty messageName is treated as a template name and translated by the current
            // game's data. Otherwise the raw chatText is shown.
            String chatText = chatResponse.messageName;
            if (chatText == null || chatText.Length == 0)
            {
                chatText = chatResponse.chatText;
            }
            else
            {
                switch (GameData.Instance.gameId)
                {
                    case 2:
                        chatText = RummyGameData.Instance.getChatTemplateData(chatText);
                        break;

                    case 1:
                        chatText = TeenPattiGameData.Instance.getChatTemplateData(chatText);
                        break;

                    case 3:
                        chatText = PokerGameData.Instance.getChatTemplateData(chatText);
                        break;
                }
            }
            switch (GameData.Instance.gameId)
            {
                case 2:
                    // Rummy looks up the player view directly by user id.
                    RummyPlayerView playerView = RummyPlayerProfiles.Instance.getPlayerFromUserID(playerId);
                    if (playerView != null)
                    {
                        playerView.showChatText(chatText);
                    }

                    break;

                case 1:
                    if (gameSeats != null)
                    {
                        // Teen Patti finds the seat by player id, then its position in the seat
                        // list, and uses that index to get the view. IndexOf returns -1 when the
                        // seat is not in the list.
                        TeenpattiMessage.TableSeat teenPattiTableSeat = gameSeats.getSeatFromID(playerId);
                        int teenpattiSeatIndex = gameSeats.getTableSeats().IndexOf(teenPattiTableSeat);
                        PlayerView view = gameSeats.getPlayerView(teenpattiSeatIndex);
                        if (view != null)
                        {
                            view.showChatText(chatText);
                        }
                    }
                    break;

                case 3:
                    if (pokergameSeats != null)
                    {
                        // Poker uses the same lookup as Teen Patti, but through the poker seat
                        // helper.
                        PokerMessage.TableSeat pokerTableSeat = pokergameSeats.getSeatFromID(playerId);
                        int pokerSeatIndex = pokergameSeats.getTableSeats().IndexOf(pokerTableSeat);
                        PokerPlayerView view = pokergameSeats.getPlayerView(pokerSeatIndex);
                        if (view != null)
                        {
                            view.showChatText(chatText);
                        }
                    }
                    break;
            }
        }



    }

    public void enableLeaveTableButtons()
    {
    }

    public void disableLeaveTableButtons()
    {
    }


    /// <summary>
    /// Moves to a different table after making a request to switch table in the backmenu
    /// </summary>
    public void switchGameTable()
    {
        // The Deals Rummy bottom bar is hidden before the scene reloads.
        if (RummyGameData.Instance.isDealsRummy() && RummyGameController.Instance != null)
        {
            RummyGameController.Instance.showDealsRummyBottomBar(false, 0);
        }
        PopupLayer.Instance.enableBusyCursor = true;
        // The list holds the old table id and then the old template id, in that order, under
        // SWITCH_TABLE. The current ids are zeroed before the same scene index is reloaded.
        List<long> switchTableIds = new List<long>();
        switchTableIds.Add(GameData.Instance.currTableID);
        switchTableIds.Add(GameData.Instance.currTemplateID);
        GameData.Instance.currTableID = 0;
        GameData.Instance.currTemplateID = 0;
        Dictionary<string, object> loadData = new Dictionary<string, object>();
        loadData.Add(GamePlayConstants.SWITCH_TABLE, switchTableIds);
        BaseController.SwitchScene(BaseController.Instance.currentSceneIndex, loadData);
    }

   
    /// <summary>
    /// Opens the chat window
    /// </summary>
    public void chatBtnClicked()
    {
        GamePlayUtils.playButtonClickSound();
        ChatWindowScript chatWindowScript = getChatWindowScript(true);
        chatWindowScript.chatWindowOpened();
    }

    /// <summary>
    /// Every call fetches the chat prefab and either shows or hides it, so the visibility always
    /// follows the argument.
    /// </summary>
    ChatWindowScript getChatWindowScript(bool isVisible)
    {
        ChatWindowScript chatWindowScript = PrefabInstantiator.Instance.getLoadedPrefab<ChatWindowScript>(PopupLayer.Instance.layer1, false);
        if (isVisible)
        {
            chatWindowScript.showPopup(0f);
        }
        else {
            chatWindowScript.hidePopup();
        }

        return chatWindowScript;

    }


    public void showTableId(long tableId)
    {
        // The table id label prefab is fetched on each call and given the new id.
        TableIdScript tableIdScript = PrefabInstantiator.Instance.getLoadedPrefab<TableIdScript>(layer1.transform, true);
        tableIdScript.setTableId(tableId);
    }

    public override void sendStoreTracking()
    {
        // Fields are set on the shared TrackingData singleton before it is sent.
        TrackingData data = TrackingData.Instance;
        data.setSt1("Store");
        data.setSt2("Display");
        data.setSt3("GamePlay");
        data.setName("StoreEntered");
        TrackingUtility.getInstance().trackAction(data);
    }


    public virtual void showingTableAnnouncement()
    {

    }
    public virtual void switchGameBonusPopUp()
    {
        // Teen Patti, Rummy and Poker responses are checked in that order, and the first one
        // cached is used. switchGameItem selects which option in availableSwitchOPtion is shown.
        SwitchTableDetailCommon  SwitchToTableObj = null;
        if (GameData.Instance.getSocketMessage<TeenpattiMessage.SwitchPopUpResponse>() != null)
        {
            SwitchToTableObj = new SwitchTableDetailCommon(GameData.Instance.getSocketMessage<TeenpattiMessage.SwitchPopUpResponse>().availableSwitchOPtion[GameData.Instance.switchGameItem]);
        }
        else if (GameData.Instance.getSocketMessage<RummyMessage.SwitchPopUpResponse>() != null)
        {
            SwitchToTableObj = new SwitchTableDetailCommon(GameData.Instance.getSocketMessage<RummyMessage.SwitchPopUpResponse>().availableSwitchOPtion[GameData.Instance.switchGameItem]);
        }
        else if (GameData.Instance.getSocketMessage<PokerMessage.SwitchPopUpResponse>() != null)
        {
            SwitchToTableObj = new SwitchTableDetailCommon(GameData.Instance.getSocketMessage<PokerMessage.SwitchPopUpResponse>().availableSwitchOPtion[GameData.Instance.switchGameItem]);
        }
        SwitchGameBonusPopup popUp = PrefabInstantiator.Instance.getLoadedPrefab<SwitchGameBonusPopup>(PopupLayer.Instance.layer1, true);
        // The popup is moved to last sibling so it draws above the other popups on layer1.
        popUp.transform.SetAsLastSibling();
        popUp.SetData(SwitchToTableObj);
        popUp.showPopup(5f);

        // Tracking records the reward, the target template, the tracked game id and, when an
        // account response is cached, the chip stack.
        TrackingData data = TrackingData.Instance;
        data.setSt1(string.Empty + SwitchToTableObj.reward);
        data.setSt2(string.Empty + SwitchToTableObj.targetTemplateId);
        data.setSt3(string.Empty + GamePlayUtils.Instance.getTrackGameID());
        data.setName("SawSwitchBonus");
        AccountDetailResponse accountDetailResponse = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        if (accountDetailResponse != null)
        {
            data.setValue(string.Empty + accountDetailResponse.chipsStck);
        }
        TrackingUtility.getInstance().trackAction(data);
        // All three responses are removed. sendFindGameReq and onSwitchGameHandResponce read these
        // cached responses, so they must run before this.
        GameData.Instance.removeSocketMessage<TeenpattiMessage.SwitchPopUpResponse>();
        GameData.Instance.removeSocketMessage<RummyMessage.SwitchPopUpResponse>();
        GameData.Instance.removeSocketMessage<PokerMessage.SwitchPopUpResponse>();
    }
    /// <summary>
    /// Uses the same first-cached lookup order as switchGameBonusPopUp and copies the target game,
    /// template, fixed-limit flag and option id (sent as bonusId). With nothing cached it sends
    /// zeros and false.
    /// </summary>
    public void sendFindGameReq()
    {
        int gameId = 0;
        int templateID = 0;
        bool isFixedLimit = false;
        int bonusId = 0;
        if (GameData.Instance.getSocketMessage<TeenpattiMessage.SwitchPopUpResponse>() != null)
        {
            TeenpattiMessage.SwitchPopUpResponse Message = GameData.Instance.getSocketMessage<TeenpattiMessage.SwitchPopUpResponse>();
            gameId = Message.availableSwitchOPtion[GameData.Instance.switchGameItem].targetGid;
            templateID = Message.availableSwitchOPtion[GameData.Instance.switchGameItem].targetTemplateId;
            isFixedLimit = Message.availableSwitchOPtion[GameData.Instance.switchGameItem].isFixedLimit;
            bonusId = Message.availableSwitchOPtion[GameData.Instance.switchGameItem].id;
        }
        else if (GameData.Instance.getSocketMessage<RummyMessage.SwitchPopUpResponse>() != null)
        {
            RummyMessage.SwitchPopUpResponse Message = GameData.Instance.getSocketMessage<RummyMessage.SwitchPopUpResponse>();
            gameId = Message.availableSwitchOPtion[GameData.Instance.switchGameItem].targetGid;
            templateID = Message.availableSwitchOPtion[GameData.Instance.switchGameItem].targetTemplateId;
            isFixedLimit = Message.availableSwitchOPtion[GameData.Instance.switchGameItem].isFixedLimit;
            bonusId = Message.availableSwitchOPtion[GameData.Instance.switchGameItem].id;
        }
        else if (GameData.Instance.getSocketMessage<PokerMessage.SwitchPopUpResponse>() != null)
        {
            PokerMessage.SwitchPopUpResponse Message = GameData.Instance.getSocketMessage<PokerMessage.SwitchPopUpResponse>();
            gameId = Message.availableSwitchOPtion[GameData.Instance.switchGameItem].targetGid;
            templateID = Message.availableSwitchOPtion[GameData.Instance.switchGameItem].targetTemplateId;
            isFixedLimit = Message.availableSwitchOPtion[GameData.Instance.switchGameItem].isFixedLimit;
            bonusId = Message.availableSwitchOPtion[GameData.Instance.switchGameItem].id;
        }
        findGame(gameId, templateID, isFixedLimit,bonusId);
    }

    /// <summary>
    /// Nothing is sent unless MegaBonusDetails is cached. Only the bonus game id is passed on, with
    /// template 0, bonusId 0 and the mega bonus flag set.
    /// </summary>
    public void senFindMeAGameFromMegaBonus()
    {
        MegaBonusDetails megaBonusDetails = GameData.Instance.getSocketMessage<MegaBonusDetails>();
        if (megaBonusDetails != null)
        {
            int gameId = megaBonusDetails.gid;
            int templateID = 0;
            bool isFixedLimit = false;
            int bonusId = 0;
            findGame(gameId, templateID, isFixedLimit, bonusId,true);
        }
       
    }

    /// <summary>
    /// Builds a single FindMeAGame from the arguments, the local player id and, when cached, the
    /// account's chip stack; chipsBal keeps its default otherwise.
    /// </summary>
    private void findGame(int gameId = 0, int templateID = 0, bool isFixedLimit = false,int bonusId = 0,bool isMegaBonus = false)
    {
        AccountDetailResponse account = GameData.Instance.getSocketMessage<AccountDetailResponse>();
        FindMeAGame findMeAGame = new FindMeAGame();
        if (account != null)
        {
            findMeAGame.chipsBal = account.chipsStck;
        }
        findMeAGame.fixedLimit = false;
        findMeAGame.isRealPlayer = true;
        findMeAGame.isPremium = false;
        findMeAGame.gameId = gameId;
        findMeAGame.templateID = templateID;
        findMeAGame.receiverID = 0;
        findMeAGame.fixedLimit = isFixedLimit;
        findMeAGame.bonusId = bonusId;
        findMeAGame.playerID = UserData.Instance.playerID;
        findMeAGame.isMegaBonus = isMegaBonus;
        MessageHandler.Instance.sendMessage(findMeAGame);
    }

    /// <summary>
    /// Unlike the find-game path, this picks the response by the current gameId and maps the
    /// option's targetGid to a name; targetGid 2, for example, gives gameName[1], which is "RUMMY".
    /// </summary>
    public void onSwitchGameHandResponce()
    {
        switch (GameData.Instance.gameId)
        {
            case 1:
                TeenpattiMessage.SwitchPopUpResponse teenpatticSwitchGameResponce = GameData.Instance.getSocketMessage<TeenpattiMessage.SwitchPopUpResponse>();
                playNowButtonClicked(gameName[teenpatticSwitchGameResponce.availableSwitchOPtion[(GameData.Instance.switchGameItem)].targetGid - 1]);
                break;
            case 2:
                RummyMessage.SwitchPopUpResponse rummySwitchGameResponce = GameData.Instance.getSocketMessage<RummyMessage.SwitchPopUpResponse>();
                playNowButtonClicked(gameName[rummySwitchGameResponce.availableSwitchOPtion[GameData.Instance.switchGameItem].targetGid - 1]);
                break;
            case 3:
                PokerMessage.SwitchPopUpResponse pokerSwitchGameResponce = GameData.Instance.getSocketMessage<PokerMessage.SwitchPopUpResponse>();
                playNowButtonClicked(gameName[pokerSwitchGameResponce.availableSwitchOPtion[GameData.Instance.switchGameItem].targetGid - 1]);

                break;
        }
    }

    /// <summary>
    /// The view is loaded on every call but is only filled and activated when cached details exist
    /// for the game now being played.
    /// </summary>
    public virtual void showMegaBonusView()
    {
        megaBonusView = PrefabInstantiator.Instance.getLoadedPrefab<MegaBonusView>(layer1.transform, false);
        MegaBonusDetails megaBonusDetails = GameData.Instance.getSocketMessage<MegaBonusDetails>();
        if (megaBonusDetails != null && megaBonusDetails.gid == GameData.Instance.gameId)
        {
            megaBonusView.setData(megaBonusDetails);
            megaBonusView.gameObject.SetActive(true);
        }  
    } 

    /// <summary>
    /// The base handler runs first, then the view is refreshed while time remains and the view
    /// exists.
    /// </summary>
    public override void megaBonusDetailsHandler(MegaBonusDetails megaBonusDetails)
    {
        base.megaBonusDetailsHandler(megaBonusDetails);
        if (GameData.Instance.isMegaBonusEnabled && megaBonusDetails != null)
        {
            if (megaBonusTimeLeft > 0 && megaBonusView != null)
            {
                megaBonusView.gameObject.SetActive(true);
                megaBonusView.setData(megaBonusDetails);
            }           
            // The intermediate popup is shown at most once, because the stored flag blocks later
            // updates. With intermediateTime 300 and 250 left, the popup shows and the flag is
            // set.
            if (megaBonusTimeLeft < intermediateTime && !LocalStorageUtility.getBooleanValue("isMegaBonusIntermediateShown"))
            {
                showMegaBonusPopUp();
                LocalStorageUtility.storeLocally("isMegaBonusIntermediateShown", true);
            }
        }
    }
    /// <summary>
    /// Shows the reward popup centred on its layer for 5, hides the running bonus view and removes
    /// the cached details, so showMegaBonusView and senFindMeAGameFromMegaBonus no longer act on
    /// them.
    /// </summary>
    public override void megaBonusClaimResponseHandler(MegaBonusClaimResponse megaBonusClaimResponse)
    {
        base.megaBonusClaimResponseHandler(megaBonusClaimResponse);
        MegaBonusGotBonus megaBonusGotBonus = PrefabInstantiator.Instance.getLoadedPrefab<MegaBonusGotBonus>(PopupLayer.Instance.layer2, false);
        megaBonusGotBonus.setData(megaBonusClaimResponse.gid, megaBonusClaimResponse.rewardAmt);
        megaBonusGotBonus.transform.localPosition = new Vector3(0f,0f,0f);
        megaBonusGotBonus.showPopup(5f);
        if (megaBonusView != null)
            megaBonusView.gameObject.SetActive(false);
        GameData.Instance.removeSocketMessage<MegaBonusDetails>();
    }

    /// <summary>
    /// Passes the state on only when an indicator has been assigned.
    /// </summary>
    public void setSignalStrength(SignalStrengthLogic.SignalStrengthStates signalStrengthState)
    {
        if (signalStrengthIndicator != null)
        {
            signalStrengthIndicator.setSignalIndicator(signalStrengthState);
        }
    }
}
