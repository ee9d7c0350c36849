/*
 * Keeps one scene-wide instance that builds five player views from a loaded prefab in Awake and
 * treats view 0 as the local player's profile. Start then allocates the reusable playing-players
 * buffer and clears every view, so Awake must have filled the view list first. Other code reaches
 * the views through seat or user ID lookups, which return null when nothing matches. One shared
 * pickedCard object is reused to animate both picks and discards between the decks and a player's
 * position. A CanvasGroup alpha is tweened with DOTween after a delay for fade-in and fade-out.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using static CommonLibrary.CommonData;
using CommonLibrary;

public class RummyPlayerProfiles : MonoBehaviour
{
    /// <summary>
    /// Invoked once the fade tween completes; null means no notification.
    /// </summary>
    public delegate void FadeCallback();

    [SerializeField]
    private GameObject playerProfilesHolder;

    [SerializeField]
    private CanvasGroup canvasGroup;

    [SerializeField]
    private RummySingleCard pickedCard;

    /* property variables */
    private static RummyPlayerProfiles instance;

    /* private variables */
    private List<RummyPlayerView> _playerViewList;
    /// <summary>
    /// Always the view created at index 0; amIPlayingPlayer reads it, so it is only valid after
    /// Awake.
    /// </summary>
    private RummyPlayerView _myProfile;
    /// <summary>
    /// A single buffer reused by playingPlayers, which clears and refills it on each read, so a
    /// list returned earlier changes on the next access.
    /// </summary>
    private List<RummyPlayerView> playingPlayerList;
    private long _playingPlayer; // playerID of the player for whom appropriate color animation and counter animation are to be displayed


    public static RummyPlayerProfiles Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        // The latest Awake wins the static slot, so a second instance replaces the first.
        instance = this;
        initPlayerProfiles();
    }

    private void initPlayerProfiles()
    {
        GameObject playerView = GameLoader.Instance.GetLoadedGameObject("Prefabs/Rummy/RummyPlayerView", false);

        _playerViewList = new List<RummyPlayerView>();
        // The count of five is fixed here and in every loop below, which index _playerViewList
        // directly, so the list must hold at least five views.
        for (int i = 0; i < 5; ++i)
        {
            GameObject eachView = GameObject.Instantiate(playerView);
            eachView.name = "RummyPlayerView" + i;

            RummyPlayerView eachRummyView = eachView.GetComponent<RummyPlayerView>();
            (eachRummyView).transform.SetParent(playerProfilesHolder.transform, false);

            eachRummyView.setPosition(i);
            _playerViewList.Add(eachRummyView);

            if (i == 0)
            {
                _myProfile = eachRummyView;
            }
        }
    }

    void Start()
    {
        playingPlayerList = new List<RummyPlayerView>(_playerViewList.Count);
        // Placed in Start rather than Awake so every view exists before it is cleared.
        clearAllPlayers();
    }

    void OnDestroy()
    {
        // Only clears the static slot when it still points to this object, so a newer instance is
        // not dropped.
        if (instance == this) instance = null;
    }

    public void showPlayerProfiles()
    {
        canvasGroup.alpha = 1.0f;
    }

    public List<RummyPlayerView> playingPlayers
    {
        get
        {
            playingPlayerList.Clear();
            for (int i = 0; i < 5; ++i)
            {
                RummyPlayerView eachProfile = _playerViewList[i];
                if (eachProfile.isPlayingPlayer())
                {
                    playingPlayerList.Add(eachProfile);
                }
            }

            return playingPlayerList;
        }
    }

    public void clearAllPlayers()
    {
        for (int i = 0; i < 5; ++i)
        {
            RummyPlayerView eachView = _playerViewList[i];
            eachView.clearPlayerData(false);
            eachView.clearDealerIcon();
            eachView.hideHSChipStakes();
            eachView.removeWinningAnim();
        }
    }

    public void clearAllPlayersTurn()
    {
        for (int i = 0; i < 5; ++i)
        {
            RummyPlayerView eachView = _playerViewList[i];
            eachView.clearTurnAnimation();
        }
    }

    public void resetAllPlayers()
    {
        for (int i = 0; i < 5; ++i)
        {
            RummyPlayerView eachView = _playerViewList[i];
            eachView.resetPlayer();
        }
    }

    public long playingPlayer
    {
        get
        {
            return _playingPlayer;
        }

        set
        {
            _playingPlayer = value;
        }
    }

    public bool isMyTurn
    {
        get
        {
            return (_playingPlayer == UserData.Instance.playerID);
        }
    }

    public RummyPlayerView getPlayerFromSeatID(int seatID)
    {
        // Seat IDs of 5 or more return null at once; lower values are compared against each view,
        // and the first match wins.
        if (seatID < 5)
        {
            for (int i = 0; i < 5; ++i)
            {
                RummyPlayerView eachView = _playerViewList[i];
                if (eachView.seatID == seatID)
                {
                    return eachView;
                }
            }
        }

        return null;
    }

    // finds the player by userID
    public RummyPlayerView getPlayerFromUserID(long userID)
    {
        for (int i = 0; i < 5; ++i)
        {
            RummyPlayerView eachView = _playerViewList[i];
            // Returns the first view with the matching ID, so if two views held the same ID the
            // lower index would win.
            if (eachView.playerID == userID)
            {
                return eachView;
            }
        }

        return null;
    }

    // fades out with the given duration after the given delay
    // fades out the main object
    // callback is triggered if not null at the end of fade out anim
    public void fadeOut(float startDelay, FadeCallback callback = null, float duration = 0.5f)
    {
        // The delay runs through GamePlayUtils before the alpha tween starts, and the callback
        // fires only when the tween finishes.
        GamePlayUtils.Instance.executeAfterTime(startDelay, () =>
        {
            DOTween.To(
                () => canvasGroup.alpha,
                x => canvasGroup.alpha = x, 0, duration)
            .OnComplete(() =>
            {
                if (callback != null)
                {
                    callback();
                }
            });
        });
    }

    /*
     * @input   : none
     * @process : fades in with the given duration after the given delay
     *            brings up the main object
     *            callback is triggered if not null at the end of fade in anim
     * @return  : none
     */
    public void fadeIn(float startDelay, FadeCallback callback = null, float duration = 0.5f)
    {
        GamePlayUtils.Instance.executeAfterTime(startDelay, () =>
        {
            DOTween.To(
            () => canvasGroup.alpha,
            x => canvasGroup.alpha = x, 1, duration)
            .OnComplete(() =>
            {
                if (callback != null)
                {
                    callback();
                }
            });
        });
    }

    public void pickACard(string cardValue, bool openCard, long playerID)
    {
        RummyPlayerView player = getPlayerFromUserID(playerID);
        if (player == null)
        {
            return;
        }

        Vector2 pickViewPosition;
        // The card travels from its deck to this player's position.
        Vector2 endPos = player.myPosition;

        pickedCard.gameObject.SetActive(true);
        if (openCard)
        {
            CardData data = new CardData(cardValue, RummyGameData.Instance.isJokerCard(cardValue), openCard);
            pickedCard.changeCard(data, RummySingleCard.CardCategory.OPENCARD);
            pickedCard.displayAsOpenCard();
            pickViewPosition = RummyGameData.Instance.openDeckPosition;
        }
        else
        {
            pickedCard.displayAsClosedCard();
            pickViewPosition = RummyGameData.Instance.closedDeckPosition;
            // A closed card starts raised by the deck height. For example, a deck at y 10 with
            // height 4 starts the card at y 14.
            pickViewPosition.y += RummyGameData.Instance.closedDeckHeight;
        }

        pickedCard.setPosition(pickViewPosition);
        // With isPick true, playAnim true and isMyProfile false, the card tweens to x rotation 0
        // and scale 0.7 over 0.25 seconds while it moves.
        pickedCard.deckPerspectiveAnim(true, true, false);
        // The 0.25-second move uses pixel snapping; the card is hidden 0.05 seconds after it
        // arrives.
        pickedCard.transform.DOLocalMove(endPos, 0.25f, true).OnComplete(() =>
        {
            GamePlayUtils.Instance.executeAfterTime(0.05f, () =>
            {
                clearPickedCard();
            });
        });
    }

    public void discardACard(string cardValue, RummyHandCards.HandCardsAnimationComplete callback, long playerID)
    {
        RummyPlayerView player = getPlayerFromUserID(playerID);
        if (player == null)
        {
            return;
        }

        // Unlike a pick, a discard starts at the player and ends at a fixed local point.
        Vector2 discardViewPosition = player.myPosition;

        pickedCard.gameObject.SetActive(true);

        pickedCard.changeCard(new CardData(cardValue, RummyGameData.Instance.isJokerCard(cardValue), true), RummySingleCard.CardCategory.HANDCARD);
        pickedCard.displayAsOpenCard();
        pickedCard.setPosition(discardViewPosition);
        // playAnim false makes the tween duration zero, so the card snaps at once to flat rotation
        // and scale 0.7.
        pickedCard.deckPerspectiveAnim(true, false, false);

        GamePlayUtils.Instance.executeAfterTime(0.05f, () =>
        {
            // After 0.05 seconds, isPick false tweens the card to a 30-degree x tilt and scale 0.8
            // while it moves.
            pickedCard.deckPerspectiveAnim(false, true, false);
            pickedCard.transform.DOLocalMove(new Vector2(202.3996f, 62.92191f), 0.25f, true).OnComplete(() =>
            {
                // The card is hidden before the callback runs, so the callback sees no visible
                // picked card.
                pickedCard.gameObject.SetActive(false);
                if (callback != null)
                {
                    callback();
                }
            });
        });
    }

    public void clearPickedCard()
    {
        pickedCard.gameObject.SetActive(false);
    }

    public bool amIPlayingPlayer
    {
        get
        {
            return _myProfile.isPlayingPlayer();
        }
    }


    public string getPlayerName(long playerID, int maxLength = -1)
    {
        RummyPlayerView playerView = getPlayerFromUserID(playerID);
        if (playerView != null)
        {
            string playerName = playerView.playerName;
            // A maxLength of zero or less disables truncation. For example, "Player123" with
            // maxLength 6 gives "Player".
            if (maxLength > 0 && playerName.Length > maxLength)
            {
                return playerName.Substring(0, maxLength);
            }
            else
            {
                return playerName;
            }
        }

        // An unknown ID yields an empty string, not null.
        return string.Empty;
    }

    public void initiatePlayerStake()
    {
        // Only playing players whose stake is still 0 take the message's current stake; a nonzero
        // stake is left unchanged.
        RummyMessage.StakeUpdate data = GameData.Instance.getSocketMessage<RummyMessage.StakeUpdate>();
        if (data != null)
        {
            for (int i = 0; i < _playerViewList.Count; i++)
            {
                RummyPlayerView eachProfile = _playerViewList[i];
                if (eachProfile.isPlayingPlayer() && eachProfile.playerStake == 0)
                {
                    eachProfile.setPlayerStake(data.currentStake);
                }
            }
        }
    }

    public void setCurrentPlayerStake(long playerID, long chips, bool animate)
    {
        RummyPlayerView playerView = getPlayerFromUserID(playerID);
        if (playerView != null)
        {
            // The chip stack is always shown. The raise animation plays only when animate is true.
            playerView.showHSChipStack(chips, animate);

            if (animate)
            {
                playerView.playerStakeRaiseAnim();
            }

            // A playerID of -1 skips the stake announcement.
            if (playerID != -1)
            {
                RummyGameController.Instance.showStakeIncreaseAnnoucement(playerID, chips);
            }
        }
    }

    public string getLeastBalancePlayerName()
    {
        // Players with a balance of zero or less are skipped, and a tie keeps the earlier index
        // because the test is strict. For example, balances 500, 0 and 200 return the 200 player's
        // name. With no eligible player, the result is empty.
        long minBalance = long.MaxValue;
        string playerName = string.Empty;
        for (int i = 0; i < 5; ++i)
        {
            RummyPlayerView eachView = _playerViewList[i];
            if (eachView.isPlayingPlayer() && eachView.playerBalance > 0 && eachView.playerBalance < minBalance)
            {
                minBalance = eachView.playerBalance;
                playerName = eachView.playerName;
            }
        }

        return playerName;
    }

    public void clearDealerIcon()
    {
        int count = _playerViewList.Count;
        for (int i = 0; i < count; ++i)
        {
            _playerViewList[i].clearDealerIcon();
            _playerViewList[i].hideHSChipStakes();
        }
    }

    public List<RummyPlayerView> playerViewList
    {
        get
        {
            return _playerViewList;
        }
    }

    public RummyPlayerView myProfile
    {
        get
        {
            return _myProfile;
        }
    }

    public void stopDealsWinAnim()
    {
        int count = _playerViewList.Count;
        for (int i = 0; i < count; ++i)
        {
            _playerViewList[i].stopDealsWinAnim();
        }
    }
}
