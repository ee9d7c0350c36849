/*
 * Runs the table scene of a trick-taking card game with bidding, trump selection, discards and
 * scoring. Public handler methods, one per server message type, update player views, card
 * movement, trump and score UI through shared singletons. On scene load, unless the load data asks
 * for a table switch or a setup, it builds a find-a-game request from that data, the cached
 * account balance and the cached template list, then sends it through MessageHandler. Table info
 * and seat messages are cached in GameData so later code can read them back. onGameSetup clears
 * the previous game's UI through resetPlayerData before it shows the new dealer and boot
 * animation.
 */
using CommonLibrary;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using CommonMessage;
using TwentyNineMessage;
using static TwintyNinePlayerProfiles;

public class TwentyNineGameController : GameParentController
{
    public PlaceBidScript placeBidScript;
    public ChooseTrumpScript chooseTrumpScript;
    public GameStateInfoBox infobox;

    /// <summary>
    /// Table type chosen for the most recent find-a-game request; both triggerFindMeAGameRequest
    /// and sendFindMeAGameRequest write it.
    /// </summary>
    int tabletype;

    /// <summary>
    /// Casts the base class's shared instance to this type; the `as` cast gives null when the
    /// current instance is another controller subclass.
    /// </summary>
    public static TwentyNineGameController Instance
	{
		get
		{
			return instance as TwentyNineGameController;
		}
	}
	void Start()
	{
		// Unity calls this method by name, so the base setup runs only because it is called
		// explicitly here; Update below follows the same rule.
		base.Start ();

    }
    void Update ()
	{
		base.Update ();
	}
    public override void onSceneLoad(Dictionary<string, object> loadData)
    {
        base.onSceneLoad(loadData);
        showLog("onSceneLoad : loadData = " + loadData);

        // Both flags start false, so a null loadData always leads to a find-a-game request.
        bool switchTable = false;
        bool setUp = false;

        if (loadData != null)
        {
            // Only the presence of these keys matters; their values are never read.
            switchTable = loadData.ContainsKey(GamePlayConstants.SWITCH_TABLE);
            setUp = loadData.ContainsKey(GamePlayConstants.SEND_SETUP);

            showLog("onSceneLoad : switchTable = " + switchTable + " : setUp = " + setUp);
        }
        showLog("onSceneLoad : switchTable = " + switchTable);
        if (switchTable)
        {
            TableInfo tableInfo = (TableInfo)GameData.Instance.getSocketMessage<TableInfo>();
            if (tableInfo != null)
            {
            }
        }
        else
        {
            // A setup load returns here without sending any request.
            if (setUp)
            {
                return;
            }
            triggerFindMeAGameRequest(loadData);
        }
    }

    private void triggerFindMeAGameRequest (Dictionary<string, object> data)
	{
		// Table index defaults to 1 and template id to the value stored in TeenPattiGameData;
		// entries in the load data override either one.
		long tableIndex = 1;
		int templateId = TeenPattiGameData.Instance.TemplateId;

		if (data != null && data.ContainsKey(GamePlayConstants.TABLE_INDEX))
		{
			// Values are parsed through ToString, so a boxed int and a numeric string both work;
			// any other text makes Parse throw FormatException.
			tableIndex = long.Parse (data [GamePlayConstants.TABLE_INDEX].ToString());
		}
		if (data != null && data.ContainsKey(GamePlayConstants.USER_SELECTED_TEMPLATE_ID))
		{
			templateId = int.Parse (data [GamePlayConstants.USER_SELECTED_TEMPLATE_ID].ToString());
		}

		int tableType = 0;
		// Table type resolves in three ways: the private table forces OPTION_DEFAULT, an explicit
		// selection is parsed (a null selection becomes OPTION_DEFAULT), and a missing key also
		// gives OPTION_DEFAULT.
		if (tableIndex == GamePlayConstants.PRIVATE_TABLE)
		{
			tableType = GamePlayConstants.OPTION_DEFAULT;
		}
		else if (data != null && data.ContainsKey(GamePlayConstants.USER_SELECTED_TABLE_TYPE))
		{
			object selTableType = data [GamePlayConstants.USER_SELECTED_TABLE_TYPE];
			if (selTableType == null)
			{
				tableType = GamePlayConstants.OPTION_DEFAULT;
			}
			else
			{
				tableType = int.Parse (selTableType.ToString ());
			}
		}
		else
		{
			tableType = GamePlayConstants.OPTION_DEFAULT;
		}
		this.tabletype = tableType;

		sendFindMeAGameRequest (tableIndex, tableType, templateId);
	}

	private void sendFindMeAGameRequest (long index, int tableType, int templateId)
	{
		this.tabletype = tableType;

		// The table index is passed here and compared against each template's fixedLimit value.
		TemplateDetailResponse templateDetail = getTemplateDetail (index);

		long receiverID = -1;
		long playerID = UserData.Instance.playerID;
		FindMeAGame message = null;

		if (index == GamePlayConstants.PRIVATE_TABLE) 
		{

		}
		else 
		{
			long chipsBalance = 0;
			// The balance comes from the cached AccountDetailResponse and stays 0 if none has been
			// cached yet.
			AccountDetailResponse accountDetailResponse = (AccountDetailResponse)GameData.Instance.getSocketMessage<AccountDetailResponse> ();
			if (accountDetailResponse != null) 
			{
				chipsBalance = accountDetailResponse.chipsStck;
			}
			
			bool isRealPlayer = true;
			bool fixedLimit = false;
			bool isPremium = false;

			// fixedLimit is read from the template only for the default table type, where a
			// template fixedLimit of 1 maps to true; every other case leaves it false.
			if (tableType != GamePlayConstants.OPTION_DEFAULT) 
			{
				
			}
			else 
			{
				if (templateDetail != null) 
				{
					fixedLimit = (templateDetail.fixedLimit == 1) ? true : false;
				}
			}
				
			// The request carries the player's own id, a receiver id of -1 and the premium and
			// real-player flags set above.
			message = new FindMeAGame ();
			message.chipsBal = chipsBalance;
			message.fixedLimit = fixedLimit;
			message.isRealPlayer = isRealPlayer;
			message.isPremium = isPremium;
			message.gameId = 5;
			message.templateID = templateId;
			message.receiverID = receiverID;
			message.playerID = playerID;
		}

		MessageHandler.Instance.sendMessage (message);
	}

	/// <summary>
	/// Returns the first cached template whose fixedLimit equals the argument, or null when no list
	/// is cached or nothing matches. When the argument is 0, templates with fixedLimit 2 also
	/// match. Example: with fixedLimit values [1, 2, 0], argument 0 returns the second entry and
	/// argument 1 returns the first.
	/// </summary>
	private TemplateDetailResponse getTemplateDetail (long tableType)
	{
		GetAllTemplateResponse getAllTemplateResponse = (GetAllTemplateResponse)GameData.Instance.getSocketMessage<GetAllTemplateResponse> ();
		ParentController.showLog ("getTemplateDetail : GetAllTemplateResponse = " + getAllTemplateResponse);
		if (getAllTemplateResponse != null)
		{
			List<TemplateDetailResponse> templateDetailResponseList = getAllTemplateResponse.getAllTemplate;
			ParentController.showLog ("getTemplateDetail : templateDetailResponseList = " + templateDetailResponseList);
			if (templateDetailResponseList != null) 
			{
				for (int j = 0; j < templateDetailResponseList.Count; j++) 
				{
					if (tableType == 0)  
					{
						if (tableType == templateDetailResponseList[j].fixedLimit ||
							templateDetailResponseList[j].fixedLimit == 2)
						{
							return templateDetailResponseList [j];
						}
					}
					else 	if (tableType == templateDetailResponseList[j].fixedLimit)
					{
						return templateDetailResponseList [j];
					}
				}
			}
		}
		return null;
	}

    public void  onTableInfo(TableInfo tableInfo)
    {
        // Caches the table info so the switch-table path of onSceneLoad can fetch it with
        // getSocketMessage.
        GameData.Instance.setSocketMessage(tableInfo);

        long receiverID = -1;
        if (tableInfo != null)
        {
            receiverID = tableInfo.receiverID;
        }
    }

    public void handleGameStatusMessage(GameStatus gameStatus)
    {
        switch ((GamePlayUtils.GameState)gameStatus.status)
        {
            case GamePlayUtils.GameState.DEALING:
                break;
            case GamePlayUtils.GameState.INPROGRESS:
                break;
            case GamePlayUtils.GameState.COMPLETED:
                break;
            case GamePlayUtils.GameState.NEAR_COMPLETION:
                {
                }
                break;
        }
    }
    public void onTableState(TableState tableState)
    {
        // The info box is updated for every state. The switch below only logs the state name, and
        // values outside the enum fall through silently.
        infobox.ShowStateMessage(tableState);
        switch ((TwentyNineGameData.TableStatusValues)tableState.tableState)
        {
            case TwentyNineGameData.TableStatusValues.TABLE_OPEN:
                
                print("OnTableStateReceived received:   TABLE_OPEN");
                break;
            case TwentyNineGameData.TableStatusValues.REGISTERING:
                print("OnTableStateReceived received: REGISTERING");
                break;
            case TwentyNineGameData.TableStatusValues.STARTING:

                print("OnTableStateReceived received: STARTING");
                break;
            case TwentyNineGameData.TableStatusValues.IN_PROGRESS:

                print("OnTableStateReceived received: IN_PROGRESS");
                break;
            case TwentyNineGameData.TableStatusValues.IN_BETWEEN_MATCHES:

                print("OnTableStateReceived received: IN_BETWEEN_MATCHES ");
                break;
            case TwentyNineGameData.TableStatusValues.COMPLETED:
                print("OnTableStateReceived received:  COMPLETED");

                break;
            case TwentyNineGameData.TableStatusValues.WAITING_FOR_GAME_END:
                print("OnTableStateReceived received: WAITING_FOR_GAME_END");
                break;
            case TwentyNineGameData.TableStatusValues.CRASHED:
                print("OnTableStateReceived received: CRASHED");
                break;
            case TwentyNineGameData.TableStatusValues.TRN_END:
                print("OnTableStateReceived received: TRN_END");
                break;
            case TwentyNineGameData.TableStatusValues.IN_BETWEEN_UR_DEALS:
                print("OnTableStateReceived received: IN_BETWEEN_UR_DEALS");
                break;

        }
    }
    public void handleGamePlayNotifications(GamePlayNotif gamePlayNotif)
    {
        // The raw notifType is cast to the enum; types with no matching case are ignored.
        switch ((TwentyNineGameData.GamePlayNotifTypes)gamePlayNotif.notifType)
        {

            case TwentyNineGameData.GamePlayNotifTypes.PLAYER_BID:
                {
                    // Every player's bid badge is cleared first so only the latest bidder's badge
                    // is visible.
                    TwintyNinePlayerProfiles.Instance.clearAllBidPoints();
                    TwentyNinePlayerView bidwinner = TwintyNinePlayerProfiles.Instance.getPlayerFromUserID(gamePlayNotif.playingUser);

                    bidwinner.BidScore.gameObject.SetActive(true);
                    // A zero bid shows only bitPoints[2]. A non-zero bid writes the amount into
                    // bitPoints[1] and shows elements 0 and 1; for example, a bid of 18 makes
                    // bitPoints[1] read "18".
                    if (gamePlayNotif.bidAmount == 0)
                    {
                        bidwinner.bitPoints[2].gameObject.SetActive(true);
                        bidwinner.bitPoints[1].gameObject.SetActive(false);
                        bidwinner.bitPoints[0].gameObject.SetActive(false);
                    }
                    else
                    {
                        bidwinner.bitPoints[1].text = string.Empty + gamePlayNotif.bidAmount;
                        bidwinner.bitPoints[2].gameObject.SetActive(false);
                        bidwinner.bitPoints[1].gameObject.SetActive(true);
                        bidwinner.bitPoints[0].gameObject.SetActive(true);
                    }

                    // The zero-duration tween snaps the badge to scale 0. It then grows to 1.2
                    // over 0.3 s and settles back to 1 over 0.2 s, which gives a pop effect.
                    bidwinner.BidScore.transform.DOScale(new Vector3(0, 0, 0), 0);
                    bidwinner.BidScore.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f).OnComplete(() =>
                    {
                        bidwinner.BidScore.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
                    });

                }
                break;

            case TwentyNineGameData.GamePlayNotifTypes.PLAYER_TURN:
                onNotifTypePlayerTurn(gamePlayNotif.playingUser, gamePlayNotif);
                break;

            case TwentyNineGameData.GamePlayNotifTypes.TRUMP_SET:
                // Bid badges are cleared, other players see the trump-choosing animation with
                // status true, and then the bid point view is cleared.
                TwintyNinePlayerProfiles.Instance.clearAllBidPoints();
                OnReceiveTrumpSet(gamePlayNotif, true);
	


                TwintyNinePlayerProfiles.Instance.clearBidPointView(true);
                break;

            case TwentyNineGameData.GamePlayNotifTypes.TURN_WINNER:

                break;
            case TwentyNineGameData.GamePlayNotifTypes.ASK_TRUMP:

                break;
            case TwentyNineGameData.GamePlayNotifTypes.ASK_ROYALS:

                break;
            case TwentyNineGameData.GamePlayNotifTypes.ROYALS_WIN:

                break;
            case TwentyNineGameData.GamePlayNotifTypes.DISCARD:
                // The last entry in tableCards is the card just played, so the list must hold at
                // least one card. The local player's card is removed from the hand; another
                // player's card is animated from that player's chair.
                TwentyNinePlayerView discardWinner = TwintyNinePlayerProfiles.Instance.getPlayerFromUserID(gamePlayNotif.playingUser);
                discardWinner.clearAnimations();
                if (gamePlayNotif.playingUser == UserData.Instance.playerID)
                {
                    TwentyNineCardsMovement.Instance.removePlayerCards(gamePlayNotif.tableCards[gamePlayNotif.tableCards.Count - 1]);
                }
                else
                {
                    DeckView.instance.updateDeckView(discardWinner.chairNumber, Vector2.zero, gamePlayNotif.tableCards[gamePlayNotif.tableCards.Count - 1]);
                }
                break;

            case TwentyNineGameData.GamePlayNotifTypes.TRUMP_OVER:
                // Plays the trump animation with status false, clears the chips block without the
                // flag and moves the trump card for a player other than the local one.
                OnReceiveTrumpSet(gamePlayNotif, false);

                TwintyNinePlayerProfiles.Instance.clearchipsBlock(false);
                TrumpMovementsNonOwner(gamePlayNotif);
                break;
        }
    }


    private void onNotifTypePlayerTurn(long playerID, GamePlayNotif playNotif)
    {
        // Clears every player's turn indicator first so only one timer runs at a time.
        TwintyNinePlayerProfiles.Instance.clearAllPlayersTurn();
        startPlayerTurn(playerID, playNotif.timeLeft, playNotif.turnTime);
    }

    private void startPlayerTurn(long playerID, int timeLeft, int totalTime)
    {
        // Times arrive in milliseconds and integer division truncates them to whole seconds; for
        // example, 14500 becomes 14.
        timeLeft /= 1000;
        totalTime /= 1000;

        TwentyNinePlayerView player1View = TwintyNinePlayerProfiles.Instance.getPlayerFromUserID(playerID);

        // An unknown player id gives a null view, and the animation is then skipped.
        if (player1View != null)
        {
            player1View.startPlayerTurnAnimation(timeLeft, totalTime);
        }


    }
    public void onTableSeats(TableSeats tableSeats, bool rotateSeats = true)
    {

     
        List<TableSeat> seats = tableSeats.seats;
        if (seats == null)
        {
            return;
        }
            
      
        // Seats are rotated before caching, so the cached TableSeats holds the rotated order.
        if (rotateSeats)
        {
            TwentyNineGamePlayUtils.Instance.rotateTableSeats(seats);
        }
        GameData.Instance.setSocketMessage(tableSeats);

        // Stays false, so setPlayerData always receives true here.
        bool isActiveBootscreen = false;

        foreach (TableSeat tableSeat in seats)
        {
            TwentyNinePlayerView playerView = TwintyNinePlayerProfiles.Instance.getPlayerFromSeatID(tableSeat.id);
          
            if (playerView == null)
            {
                continue;
            }
            // Only state changes are applied. An empty view with an occupied seat (state > 0) is
            // filled with the player and balance, an occupied view with state 0 is cleared, and
            // every other pairing is left alone.
            if (playerView.isSeatEmpty() &&
                tableSeat.state > 0)
            {
                playerView.setPlayerData(tableSeat.player,!isActiveBootscreen);
                playerView.updatePlayerChipBalance(tableSeat.seatPlayerBalance,true);
            }
            else if (!playerView.isSeatEmpty() &&
                tableSeat.state == 0)
            {
                playerView.clearPlayerData(true,true);
            }
        }

        TableState tableState = (TableState)GameData.Instance.getSocketMessage<TableState>();
        int activePlayers = 0;
        foreach (TableSeat tableSeat in seats)
        {
            if (tableSeat.state > 0)
            {
                activePlayers++;
            }
        }
     
    }
    public void onGameSetup(GameSetup gameSetup)
    {
        // The maximum bid goes to the bid popup before the reset, which does not touch the popup.
        placeBidScript.MaxBid = gameSetup.maxBid;

        // Clears the previous game's cards, dealer, chips, bids, scores and trump UI before the
        // new dealer is marked.
        resetPlayerData();

        TwentyNinePlayerView dealerVIew= TwintyNinePlayerProfiles.Instance.getPlayerFromUserID(gameSetup.dealer);
        dealerVIew.showDealearIcon(true);

        TwintyNinePlayerProfiles.Instance.clearchipsBlock(true);

        // Animates the boot bet using the boot amount and the chips taken by the system.
        TwintyNinePlayerProfiles.Instance.playAminBet(gameSetup.bootAmount,gameSetup.chipsToSystem);

    }

    public void onGamePlayHandCards(GamePlayerHandCards gamePlayHandcards)
    {
        TwentyNineCardsMovement.Instance.setCardPosition(gamePlayHandcards);
    }


    public void OnReceiveTrumpSet(GamePlayNotif gamePlaynoti, bool Status)
    {
        // Only other players' views are animated; the local player's trump choice is shown
        // elsewhere. The seventh-card flag is only logged.
        if (gamePlaynoti.playingUser != UserData.Instance.playerID)
        {
            TwentyNinePlayerView nonowner = TwintyNinePlayerProfiles.Instance.getPlayerFromUserID(gamePlaynoti.playingUser);
            nonowner.TrumpFiguringAnim(Status);

            if (gamePlaynoti.isSeventhCardTrump)
            {
                print("7th card is trump");
            }

        }
    }
    public void TrumpMovementsNonOwner(GamePlayNotif gamePlaynoti)
    {
        if (gamePlaynoti.playingUser != UserData.Instance.playerID)
        {
            TwentyNinePlayerView nonowner = TwintyNinePlayerProfiles.Instance.getPlayerFromUserID(gamePlaynoti.playingUser);
            nonowner.TrumpMovementAnim();
        }
    }
    public void onGamePlayBid(GamePlayBid gamePlayBid)
    {
        // The local bidder gets the bid popup; for any other bidder, only the question-mark
        // animation plays on that player's view.
        if (gamePlayBid.playingPlayer == UserData.Instance.playerID)
        {    
            placeBidScript.gameObject.SetActive(true);
            placeBidScript.showPlaceBidPopup(gamePlayBid);

        }
        else
        {
            print("OnGamePlayBid: " + (int)gamePlayBid.playingPlayer);
            TwentyNinePlayerView bidwinner= TwintyNinePlayerProfiles.Instance.getPlayerFromUserID(gamePlayBid.playingPlayer);
            print("playervieww name: " + bidwinner.gameObject.name);       
            bidwinner.QuestMarkAnimActDeact(true);
        }
        

    }

    public void onTableTrumpSet(TableTrumpSet tableTrumpset)
    {
        chooseTrumpScript.gameObject.SetActive(true);
    }
    public void onUserCardOptions(UserCardOptions userCardOptions)
	{
        // Marks which hand cards may be played, then shows or hides the show-trump control
        // according to the server flag.
        TwentyNineCardsMovement.Instance.setSelectableCard(userCardOptions);
        TrumpCardHandler.Instance.ShowTrumpActDeact(userCardOptions.showTrump);
    }
    public void onTrickWinner(TrickWinner trickWinner)
    {
        // Turn indicators are cleared before the table cards gather toward the winning card.
        TwintyNinePlayerProfiles.Instance.clearAllPlayersTurn();
       DeckView.instance.CenterAllCards(trickWinner.winnerCard);
    }
    public void OnTrumpOpenResponsReceiv(ShowTrumpResponse showtrumpResponse)
    {
      // Ownership is checked before the reveal, so the trump handler knows whether the local
      // player won the bid when it reveals the suit and seventh card.
      TrumpCardHandler.Instance.checkIfIamTrumpOwner(showtrumpResponse.bidWinner);
      TrumpCardHandler.Instance.RevealTrumpForAll(showtrumpResponse.trumpSuite,showtrumpResponse.seventhCard);
    }
    public void onScoreWindow(ScoreWindow scoreWindow)
    {
        GameScoreBoard.instance.updateScoreBoard(scoreWindow);
        // After the board updates, each listed player's individual score text is set; every listed
        // id is looked up and used without a null check.
        for (int i=0; i < scoreWindow.playerScore.Count; i++)
        {
            TwentyNinePlayerView player= TwintyNinePlayerProfiles.Instance.getPlayerFromUserID(scoreWindow.playerScore[i].player);
            player.individualBidPoints.text = string.Empty + scoreWindow.playerScore[i].score;
        }
    }
    public void onGameWinner(GameWinner gameWinner)
    {
        for(int i=0; i < gameWinner.winners.Count; i++)
        {
            TwentyNinePlayerView player= TwintyNinePlayerProfiles.Instance.getPlayerFromUserID(gameWinner.winners[i]);
            // Each winner id's view shows the winner display with false as its argument.
            player.showWinner(false);
        }

    }

    public void resetPlayerData()
    {
        TwentyNineCardsMovement.Instance.removeAllPlayerCards();
        TwintyNinePlayerProfiles.Instance.clearDealer(false);
        TwintyNinePlayerProfiles.Instance.clearchipsBlock(true);
        TwintyNinePlayerProfiles.Instance.clearBidPointView(false);
        GameScoreBoard.instance.resetScoreBoard();
        TwentyNineCardsMovement.Instance.Resetposes();
        TrumpCardHandler.Instance.ResetTrumpCards();

        // Resets the deck's turn counter to -1 so the next game starts its turn sequence fresh.
        DeckView.instance.PlayerTurnCounter = -1;

    }

}
