/*
 * Builds five seats from a single PlayerView in Awake: the serialized one becomes seat 0, and four
 * clones parented under this object become chairNumber 1 to 4. The array is exposed through
 * playerviews. The pot, jackpot and card dealing references are plain slots that other code fills.
 */
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
using CommonLibrary;


public class TeenpattiPlayerViews : MonoBehaviour
{
    [SerializeField] private PlayerView playerView;
    private PlayerView[] _playerViews;
    private tablepotscript _tablepot;
    private JackpotScript _jackpotscript;
    private CardDealing _cardDealing;

    private int totalPlayers = 5;

    void Awake()
    {
        attachPlayerViews();
    }

    private void attachPlayerViews()
    {
        // Clones copy the template's settings, so each chairNumber is set after Instantiate; seat
        // 0 keeps whatever the template has.
        _playerViews = new PlayerView[totalPlayers];
        _playerViews[0] = playerView;

        for (int i = 1; i < totalPlayers; i++)
        {
            PlayerView temp = Instantiate(playerView, transform.position, transform.rotation);
            temp.name = "PlayerView" + i;
            temp.transform.SetParent(transform, false);
            temp.chairNumber = i;
            _playerViews[i] = temp;
        }
    }

    public PlayerView[] playerviews
    {
        get
        {
            return _playerViews;
        }
    }

    public tablepotscript tablepot
    {
        get
        {
            return _tablepot;
        }
        set
        {
            _tablepot = value;
        }
    }

    public JackpotScript jackpotscript
    {
        get
        {
            return _jackpotscript;
        }
        set
        {
            _jackpotscript = value;
        }
    }

    public CardDealing cardDealing
    {
        get
        {
            return _cardDealing;
        }
        set
        {
            _cardDealing = value;
        }
    }
}
