/*
 * Drives a poker table's view from server messages: seat, setup, table-info, deal, turn,
 * table-state, game-status, bet-list and play notifications each update the community cards, pots,
 * player views and bottom bar through the handlers below. Most work goes through
 * PokerGameController.Instance, its seat object and GameData's cached socket messages, so those
 * must be ready before any handler runs. Play notifications route betting moves through
 * handlePlayOptions and showUserMoveIndicator, and pot updates through handlePotUpdate, which can
 * hold an update in potUpdate while chips fly to the pot and apply it after a delay. The resume
 * methods apply such a held update at once, without animation.
 */
using System.Collections.Generic;
using CommonLibrary;
using UnityEngine;
using UnityEngine.UI;

using System;
using CommonMessage;
using PokerMessage;
using DG.Tweening;

namespace PokerGame
{
    public class PokerTableController : MonoBehaviour
    {
        private const string k_BOTTOMBAR_PREFAB = "gamePlayBottomBar";

        public CommunityCards communityCards;
        public PotHolder potHolder;
        /// <summary>
        /// Receives turn, info-bar and play-button updates; most handlers call it without a null
        /// check, so it must be assigned in the Inspector.
        /// </summary>
        public PokerBottomBar _bottomBarGamePlayButtons;
        private GameObject _bottomBarPF;
        /// <summary>
        /// Values for showPlayerBetAnimation's animateType: 1 flies a player's bet to the pot, 2
        /// flies pot winnings to a player; any other value does nothing.
        /// </summary>
        public static readonly int ANIM_TYPE_PLAYER_TO_POT = 1;
        public static readonly int ANIM_TYPE_POT_PLAYER = 2;
        private long _myId;
        /// <summary>
        /// Set when a fold notification names the local player; changeBottomInfoBarState reads it.
        /// </summary>
        private bool _isUserFold = false;
        public PokerPlayerProfiles pokerPlayerProfiles;
        /// <summary>
        /// Last GameStatus received; OnBetListReceived uses it so that check labels and all-in text
        /// appear only while the status is e_InProgress.
        /// </summary>
        PokerMessage.GameStatus gameStatus;
        /// <summary>
        /// Position handed to the table announcement whenever a message is shown; the e_InProgress
        /// hide call omits it.
        /// </summary>
        private Vector2 _announcementViewPosition = new Vector2(0, -7);
        /// <summary>
        /// Pot update held while an animated update waits out its delay; the delayed callback,
        /// PotupdateSideLoad and ResetCommunity_OnResume each apply it and then set it to null.
        /// </summary>
        private PokerMessage.GamePlayNotif potUpdate;
        /// <summary>
        /// True when the latest turn or play notification was for the local player; read through
        /// isPlayingPlayer.
        /// </summary>
        private bool _isMyTurn;
        /// <summary>
        /// Passed to the bottom bar's startPlayerTurn on each e_PlayerTurn notification.
        /// </summary>
        private long _playerTurnTimer = 2000;

        public PokerTableController()
        {
        }

        public CommunityCards getCommunityCards()
        {
            return communityCards;
        }

        /// <summary>
        /// Highlights the winner's hand cards with their hand type and animates the pot whose type
        /// this winner took.
        /// </summary>
        public void performWinAnimation(PotWinners potwinnerEach)
        {
            getCommunityCards().performWinAnimation(potwinnerEach.winnerCardList.playerHandCard, potwinnerEach.winnerCardType);
            potHolder.animateSidePot(potwinnerEach.potType);
        }

        /// <summary>
        /// Applies a held pot update straight away, without animation, and clears it; does nothing
        /// when no update is held.
        /// </summary>
        public void PotupdateSideLoad()
        {
            ParentController.showLog("PotupdateSideLoad");
            if (potUpdate != null)
            {
                this.handlePotUpdate(potUpdate, false);
                potUpdate = null;
            }
        }

        /// <summary>
        /// Travelling bet chips are hidden before the held pot update is applied, so the pot jumps
        /// to its final amounts with no chips in flight; player views resume last, after the table
        /// has been reset.
        /// </summary>
        public void ResetCommunity_OnResume()
        {
            ParentController.showLog("ResetCommunity_OnResume");
            ParentController.showLog("ResetCommunity_OnResume");
            getCommunityCards().ResetOnResume();
            getCommunityCards().getTableContents().setAllBetPos();
            clearPlayerBetLayer();
            if (potUpdate != null)
            {
                handlePotUpdate(potUpdate, false);
                potUpdate = null;
            }
            for (int i = 0; i < getPokerPlayerViews().Length; i++)
            {
                getPokerPlayerViews()[i].resume();
            }
        }

        /// <summary>
        /// Hides every travelling bet chip and resets its amounts; each entry must carry a BetView
        /// component.
        /// </summary>
        public void clearPlayerBetLayer()
        {
            for (int i = 0; i < getCommunityCards().getTableContents().travellingBets.Length; i++)
            {
                getCommunityCards().getTableContents().travellingBets[i].gameObject.SetActive(false);
                getCommunityCards().getTableContents().travellingBets[i].GetComponent<BetView>().ResetBets();
            }
        }
        /// <summary>
        /// showCards gets false for a pre-flop deal and true for any later deal; with an empty card
        /// list nothing is shown, but the table's bet view is reset in every case.
        /// </summary>
        public void handleCommunityCards(DealCards dealCards)
        {
            this.communityCards.setData(dealCards.communityCard);
            if (dealCards.communityCard.Count > 0)
            {
                if (dealCards.dealType == (int)PokerGameData.DealType.PRE_FLOP)
                {
                    this.communityCards.showCards(false);
                }
                else
                {
                    this.communityCards.showCards(true);
                }
            }
            getCommunityCards().getTableContents().resetBetView();
        }

        public void resetCommunityCards()
        {
            if (this.communityCards != null)
            {
                this.communityCards.reset();
            }
        }

        public void clearAllPots()
        {
            if (this.potHolder != null)
            {
                this.potHolder.reset();
            }
        }

        /// <summary>
        /// Resets cards, pots and player states; used on game setup and between matches.
        /// </summary>
        private void clearTable()
        {
            resetCommunityCards();
            clearAllPots();
            resetAllPlayers();
        }

        /// <summary>
        /// Each player view not in LEFT stops its state animation and returns to JOINED; seats in
        /// LEFT keep their state, and null slots are skipped.
        /// </summary>
        public void resetAllPlayers()
        {
            for (int i = 0; i < getPokerPlayerViews().Length; i++)
            {
                PokerPlayerView pokerPlayerView = getPokerPlayerViews()[i];
                if (pokerPlayerView != null)
                {
                    if (pokerPlayerView.getState() != PokerPlayerView.PlayerStates.LEFT)
                    {
                        pokerPlayerView.playerStateAnimate(false);
                        pokerPlayerView.setState(PokerPlayerView.PlayerStates.JOINED);
                    }
                }
            }
        }

        /// <summary>
        /// Loops in this class call this on each iteration, so pokerPlayerProfiles and its
        /// playerviews array must be set.
        /// </summary>
        public PokerPlayerView[] getPokerPlayerViews()
        {
            return pokerPlayerProfiles.playerviews;
        }

        public void onTableSeats(TableSeats ts)
        {
            // Seat changes only refresh whether the switch-table button is enabled.
            disableLeaveTableButtons();
        }

        public void onGameSetup(GameSetup gs)
        {
            ParentController.showLog("### onGameSetUp");

            // A new game setup clears cards, pots and player states.
            clearTable();
        }

        public void onTableInfo(TableInfo ti)
        {
            ParentController.showLog("### onTableInfo");
            // Caches the message in GameData before the info bar reads it; the bar state is
            // recomputed only once a seat object exists, while the minimum buy-in is refreshed
            // every time.
            GameData.Instance.setSocketMessage(ti);
            this._bottomBarGamePlayButtons.updateInfoBar(ti);
            if (PokerGameController.Instance.GetPokerSeat() != null)
            {
                changeBottomInfoBarState();
            }
            setMinBuyIn();
        }

        /// <summary>
        /// Reads the cached template list and copies minBuyin from the template whose ID equals the
        /// current one; with several matches the last one wins, and with no match or no cached list
        /// pokerMinBuyIn stays as it was.
        /// </summary>
        public void setMinBuyIn()
        {
            GetAllTemplateResponse _allTemplateResponse = GameData.Instance.getSocketMessage<GetAllTemplateResponse>();
            if (_allTemplateResponse != null)
            {
                List<TemplateDetailResponse> _tableTemplates = _allTemplateResponse.getAllTemplate;
                if (_tableTemplates != null)
                {
                    for (int i = 0; i < _tableTemplates.Count; i++)
                    {
                        if (GameData.Instance.currTemplateID == _tableTemplates[i].templateID)
                        {
                            PokerGameData.Instance.pokerMinBuyIn = _tableTemplates[i].minBuyin;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// shouldShowInBarMenu is true if the user has folded, otherwise true when it is not the
        /// local player's turn, and it is forced true when the view at seat index 2 is FOLD or
        /// LEFT; for example, not folded, the local player's turn and seat 2 in FOLD gives true.
        /// The caller checks that GetPokerSeat() is non-null first.
        /// </summary>
        private void changeBottomInfoBarState()
        {
            bool isPlayer = isPlayingPlayer();
            bool shouldShowInBarMenu = false;

            if (_isUserFold)
            {
                shouldShowInBarMenu = true;
            }
            else
            {
                shouldShowInBarMenu = !isPlayer;
            }

            PokerPlayerView pokerPlayerView = PokerGameController.Instance.GetPokerSeat().getPlayerView(2);
            PokerPlayerView.PlayerStates currentPlayerState = pokerPlayerView.getState();

            if (currentPlayerState == PokerPlayerView.PlayerStates.FOLD || currentPlayerState == PokerPlayerView.PlayerStates.LEFT)
            {
                shouldShowInBarMenu = true;
            }
        }
        public void onDealCards(DealCards dc)
        {
            // Each new deal clears pre-selected actions and shows the info bar.
            this._bottomBarGamePlayButtons.clearPreSelections();
            this._bottomBarGamePlayButtons.showInfoBar(true);
        }

        public void onGamePlayTurn(GamePlayTurn gt)
        {
            if (gt != null)
            {
                // A positive time marks an active turn: the turn flag is set, the turn sound plays
                // and the device vibrates if vibration is on; zero or less leaves _isMyTurn
                // unchanged. The bottom bar gets the notification either way, together with that
                // flag.
                bool isInTurnTimeout = gt.time > 0;
                if (isInTurnTimeout)
                {
                    setTurnFlag(true);
                    AudioPlayer.instance.playSound(AudioPlayer.instance.PLAYER_TURN, 0);                    
                    if (CommonData.getIsVibrationOn())
                    {
                        Handheld.Vibrate();
                   }
                }
                // UnityEngine.Object's bool conversion is false both for null and for a destroyed
                // bar.
                if (_bottomBarGamePlayButtons)
                {                    
                    _bottomBarGamePlayButtons.handleGamePlayTurn(gt, isInTurnTimeout);
                }
            }
        }


        public void onTableState(TableState st, TableAnnouncementView tableAnnouncementView)
        {
            // Converts the server's integer state to the enum; unknown values fall to the default
            // case, which only logs.
            PokerGameData.TableState tableState = (PokerGameData.TableState)st.tableState;
            switch (tableState)
            {
                case PokerGameData.TableState.e_Registering:
                    {
                        if (tableAnnouncementView != null)
                        {
                            // Registering shows the waiting message with a zero time value;
                            // Starting and Completed pass the server's timeDiff instead.
                            tableAnnouncementView.show(true, "Waiting for other players to join", 0f, _announcementViewPosition);
                        }
                        _bottomBarGamePlayButtons.showInfoBar(true);
                    }
                    break;
                case PokerGameData.TableState.e_Starting:
                    {
                        if (tableAnnouncementView != null)
                        {
                            tableAnnouncementView.show(true, "Next game starts shortly", st.timeDiff, _announcementViewPosition);
                        }
                        // Switching tables is disabled once a game is starting.
                        BackMenu backMenu = PokerGameController.Instance.getBackMenu();
                        if (backMenu != null)
                        {
                            backMenu.enableSwitchTableBut(false);
                        }
                        _bottomBarGamePlayButtons.showInfoBar(true);
                        // to check whether switch popup can be shown
                        CommonMessage.ABFeatures _abFeatures = GameData.Instance.getSocketMessage<CommonMessage.ABFeatures>();
                        if(_abFeatures.switchGameEnabled)
                        {
                            LocalStorageUtility.storeLocally("SwitchPopUpGameCount", LocalStorageUtility.getIntValue("SwitchPopUpGameCount") + 1); // number of game
                            PokerGameController.Instance.hideTryOtherBtn();
                        }
                    }
                    break;
                case PokerGameData.TableState.e_InProgress:
                    {
                        if (tableAnnouncementView != null)
                        {
                            tableAnnouncementView.show(false, string.Empty, 0f);
                        }
                    }
                    break;
                case PokerGameData.TableState.e_InBetweenMatches:
                    {
                        // Between matches, the controller is hard-reset before the table is
                        // cleared.
                        PokerGameController.Instance.HardReset();
                        _bottomBarGamePlayButtons.showInfoBar(true);
                        clearTable();
                    }
                    break;
                case PokerGameData.TableState.e_Completed:
                    {
                        if (tableAnnouncementView != null)
                        {
                            tableAnnouncementView.show(true, "Next game starts shortly", st.timeDiff, _announcementViewPosition);
                        }
                        // A completed table keeps its announcement but disables the play buttons.
                        _bottomBarGamePlayButtons.disablePlayButtons();
                    }
                    break;
                default:
                    {
                        ParentController.showLog("### TableState Not Handled: " + tableState);
                    }
                    break;
            }
        }

        public void onGameStatus(GameStatus gs)
        {
            // Stored before the switch, so OnBetListReceived sees the newest status.
            this.gameStatus = gs;
            PokerGameData.GameState gameState = (PokerGameData.GameState)gs.status;

            // Any status other than e_InProgress disables the play buttons first, so the cases
            // below only add to that.
            if (gameState != PokerGameData.GameState.e_InProgress)
            {
                _bottomBarGamePlayButtons.disablePlayButtons();
            }
            switch (gameState)
            {
                case PokerGameData.GameState.e_Dealing:
                    {
                        // Dealing starts the deal and shows the info bar with the user's turn
                        // switched off.
                        PokerGameController.Instance.startDeal(true);
                        _bottomBarGamePlayButtons.showInfoBar(true);
                        _bottomBarGamePlayButtons.setUserTurn(false);
                    }
                    break;
                case PokerGameData.GameState.e_InProgress:
                    {
                        ParentController.showLog("received in progress");
                        // In progress re-enables leaving, moves dealt players to the blind state
                        // without animation and clears thrown hand cards.
                        enableLeaveTableButtons();
                        setBlindState(false);
                        PokerGameController.Instance.handCardsThrow.killandClear();
                    }
                    break;
                case PokerGameData.GameState.e_Completed:
                    {
                        // Completion resets the blind state, check boxes and bar values.
                        setBlindState(false);
                        _bottomBarGamePlayButtons.resetCheckBoxes();
                        _bottomBarGamePlayButtons.resetValues();
                        _bottomBarGamePlayButtons.disablePlayButtons();
                    }
                    break;

                default:
                    {
                        ParentController.showLog("### GameStatus Not Handled: " + gameState);
                    }
                    break;
            }
        }

        /// <summary>
        /// Only views in DEALME or OPENCARDS change. With animate true, each becomes BLIND and the
        /// local chair also opens its own cards animated; with animate false, the local chair only
        /// opens its cards and the others become BLIND. Calls in this class pass false.
        /// </summary>
        public void setBlindState(bool animate)
        {
            for (int i = 0; i < getPokerPlayerViews().Length; i++)
            {
                PokerPlayerView pokerPlayerView = getPokerPlayerViews()[i];
                if (pokerPlayerView != null)
                {
                    if (pokerPlayerView.getState() == PokerPlayerView.PlayerStates.DEALME || pokerPlayerView.getState() == PokerPlayerView.PlayerStates.OPENCARDS)
                    {
                        if (animate)
                        {
                            pokerPlayerView.setState(PokerPlayerView.PlayerStates.BLIND);

                            if (pokerPlayerView.chairNumber == PokerPlayerView.myChairNo)
                            {
                                PokerGameController.Instance.OpenSelfCards(animate);
                            }
                        }
                        else
                        {
                            if (pokerPlayerView.chairNumber == PokerPlayerView.myChairNo)
                            {
                                PokerGameController.Instance.OpenSelfCards(animate);
                            }
                            else
                            {
                                pokerPlayerView.setState(PokerPlayerView.PlayerStates.BLIND);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the blind posted by the notified player at that player's seat.
        /// </summary>
        void Handleblinds(GamePlayNotif gpn)
        {
            PokerGameData.GameNotifType gamenotification = (PokerGameData.GameNotifType)gpn.notifType;
            PokerPlayerView pokerPlayerView = PokerGameController.Instance.GetPokerSeat().getPlayerViewFromPlayerID(gpn.playingUser);
            showUserMoveIndicator(gpn, pokerPlayerView);
        }

        /// <summary>
        /// Passes the total and current bet amounts and the notification type to the table
        /// contents; animation is requested only when playNotif.recon is false.
        /// </summary>
        public void showUserMoveIndicator(GamePlayNotif playNotif, PokerPlayerView playingPlayer)
        {
            this.communityCards.getTableContents().playPlayerBet(playingPlayer, playNotif.totalBetAmount, playNotif.betAmount, !playNotif.recon, playNotif.notifType);
        }

        /// <summary>
        /// Clears the turn timer of every player view; each slot must be non-null.
        /// </summary>
        public void RemoveTurnTimerForAll()
        {
            for (int i = 0; i < getPokerPlayerViews().Length; i++)
            {
                getPokerPlayerViews()[i].setTurn(false, 0);
            }
        }

        /// <summary>
        /// Runs the same loop as RemoveTurnTimerForAll, so every view's turn is cleared, not only
        /// that of a player who left.
        /// </summary>
        public void RemoveTurnTimerFor_Left()
        {
            for (int i = 0; i < getPokerPlayerViews().Length; i++)
            {
                getPokerPlayerViews()[i].setTurn(false, 0);
            }
        }

        /// <summary>
        /// Redraws each listed bet without animation, passing betAmts as both the total and the
        /// current amount. A betType above zero is passed as the type and anything else as 0; bets
        /// whose player has no view are skipped.
        /// </summary>
        public void OnBetListReceived(PokerMessage.PlayerBetList playerBetList)
        {
            if (playerBetList != null)
            {
                List<PlayerBet> _pbetList = playerBetList.betAmts;
                if (_pbetList != null)
                {
                    PlayerBet pbet;
                    for (int i = 0; i < _pbetList.Count; i++)
                    {
                        pbet = _pbetList[i];
                        if (pbet != null)
                        {
                            PokerPlayerView pokerPlayerView = PokerGameController.Instance.GetPokerSeat().getPlayerViewFromPlayerID(pbet.playerID);
                            if (pokerPlayerView != null)
                            {
                                int type = 0;
                                if (pbet.betType > 0)
                                {
                                    type = pbet.betType;
                                }
                                this.communityCards.getTableContents().playPlayerBet(pokerPlayerView, pbet.betAmts, pbet.betAmts, false, type);
                                PokerGameData.GameNotifType _type = (PokerGameData.GameNotifType)pbet.betType;
                                // A fold skips the state animation and sets FOLD directly; check
                                // labels and all-in text are shown only while the stored game
                                // status is in progress.
                                if (_type == PokerGameData.GameNotifType.e_Fold)
                                {
                                    pokerPlayerView.playerStateAnimate(false);
                                    pokerPlayerView.setState(PokerPlayerView.PlayerStates.FOLD);
                                }
                                else if (_type == PokerGameData.GameNotifType.e_Check)
                                {
                                    if (this.gameStatus != null && this.gameStatus.status == (int)PokerGameData.GameState.e_InProgress)
                                    {
                                        this.handlePlayerCheck(pbet.playerID);
                                    }
                                }
                                else if (_type == PokerGameData.GameNotifType.e_AllIn)
                                {
                                    if (this.gameStatus != null && this.gameStatus.status == (int)PokerGameData.GameState.e_InProgress)
                                    {
                                        int _chairNo = pokerPlayerView.chairNumber;
                                        TableContents.instance.AllInTextShow(_chairNo, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public void onGamePlayNotif(GamePlayNotif gpn)
        {
            long playerID = gpn.playingUser;
            bool myUser = playerID == UserData.Instance.playerID;
            bool onSeat = false;

            List<TableSeat> lastTableSeats = PokerGameController.Instance.GetPokerSeat().getTableSeats();
            PokerMessage.GameSetup gsr = GameData.Instance.getSocketMessage<PokerMessage.GameSetup>();
            if (lastTableSeats != null && gsr != null && gsr.playerSeq.Contains(UserData.Instance.playerID))
            {
                onSeat = true;
            }
            if (gpn.notifType == (int)PokerGameData.GameNotifType.e_PlayerLeft)
            {
                onSeat = true;
            }

            // Any notification for another player clears the local turn flag.
            setTurnFlag(gpn.playingUser == UserData.Instance.playerID);

            PokerPlayerView pokerPlayerView;
            PokerGameData.GameNotifType gameNotifType = (PokerGameData.GameNotifType)gpn.notifType;
            if (gpn.playingUser == UserData.Instance.playerID)
            {                
                if (gameNotifType == PokerGameData.GameNotifType.e_Call || gameNotifType == PokerGameData.GameNotifType.e_Check) //To avoid call options getting enabled after the process
                {
                    _bottomBarGamePlayButtons.disablePlayButtons();
                }
            }
            switch (gameNotifType)
            {
                case PokerGameData.GameNotifType.e_PlayerTurn:
                    {
                        // A new turn clears all timers and starts the turn through the bottom bar,
                        // then hides the check label and bet type of the player whose turn it is.
                        RemoveTurnTimerForAll();
                        _bottomBarGamePlayButtons.startPlayerTurn(gpn, _playerTurnTimer);
                        PokerPlayerView pokerPlayerDictV = PokerGameController.Instance.GetPokerSeat().getPlayerViewFromPlayerID(gpn.playingUser);
                        if (pokerPlayerDictV != null)
                        {
                            pokerPlayerDictV.showCheckLable(false, false);
                            communityCards.getTableContents().clearBetTypeOnTurn(pokerPlayerDictV);
                        }
                    }
                    break;
                case PokerGameData.GameNotifType.e_SmallBlind:
                    // Blinds play the chip sound and draw the posted amount at the player's seat.
                    AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_TO_POT, 0);
                    RemoveTurnTimerForAll();
                    Handleblinds(gpn);
                    break;
                case PokerGameData.GameNotifType.e_BigBlind:
                    AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_TO_POT, 0);
                    RemoveTurnTimerForAll();
                    Handleblinds(gpn);
                    break;
                case PokerGameData.GameNotifType.e_Fold:
                    {
                        ParentController.showLog("received fold");
                        RemoveTurnTimerForAll();
                        AudioPlayer.instance.playSound(AudioPlayer.instance.FOLD, 0);
                        // For the local player, the fold is recorded, the info bar shown and the
                        // controller told; only then does the bar receive the fold response.
                        if (gpn.playingUser == UserData.Instance.playerID)
                        {
                            _isUserFold = true;
                            _bottomBarGamePlayButtons.showInfoBar(true);
                            PokerGameController.Instance.onPlayerFold();
                        }
                        updateBottombarOnServerResponse("fold", gpn.playingUser);

                        // The folding player's view is used without a null check, so it must
                        // exist.
                        pokerPlayerView = PokerGameController.Instance.GetPokerSeat().getPlayerViewFromPlayerID(gpn.playingUser);
                        ParentController.showLog("before setting fold: " + pokerPlayerView.getState());
                        // For a reconnect replay or a delayed message (receivedTimeDiff above 0,
                        // the opposite of what ISMessageFromServer accepts), the state animation
                        // is stopped before FOLD is set.
                        if (gpn.recon || gpn.receivedTimeDiff > 0L)
                        {
                            pokerPlayerView.playerStateAnimate(false);
                        }
                        pokerPlayerView.setState(PokerPlayerView.PlayerStates.FOLD);
                        handlePlayOptions(gpn);
                    }
                    break;
                case PokerGameData.GameNotifType.e_Call:
                    // Call, raise, all-in, check and bet each play their sound, clear all turn
                    // timers and hand the rest to handlePlayOptions.
                    AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_TO_POT, 0);
                    RemoveTurnTimerForAll();
                    pokerPlayerView = PokerGameController.Instance.GetPokerSeat().getPlayerViewFromPlayerID(gpn.playingUser);
                    handlePlayOptions(gpn);
                    break;
                case PokerGameData.GameNotifType.e_Raise:
                    AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_TO_POT, 0);
                    RemoveTurnTimerForAll();
                    pokerPlayerView = PokerGameController.Instance.GetPokerSeat().getPlayerViewFromPlayerID(gpn.playingUser);
                    handlePlayOptions(gpn);
                    break;
                case PokerGameData.GameNotifType.e_AllIn:
                    AudioPlayer.instance.playSound(AudioPlayer.instance.ALL_IN, 0);
                    RemoveTurnTimerForAll();
                    pokerPlayerView = PokerGameController.Instance.GetPokerSeat().getPlayerViewFromPlayerID(gpn.playingUser);
                    handlePlayOptions(gpn);
                    break;
                case PokerGameData.GameNotifType.e_Check:
                    AudioPlayer.instance.playSound(AudioPlayer.instance.CHECK, 0);
                    RemoveTurnTimerForAll();
                    pokerPlayerView = PokerGameController.Instance.GetPokerSeat().getPlayerViewFromPlayerID(gpn.playingUser);
                    handlePlayOptions(gpn);
                    break;
                case PokerGameData.GameNotifType.e_Bet:
                    AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_TO_POT, 0);
                    RemoveTurnTimerForAll();
                    pokerPlayerView = PokerGameController.Instance.GetPokerSeat().getPlayerViewFromPlayerID(gpn.playingUser);
                    handlePlayOptions(gpn);
                    break;
                case PokerGameData.GameNotifType.e_PotUpdate:
                    // Any held update is dropped before this one is handled, and replays (recon)
                    // apply it without animation; pre-selections and check boxes are cleared after
                    // each pot update.
                    this.potUpdate = null;
                    this.handlePotUpdate(gpn, !gpn.recon);

                    _bottomBarGamePlayButtons.clearPreSelections();
                    _bottomBarGamePlayButtons.resetCheckBoxes();
                    break;
                case PokerGameData.GameNotifType.e_PlayTimeOut:
                    // Timeouts and player-left notifications cause no table change here.
                    break;
                case PokerGameData.GameNotifType.e_PlayerLeft:
                    break;
                default:
                    ParentController.showLog("### GamePlayNotif NotHandled: " + gameNotifType);
                    break;
            }
        }

        public void ClearUnhandledPots(List<int> pottypes)
        {
            this.potHolder.ClearUnhandledPots(pottypes);
        }
        
        /// <summary>
        /// With animate true, the notification is held in potUpdate and applied to the pot holder
        /// by a callback 0.65 s later, while each player's visible bet flies to the pot over 0.7 s;
        /// since the callback fires first, a chip still in flight triggers one chip bounce. With
        /// animate false, the pot holder is updated at once.
        /// </summary>
        public void handlePotUpdate(PokerMessage.GamePlayNotif playNotif, bool animate)
        {
            if (animate) {
                this.potUpdate = playNotif;
            }

            if (animate)
            {
                Sequence chipSeq = DOTween.Sequence();
                chipSeq.SetDelay(0.65f);
                chipSeq.AppendCallback(() => {
                    // Reads the field rather than playNotif, so if a resume has already applied
                    // and cleared it, null is passed here.
                    this.potHolder.handlePotUpdate(potUpdate);
                    potUpdate = null;
                    // for playing on all pot animation
                    for (int j = 0; j < communityCards.getTableContents().travellingBets.Length; j++)
                    {
                        // Breaks at the first active chip, so the bounce plays at most once.
                        BetView betAmtObj = communityCards.getTableContents().getMovingBets(j);
                        if (betAmtObj.gameObject.activeSelf)
                        {
                            potHolder.playChipBounce();
                            break;
                        }
                    }
                });

                // Check labels are hidden before bets move to the pot.
                for (int i = 0; i < getPokerPlayerViews().Length; i++)
                {
                    getPokerPlayerViews()[i].showCheckLable(false, false);
                }
                for (int i = 0; i < getPokerPlayerViews().Length; i++)
                {
                    // The player-to-pot branch ignores the chip value, delay and pot winners
                    // passed here.
                    showPlayerBetAnimation(ANIM_TYPE_PLAYER_TO_POT, getPokerPlayerViews()[i], 100, 0, null);
                }
                // Runs before the delayed update, so it compares the pots' current amounts with
                // the new sizes; the collide sound plays when they differ.
                if (!checkPotValues(playNotif.potSize))
                {
                    AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_STACK_COLLIDE, 0);
                }
            }
            else
            {
                this.potHolder.handlePotUpdate(playNotif);
            }
        }

        public void showPlayerBetAnimation(int animateType, PokerPlayerView pv, long chipValue, float delay, PotWinners potWinners)
        {
            if (animateType == ANIM_TYPE_PLAYER_TO_POT)
            {
                // A seat whose bet view has an inactive first child shows no bet and is skipped.
                BetView bv = communityCards.getTableContents().getBetView(pv.chairNumber);
                if (!bv.transform.GetChild(0).gameObject.activeSelf)
                {
                    return;
                }

                // The moving chip copies the seat's amount; an x equal to
                // PokerPlayerView.DUMMYVALUE means the seat has no bet position, and the animation
                // is dropped.
                BetView betAmtObj = communityCards.getTableContents().getMovingBets(pv.chairNumber);
                betAmtObj.setAmountDirect(bv.getAmount());
                Vector2 postionBetText = communityCards.getTableContents().getBetPos(pv);
                if (postionBetText.x == PokerPlayerView.DUMMYVALUE)
                {
                    return;
                }
                betAmtObj.transform.localPosition = postionBetText;
                betAmtObj.gameObject.SetActive(true);
                betAmtObj.setNormalAlpha();
                communityCards.getTableContents().betTakenForAnimation(pv.chairNumber);

                Vector3 targetPosition = new Vector3(-4, 90);
                // Fixed local target near the pot; the chip hides itself when the 0.7 s move ends.
                betAmtObj.transform.DOLocalMove(targetPosition, 0.7f, false).OnComplete(() =>
                {
                    betAmtObj.gameObject.SetActive(false);
                });
            }
            else if (animateType == ANIM_TYPE_POT_PLAYER)
            {
                Color colorZero = new Color();
                colorZero.r = 1;
                colorZero.g = 1;
                colorZero.b = 1;
                colorZero.a = 0;

                // Starts from pot 0's position, or, when a winner entry is given, clones that pot
                // type's item onto the chip, labels the clone with chipValue normalized by
                // ConversionUtility, and starts from that pot's position.
                BetView betAmtObj = communityCards.getTableContents().getMovingBets(pv.chairNumber);
                betAmtObj.setAmountDirect(chipValue);

                Vector3 potV3 = potHolder.getPotPos(0);
                GameObject _pot = null;
                if (potWinners != null)
                {
                    int _potType = potWinners.potType;
                    PotItem potObject = potHolder.getPotItem(_potType);
                    _pot = GameObject.Instantiate(potObject.gameObject);
                    _pot.transform.SetParent(betAmtObj.transform);

                    _pot.transform.localScale = Vector3.one;
                    _pot.transform.localPosition = Vector3.one;
                    potV3 = potHolder.getPotPos(_potType);
                    _pot.GetComponent<PotItem>().labeltick.text.text = (ConversionUtility.getNormalizedNumber(chipValue, 2, 4));
                    betAmtObj.potItem = _pot;
                    betAmtObj.ShowBets(false);
                }
                betAmtObj.transform.localPosition = potV3;
                pv.setBetView(betAmtObj);
                // Kept inactive until the tween's OnStart shows it.
                betAmtObj.gameObject.SetActive(false);

                Vector3 actWinChip;
                Vector3 actWinChipEnd;
                // Both points are in the player's chip transform: the chip first rises to (196,
                // 170), then settles at (196, 0); chairs other than 2 use 90% of these, (176.4,
                // 153) and (176.4, 0). Chair 2 also makes the main chip container glow.
                float winChipAnimX = 196;
                float winChipAnimY = 170f; //temp fix for lesser height.
                if (pv.chairNumber == 2)
                {
                    actWinChip = pv.chip.transform.TransformPoint(new Vector3(winChipAnimX, 0));
                    actWinChipEnd = pv.chip.transform.TransformPoint(new Vector3(winChipAnimX, winChipAnimY));
                    PokerGameController.Instance.mainChipContainer.glowAnimation();
                }
                else
                {
                    actWinChip = pv.chip.transform.TransformPoint(new Vector3(winChipAnimX * 0.9f, 0));
                    actWinChipEnd = pv.chip.transform.TransformPoint(new Vector3(winChipAnimX * 0.9f, winChipAnimY * 0.9f));
                }

                // After the delay, the chip eases up for 1.2 s, playing the pot animation and
                // showing itself at the start and adding chipValue to the player's chips at the
                // end; from 1.2 s it fades to alpha 0 and moves down over 0.9 s at the same time,
                // finishing 2.1 s after the delay.
                Sequence potAnimDot = DOTween.Sequence();
                potAnimDot.SetDelay(delay);
                potAnimDot.Append(betAmtObj.transform.DOMove(actWinChipEnd, 1.2f, false).SetEase(Ease.OutCubic)
                    .OnStart(() =>
                    {
                        if (potWinners != null)
                        {
                            int _potType = potWinners.potType;
                            potHolder.potAnimation(_potType, true);
                        }
                        betAmtObj.gameObject.SetActive(true);
                        betAmtObj.setNormalAlpha();
                    })
                    .OnComplete(() =>
                    {
                        pv.setChip(pv.getChip() + chipValue);
                        pv.fadeOutParticles();
                    }));
                potAnimDot.Insert(1.2f, DOTween.To(() => betAmtObj.canvasGroup.alpha, x => betAmtObj.canvasGroup.alpha = x, 0, 0.9f));
                potAnimDot.Insert(1.2f, betAmtObj.transform.DOMove(actWinChip, 0.9f, false)
                    .OnComplete(() =>
                    {
                        // Cleanup hides and resets the chip, updates the win chips and destroys
                        // the pot clone.
                        betAmtObj.gameObject.SetActive(false);
                        pv.setWinChips();
                        betAmtObj.ResetBets();
                        GameObject.Destroy(_pot);
                    }));
            }
        }

        /// <summary>
        /// True only when the pot count matches and every current amount equals its new value: pots
        /// [500, 200] against [500, 300] give false, as does any count mismatch.
        /// </summary>
        private bool checkPotValues(List<long> newPotValues)
        {
            if (newPotValues.Count == potHolder.getNoOfPots())
            {
                for (int i = 0; i < potHolder.getNoOfPots(); i++)
                {
                    if (potHolder.getPotItem(i).getCurrentAmount() != newPotValues[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        public void handlePlayOptions(GamePlayNotif playNotif)
        {
            PokerPlayerView pokerPlayerView = PokerGameController.Instance.GetPokerSeat().getPlayerViewFromPlayerID(playNotif.playingUser);
            // Bet hides the player's check label, and check shows it through handlePlayerCheck,
            // with the player ID held in betValueCheck; every type then draws the move when a view
            // exists.
            switch (playNotif.notifType)
            {
                case (int)PokerGameData.GameNotifType.e_Bet:
                    {
                        if (pokerPlayerView != null)
                        {
                            pokerPlayerView.showCheckLable(false, false);
                        }
                    }
                    break;
                case (int)PokerGameData.GameNotifType.e_Check:
                    {
                        long betValueCheck = playNotif.playingUser;
                        this.handlePlayerCheck(betValueCheck);
                    }
                    break;
                default:
                    break;
            }
            if (pokerPlayerView != null)
            {
                this.showUserMoveIndicator(playNotif, pokerPlayerView);
            }
        }


        public void handlePlayerCheck(long playerId)
        {
            // Does nothing for a player with no view.
            PokerPlayerView pv = PokerGameController.Instance.GetPokerSeat().getPlayerViewFromPlayerID(playerId);
            if (pv != null)
            {
                bool _isBetVisible = communityCards.getTableContents().getIsBetAmtVisible(pv); // fix for lable showing up on betamt on check
                pv.showCheckLable(true, _isBetVisible);
            }
        }

        /// <summary>
        /// True only for a non-null message whose receivedTimeDiff is exactly 0; fold handling
        /// treats a positive value as delayed.
        /// </summary>
        public bool ISMessageFromServer(AbstractMessage abs)
        {
            if (abs == null)
            {
                return false;
            }
            else
            {
                if (abs.receivedTimeDiff == 0)
                {
                    return true;
                }
                return false;
            }
        }

        private void setTurnFlag(bool imt)
        {
            _isMyTurn = imt;
        }

        private void updateBottombarOnServerResponse(string buttonName,long playingUser)
        {
            // Only the local player's own moves reach the bottom bar.
            if (UserData.Instance.playerID == playingUser && _bottomBarGamePlayButtons != null)
            {
                _bottomBarGamePlayButtons.updateServerResponse(buttonName);
            }
        }

        private bool isPlayingPlayer()
        {
            return _isMyTurn;
        }

        public void disablePreSelections()
        {
            _bottomBarGamePlayButtons.clearPreSelections();
        }

        /// <summary>
        /// Starts true and becomes false when the latest seats have fewer PLAYING seats than
        /// PokerGameData.MIN_PLAYER_COUNT, or when the cached table state is not e_InProgress; for
        /// example, one playing seat against a minimum of two gives false. A missing seat list or
        /// table state skips that check.
        /// </summary>
        private bool canDisableLeaveOption()
        {
            bool rt = true;
            List<TableSeat> _lastTableSeats = PokerGameController.Instance.GetPokerSeat().getTableSeats();
            if (_lastTableSeats != null)
            {
                int _listSize = _lastTableSeats.Count, count = 0;
                TableSeat ts = null;
                for (int i = 0; i < _listSize; i++)
                {
                    ts = _lastTableSeats[i];
                    if (ts != null && ts.state == PokerGameData.PLAYER_STATE_PLAYING)
                    {
                        count++;
                    }
                }
                if (count < PokerGameData.MIN_PLAYER_COUNT)
                {
                    rt = false;
                }
            }

            PokerMessage.TableState _TableStateResponse = GameData.Instance.getSocketMessage<PokerMessage.TableState>();
            if (_TableStateResponse != null)
            {
                if (_TableStateResponse.tableState != (int)PokerGameData.TableState.e_InProgress)
                {
                    rt = false;
                }
            }
            return rt;
        }

        /// <summary>
        /// Inverts canDisableLeaveOption, so the switch-table button is disabled only while a game
        /// is in progress with enough playing seats.
        /// </summary>
        private void disableLeaveTableButtons()
        {
            BackMenu backMenu = PokerGameController.Instance.getBackMenu();
            if (backMenu != null)
            {
                bool canDisableLeavingTable = canDisableLeaveOption();
                backMenu.enableSwitchTableBut(!canDisableLeavingTable);
            }
        }

        /// <summary>
        /// Called when the game status becomes e_InProgress; enables the switch-table button
        /// whenever a back menu exists.
        /// </summary>
        private void enableLeaveTableButtons()
        {
            BackMenu backMenu = PokerGameController.Instance.getBackMenu();
            if (backMenu != null)
            {
                backMenu.enableSwitchTableBut(true);
            }
        }
    }
}
