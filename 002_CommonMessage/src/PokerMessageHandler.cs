using CommonLibrary;
using CommonMessage;
using PokerMessage;
using System.Collections.Generic;

/// <summary>
/// Routes poker server frames to the lobby or table controller and trims the queue of frames held
/// while the game is paused.
/// </summary>
public class PokerMessageHandler {
    public static void processLobbyMessages(Frame frame) {
        PokerLobbyController p = PokerLobbyController.Instance;
        // Default label; a handled case may overwrite it, so frames no case touches are logged as
        // unprocessed with their class ID.
        frame.messageName = "Unprocessed " + frame.classID;
        switch (frame.classID) {
            case MessageCodes.S_POKER_SWITCH_GAME_HANDLER_RESPONSE:
                // All three games' stored switch pop-up responses are cleared first, so an earlier
                // response from another game never lingers once a new one arrives.
                GameData.Instance.removeSocketMessage<TeenpattiMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<RummyMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<PokerMessage.SwitchPopUpResponse>();
                ABFeatures abf = GameData.Instance.getSocketMessage<ABFeatures>();
                // When the switch-game feature is off, the frame is dropped after the stale
                // responses are cleared, so no pop-up data is left stored.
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

    /// <summary>
    /// Handles table-level poker frames; the first cases apply whatever table is named, and the
    /// rest only to the current table.
    /// </summary>
    public static void processGameMessages(Frame frame) {
        PokerGameController pokerGameController = PokerGameController.Instance;
        frame.messageName = "Unprocessed " + frame.classID;
        ParentController.showLog("Process game messages:  " + frame.message);
        switch (frame.classID) {
            case MessageCodes.S_POKER_TABLE_INFO:
                TableInfo table = MessageHandler.getMessage<TableInfo>(frame);
                // The current table and template IDs are set here, before the controller runs,
                // because the receiverID filter below compares against currTableID.
                GameData.Instance.currTableID = table.tableID;
                GameData.Instance.currTemplateID = table.templateId;
                pokerGameController.onTableInfo(table);
                break;
            case MessageCodes.S_LEAVE_ROOM:
                // A plain leave-room carries no payload, so a TakeToLobby with bootout false is
                // built locally to reuse the same lobby path.
                PokerMessage.TakeToLobby takeToLobbyTemp = new PokerMessage.TakeToLobby() {
                    bootout = false,
                };
                pokerGameController.takePlayerToLobby(takeToLobbyTemp);
                break;
            case MessageCodes.S_POKER_TAKE_TO_LOBBY:
                PokerMessage.TakeToLobby takeToLobby = MessageHandler.getMessage<PokerMessage.TakeToLobby>(frame);
                pokerGameController.takePlayerToLobby(takeToLobby);
                break;
            case MessageCodes.S_POKER_SWITCH_GAME_HANDLER_RESPONSE:
                GameData.Instance.removeSocketMessage<TeenpattiMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<RummyMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<PokerMessage.SwitchPopUpResponse>();
                ABFeatures abf = GameData.Instance.getSocketMessage<ABFeatures>();
                if (abf.switchGameEnabled) {
                    pokerGameController.onSwitchPopupRes(MessageHandler.getMessage<PokerMessage.SwitchPopUpResponse>(frame));
                }
                break;
            case MessageCodes.S_POKER_SWITCH_GAME_HANDRESPONSE:
                SwitchGameHandlerResponse switchGameResponce = MessageHandler.getMessage<SwitchGameHandlerResponse>(frame);
                if (switchGameResponce.isLeaveTableSuccess) {
                    pokerGameController.onSwitchGameHandResponce();
                }
                break;
            case MessageCodes.S_POKER_SWITCH_GAME_BONUS_RESPONSE:
                pokerGameController.onSwitchGameBonusResponse(MessageHandler.getMessage<SwitchGameBonusResponse>(frame));
                break;
            default:
                // Frames addressed to any other table are silently ignored, e.g. late frames from
                // a table already left.
                if (frame.receiverID == GameData.Instance.currTableID) {
                    switch (frame.classID) {
                        case MessageCodes.S_POKER_GAME_STATUS:
                            pokerGameController.onGameStatus(MessageHandler.getMessage<GameStatus>(frame));
                            break;
                        case MessageCodes.S_POKER_TABLE_STATE:
                            pokerGameController.onTableState(MessageHandler.getMessage<TableState>(frame));
                            break;
                        case MessageCodes.S_POKER_GAME_PLAY_NOTIF:
                            pokerGameController.onGamePlayNotif(MessageHandler.getMessage<GamePlayNotif>(frame));
                            break;
                        case MessageCodes.S_POKER_TABLE_SEATS:
                            pokerGameController.onTableSeats(MessageHandler.getMessage<TableSeats>(frame));
                            break;
                        case MessageCodes.S_POKER_GAME_SETUP:
                            pokerGameController.onGameSetup(MessageHandler.getMessage<GameSetup>(frame));
                            break;
                        case MessageCodes.S_POKER_GAME_PLAY_TURN:
                            pokerGameController.onGamePlayTurn(MessageHandler.getMessage<GamePlayTurn>(frame));
                            break;
                        case MessageCodes.S_POKER_CHANGE_SEAT_BALANCE:
                            pokerGameController.changeSeatBalanceHandler(MessageHandler.getMessage<ChangeSeatBalance>(frame));
                            break;
                        case MessageCodes.S_POKER_TAKE_TO_LOBBY:
                            pokerGameController.takePlayerToLobby(MessageHandler.getMessage<PokerMessage.TakeToLobby>(frame));
                            break;
                        // Table-card deals are accepted but not acted on.
                        case MessageCodes.S_POKER_DEAL_TABLE_CARDS:
                            
                            break;
                            
                        case MessageCodes.S_POKER_DEAL_COMMUNITY_CARDS:
                            ParentController.showLog("community cards should be thrown here");
                            pokerGameController.OnCommunityCardsReceive(MessageHandler.getMessage<DealCards>(frame));
                            break;
                        case MessageCodes.S_POKER_POT_WINNERS:
                            ParentController.showLog("potwinners list received");
                            pokerGameController.HandlePotWinners(MessageHandler.getMessage<PotWinnerList>(frame));
                            break;
                        case MessageCodes.S_POKER_PLAYER_BET_LIST:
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
    /// Called for each frame that arrives during pause; it may prune the queue, then always appends
    /// the new frame at the end.
    /// </summary>
    public static void handleGamePause(Frame frame, List<Frame> pauseMessageList) {
        List<int> ignoreList = new List<int>();
        switch (frame.classID) {
            case MessageCodes.S_POKER_TABLE_STATE:
                TableState table = MessageHandler.getMessage<TableState>(frame);
                // In state 5 the earlier queued frames are discarded, keeping only seats, table
                // info and maintenance, since the later frames supersede them.
                if (table.tableState == 5) { //betting
                    ignoreList.Add(MessageCodes.S_POKER_TABLE_SEATS);
                    ignoreList.Add(MessageCodes.S_POKER_TABLE_INFO);
                    ignoreList.Add(MessageCodes.S_MAINTENANCE);
                    clearMessageQueue(pauseMessageList, ignoreList);
                }
                break;
            case MessageCodes.S_LEAVE_ROOM:
            // Leaving the table makes every queued frame except maintenance pointless, so the rest
            // are dropped before the leave frame is queued.
            case MessageCodes.S_POKER_TAKE_TO_LOBBY:
                ignoreList.Add(MessageCodes.S_MAINTENANCE);
                clearMessageQueue(pauseMessageList, ignoreList);
                break;
        }
        pauseMessageList.Add(frame);
    }
    /// <summary>
    /// Removes in place every queued frame whose classID is not in ignoreList; an empty ignoreList
    /// empties the queue.
    /// </summary>
    public static void clearMessageQueue(List<Frame> pauseMessageList, List<int> ignoreList) {
        for (int i = 0; i < pauseMessageList.Count; i++) {
            bool flag = true;
            for (int k = 0; k < ignoreList.Count; k++) {
                if (pauseMessageList[i].classID == ignoreList[k]) {
                    flag = false;
                }
            }
            if (flag)
                pauseMessageList.RemoveAt(i--);
        }
    }
}
