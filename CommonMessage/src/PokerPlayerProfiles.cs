/*
 * Builds five seat views at startup from one serialized PokerPlayerView and exposes them indexed
 * by chair number.
 */
using UnityEngine;

public class PokerPlayerProfiles : MonoBehaviour {

    [SerializeField]
    private PokerPlayerView pokerPlayerView;

    public HandCardsThrow cardDealing;    

    private PokerPlayerView[] _playerViews;

    private int totalPlayers = 5;

	void Awake () {
	    attachPokerPlayerViews();
	}
	
    private void attachPokerPlayerViews()
    {
        // The serialized view becomes chair 0; chairs 1 to 4 are clones parented here with
        // SetParent(..., false), so they keep their local transform values.
        _playerViews = new PokerPlayerView[totalPlayers];
        _playerViews[0] = pokerPlayerView;
        _playerViews[0].chairNumber = 0;

        for(int i = 1; i < totalPlayers; ++i)
        {
            PokerPlayerView playerView = Instantiate(pokerPlayerView, transform.position, transform.rotation) as PokerPlayerView;
            playerView.name = "PokerPlayerView" + i.ToString();
            playerView.transform.SetParent(this.transform, false);
            playerView.chairNumber = i;
            _playerViews[i] = playerView;
        }
    }

    /// <summary>
    /// Null until Awake has run.
    /// </summary>
    public PokerPlayerView[] playerviews
    {
        get
        {
            return _playerViews;
        }
    }
}
