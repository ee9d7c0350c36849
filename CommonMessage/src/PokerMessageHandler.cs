/*
 * Routes incoming poker frames by class id to the lobby or game controller singletons, decoding
 * each payload with MessageHandler.getMessage, and manages the frames held while the game is
 * paused. processGameMessages records the table id from TABLEINFO in GameData, and later
 * table-bound frames are dispatched only when their receiverID matches that id. handleGamePause
 * appends every paused frame to the caller's list. Before appending, it prunes older entries
 * through clearMessageQueue when a betting table state or a return to the lobby makes them stale.
 */
using CommonLibrary;
using CommonMessage;
using PokerMessage;
using System.Collections.Generic;

public class PokerMessageHandler {
    /// <summary>
    /// Only switch-popup responses are handled in the lobby; every other class id falls to the
    /// empty default and is just logged.
    /// </summary>
    public static void processLobbyMessages(Frame frame) {
        PokerLobbyController p = PokerLobbyController.Instance;
        // The log label starts as Unprocessed plus the class id and stays that way unless a called
        // method rewrites frame.messageName.
        frame.messageName = "Unprocessed " + frame.classID;
        switch (frame.classID) {
            case PokerMessage.MessageConstants.SWITCHPOPUPRESPONSE:
                // Stored switch-popup responses from teenpatti, rummy and poker are all discarded
                // first, so an older popup cannot linger even when the AB flag below turns the
                // feature off.
                GameData.Instance.removeSocketMessage<TeenpattiMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<RummyMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<PokerMessage.SwitchPopUpResponse>();
                ABFeatures abf = GameData.Instance.getSocketMessage<ABFeatures>();
                // Only when the stored ABFeatures has switchGameEnabled set is the new response
                // decoded, saved in GameData, handed to the shared popup holder and announced to
                // the lobby controller.
                if (abf.switchGameEnabled) {
                    SwitchPopUpResponse switchPopUpResponse = MessageHandler.getMessage<SwitchPopUpResponse>(frame);
                    GameData.Instance.setSocketMessage(switchPopUpResponse);
                    SwitchPopUpResponseCommon.Instance.SetData(switchPopUpResponse);
                    p.onSwitchPopupRes();
                }
                break;
            default:
                break;
        }
        ParentController.showLog("processPokerLobbyMessages : " + frame.messageName + " : " + frame.message);
    }

    public static void processGameMessages(Frame frame) {
        PokerGameController pokerGameController = PokerGameController.Instance;
        frame.messageName = "Unprocessed " + frame.classID;
        ParentController.showLog("Process game messages:  " + frame.message);
        switch (frame.classID) {
            // TABLEINFO sets currTableID, which the receiverID check in the default branch
            // compares against, so table frames arriving before it are not dispatched.
            case PokerMessage.MessageConstants.TABLEINFO:
                TableInfo table = MessageHandler.getMessage<TableInfo>(frame);
                GameData.Instance.currTableID = table.tableID;
                GameData.Instance.currTemplateID = table.templateId;
                pokerGameController.onTableInfo(table);
                break;
            // A play-now failure has no payload decoded here; a local TakeToLobby with bootout
            // false sends the player down the same lobby path as a server TAKETOLOBBY.
            case CommonMessage.MessageConstants.PLAYNOWFAILURE:
                PokerMessage.TakeToLobby takeToLobbyTemp = new PokerMessage.TakeToLobby() {
                    bootout = false,
                };
                pokerGameController.takePlayerToLobby(takeToLobbyTemp);
                break;
            case PokerMessage.MessageConstants.TAKETOLOBBY:
                PokerMessage.TakeToLobby takeToLobby = MessageHandler.getMessage<PokerMessage.TakeToLobby>(frame);
                pokerGameController.takePlayerToLobby(takeToLobby);
                break;
            case PokerMessage.MessageConstants.SWITCHPOPUPRESPONSE:
                // Same clearing and AB gate as the lobby path, but the decoded response goes
                // straight to the game controller and is not stored in GameData.
                GameData.Instance.removeSocketMessage<TeenpattiMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<RummyMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<PokerMessage.SwitchPopUpResponse>();
                ABFeatures abf = GameData.Instance.getSocketMessage<ABFeatures>();
                if (abf.switchGameEnabled) {
                    pokerGameController.onSwitchPopupRes(MessageHandler.getMessage<PokerMessage.SwitchPopUpResponse>(frame));
                }
                break;
            case PokerMessage.MessageConstants.SWITCHGAMEHANDLERRESPONSE:
                SwitchGameHandlerResponse switchGameResponce = MessageHandler.getMessage<SwitchGameHandlerResponse>(frame);
                // The game controller is told only when leaving the table succeeded; a failed
                // leave produces no call.
                if (switchGameResponce.isLeaveTableSuccess) {
                    pokerGameController.onSwitchGameHandResponce();
                }
                break;
            case PokerMessage.MessageConstants.SWITCHGAMEBONUSRESPONSE:
                pokerGameController.onSwitchGameBonusResponse(MessageHandler.getMessage<SwitchGameBonusResponse>(frame));
                break;
            default:
                // Remaining class ids are handled only for the current table: a frame whose
                // receiverID differs from currTableID, or whose id matches no inner case, only
                // reaches the final log.
                if (frame.receiverID == GameData.Instance.currTableID) {
                    switch (frame.classID) {
                        case PokerMessage.MessageConstants.GAMESTATUS:
                            pokerGameController.onGameStatus(MessageHandler.getMessage<GameStatus>(frame));
                            break;
                        case PokerMessage.MessageConstants.TABLESTATE:
                            pokerGameController.onTableState(MessageHandler.getMessage<TableState>(frame));
                            break;
                        case PokerMessage.MessageConstants.GAMEPLAYNOTIF:
                            pokerGameController.onGamePlayNotif(MessageHandler.getMessage<GamePlayNotif>(frame));
                            break;
                        case PokerMessage.MessageConstants.TABLESEATS:
                            pokerGameController.onTableSeats(MessageHandler.getMessage<TableSeats>(frame));
                            break;
                        case PokerMessage.MessageConstants.GAMESETUP:
                            pokerGameController.onGameSetup(MessageHandler.getMessage<GameSetup>(frame));
                            break;
                        case PokerMessage.MessageConstants.GAMEPLAYTURN:
                            pokerGameController.onGamePlayTurn(MessageHandler.getMessage<GamePlayTurn>(frame));
                            break;
                        case PokerMessage.MessageConstants.CHANGESEATBALANCE:
                            pokerGameController.changeSeatBalanceHandler(MessageHandler.getMessage<ChangeSeatBalance>(frame));
                            break;
                        case PokerMessage.MessageConstants.TAKETOLOBBY:
                            pokerGameController.takePlayerToLobby(MessageHandler.getMessage<PokerMessage.TakeToLobby>(frame));
                            break;
                        case PokerMessage.MessageConstants.DEALCARDS:
                            ParentController.showLog("community cards should be thrown here");
                            pokerGameController.OnCommunityCardsReceive(MessageHandler.getMessage<DealCards>(frame));
                            break;
                        case PokerMessage.MessageConstants.POTWINNERLIST:
                            ParentController.showLog("potwinners list received");
                            pokerGameController.HandlePotWinners(MessageHandler.getMessage<PotWinnerList>(frame));
                            break;
                        case PokerMessage.MessageConstants.PLAYERBETLIST:
                            ParentController.showLog("Player bet list received");
                            pokerGameController.OnBetListReceived(MessageHandler.getMessage<PlayerBetList>(frame));
                            break;
                    }
                }
                break;
        }
        ParentController.showLog("processPokerGameMessages : " + frame.messageName + " : " + frame.message);
    }
    /// <summary>
    /// Called for each frame while the game is paused; it may prune the list first, then always
    /// appends the frame, so the newest frame is never removed by its own pruning.
    /// </summary>
    public static void handleGamePause(Frame frame, List<Frame> pauseMessageList) {
        List<int> ignoreList = new List<int>();
        switch (frame.classID) {
            case PokerMessage.MessageConstants.TABLESTATE:
                TableState table = MessageHandler.getMessage<TableState>(frame);
                // A table state of 5 keeps only TABLESEATS, TABLEINFO and DOWNTIMEPAGE frames
                // queued, e.g. [TABLEINFO, GAMESTATUS, TABLESEATS] becomes [TABLEINFO, TABLESEATS]
                // before this TABLESTATE is appended.
                if (table.tableState == 5) { //betting
                    ignoreList.Add(PokerMessage.MessageConstants.TABLESEATS);
                    ignoreList.Add(PokerMessage.MessageConstants.TABLEINFO);
                    ignoreList.Add(CommonMessage.MessageConstants.DOWNTIMEPAGE);
                    clearMessageQueue(pauseMessageList, ignoreList);
                }
                break;
            // A play-now failure or lobby redirect drops every queued frame except DOWNTIMEPAGE.
            case CommonMessage.MessageConstants.PLAYNOWFAILURE:
            case PokerMessage.MessageConstants.TAKETOLOBBY:
                ignoreList.Add(CommonMessage.MessageConstants.DOWNTIMEPAGE);
                clearMessageQueue(pauseMessageList, ignoreList);
                break;
        }
        pauseMessageList.Add(frame);
    }
    /// <summary>
    /// Removes in place each frame whose classID is not in ignoreList, keeping survivors in their
    /// original order; an empty ignoreList empties the whole list.
    /// </summary>
    public static void clearMessageQueue(List<Frame> pauseMessageList, List<int> ignoreList) {
        for (int i = 0; i < pauseMessageList.Count; i++) {
            bool shouldRemove = true;
            for (int k = 0; k < ignoreList.Count; k++) {
                if (pauseMessageList[i].classID == ignoreList[k]) {
                    shouldRemove = false;
                }
            }
            // RemoveAt shifts later frames down, so i-- makes the loop recheck the same index:
            // with [A, B] both removable, A goes at index 0, i returns to 0, and B is removed
            // next.
            if (shouldRemove)
                pauseMessageList.RemoveAt(i--);
        }
    }
}
