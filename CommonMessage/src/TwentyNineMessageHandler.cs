/*
 * Routes TwentyNine frames by classID to the lobby or game controller singleton, decoding each
 * body with MessageHandler.getMessage. Each entry point first labels the frame as unprocessed with
 * its classID, then logs that label with the raw message after the switch. Game frames other than
 * TableInfo are handled only when receiverID matches GameData.Instance.currTableID, which the
 * TableInfo case sets. handleGamePause accepts frames without queuing them.
 */
using UnityEngine;

using System.Collections.Generic;

public class TwentyNineMessageHandler
{

    /// <summary>
    /// No classID has a case here, so every lobby frame is only labelled and logged.
    /// </summary>
    public static void processLobbyMessages(global::CommonLibrary.Frame frame)
    {
        TwentyNineLobbyController handIW = TwentyNineLobbyController.Instance;
        frame.messageName = "Unprocessed " + frame.classID;
        switch (frame.classID)
        {
            default:
                break;
        }
        ParentController.showLog("processTwentyNineLobbyMessages : " + frame.messageName + " : " + frame.message);
    }

    public static void processGameMessages(global::CommonLibrary.Frame frame)
    {
        TwentyNineGameController handIW = TwentyNineGameController.Instance;
        // The label is set before the switch so that the closing log line has one even when no
        // case matches.
        frame.messageName = "Unprocessed " + frame.classID;
        switch (frame.classID)
        {
            case TwentyNineMessage.MessageConstants.TABLEINFO: // TableInfo
                TwentyNineMessage.TableInfo _TableInfo =
                    MessageHandler.getMessage<TwentyNineMessage.TableInfo>(frame);
                // currTableID is read from tableId and set before onTableInfo, so later frames
                // addressed to this table pass the receiverID check below; unlike the Teenpatti
                // handler, no template ID is stored.
                GameData.Instance.currTableID = _TableInfo.tableId;
                handIW.onTableInfo(_TableInfo);
                break;
            default:
                // Frames for any other receiver skip the inner switch entirely but are still
                // logged at the end.
                if (frame.receiverID == GameData.Instance.currTableID)
                {
                    switch (frame.classID)
                    {
                        case TwentyNineMessage.MessageConstants.LEAVETABLE:
                            break;
                        case TwentyNineMessage.MessageConstants.GAMESTATUS: // GameStatus
                            handIW.handleGameStatusMessage(MessageHandler.getMessage<TwentyNineMessage.GameStatus>(frame));
                            break;
                        case TwentyNineMessage.MessageConstants.TABLESTATE: // TableState
                            handIW.onTableState(MessageHandler.getMessage<TwentyNineMessage.TableState>(frame));
                            break;
                        case TwentyNineMessage.MessageConstants.GAMEPLAYNOTIF: // GamePlayNotif
                            handIW.handleGamePlayNotifications(
                                MessageHandler.getMessage<TwentyNineMessage.GamePlayNotif>(frame));
                            break;
                        case TwentyNineMessage.MessageConstants.TABLESEATS: // TableSeats
                            // onTableSeats is the only handler in this switch given a second
                            // argument, which is always true here.
                            handIW.onTableSeats(MessageHandler.getMessage<TwentyNineMessage.TableSeats>(frame), true);
                            break;
                        case TwentyNineMessage.MessageConstants.GAMESETUP: // GameSetup
                            handIW.onGameSetup(MessageHandler.getMessage<TwentyNineMessage.GameSetup>(frame));
                            break;
                        case TwentyNineMessage.MessageConstants.CHANGESEATBALANCE:
                            break;
                        case TwentyNineMessage.MessageConstants.TAKETOLOBBY:
                            break;
                        case TwentyNineMessage.MessageConstants.GAMEPLAYERHANDCARDS: //PlayerHandCard
                            handIW.onGamePlayHandCards(MessageHandler.getMessage<TwentyNineMessage.GamePlayerHandCards>(frame));
                            break;
                        case TwentyNineMessage.MessageConstants.GAMEPLAYBID: // PlayerBid
                            handIW.onGamePlayBid(MessageHandler.getMessage<TwentyNineMessage.GamePlayBid>(frame));
                            break;
                        case TwentyNineMessage.MessageConstants.TABLETRUMPSET: // TableTrumpSet
                            handIW.onTableTrumpSet(MessageHandler.getMessage<TwentyNineMessage.TableTrumpSet>(frame));
                            break;
                        case TwentyNineMessage.MessageConstants.USERCARDOPTIONS: // UserCardOptions
                            handIW.onUserCardOptions(MessageHandler.getMessage<TwentyNineMessage.UserCardOptions>(frame));
                            break;
                        case TwentyNineMessage.MessageConstants.TRICKWINNER: // TrickWinner
                            handIW.onTrickWinner(MessageHandler.getMessage<TwentyNineMessage.TrickWinner>(frame));
                            break;
                        case TwentyNineMessage.MessageConstants.SHOWTRUMPRESPONSE://ShowTrumpResponse
                            handIW.OnTrumpOpenResponsReceiv(MessageHandler.getMessage<TwentyNineMessage.ShowTrumpResponse>(frame));
                            break;
                        case TwentyNineMessage.MessageConstants.SCOREWINDOW: // ScoreWindow
                            handIW.onScoreWindow(MessageHandler.getMessage<TwentyNineMessage.ScoreWindow>(frame));
                            break;
                        case TwentyNineMessage.MessageConstants.GAMEWINNER: // GameWinner
                            handIW.onGameWinner(MessageHandler.getMessage<TwentyNineMessage.GameWinner>(frame));
                            break;
                        default:
                            break;
                    }
                    break;
                }
                break;
        }
        // Logging comes after dispatch, so an exception from getMessage or from a handler skips
        // this line for that frame.
        ParentController.showLog("processTwentyNineGameMessages : " + frame.messageName + " : " + frame.message);
    }

    /// <summary>
    /// The switch has only a default case and nothing is added to pauseMessageList, so, unlike the
    /// Teenpatti handler, frames passed here are neither queued nor pruned.
    /// </summary>
    public static void handleGamePause(global::CommonLibrary.Frame frame, List<global::CommonLibrary.Frame> pauseMessageList)
    {
        switch (frame.classID)
        {
            default:
                break;
        }
    }
}
