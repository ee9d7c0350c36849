/*
 * Maps the server's seat list onto a fixed array of poker player views and keeps those views in
 * step with seat, dealer, card and profile-image updates. After setTableSeats and setMyPlayerID,
 * updateSeatsUI rotates tableSeats so that index j in the list matches pplayerViews[j]; every
 * lookup by player ID relies on that shared order. Profile images are requested through the
 * controller's coroutines, and each result reaches the right view through imageLoadComplete.
 * Before any seats are set, lookups return null and image results are dropped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PokerMessage;

public class PokerGameSeats
{
	/// <summary>
	/// Null until setTableSeats; its order is only meaningful for view lookups after updateSeatsUI
	/// has rotated it.
	/// </summary>
	private List<TableSeat> tableSeats;

	private PokerPlayerView[] pplayerViews;

	public Sprite defaultPic;

	private PokerGameController gamePlayScreen;

	/// <summary>
	/// Players whose images were already requested; List.Contains uses PlayerImageData's equality
	/// to decide whether a new download starts.
	/// </summary>
	private List<PlayerImageData> playerImageDatas = new List<PlayerImageData>();

	private long myPlayerID;

	/// <summary>
	/// Changed only by changesMade and changesDone and read by isValueChanged; nothing else in this
	/// class sets it.
	/// </summary>
	private bool isChanged = false;

	private readonly string CLASSNAME = "GameSeats";

	public PokerGameSeats(PokerPlayerView[] playerView, PokerGameController gps)
	{
		this.pplayerViews = playerView;
		this.gamePlayScreen = gps;
	}

	public long getMyPlayerID()
	{
		return this.myPlayerID;
	}

	public PokerPlayerView GetMyPlayerView()
	{
		// Index 2 is the local player's view once seats are rotated to Count / 2.
		return this.pplayerViews[2];
	}

	public void setMyPlayerID(long myPlayerID)
	{
		this.myPlayerID = myPlayerID;
	}

	public int getPlayerViewSize()
	{
		return this.pplayerViews.Length;
	}

	public PokerPlayerView getPlayerView(int position)
	{
		// Unlike the card-game version there is no bounds check; an out-of-range position throws.
		return this.pplayerViews[position];
	}

	private void printSeats()
	{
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

	/// <summary>
	/// Does nothing when seats are unset or the player ID is not seated, because the view lookup
	/// then returns null.
	/// </summary>
	public void SetDealer_Nsks(long PlayerId, bool animate)
	{
		PokerPlayerView playerViewFromPlayerID = this.getPlayerViewFromPlayerID(PlayerId);
		if (playerViewFromPlayerID != null)
		{
			playerViewFromPlayerID.showDealerIcon(true, animate);
		}
	}

	/// <summary>
	/// No null check, so playerPos must be a valid index into pplayerViews.
	/// </summary>
	public void setPlayerState(int playerPos, PokerPlayerView.PlayerStates state, bool data)
	{
		PokerPlayerView playerView = this.getPlayerView(playerPos);
		// The animation flag is applied before the state changes so the state change uses it.
		playerView.playerStateAnimate(data);
		playerView.setState(state);
	}

	/// <summary>
	/// Linear scan that returns the first seat with a matching ID, or null when nothing matches.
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
	/// Sets no state itself; the guard only reads whatever state the view currently holds.
	/// </summary>
	public void showMyCardsNsks(List<string> cardsData, bool ShouldAnimate)
	{
		PokerPlayerView playerView = this.getPlayerView(GamePlayConstants.MY_SEAT_POS);
		// A folded player's own cards are not reopened.
		if (playerView.getState() != global::PokerPlayerView.PlayerStates.OPENCARDS && playerView.getState() != global::PokerPlayerView.PlayerStates.FOLD)
		{
			playerView.setOpenCardsDataPrilador(cardsData, ShouldAnimate);
		}
	}

	public void updateSeatsUI(bool isFixedLimitTable, bool animate)
	{
		if (this.tableSeats == null)
		{
			return;
		}
		// Stays 0 when the local player is not seated.
		int num = 0;
		for (int i = 0; i < this.getTableSeats().Count; i++)
		{
			if (this.getTableSeats()[i].playerID == this.myPlayerID)
			{
				num = i;
				break;
			}
		}
		// Same rotation as the card game: the local player moves to index Count / 2, or the list
		// shifts by Count / 2 if not seated.
		List<TableSeat> list = GamePlayConstants.RotateList<TableSeat>(this.tableSeats, this.tableSeats.Count / 2 - num);
		// When RotateList returns null, the previous order is kept.
		if (list != null)
		{
			this.tableSeats = list;
		}
		bool flag = true;
		for (int j = 0; j < this.getTableSeats().Count; j++)
		{
			TableSeat tableSeat = this.getTableSeats()[j];
			long playerID = tableSeat.playerID;
			// Assumes pplayerViews has at least as many entries as tableSeats, since getPlayerView
			// has no bounds check.
			PokerPlayerView playerView = this.getPlayerView(j);
			playerView.setPlayerId(playerID);
			// State 1 means the seat is occupied; any other value marks the view LEFT.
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
				if (playerView.getState() == global::PokerPlayerView.PlayerStates.LEFT)
				{
					if (j == GamePlayConstants.MY_SEAT_POS)
					{
						AudioPlayer.instance.playSound(AudioPlayer.instance.PLAYER_SEATED, 0);
					}
					// The local seat always animates its join; other seats follow the caller's
					// animate flag.
					if (j == GamePlayConstants.MY_SEAT_POS)
					{
						this.setPlayerState(j, global::PokerPlayerView.PlayerStates.JOINED, true);
					}
					else
					{
						this.setPlayerState(j, global::PokerPlayerView.PlayerStates.JOINED, animate);
					}
				}
				// Chips are not updated while this view shows a win, so the winning display is not
				// replaced by the server balance.
				if (!playerView.AmiAWinner)
				{
					playerView.setChips(tableSeat.seatPlayerBalance);
				}
				// Concatenating with an empty string turns loginID into its string form.
				playerView.setPlayerName(tableSeat.player.loginID + string.Empty);
			}
			else
			{
				// Empty seats are set to LEFT, with animation, on every refresh.
				this.setPlayerState(j, global::PokerPlayerView.PlayerStates.LEFT, true);
			}
		}
	}

	/// <summary>
	/// The seat's index in the rotated list selects the view; before the first updateSeatsUI that
	/// index follows the server's order.
	/// </summary>
	public PokerPlayerView getPlayerViewFromPlayerID(long playerID)
	{
		if (this.tableSeats != null)
		{
			TableSeat seatFromID = this.getSeatFromID(playerID);
			if (seatFromID != null)
			{
				int num = this.tableSeats.IndexOf(seatFromID);
				if (num != -1)
				{
					return this.pplayerViews[num];
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Reads seats from ts, not from tableSeats; for example, if A and C are tracked and A and B
	/// are now seated, only B starts a download and C's entries are removed.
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
			// The avatar URL stays null here, so only the profile image URL is used.
			string text = null;
			string text2 = player.imageURL;
			if (player.imageURL != null)
			{
				if (player.imageURL.Length == 0 || string.Equals(player.imageURL, "na", System.StringComparison.OrdinalIgnoreCase))
				{
					text2 = null;
				}
			}
			PlayerImageData playerImageData;
			if (text != null)
			{
				playerImageData = new PlayerImageData(player.playerID, player.fbuid, text, true);
			}
			else
			{
				playerImageData = new PlayerImageData(player.playerID, player.fbuid, text2);
			}
			list.Add(playerImageData);
			if (!this.playerImageDatas.Contains(playerImageData))
			{
				// With no positive FB id and no bot image, the default picture is applied at once
				// through a null pixmap.
				if (playerImageData.getPlayerFBID() <= 0L && playerImageData.getBotimage() == null)
				{
					this.imageLoadComplete(new PlayerImageDataSmall(null, playerImageData.getPlayerID(), playerImageData.getPlayerFBID(), null));
				}
				else
				{
					this.gamePlayScreen.StartCoroutine(this.gamePlayScreen.loadImage(playerImageData.startDownload()));
				}
			}
			// Added even when already present, so the list can hold duplicates until the pruning
			// pass below.
			this.playerImageDatas.Add(playerImageData);
		}
		// Reverse walk keeps RemoveAt from skipping entries; tracked players who left are dropped.
		for (int j = this.playerImageDatas.Count - 1; j >= 0; j--)
		{
			if (!list.Contains(this.playerImageDatas[j]))
			{
				this.playerImageDatas.RemoveAt(j);
			}
		}
	}

	/// <summary>
	/// Falls back to defaultPic when no pixmap arrived; results for players no longer seated are
	/// ignored.
	/// </summary>
	public void imageLoadComplete(PlayerImageDataSmall playerImageDataSmall)
	{
		if (this.tableSeats != null)
		{
			PokerPlayerView playerViewFromPlayerID = this.getPlayerViewFromPlayerID(playerImageDataSmall.getPlayerID());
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
		Debug.Log(System.DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + this.CLASSNAME + " : " + msg);
	}
}
