/*
 * Maps the server's seat list onto a fixed array of on-screen player views and drives those views
 * through the game's states. updateSeatsUI rotates the seat list so that the local player's seat
 * sits at its middle index. After that, seat index i and playerViews[i] describe the same chair.
 * The later ID-based lookups, the pot-result handling and the image callbacks all rely on that
 * index match, so a new list from setTableSeats should be followed by updateSeatsUI.
 * playerProfileLogic starts avatar downloads whose results come back through imageLoadComplete.
 * The isChanged flag is only written and read through its three public accessors.
 */
using System.Collections.Generic;
using UnityEngine;
using TeenpattiMessage;

public class GameSeats
{
	/// <summary>
	/// Null until setTableSeats is called; the lookup methods return null or exit early while it is
	/// null. After updateSeatsUI it holds the rotated order, and index i pairs with playerViews[i].
	/// </summary>
	private List<TableSeat> tableSeats;

	private PlayerView[] playerViews;

	public Sprite defaultPic;

	private TeenpattiGameController gamePlayScreen;

	/// <summary>
	/// Image entries from the previous playerProfileLogic call, used to avoid restarting a download
	/// for an entry that is already present; matching depends on PlayerImageData equality.
	/// </summary>
	private List<PlayerImageData> playerImageDatas = new List<PlayerImageData>();

	private long myPlayerID;

	private bool isChanged = false;

	private readonly string CLASSNAME = "GameSeats";

	public GameSeats(PlayerView[] playerView, TeenpattiGameController gps)
	{
		this.playerViews = playerView;
		this.gamePlayScreen = gps;
	}

	public long getMyPlayerID()
	{
		return this.myPlayerID;
	}

	public void setMyPlayerID(long myPlayerID)
	{
		this.myPlayerID = myPlayerID;
	}

	public int getPlayerViewSize()
	{
		return this.playerViews.Length;
	}

	/// <summary>
	/// Out-of-range positions give null rather than throwing; for example, -1 or playerViews.Length
	/// both return null.
	/// </summary>
	public PlayerView getPlayerView(int position)
	{
		if (position < 0 || position > this.playerViews.Length - 1)
		{
			return null;
		}
		return this.playerViews[position];
	}

	private void printSeats()
	{
		for (int i = 0; i < this.tableSeats.Count; i++)
		{
			this.showLog(string.Concat(new object[] { "printSeats : tableSeats[", i, "].state = ", this.tableSeats[i].state, " : tableSeats[i].playerID = ", this.tableSeats[i].playerID }));
		}
	}

	public List<TableSeat> getTableSeats()
	{
		return this.tableSeats;
	}

	public void setTableSeats(List<TableSeat> seats)
	{
		this.tableSeats = seats;
	}

	public bool isValueChanged()
	{
		return this.isChanged;
	}

	public void changesMade()
	{
		this.isChanged = true;
	}

	public void changesDone()
	{
		this.isChanged = false;
	}

	public void setPlayerState(int playerPos, PlayerView.PlayerStates state)
	{
		this.setPlayerState(playerPos, state, null);
	}

	/// <summary>
	/// An out-of-range position is silently ignored, because getPlayerView returns null for it.
	/// </summary>
	public void setPlayerState(int playerPos, PlayerView.PlayerStates state, object data)
	{
		PlayerView playerView = this.getPlayerView(playerPos);
		if (playerView != null)
		{
			playerView.setState(state);
		}
	}

	/// <summary>
	/// Turns a server bet message into a display label: CHAAL gives "Chaal" and marks the player
	/// SEEN, BLIND gives "Blind", and show (including FORCE_SHOW_CHAAL, rewritten above) gives
	/// "Show". Any other message leaves the label empty.
	/// </summary>
	public void setPlayerBet(int playerPos, string betMessage, GamePlayNotif notif, bool isMessageFromServer)
	{
		long betAmount = notif.betAmount;
		bool flag = false;
		if (string.Equals(betMessage, "FORCE_SHOW_CHAAL", System.StringComparison.OrdinalIgnoreCase))
		{
			betMessage = "show";
		}
		else if (string.Equals(betMessage, "FORCE_SHOW_REFUND", System.StringComparison.OrdinalIgnoreCase))
		{
			flag = true;
		}
		string action = string.Empty;
		if (string.Equals(betMessage, "CHAAL", System.StringComparison.OrdinalIgnoreCase))
		{
			action = "Chaal";
			// Indexes playerViews directly, so playerPos must be in range here even though the
			// later getPlayerView call tolerates bad positions.
			if (this.playerViews[playerPos].getState() != global::PlayerView.PlayerStates.SEEN)
			{
				this.setPlayerState(playerPos, global::PlayerView.PlayerStates.SEEN);
			}
		}
		else if (string.Equals(betMessage, "BLIND", System.StringComparison.OrdinalIgnoreCase))
		{
			action = "Blind";
		}
		else if (string.Equals(betMessage, "show", System.StringComparison.OrdinalIgnoreCase))
		{
			action = "Show";
		}
		PlayerView playerView = this.getPlayerView(playerPos);
		// A show wipes every chair's bet display before this bet is drawn, so only the show bet
		// remains visible.
		if (string.Equals(betMessage, "show", System.StringComparison.OrdinalIgnoreCase))
		{
			this.clearBetStates();
		}
		if (betAmount != 0L)
		{
			bool isAlive = true;
			// Bets replayed on reconnect, or bets not from the server, are drawn as not alive and
			// the pot is re-added with its current amount. Example: a live server bet of 50 calls
			// playBet(50, "Chaal", true) and leaves the pot alone, while the same bet with recon
			// set calls playBet(50, "Chaal", false) and then refreshes the pot.
			if (!isMessageFromServer || notif.recon)
			{
				isAlive = false;
			}
			if (playerView != null)
			{
				playerView.playBet(betAmount, action, isAlive);
			}
			if (!isAlive)
			{
				this.gamePlayScreen.tablepot.addBetToPot(this.gamePlayScreen.tablepot.getPotAmount(), false);
			}
		}
		// A zero amount clears this chair's bet display instead of animating a bet.
		if (betAmount == 0L && playerView != null)
		{
			playerView.playBet(0L, string.Empty, false);
		}
	}

	public void clearBetStates()
	{
		for (int i = 0; i < this.playerViews.Length; i++)
		{
			this.playerViews[i].playBet(0L, string.Empty, false);
		}
	}

	/// <summary>
	/// Linear search that returns the first seat with a matching ID, or null when no seats are set
	/// or none match.
	/// </summary>
	public TableSeat getSeatFromID(long playerId)
	{
		if (this.tableSeats == null)
		{
			return null;
		}
		for (int i = 0; i < this.getTableSeats().Count; i++)
		{
			TableSeat tableSeat = this.getTableSeats()[i];
			if (tableSeat.playerID == playerId)
			{
				return tableSeat;
			}
		}
		return null;
	}

	/// <summary>
	/// The view at MY_SEAT_POS is used without a null check, so it must exist. Cards are set only
	/// once: if the view is already OPENCARDS, the new card data is ignored.
	/// </summary>
	public void showMyCards(List<string> cardsData, List<string> jokerCards, List<string> jokersInHandCards, bool isActualTurn)
	{
		PlayerView playerView = this.getPlayerView(GamePlayConstants.MY_SEAT_POS);
		this.showLog(string.Concat(new object[] { "showMyCards : myView.getState() = ", playerView.getState(), " : PlayerView.PlayerStates.OPENCARDS = ", PlayerView.PlayerStates.OPENCARDS }));
		this.showLog("showMyCards : cardsData = " + ConversionUtility.stringListToString(cardsData) + " : jokerCards = " + ConversionUtility.stringListToString(jokerCards) + " : jokersInHandCards = " + ConversionUtility.stringListToString(jokersInHandCards) + " : isActualTurn = " + isActualTurn);
		if (playerView.getState() != global::PlayerView.PlayerStates.OPENCARDS)
		{
			playerView.setOpenCardsData(cardsData, jokerCards, jokersInHandCards);
			this.setPlayerState(GamePlayConstants.MY_SEAT_POS, global::PlayerView.PlayerStates.OPENCARDS);
		}
	}

	/// <summary>
	/// True when any winner sits at index 3 of the seat list as rotated by updateSeatsUI. A winner
	/// with no matching seat makes getSeatFromID return null, which IndexOf does not map to 3.
	/// </summary>
	public bool isLeftPlayerWinning(PotWinners potWinners)
	{
		bool result = false;
		List<PlayerCardDetails> winnerCardList = potWinners.winnerCardList;
		for (int i = 0; i < winnerCardList.Count; i++)
		{
			PlayerCardDetails playerCardDetails = winnerCardList[i];
			int seatIndex = this.getTableSeats().IndexOf(this.getSeatFromID(playerCardDetails.playerID));
			if (seatIndex == 3)
			{
				result = true;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Does nothing when the jackpot winner has no seat at the table.
	/// </summary>
	public void handleJackPotWinner(JackpotWinner jackPotWinner)
	{
		PlayerView playerViewFromPlayerID = this.getPlayerViewFromPlayerID(jackPotWinner.playerID);
		if (playerViewFromPlayerID != null)
		{
			playerViewFromPlayerID.setJackPotValue(jackPotWinner.potAmount);
			playerViewFromPlayerID.setState(global::PlayerView.PlayerStates.JACKPOTWIN);
		}
	}

	public void updateSeatsUI(bool isFixedLimitTable)
	{
		if (this.tableSeats == null)
		{
			return;
		}
		// Stays 0 when the local player is not found in the list.
		int mySeatIndex = 0;
		for (int i = 0; i < this.getTableSeats().Count; i++)
		{
			if (this.getTableSeats()[i].playerID == this.myPlayerID)
			{
				mySeatIndex = i;
				break;
			}
		}
		// Rotates the seat list so the local player lands at index Count / 2; e.g. with 5 seats
		// and the player at index 4 the shift is 2 - 4 = -2. If the player is not seated,
		// mySeatIndex stays 0 and the list shifts by Count / 2.
		List<TableSeat> rotatedSeats = GamePlayConstants.RotateList<TableSeat>(this.tableSeats, this.tableSeats.Count / 2 - mySeatIndex);
		// If RotateList returns null, the previous order is kept.
		if (rotatedSeats != null)
		{
			this.tableSeats = rotatedSeats;
		}
		this.printSeats();
		bool flag = true;
		for (int j = 0; j < this.getTableSeats().Count; j++)
		{
			TableSeat tableSeat = this.getTableSeats()[j];
			long playerID = tableSeat.playerID;
			// Seat j drives view j, so playerViews needs at least as many entries as there are
			// seats.
			PlayerView playerView = this.getPlayerView(j);
			playerView.setPlayerId(playerID);
			// Seats with state 1 get their view filled and revived. Any other state marks the
			// chair LEFT.
			if (tableSeat.state == 1)
			{
				if (!isFixedLimitTable)
				{
					flag = false;
					if (playerID == this.myPlayerID)
					{
						flag = true;
					}
				}
				// Only LEFT turns into JOINED, so a seat update in the middle of a hand keeps
				// states such as SEEN intact. The seating sound plays only for the local chair.
				if (playerView.getState() == global::PlayerView.PlayerStates.LEFT)
				{
					if (j == GamePlayConstants.MY_SEAT_POS)
					{
						AudioPlayer.instance.playSound(AudioPlayer.instance.PLAYER_SEATED, 0);
					}
					this.setPlayerState(j, global::PlayerView.PlayerStates.JOINED);
				}
				playerView.setChips(tableSeat.seatPlayerBalance);
				playerView.setPlayerName(tableSeat.player.loginID + string.Empty);
			}
			else
			{
				this.setPlayerState(j, global::PlayerView.PlayerStates.LEFT);
			}
		}
	}

	/// <summary>
	/// Returns the view whose index matches the seat's position in tableSeats, which is meaningful
	/// only after updateSeatsUI has aligned the two lists.
	/// </summary>
	public PlayerView getPlayerViewFromPlayerID(long playerID)
	{
		if (this.tableSeats != null)
		{
			TableSeat seatFromID = this.getSeatFromID(playerID);
			if (seatFromID != null)
			{
				int seatIndex = this.tableSeats.IndexOf(seatFromID);
				if (seatIndex != -1)
				{
					return this.playerViews[seatIndex];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Opens the winners' and losers' cards and sets their result states. A winner's state is
	/// SIDESHOWWIN or WINNERWITHOPEN when there are opponents. With no opponents, the local player
	/// already in OPENCARDS, SIDESHOWWIN or SEEN gets WINNERWITHOPEN, and anyone else gets
	/// WINNERWITHCLOSE. Example: if everyone else folded and the local player had seen their cards,
	/// opponentCardList is empty and the state is SEEN, so the result is WINNERWITHOPEN.
	/// </summary>
	public void handlePotWinner(PotWinners potWinners)
	{
		if (potWinners != null)
		{
			this.showLog("KKK1 handlePotWinner : potWinners.potAmount = " + potWinners.potAmount);
		}
		// Folds the forced side-show flag into sideShow on the incoming object, so every later
		// branch treats a forced side show like a normal one.
		potWinners.sideShow = (potWinners.sideShow || potWinners.isForceSideShow);
		this.showLog("KKK3 handlePotWinner : potWinners.potAmount = ");
		List<PlayerCardDetails> winnerCardList = potWinners.winnerCardList;
		List<PlayerCardDetails> opponentCardList = potWinners.opponentCardList;
		this.showLog("KKK4 handlePotWinner : potWinners.potAmount = ");
		if (!potWinners.sideShow)
		{
			AudioPlayer.instance.playSound(AudioPlayer.instance.CHIPS_COLLECTION, 0);
		}
		this.showLog("KKK5 handlePotWinner : potWinners.potAmount = ");
		for (int i = 0; i < winnerCardList.Count; i++)
		{
			PlayerCardDetails playerCardDetails = winnerCardList[i];
			int winnerIndex = this.tableSeats.IndexOf(this.getSeatFromID(playerCardDetails.playerID));
			this.showLog("KKK6 handlePotWinner : potWinners.potAmount = ");
			// Winners with no seat at the table are skipped.
			if (winnerIndex >= 0)
			{
				PlayerView playerView = this.getPlayerView(winnerIndex);
				List<string> winnerJokerCards = null;
				List<string> jokersInHandCardsData = null;
				jokersInHandCardsData = playerCardDetails.jokersInModifiedCards;
				// Only the chair at index 2 receives the variation's joker cards; every other
				// chair passes null.
				if (winnerIndex == 2)
				{
					winnerJokerCards = Variation.instance.getJokerCards();
				}
				this.showLog(string.Concat(new object[] { "~~~ handlePotWinner : winnerJokerCardsList = ", ConversionUtility.stringListToString(winnerJokerCards), " : winnerPosition = ", winnerIndex, " : winnerJokersInHandCardsData = ", ConversionUtility.stringListToString(jokersInHandCardsData) }));
				playerView.setOpenCardsData(playerCardDetails.playerHandCard, winnerJokerCards, jokersInHandCardsData);
				this.showLog("KKK7 handlePotWinner : potWinners.potAmount = ");
				playerView.setWinTypeIndex(potWinners.winnerCardType);
				// Outside a side show, the winner's bet display is cleared and the jackpot split
				// is set. The split is chipsToJackpot when the table has the jackpot enabled and
				// the view's chairNumber is 2, and -1 otherwise.
				if (!potWinners.sideShow)
				{
					playerView.playBet(0L, string.Empty, false);
					TableInfo socketMessage = GameData.Instance.getSocketMessage<TableInfo>();
					if (socketMessage.jackpotEnabled && playerView.chairNumber == 2)
					{
						this.gamePlayScreen.jackpotScript.setJackPotSplit(potWinners.chipsToJackpot);
					}
					else
					{
						this.gamePlayScreen.jackpotScript.setJackPotSplit(-1L);
					}
					this.showLog("KKK8 handlePotWinner : potWinners.potAmount = ");
				}
				if (opponentCardList.Count > 0)
				{
					PlayerView.PlayerStates state = potWinners.sideShow ? global::PlayerView.PlayerStates.SIDESHOWWIN : global::PlayerView.PlayerStates.WINNERWITHOPEN;
					this.setPlayerState(winnerIndex, state);
					playerView.setPotAmount(potWinners.potAmount);
					if (winnerIndex == 2 && state == global::PlayerView.PlayerStates.WINNERWITHOPEN)
					{
						this.showLog("KKK9 handlePotWinner : potWinners.potAmount = ");
					}
				}
				else
				{
					PlayerView.PlayerStates currentState = playerView.getState();
					if (this.myPlayerID == playerCardDetails.playerID && (currentState == global::PlayerView.PlayerStates.OPENCARDS || currentState == global::PlayerView.PlayerStates.SIDESHOWWIN || currentState == global::PlayerView.PlayerStates.SEEN))
					{
						this.setPlayerState(winnerIndex, global::PlayerView.PlayerStates.WINNERWITHOPEN);
						playerView.setPotAmount(potWinners.potAmount);
						if (winnerIndex == 2)
						{
							this.showLog("KKK10 handlePotWinner : potWinners.potAmount = ");
						}
					}
					else
					{
						this.setPlayerState(winnerIndex, global::PlayerView.PlayerStates.WINNERWITHCLOSE);
						playerView.setPotAmount(potWinners.potAmount);
						this.showLog("KKK11 handlePotWinner : potWinners.potAmount = ");
					}
				}
			}
		}
		bool flag = false;
		// Losers with a seat get their cards opened and are set to SIDESHOWLOSE or LOSERWITHOPEN.
		// Their bet display is cleared only outside a side show.
		for (int j = 0; j < opponentCardList.Count; j++)
		{
			PlayerCardDetails loserCardDetails = opponentCardList[j];
			if (CommonLibrary.UserData.Instance.playerID == loserCardDetails.playerID)
			{
				flag = true;
			}
			int loserIndex = this.tableSeats.IndexOf(this.getSeatFromID(loserCardDetails.playerID));
			if (loserIndex >= 0)
			{
				PlayerView loserView = this.getPlayerView(loserIndex);
				List<string> loserJokerCards = null;
				List<string> jokersInHandCardsData2 = null;
				jokersInHandCardsData2 = loserCardDetails.jokersInModifiedCards;
				if (loserIndex == 2)
				{
					loserJokerCards = Variation.instance.getJokerCards();
				}
				this.showLog(string.Concat(new object[] { "~~~ handlePotWinner : loserJokerCardsList = ", ConversionUtility.stringListToString(loserJokerCards), " : looserPosition = ", loserIndex, " : loserJokersInHandCardsData = ", ConversionUtility.stringListToString(jokersInHandCardsData2) }));
				loserView.setOpenCardsData(loserCardDetails.playerHandCard, loserJokerCards, jokersInHandCardsData2);
				loserView.setWinTypeIndex(potWinners.winnerCardType);
				PlayerView.PlayerStates loserState = potWinners.sideShow ? global::PlayerView.PlayerStates.SIDESHOWLOSE : global::PlayerView.PlayerStates.LOSERWITHOPEN;
				this.setPlayerState(loserIndex, loserState);
				if (!potWinners.sideShow)
				{
					loserView.playBet(0L, string.Empty, false);
				}
			}
		}
		this.showLog("KKK100 handlePotWinner : potWinners.potAmount = ");
	}

	/// <summary>
	/// Uses the avatar URL when it is non-empty and not "na" (compared case-insensitively), and
	/// otherwise the cleaned image URL. New entries either complete at once with no image, when
	/// there is no fbuid above 0 and no bot image, or start a download coroutine. Entries for
	/// players no longer seated are then pruned.
	/// </summary>
	public void playerProfileLogic(TableSeats ts)
	{
		if (ts == null)
		{
			return;
		}
		List<PlayerImageData> list = new List<PlayerImageData>();
		for (int i = 0; i < ts.seats.Count; i++)
		{
			Player player = ts.seats[i].player;
			string avatarURL = null;
			string imageURL = player.imageURL;
			avatarURL = player.avatarImageURL;
			if (player.imageURL != null)
			{
				if (player.imageURL.Length == 0 || string.Equals(player.imageURL, "na", System.StringComparison.OrdinalIgnoreCase))
				{
					imageURL = null;
				}
			}
			if (player.avatarImageURL != null)
			{
				if (player.avatarImageURL.Length == 0 || string.Equals(player.avatarImageURL, "na", System.StringComparison.OrdinalIgnoreCase))
				{
					avatarURL = null;
				}
			}
			PlayerImageData playerImageData;
			if (avatarURL != null)
			{
				playerImageData = new PlayerImageData(player.playerID, player.fbuid, avatarURL, true);
			}
			else
			{
				playerImageData = new PlayerImageData(player.playerID, player.fbuid, imageURL);
			}
			list.Add(playerImageData);
			if (!this.playerImageDatas.Contains(playerImageData))
			{
				if (playerImageData.getPlayerFBID() <= 0L && playerImageData.getBotimage() == null)
				{
					// Completing with a null pixmap makes imageLoadComplete show defaultPic for
					// this player.
					this.imageLoadComplete(new PlayerImageDataSmall(null, playerImageData.getPlayerID(), playerImageData.getPlayerFBID(), null));
				}
				else
				{
					this.gamePlayScreen.StartCoroutine(this.gamePlayScreen.loadImage(playerImageData.startDownload()));
				}
			}
			this.playerImageDatas.Add(playerImageData);
		}
		// Walks backwards so that RemoveAt does not shift entries that have not been checked yet.
		for (int j = this.playerImageDatas.Count - 1; j >= 0; j--)
		{
			if (!list.Contains(this.playerImageDatas[j]))
			{
				this.playerImageDatas.RemoveAt(j);
			}
		}
	}

	/// <summary>
	/// Image result callback, ignored when no seats are set or the player no longer has a seat. A
	/// null pixmap falls back to defaultPic.
	/// </summary>
	public void imageLoadComplete(PlayerImageDataSmall playerImageDataSmall)
	{
		if (this.tableSeats != null)
		{
			PlayerView playerViewFromPlayerID = this.getPlayerViewFromPlayerID(playerImageDataSmall.getPlayerID());
			if (playerViewFromPlayerID != null)
			{
				if (playerImageDataSmall.getPixmap() != null)
				{
					playerViewFromPlayerID.setPlayerImage(true, playerImageDataSmall.getPixmap());
				}
				else
				{
					playerViewFromPlayerID.setPlayerImage(true, this.defaultPic);
				}
			}
		}
	}

	private void showLog(string msg)
	{
		// Prefixes a 12-hour timestamp with milliseconds and the class name, for example
		// "3:07:09:045 PM : GameSeats : msg".
		Debug.Log(System.DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + this.CLASSNAME + " : " + msg);
	}
}
