/*
 * Holds a table's player seat views and acts on them as a group: it finds a view by player or seat
 * id, fades the whole panel through its canvas group, and shows, hides or resets per-view parts
 * such as bid points, chips, dealer icon and the picked card. The one live instance is reached
 * through the static Instance, which is set in Awake. Start resets every view. The id of the
 * player whose turn it is is stored here and compared with the signed-in user's id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using CommonLibrary;

public class TwintyNinePlayerProfiles : MonoBehaviour
{
	public List<TwentyNinePlayerView> playerViewList;
	public TwintyNinePlayerProfiles myProfile;
	public RummySingleCard pickedCard;
	/// <summary>
	/// Set in Awake; OnDestroy clears it only when it still points to this object.
	/// </summary>
	private static TwintyNinePlayerProfiles instance;
	private List<TwentyNinePlayerView> playingPlayerList;

	public static TwintyNinePlayerProfiles Instance { get { return instance; } }
	long _playingPlayer;

	public long playingPlayer { get { return _playingPlayer; } set { _playingPlayer = value; } }

	/// <summary>
	/// True only when the stored turn id equals UserData.Instance.playerID.
	/// </summary>
	public bool isMyTurn { get { return _playingPlayer == UserData.Instance.playerID; } }

	public CanvasGroup canvasGroup;
	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		playingPlayerList = new List<TwentyNinePlayerView>(playerViewList.Count);
		clearAllPlayers ();
	}

	public void showPlayerProfiles(bool show, bool animate)
	{
		if (animate) 
		{

		}
		else
		{
			// Without animation, visibility flips straight to fully shown or fully hidden.
			canvasGroup.alpha = show ? 1 : 0;
		}
	}

	void Update()
	{

	}

	void OnDestroy()
	{
		// The check stops a destroyed older object from wiping the reference held by a newer one.
		if (instance == this) instance = null;
	}

	public int totalPlayers
	{
		get{ return playerViewList.Count; }
	}

	public TwentyNinePlayerView getPlayerFromUserID(long userID)
	{
		foreach (TwentyNinePlayerView player in playerViewList) 
		{
			if (player.playerID == userID) 
			{
				return player;
			}
		}

		return null;
	}

	public TwentyNinePlayerView getPlayerFromSeatID(int seatID)
	{
		// A seat id at or above the number of views returns null without searching; any other
		// value is matched against each view's own seatID.
		if (seatID < totalPlayers) 
		{
			foreach (TwentyNinePlayerView player in playerViewList) 
			{
				if (player.seatID == seatID) 
				{
					return player;
				}
			}
		}

		return null;
	}

	public delegate void FadeCallback();


	public void fadeOut(float startDelay, FadeCallback callback = null, float duration = 0.5f)
	{
		// Waits startDelay through ParentController.Instance's coroutine, then tweens alpha from
		// its current value to 0 over duration, and runs the callback when the tween completes.
		StartCoroutine(ParentController.Instance.ExecuteAfterTime(startDelay, delegate(IDictionary parameters)
			{
				DOTween.To(() => (canvasGroup.alpha), x => canvasGroup.alpha = x, (0), duration).OnComplete(() => 
					{
						if (callback != null) 
							callback();
					});
			}));
	}

	public void fadeIn(float startDelay, FadeCallback callback = null, float duration = 0.5f)
	{
		StartCoroutine(ParentController.Instance.ExecuteAfterTime(startDelay, delegate(IDictionary parameters)
			{
				DOTween.To(() => (canvasGroup.alpha), x => canvasGroup.alpha = x, (1), duration).OnComplete(() => 
					{
						if (callback != null) 
							callback();
					});
			}));
	}

	public void clearPickedCard()
	{
		pickedCard.gameObject.SetActive (false);
	}

	public void clearAllPlayers()
	{
		foreach (var item in playerViewList) 
		{
			item.clearPlayerData (false, false);
		}
	}

	public void clearAllPlayersTurn()
	{
		foreach (var item in playerViewList) 
		{
			item.clearTurnAnimation ();
		}
	}	
	
	public void clearAllBidPoints()
	{
		foreach (var item in playerViewList) 
		{
			item.BidScore.gameObject.SetActive (false);
		}
        
	}

    public void clearchipsBlock(bool visibility)
    {
        foreach (var item in playerViewList)
        {
            item.chipsBlock.gameObject.SetActive(visibility);
        }

    }

	    public void clearDealer(bool visibility)
    {
        foreach (var item in playerViewList)
        {
            item.dealerIcon.gameObject.SetActive(visibility);
        }
    }

	 public void clearBidPointView(bool visibility)
	 {
		foreach (var item in playerViewList)
		{
			item.betPointView.SetActive(visibility);
			 // Adding 0 to an empty string yields the text "0".
			 item.individualBidPoints.text= string.Empty+0;
			item.winnerPotDisplay.SetActive(visibility);
		}
	 }

	 public void playAminBet(long bootAmount, long serverPerAmt)
	 {
		foreach (var item in playerViewList)
		{
			 item.playBet(bootAmount, serverPerAmt, true);
		}
	 }
}
