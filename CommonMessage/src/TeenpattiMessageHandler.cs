/*
 * Routes incoming Teenpatti frames by classID to the lobby or game controller singleton, decoding
 * each body with MessageHandler.getMessage into the matching TeenpattiMessage or CommonMessage
 * type before calling the controller. processGameMessages handles a few frame types for any
 * receiver. Every other game frame is acted on only when frame.receiverID equals
 * GameData.Instance.currTableID, which the TableInfo case sets, so table-scoped frames for another
 * table are dropped. handleGamePause instead appends each frame to a caller-supplied list, updates
 * the pot display immediately and prunes the list through clearMessageQueue on some events.
 * GameData.Instance is the shared state: it holds the current table and template IDs and stored
 * socket messages.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using System;

public class TeenpattiMessageHandler
{
    /// <summary>
    /// Prefix that showLog writes after the timestamp on every log line from this class.
    /// </summary>
    private static readonly string CLASSNAME = "TeenpattiMessageHandler";

    //for testing
    private static List<string> messageNames = new List<string>();
    private static Dictionary<string, global::CommonLibrary.Frame> messagesList =
        new Dictionary<string, global::CommonLibrary.Frame>();

    /// <summary>
    /// Logs the classID and raw message of every frame, then acts only on the avatar list and the
    /// switch popup response; any other classID is logged and otherwise ignored.
    /// </summary>
    public static void processLobbyMessages(global::CommonLibrary.Frame frame)
    {
        TeenpattiLobbyController handIW = TeenpattiLobbyController.Instance;
        ParentController.showLog("processUTPLobbyMessages : " + frame.classID + " : " + frame.message);

        switch (frame.classID)
        {
            case CommonMessage.MessageConstants.AVATARLIST: // AvatarList
                {
                    handIW.handleAvatarList(MessageHandler.getMessage<CommonMessage.AvatarList>(frame));
                }
                break;
            // Stored switch popup responses of all three games are removed first. So whatever an
            // earlier Teenpatti, Rummy or Poker response left behind is gone even when the flag
            // below is off and nothing new gets stored.
            case TeenpattiMessage.MessageConstants.SWITCHPOPUPRESPONSE: // Switch popup Handler
                GameData.Instance.removeSocketMessage<TeenpattiMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<RummyMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<PokerMessage.SwitchPopUpResponse>();
                // The stored ABFeatures message decides whether this response is used at all; with
                // switchGameEnabled false, the frame is not even decoded.
                var GetSocketMessage1 = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
                if (GetSocketMessage1.switchGameEnabled)
                {
                    TeenpattiMessage.SwitchPopUpResponse _SwitchPopUpResponse = MessageHandler.getMessage<TeenpattiMessage.SwitchPopUpResponse>(frame);
                    // The response is stored in GameData and handed to SwitchPopUpResponseCommon
                    // before onSwitchPopupRes runs. That call takes no argument, so any data it
                    // uses must already be in place.
                    GameData.Instance.setSocketMessage(_SwitchPopUpResponse);
                    SwitchPopUpResponseCommon.Instance.SetData(_SwitchPopUpResponse);
                    handIW.onSwitchPopupRes();
                }
                break;
        }
    }

    /// <summary>
    /// Logs every frame and stops the one-shot sound unless the frame is one of the three exempt
    /// types, then routes by classID.
    /// </summary>
    public static void processGameMessages(global::CommonLibrary.Frame frame)
    {
        TeenpattiGameController handIW = TeenpattiGameController.Instance;
        ParentController.showLog("processUTPGameMessages : " + frame.classID + " : " + frame.message);

        if (frame.classID != TeenpattiMessage.MessageConstants.SHOWCARDSRESPONSE &&   // show card sound
            frame.classID != TeenpattiMessage.MessageConstants.GAMEPLAYNOTIF &&   // chats
            frame.classID != TeenpattiMessage.MessageConstants.SMILERESPONSE)      // emoji
        {
            AudioPlayer.instance.stopSound(0); // the one-shot source, where action sounds play
        }

        switch (frame.classID)
        {
            // currTableID is set before onTableInfo runs, and from then on it is the value the
            // default branch compares receiverID against; currTemplateID is stored alongside it.
            case TeenpattiMessage.MessageConstants.TABLEINFO: // TableInfo
                TeenpattiMessage.TableInfo _TableInfo = MessageHandler.getMessage<TeenpattiMessage.TableInfo>(frame);
                GameData.Instance.currTableID = _TableInfo.tableID;
                GameData.Instance.currTemplateID = _TableInfo.templateId;
                handIW.onTableInfo(_TableInfo);
                break;
            // A play-now failure carries no TakeToLobby body, so one is built locally with bootout
            // false and the frame body is never decoded.
            case CommonMessage.MessageConstants.PLAYNOWFAILURE: // TakeToLobby
                {
                    TeenpattiMessage.TakeToLobby takeToLobbyMessage = new TeenpattiMessage.TakeToLobby();
                    takeToLobbyMessage.bootout = false;
                    handIW.takePlayerToLobby(takeToLobbyMessage);
                }
                break;
            case TeenpattiMessage.MessageConstants.TAKETOLOBBY: // TakeToLobby
                handIW.takePlayerToLobby(MessageHandler.getMessage<TeenpattiMessage.TakeToLobby>(frame));
                break;
            case CommonMessage.MessageConstants.BROADCASTMESSAGE: // BroadcastMessage
                {
                    handIW.handleBroadCastMessage(MessageHandler.getMessage<CommonMessage.BroadcastMessage>(frame));
                }
                break;
            // Same clearing and feature check as in processLobbyMessages. Here, though, the
            // decoded response goes straight to the game controller and is not stored in GameData
            // or SwitchPopUpResponseCommon.
            case TeenpattiMessage.MessageConstants.SWITCHPOPUPRESPONSE: // Switch popup Handler
                GameData.Instance.removeSocketMessage<TeenpattiMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<RummyMessage.SwitchPopUpResponse>();
                GameData.Instance.removeSocketMessage<PokerMessage.SwitchPopUpResponse>();
                var GetSocketMessage1 = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
                if (GetSocketMessage1.switchGameEnabled)
                {
                    handIW.onSwitchPopupRes(MessageHandler.getMessage<TeenpattiMessage.SwitchPopUpResponse>(frame));
                }
                break;
            // A response whose isLeaveTableSuccess is false is decoded and then dropped without
            // notifying the controller.
            case TeenpattiMessage.MessageConstants.SWITCHGAMEHANDLERRESPONSE: // Switch Handaling Responses
                TeenpattiMessage.SwitchGameHandlerResponse tempHandling = MessageHandler.getMessage<TeenpattiMessage.SwitchGameHandlerResponse>(frame);
                if (tempHandling.isLeaveTableSuccess == true)
                {
                    handIW.onSwitchGameHandResponce();
                }
                break;
            case TeenpattiMessage.MessageConstants.SWITCHGAMEBONUSRESPONSE: // Switch game bonus response
                handIW.onSwitchGameBonusResponse(MessageHandler.getMessage<TeenpattiMessage.SwitchGameBonusResponse>(frame));
                break;
            // All remaining classIDs are table-scoped. With currTableID 12, a frame whose
            // receiverID is 15 is discarded here after only the log line above; one addressed to
            // 12 reaches the inner switch.
            default:
                if (frame.receiverID == GameData.Instance.currTableID)
                {
                    switch (frame.classID)
                    {
                        case 4194343:
                            break;
                        case 4194345:
                            break;
                        case TeenpattiMessage.MessageConstants.GAMESTATUS: // GameStatus
                            handIW.handleGameStatusMessage(MessageHandler.getMessage<TeenpattiMessage.GameStatus>(frame));
                            break;
                        case TeenpattiMessage.MessageConstants.TABLESTATE: // TableState
                            handIW.onTableState(MessageHandler.getMessage<TeenpattiMessage.TableState>(frame));
                            break;
                        // As one of the classIDs exempt from stopSound, this frame leaves whatever
                        // the one-shot source is playing untouched.
                        case TeenpattiMessage.MessageConstants.GAMEPLAYNOTIF: // GamePlayNotif
                            handIW.handleGamePlayNotifications(MessageHandler.getMessage<TeenpattiMessage.GamePlayNotif>(frame));
                            break;
                        case TeenpattiMessage.MessageConstants.TABLESEATS: // TableSeats
                            handIW.onTableSeats(MessageHandler.getMessage<TeenpattiMessage.TableSeats>(frame));
                            break;
                        case TeenpattiMessage.MessageConstants.POTWINNERS: // PotWinners
                            handIW.potWinnersHandler(MessageHandler.getMessage<TeenpattiMessage.PotWinners>(frame));
                            break;
                        case TeenpattiMessage.MessageConstants.CHANGESEATBALANCE: // ChangeSeatBalance
                            handIW.changeSeatBalanceHandler(MessageHandler.getMessage<TeenpattiMessage.ChangeSeatBalance>(frame));
                            break;
                        case TeenpattiMessage.MessageConstants.GAMESETUP: // GameSetup
                            handIW.setupGame(MessageHandler.getMessage<TeenpattiMessage.GameSetup>(frame));
                            break;
                        case TeenpattiMessage.MessageConstants.GAMEPLAYTURN: // GamePlayTurn
                            handIW.handleGamePlayTurn(MessageHandler.getMessage<TeenpattiMessage.GamePlayTurn>(frame));
                            break;
                        case TeenpattiMessage.MessageConstants.SHOWCARDSRESPONSE: //Teenpatti;//ShowCards
                            handIW.onShowCardResponse(MessageHandler.getMessage<TeenpattiMessage.ShowCardsResponse>(frame));
                            break;
                        case TeenpattiMessage.MessageConstants.SIDESHOWREQUEST: //Teenpatti;//SideShow Request
                            handIW.onSideShowRequest(MessageHandler.getMessage<TeenpattiMessage.SideShowRequest>(frame));
                            break;
                        case TeenpattiMessage.MessageConstants.VARIATIONSELECTRESPONSE: //Teenpatti:/Variation Select response
                            handIW.variationsResponseHandler(MessageHandler.getMessage<TeenpattiMessage.VariationSelectResponse>(frame));
                            break;
                        case TeenpattiMessage.MessageConstants.JACKPOTWINNER: //winner jackpot details
                            handIW.handleJackPotWinner(MessageHandler.getMessage<TeenpattiMessage.JackpotWinner>(frame));
                            break;
                        case TeenpattiMessage.MessageConstants.JACKPOTSIDESHOWWINNER: // sideshow jackpot winner popup
                            {
                                handIW.showJackpotWinnerPopup(MessageHandler.getMessage<TeenpattiMessage.JackpotSideshowWinner>(frame));
                            }
                            break;
                        default:
                            break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Every frame is appended to pauseMessageList after the switch, including one that triggered a
    /// clear, so after a TakeToLobby the list holds exactly that frame. Only GamePlayNotif has an
    /// immediate effect: its pot values reach the controller now, and the frame is still queued as
    /// well.
    /// </summary>
    public static void handleGamePause(global::CommonLibrary.Frame frame, List<global::CommonLibrary.Frame> pauseMessageList)
    {
        switch (frame.classID)
        {
            case TeenpattiMessage.MessageConstants.GAMESTATUS: // GameStatus
                TeenpattiMessage.GameStatus gameStatus = MessageHandler.getMessage<TeenpattiMessage.GameStatus>(frame);
                // When the declare starts (the game nears completion), older round traffic is
                // dropped but seat and table info are kept, so the table can still be rebuilt on
                // resume.
                if (gameStatus.status == (int)GamePlayUtils.GameState.NEAR_COMPLETION)
                {
                    // For a queue of TableInfo, GameSetup, TableSeats and GamePlayTurn, this
                    // leaves TableInfo and TableSeats, and the GameStatus frame is then appended
                    // after them.
                    clearMessageQueue(pauseMessageList, false);
                }
                break;
            case CommonMessage.MessageConstants.PLAYNOWFAILURE:  // TakeToLobby
            case TeenpattiMessage.MessageConstants.TAKETOLOBBY:  // TakeToLobby
                // Leaving for the lobby makes everything queued obsolete, so the whole list is
                // emptied before this frame is added.
                clearMessageQueue(pauseMessageList);
                break;
            case TeenpattiMessage.MessageConstants.GAMEPLAYNOTIF:  // GamePlayNotif
                TeenpattiGameController handIW = TeenpattiGameController.Instance;
                TeenpattiMessage.GamePlayNotif gamePlayNotif = MessageHandler.getMessage<TeenpattiMessage.GamePlayNotif>(frame);
                // A missing controller or an undecoded body only skips the pot update; the frame
                // is still queued below.
                if(handIW != null && gamePlayNotif != null)
                {
                    handIW.setTablePotVal(gamePlayNotif.potSize);
                }
                break;
            case TeenpattiMessage.MessageConstants.TABLESEATS: // TableSeats
                break;
        }
        pauseMessageList.Add(frame);
    }
    private static void tracePauseMessageList(List<global::CommonLibrary.Frame> pauseMessageList)
    {
    }

    // Clear Message Queue
    public static void clearMessageQueue(List<global::CommonLibrary.Frame> pauseMessageList, bool clearEverything = true)
    {
        if (clearEverything)
        {
            showLog("VVVV : clearMessageQueue : clearEverything 1 = " + clearEverything);
            pauseMessageList.Clear();
        }
        else
        {
            showLog("VVVV : clearMessageQueue : clearEverything 2 = " + clearEverything);
            // The index advances only when a frame is kept, because RemoveAt shifts the next frame
            // into slot i. With GameSetup, TableInfo, GamePlayTurn: i stays 0 while GameSetup is
            // removed, moves to 1 past TableInfo, then GamePlayTurn is removed, leaving only
            // TableInfo.
            for (int i = 0; i < pauseMessageList.Count;)
            {
                int classID = pauseMessageList[i].classID;
                if (classID != TeenpattiMessage.MessageConstants.TABLESEATS && // TABLESEATS
                    classID != TeenpattiMessage.MessageConstants.TABLEINFO)   // TABLEINFO
                {
                    pauseMessageList.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }
    }

    private static void showLog(string msg)
    {
        // Local time in 12-hour form with milliseconds and an AM/PM designator, such as
        // 3:07:05:042 PM, followed by CLASSNAME and the message.
        ParentController.showLog(DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }
}
