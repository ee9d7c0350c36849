/*
 * Routes rummy frames by class id to the lobby and game controller singletons, storing some
 * decoded messages in GameData, and rebuilds the list of frames held while the game is paused. The
 * pause queue lives in two static fields: messageNames holds keys in arrival order, and
 * messagesList maps each key to its latest frame. handleGamePause picks a key per frame so most
 * classes keep only their newest frame and some keep every copy. Table-state and lobby events
 * prune older keys through clearQueue, and then the caller's list is replaced by the frames in key
 * order.
 */
using CommonLibrary;
using CommonMessage;
using System.Collections.Generic;
using RummyMessage;

public class RummyMessageHandler {
    /// <summary>
    /// Keys of queued pause frames in order; a key is the class id text, sometimes followed by a
    /// counter or by a notification type and player id.
    /// </summary>
    private static List<string> messageNames = new List<string>();
    /// <summary>
    /// Latest frame for each key; taking a name out of messageNames alone keeps its frame out of
    /// the rebuilt pause list.
    /// </summary>
    private static Dictionary<string, Frame> messagesList = new Dictionary<string, Frame>();
    public static void processLobbyMessages(Frame frame) {
        RummyLobbyController rummyLobbyController = RummyLobbyController.Instance;
        frame.messageName = "Unprocessed " + frame.classID;
        switch (frame.classID) {
            // The message is stored in GameData before checkForURtoUCNuj is called.
            case RummyMessage.MessageConstants.URUPGRADENUJ:
                GameData.Instance.setSocketMessage(MessageHandler.getMessage<URUpgradeNUJ>(frame));
                rummyLobbyController.checkForURtoUCNuj();
                break;
            case RummyMessage.MessageConstants.SWITCHPOPUPRESPONSE:
                // As in the poker handler, all three games' stored switch-popup responses are
                // cleared before the switchGameEnabled check decides whether the new one is stored
                // and shown.
                GameData.Instance.removeSocketMessage<TeenpattiMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<RummyMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<PokerMessage.SwitchPopUpResponse>();
                ABFeatures abf = GameData.Instance.getSocketMessage<ABFeatures>();
                if (abf.switchGameEnabled) {
                    RummyMessage.SwitchPopUpResponse switchPopUpResponse = MessageHandler.getMessage<RummyMessage.SwitchPopUpResponse>(frame);
                    GameData.Instance.setSocketMessage(switchPopUpResponse);
                    SwitchPopUpResponseCommon.Instance.SetData(switchPopUpResponse);
                    rummyLobbyController.onSwitchPopupRes();
                }
                break;
            default:
                break;
        }
        ParentController.showLog("processRummyLobbyMessages : " + frame.messageName + " : " + frame.message);
    }
    public static void processGameMessages(Frame frame) {
        RummyGameController rummyGameController = RummyGameController.Instance;
        frame.messageName = "Unprocessed " + frame.classID;
        switch (frame.classID) {
            // TABLEINFO records the table and template ids; the receiverID filter in the default
            // branch compares against the table id set here.
            case RummyMessage.MessageConstants.TABLEINFO:
                TableInfo table = MessageHandler.getMessage<TableInfo>(frame);
                GameData.Instance.currTableID = table.tableID;
                GameData.Instance.currTemplateID = table.templateId;
                rummyGameController.onTableInfo(table);
                break;
            // A play-now failure becomes a local TakeToLobby with bootout false and follows the
            // normal lobby path.
            case CommonMessage.MessageConstants.PLAYNOWFAILURE:
                RummyMessage.TakeToLobby takeToLobbyTemp = new RummyMessage.TakeToLobby() {
                    bootout = false,
                };
                rummyGameController.takePlayerToLobby(takeToLobbyTemp);
                break;
            case RummyMessage.MessageConstants.TAKETOLOBBY:
                RummyMessage.TakeToLobby takeToLobby = MessageHandler.getMessage<RummyMessage.TakeToLobby>(frame);
                rummyGameController.takePlayerToLobby(takeToLobby);
                break;
            case RummyMessage.MessageConstants.TRNPLAYERLIST:
                TrnPlayerList players = MessageHandler.getMessage<TrnPlayerList>(frame);
                GameData.Instance.setSocketMessage(players);
                rummyGameController.onTrnPlayerDetails(players);
                break;
            // Inside a game this message is only stored; unlike the lobby path, no controller
            // check follows.
            case RummyMessage.MessageConstants.URUPGRADENUJ:
                GameData.Instance.setSocketMessage(MessageHandler.getMessage<URUpgradeNUJ>(frame));
                break;
            case RummyMessage.MessageConstants.SWITCHPOPUPRESPONSE:
                GameData.Instance.removeSocketMessage<TeenpattiMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<RummyMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<PokerMessage.SwitchPopUpResponse>();
                ABFeatures abf = GameData.Instance.getSocketMessage<ABFeatures>();
                if (abf.switchGameEnabled) {
                    rummyGameController.onSwitchPopupRes(MessageHandler.getMessage<RummyMessage.SwitchPopUpResponse>(frame));
                }
                break;
            case RummyMessage.MessageConstants.SWITCHGAMEHANDLERRESPONSE:
                SwitchGameHandlerResponse switchGameResponce = MessageHandler.getMessage<SwitchGameHandlerResponse>(frame);
                if (switchGameResponce.isLeaveTableSuccess) {
                    rummyGameController.onSwitchGameHandResponce();
                }
                break;
            case RummyMessage.MessageConstants.SWITCHGAMEBONUSRESPONSE:
                rummyGameController.onSwitchGameBonusResponse(MessageHandler.getMessage<SwitchGameBonusResponse>(frame));
                break;
            default:
                // Table-bound classes run only when receiverID equals currTableID; other frames
                // and unknown ids are only logged.
                if (frame.receiverID == GameData.Instance.currTableID) {
                    switch (frame.classID) {
                        case RummyMessage.MessageConstants.TABLESTATE:
                            // The table state is decoded twice, once for the controller and once
                            // for the copy stored in GameData.
                            rummyGameController.onTableState(MessageHandler.getMessage<TableState>(frame));
                            GameData.Instance.setSocketMessage(MessageHandler.getMessage<TableState>(frame));
                            break;
                        case RummyMessage.MessageConstants.TABLESEATS:
                            rummyGameController.onTableSeats(MessageHandler.getMessage<TableSeats>(frame), true);
                            break;
                        case RummyMessage.MessageConstants.PLAYERSEQ:
                            rummyGameController.onPlayerSeq(MessageHandler.getMessage<PlayerSeq>(frame));
                            break;
                        case RummyMessage.MessageConstants.GAMESTATUS:
                            rummyGameController.onGameStatus(MessageHandler.getMessage<GameStatus>(frame));
                            break;
                        case RummyMessage.MessageConstants.GAMESETUP:
                            rummyGameController.setupGame(MessageHandler.getMessage<GameSetup>(frame));
                            break;
                        case RummyMessage.MessageConstants.GAMEPLAYNOTIF:
                            rummyGameController.onGamePlayNotif(MessageHandler.getMessage<GamePlayNotif>(frame));
                            break;
                        case RummyMessage.MessageConstants.CHANGESEATBALANCE:
                            rummyGameController.changeSeatBalanceHandler(MessageHandler.getMessage<ChangeSeatBalance>(frame));
                            break;
                        case RummyMessage.MessageConstants.PLAYERSTATEDETAILS:
                            rummyGameController.onPlayerStateDetails(MessageHandler.getMessage<PlayerStateDetails>(frame));
                            break;
                        case RummyMessage.MessageConstants.GAMEWINNER:
                            rummyGameController.onGameWinner(MessageHandler.getMessage<GameWinner>(frame));
                            break;
                        case RummyMessage.MessageConstants.SCOREWINDOW:
                            rummyGameController.onScoreWindow(MessageHandler.getMessage<ScoreWindow>(frame));
                            break;
                        case RummyMessage.MessageConstants.STAKEUPDATE:
                            rummyGameController.onStakeUpdate(MessageHandler.getMessage<StakeUpdate>(frame));
                            break;
                        case RummyMessage.MessageConstants.DEALINFO:
                            // DealInfo is stored before the controller sees it, each using its own
                            // decode.
                            GameData.Instance.setSocketMessage(MessageHandler.getMessage<DealInfo>(frame));
                            rummyGameController.onDealInfo(MessageHandler.getMessage<DealInfo>(frame));
                            break;
                        case RummyMessage.MessageConstants.RESETCARDS:
                            ParentController.showLog("Nsks: Resetting Cards");
                            rummyGameController.onResetCards(MessageHandler.getMessage<ResetCards>(frame));
                            break;
                    }
                }
                break;
        }
        ParentController.showLog("processRummyGameMessages : " + frame.messageName + " : " + frame.message);
    }
    /// <summary>
    /// Keys are built from classID. PLAYERSTATEDETAILS and CHANGESEATBALANCE take the lowest unused
    /// counter so every such frame is kept: with keys C1 and C2 queued, the next becomes C3. Any
    /// other class drops its existing key, so the re-added key moves to the end and its newer frame
    /// replaces the old one in messagesList.
    /// </summary>
    public static void handleGamePause(Frame message, List<Frame> pauseMessageList) {
        string messageName = message.classID + string.Empty;
        if (message.classID == RummyMessage.MessageConstants.PLAYERSTATEDETAILS ||
            message.classID == RummyMessage.MessageConstants.CHANGESEATBALANCE) {
            int suffix = 1;
            while (messageNames.Contains(messageName + suffix)) {
                suffix++;
            }
            messageName = messageName + suffix;
        } else if (messageNames.Contains(messageName)) {
            messageNames.Remove(messageName);
        }

        // Game-play notifications are keyed by class id, notification type and, when the playing
        // user is the local player, that player's id, so one frame is kept per type and owner.
        if (message.classID == RummyMessage.MessageConstants.GAMEPLAYNOTIF) {
            GamePlayNotif gamePlayNotif = MessageHandler.getMessage<GamePlayNotif>(message);
            // On the local player's turn (type 1) with auto drop selected, the drop request is
            // sent at once from inside the pause handler.
            if (gamePlayNotif.notifType == 1 && gamePlayNotif.playingUser == UserData.Instance.playerID) { // playerturn
                if (RummyGameController.Instance.isAutoDropSelected) {
                    RummyGameController.Instance.resetAutoDropInPause();
                    RummyGameController.Instance.sendDropRequest();
                } else {
                    RummyPlayerView user = RummyPlayerProfiles.Instance.getPlayerFromUserID(gamePlayNotif.playingUser);
                    var args = new object[2]{
                        user.playerName + " it's your turn to play!", message.receiverID
                        };
                }
            }

            // Example: type T for the local player with id P gives key CTP, while type T for
            // another player gives CT; any older key of the same name is removed so the new one is
            // re-added at the end.
            long self = UserData.Instance.playerID;
            messageName = message.classID + string.Empty + gamePlayNotif.notifType + (gamePlayNotif.playingUser == self ? self + string.Empty : string.Empty);
            messageNames.Remove(messageName);
            // A new player turn drops queued notification keys C0 through C24 that carry no player
            // suffix, except wrong finish, finish-declare timeout, drop and game winner, which
            // stay queued.
            if (gamePlayNotif.notifType == (int)RummyGameData.GamePlayNotifTypes.PLAYER_TURN) {
                for (int i = 0; i < 25; i++) {
                    switch ((RummyGameData.GamePlayNotifTypes)i) {
                        case RummyGameData.GamePlayNotifTypes.WRONG_FINISH:
                        case RummyGameData.GamePlayNotifTypes.FINISH_DECLARE_TIMEOUT:
                        case RummyGameData.GamePlayNotifTypes.DROP:
                        case RummyGameData.GamePlayNotifTypes.GAME_WINNER:
                            break;
                        default:
                            string notifName = message.classID + string.Empty + i;
                            messageNames.Remove(notifName);
                            break;
                    }

                }
            }
            // Timeout and time left are saved through RummyGameUtils: declare timeouts go to the
            // declare timer, while player turn, finish and declare notifications go to the player
            // turn timer.
            switch ((RummyGameData.GamePlayNotifTypes)gamePlayNotif.notifType) {
                case RummyGameData.GamePlayNotifTypes.DECLARE_TIMEOUT:
                    RummyGameUtils.Instance.saveDeclareTimer(gamePlayNotif.playTimeout, gamePlayNotif.timeLeft);
                    break;
                case RummyGameData.GamePlayNotifTypes.PLAYER_TURN:
                case RummyGameData.GamePlayNotifTypes.FINISH:
                case RummyGameData.GamePlayNotifTypes.DECLARE:
                    RummyGameUtils.Instance.savePlayerTurnTimer(gamePlayNotif.playTimeout, gamePlayNotif.timeLeft);
                    break;
            }
        } else if (message.classID == RummyMessage.MessageConstants.TABLESTATE) {
            TableState tableState = MessageHandler.getMessage<TableState>(message);

            // On table state 3 the game is flagged as completed during pause and clearQueue(false)
            // keeps only TABLESEATS, TABLEINFO and CHANGESEATBALANCE keys. The stored StakeUpdate
            // and the player turn timer are cleared too.
            if (tableState.tableState == 3) {
                RummyGameData.Instance.onGameCompleteOnPause = true;
                RummyGameController.Instance.hideTryOtherGames();
                clearQueue(false);
                GameData.Instance.removeSocketMessage<StakeUpdate>();
                RummyGameUtils.Instance.clearPlayerTurnTimer();
            }
        } else if (message.classID == CommonMessage.MessageConstants.PLAYNOWFAILURE ||
                   message.classID == RummyMessage.MessageConstants.TAKETOLOBBY) {
            clearQueue();
        }

        // The current frame is added after any pruning above, so it is always in the rebuilt list;
        // messagesList overwrites an earlier frame under the same key.
        messageNames.Add(messageName);
        messagesList[messageName] = message;

        // The caller's list is replaced wholesale by the frames for messageNames in order, so
        // anything else it held is lost.
        pauseMessageList.Clear();
        for (int i = 0; i < messageNames.Count; i++) {
            pauseMessageList.Add(messagesList[messageNames[i]]);
        }
    }
    /// <summary>
    /// Removes names and their frames from the pause queue in place; i advances only past kept
    /// keys, because each removal shifts the next key into index i.
    /// </summary>
    public static void clearQueue(bool clearEverything = true) {
        if (clearEverything) {
            for (int i = 0; i < messageNames.Count;) {
                string key = messageNames[i];
                // A full clear keeps only the exact DOWNTIMEPAGE key.
                if (!key.Equals(CommonMessage.MessageConstants.DOWNTIMEPAGE + string.Empty)) {
                    messageNames.Remove(key);
                    messagesList.Remove(key);
                } else {
                    i++;
                }
            }
        } else {
            for (int i = 0; i < messageNames.Count;) {
                string key = messageNames[i];
                // A partial clear keeps TABLESEATS and TABLEINFO by exact match and
                // CHANGESEATBALANCE by Contains, which also covers its counter-suffixed keys such
                // as C1 and C2.
                if (!key.Equals(RummyMessage.MessageConstants.TABLESEATS + string.Empty) &&
                    !key.Contains(RummyMessage.MessageConstants.CHANGESEATBALANCE + string.Empty) &&
                    !key.Equals(RummyMessage.MessageConstants.TABLEINFO + string.Empty)) {
                    messageNames.Remove(key);
                    messagesList.Remove(key);
                } else {
                    i++;
                }
            }
        }
    }
}
