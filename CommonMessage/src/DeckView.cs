/*
 * Shows the card each of up to four seats plays to the table and animates it to the centre. Start
 * puts every seat's card at its fixed chair offset. updateDeckView reveals one seat's card and
 * sends its moving twin toward that seat's target. CenterAllCards highlights the winning card and,
 * after a delay, turns all moving cards to the centre, and resetDeckView hides the cards again.
 * deckView, MovingCards and TargetPos share the same seat index.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DeckView : MonoBehaviour
{
    public static DeckView instance;
    public RummySingleCard[] deckView;

    public RectTransform[] StartPos;
    public RectTransform[] TargetPos;
    public CardRotator[] MovingCards;

    /// <summary>
    /// One local offset per seat index 0 to 3, so deckView must have no more entries than this.
    /// </summary>
    public static readonly Vector2[] CHAIR_POS = new Vector2[] { 
        new Vector2(-30, -25),
        new Vector2(-257, 309),
        new Vector2(292, 309),
        new Vector2(473, 47)
    };

    public int PlayerTurnCounter = -1;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        for (int i = 0; i < deckView.Length; i++)
        {
            deckView[i].transform.GetComponent<RectTransform>().localPosition = CHAIR_POS[i];
        }
    }

    void Update()
    {
    }

    public void updateDeckView(int playerPos, Vector2 pos, string suite)
    {
        deckView[playerPos].gameObject.SetActive(true);
        // Only seat 0 moves to the passed world position; the other seats keep their chair offset.
        if (playerPos == 0)
        {
            deckView[playerPos].transform.position = pos;
        }

        deckView[playerPos].sourceFolder = "TwentyNineHandCards";

        CardData card = new CardData("" + suite, false, false);
        deckView[playerPos].changeCard(card, RummySingleCard.CardCategory.HANDCARD, false);
        deckView[playerPos].displayAsOpenCard(true);


        PlayerTurnCounter++;
        MovingCards[playerPos].TravelToTableCenter(TargetPos[playerPos].localPosition, TargetPos[playerPos].localEulerAngles);
    }

    public void resetDeckView()
    {
        // The two-second scale tween delays the reset; on completion every card goes back to its
        // chair offset and is hidden.
        transform.DOScale(1, 2).OnComplete(() =>
        {
            for (int i = 0; i < deckView.Length; i++)
            {
                deckView[i].transform.GetComponent<RectTransform>().localPosition = CHAIR_POS[i];
                deckView[i].gameObject.SetActive(false);
            }
        });
    }

    /// <summary>
    /// Returns the first seat whose card value matches, or -1 when none does.
    /// </summary>
    int GetHighestCard(string cardval)
    {
        for (int i = 0; i < deckView.Length; i++)
        {
            if (deckView[i].cardValue == cardval)
            {
                return i;
            }
        }

        return -1;
    }

    public void CenterAllCards(string  highcardval)
    {
        // highcardval must match a shown card, because a -1 from the lookup would index
        // MovingCards out of range.
        int highestindex = GetHighestCard(highcardval);
        MovingCards[highestindex].IsThisHighest = true;
        MovingCards[highestindex].CardHighLightAnim();
        // Sibling index 3 places this card after siblings 0 to 2, so it draws over them.
        MovingCards[highestindex].transform.SetSiblingIndex(3);
                
        // The 1.2 second wait lets the highlight play before every card turns toward the centre.
        Invoke("WaitAndGoToCenterRot",1.2f);
    }
	
	void WaitAndGoToCenterRot(){
		for (int i = 0; i < MovingCards.Length; i++)
		{
			MovingCards[i].GoToCenterRotate();
		}
	}
}
