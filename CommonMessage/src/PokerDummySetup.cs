/*
 * Runs a scripted demo of the poker table with no server. On Start it steps every player view
 * through a fixed list of states, two seconds apart, and after two seconds it pushes a long chat
 * text to each view. Pressing U marks the first NoOfPalyersToActivate views as joined. One second
 * later it deals hand cards to them and throws the table cards, and 1.5 seconds after that it
 * passes an empty PotWinnerList, with the pot and player counts, to the game controller. All steps
 * read views from pokerPlayerProfiles.playerviews, so the count settings must not exceed that
 * array's length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static PokerPlayerView;

public class PokerDummySetup : MonoBehaviour
{
    public PokerPlayerProfiles pokerPlayerProfiles;
    public HandCardsThrow handCardsThrow;
    public PokerGameController pgc;
    public int NoOfWinnersInEachPot;
    public TableCardsThrow tablecardsthrow;
    public TableContents tableContents;
    /// <summary>
    /// Incremented only by testAllCards, where it picks the suit letter for each OPENCARDS step.
    /// </summary>
    int counter;
    public int NoOfPalyersToActivate = 5;
    public int NoOfPots = 4;    

    /// <summary>
    /// StateChange applies these in order: BLIND once, then OPENCARDS four times, so testAllCards
    /// runs four times and cycles the suits c, d, s, h.
    /// </summary>
    PlayerStates[] statesArray = new PlayerStates[] {PlayerStates.BLIND,
                                                    PlayerStates.OPENCARDS,
                                                    PlayerStates.OPENCARDS,
                                                    PlayerStates.OPENCARDS,
                                                    PlayerStates.OPENCARDS
    };

    public PokerPlayerView[] getPokerPlayerView()
    {
        return pokerPlayerProfiles.playerviews;
    }

    void Start()
    {
        StartCoroutine(StateChange());
        StartCoroutine(testchatbubble());
    }

    IEnumerator testchatbubble()
    {
        yield return new WaitForSeconds(2);
        for (int i = 0; i < getPokerPlayerView().Length; i++)
        {
            getPokerPlayerView()[i].showChatText("aaaaaaaaaaabbbbbbbbbbbcccccccccccccddddddddddddddddddddddddddddddddddddddd");
        }
    }

    IEnumerator playcheck()
    {
        yield return new WaitForSeconds(4);
        for (int i = 0; i < getPokerPlayerView().Length; i++)
        {
            getPokerPlayerView()[i].showCheckLable(true, true);
        }
    }

    IEnumerator playbet()
    {
        yield return new WaitForSeconds(4);
        for (int i = 0; i < getPokerPlayerView().Length; i++)
        {
            tableContents.playPlayerBet(getPokerPlayerView()[i], 0, 100, true, 5);
        }
    }

    IEnumerator docardDealing()
    {
        yield return new WaitForSeconds(4);
        handCardsThrow.doCardDealing(PokerPlayerView.PLAYERBETSPEED, new List<PokerPlayerView>(getPokerPlayerView()));
    }

    /// <summary>
    /// Waits before each entry, so the five states land at about 2, 4, 6, 8 and 10 seconds after
    /// Start.
    /// </summary>
    IEnumerator StateChange()
    {
        for (int i = 0; i < statesArray.Length; i++)
        {
            yield return new WaitForSeconds(2);
            setarray(i);
        }
    }

    /// <summary>
    /// Views 0 to 4 each get a one-card list to highlight; any view past index 4 gets an empty
    /// list.
    /// </summary>
    IEnumerator setHighLight()
    {
        yield return new WaitForSeconds(5);
        for (int i = 0; i < getPokerPlayerView().Length; i++)
        {
            List<string> cards = new List<string>();
            if (i == 0)
            {
                cards.Add("2c");
            }
            else if (i == 1)
            {
                cards.Add("5c");
            }
            else if (i == 2)
            {
                cards.Add("8c");
            }
            else if (i == 3)
            {
                cards.Add("11c");
            }
            else if (i == 4)
            {
                cards.Add("2c");
            }
            getPokerPlayerView()[i].pokerHand.HighLightHandCards(cards, false);
        }


    }

    /// <summary>
    /// index must lie inside statesArray. For OPENCARDS, the dummy cards are loaded before the
    /// state is set on every view, so each view already holds cards when it switches.
    /// </summary>
    public void setarray(int index)
    {
        switch (statesArray[index])
        {
            case PlayerStates.JOINED:
                Debug.Log("STATE FIREEEE--->>JOINED");
                break;
            case PlayerStates.LEFT:
                Debug.Log("STATE FIREEEE--->>LEFT");
                break;
            case PlayerStates.FOLD:
                Debug.Log("STATE FIREEEE--->>PACKED");
                break;
            case PlayerStates.DEALME:
                Debug.Log("STATE FIREEEE--->>DEALME");
                break;
            case PlayerStates.BLIND:
                Debug.Log("STATE FIREEEE--->>BLIND");
                break;
            case PlayerStates.OPENCARDS:
                testAllCards();
                break;
        }

        for (int i = 0; i < getPokerPlayerView().Length; i++)
        {
            getPokerPlayerView()[i].setState(statesArray[index]);
        }

    }

    public void testAllCards()
    {
        string cardscheme = "c";
        // Example: on the third OPENCARDS call counter is 2, so 2 % 4 selects "s".
        if (counter % 4 == 0)
            cardscheme = "c";
        else if (counter % 4 == 1)
            cardscheme = "d";
        else if (counter % 4 == 2)
            cardscheme = "s";
        else if (counter % 4 == 3)
            cardscheme = "h";

        for (int i = 0; i < getPokerPlayerView().Length; i++)
        {
            getPokerPlayerView()[i].setCardDummyData(cardscheme);
        }
        counter++;
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.U))
        {
            TriggerWinningAnimations();
        }
    }

    public void TriggerWinningAnimations()
    {
        ActivatePlayers(NoOfPalyersToActivate);
    }

    /// <summary>
    /// Player ids equal the view index. A PlayersCount larger than the view array throws an
    /// IndexOutOfRangeException.
    /// </summary>
    void ActivatePlayers(int PlayersCount)
    {
        // activate n PlayerList;
        for (int x = 0; x < PlayersCount; x++)
        {
            getPokerPlayerView()[x].setPlayerId(x);
            getPokerPlayerView()[x].setState(PlayerStates.JOINED);
        }

        // Invoke looks the method up by this string, so it must match the method name exactly.
        Invoke("ShowCardDealAnimations", 1f);
    }

    void ShowCardDealAnimations()
    {
        // Takes the same leading views that ActivatePlayers marked as joined.
        List<PokerPlayerView> cardplayers = new List<PokerPlayerView>();
        for (int x = 0; x < NoOfPalyersToActivate; x++)
        {
            cardplayers.Add(getPokerPlayerView()[x]);
        }

        handCardsThrow.doCardDealing(PokerPlayerView.PLAYERBETSPEED, cardplayers);
        tablecardsthrow.ThrowAllCards_Dummy(false);

        SetupPots();

        // SimulateWinners runs 1.5 seconds after dealing starts, which is about 2.5 seconds after
        // the key press.
        Invoke("SimulateWinners", 1.5f);
    }

    void SimulateWinners()
    {
        PokerMessage.PotWinnerList winners = new PokerMessage.PotWinnerList();
        pgc.DummyHandlePotWinners(winners, NoOfPots, NoOfPalyersToActivate);
    }

    void SetupPots()
    {
        // Builds NoOfPots entries, each 2345; the list is kept only inside this method.
        List<long> pots = new List<long>();
        for (int x = 0; x < NoOfPots; x++)
        {
            pots.Add(2345);
        }
    }
}
