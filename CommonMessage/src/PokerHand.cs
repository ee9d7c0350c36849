/*
 * Lays out and animates one seat's hand of PokerCard objects. setChairNumber sets the chair that
 * the layout and highlight methods all read, then sizes, spaces and places the hand.
 * setOpenCardsData passes card strings to the cards, and setState opens or closes them with or
 * without the flip animation. packAnimation dims the cards and bunches them together.
 * HighLightHandCards dims the unmatched cards and enlarges the matched ones for three seconds
 * before killHighLightAnimation restores colour, scale and layout. Highlight tweens carry a
 * per-chair id so they can be stopped together.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PokerHand : MonoBehaviour
{
    public PokerCard[] cardFront;

    /// <summary>
    /// Local position of the whole hand for each chair 0 to 4; a chair number outside that range
    /// throws in setParentPos and in the BOTH highlight.
    /// </summary>
    private static readonly Vector3[] POS = new Vector3[]
    {
        new Vector3(-53, -26), new Vector3(-53, -17), new Vector3(194, -14), new Vector3(144, -16), new Vector3(144, -26)
    };

    private List<string> cardList;
    private HandCardStates currentState;
    private int chairNumber;
    /// <summary>
    /// Base for highlight tween ids: chair n uses 50 + n, so DOTween.Kill on that id stops only
    /// that chair's highlight sequences.
    /// </summary>
    private int TWEENID = 50;

    private bool isCardsAreOpen = false;

    private static DG.Tweening.TweenCallback jj;

    public enum HandCardStates
    {
        OPEN,
        CLOSED
    }

    private static readonly int LEFT_HIGHLIGHT = 0;
    private static readonly int RIGHT_HIGHLIGHT = 1;
    private static readonly int BOTH = 2;

    private readonly string CLASSNAME = "HandCards";
    private List<Tween> tweenColorList = new List<Tween>();

    void Start()
    {

    }

    /// <summary>
    /// Multiplies the current size, so it assumes one call per hand; a second call would shrink
    /// cards to 0.72 * 0.72 = 0.52 of the original. Chair 2 keeps full size.
    /// </summary>
    public void setCardsSize()
    {
        for (int i = 0; i < cardFront.Length; i++)
        {
            if (chairNumber != 2)
            {
                Vector2 sizedelta = cardFront[i].GetComponent<RectTransform>().sizeDelta;
                sizedelta.x = sizedelta.x * 0.72f;
                sizedelta.y = sizedelta.y * 0.72f;
                cardFront[i].GetComponent<RectTransform>().sizeDelta = sizedelta;
                cardFront[i].setSizeFactor(0.72f);
            }
        }
    }


    /// <summary>
    /// Cards fan leftwards toward x = 0. With a 100-wide card, chairs other than 2 put index 0 at
    /// -117.6, index 1 at -58.8 and index 2 at 0. Chair 2 divides by 1.55 instead, spreading the
    /// cards further apart (-129.0, -64.5, 0).
    /// </summary>
    Vector3 getCardPos(int index)
    {
        Vector3 vector;
        vector = new Vector3();
        if (chairNumber != 2)
        {
            vector.x = -cardFront[index].GetComponent<RectTransform>().rect.width / 1.7f * (2-index);
            vector.y = 0f;
        }
        else
        {
            vector.x = -cardFront[index].GetComponent<RectTransform>().rect.width / 1.55f * (2-index);
            vector.y = 0f;
        }
        return vector;
    }

    /// <summary>
    /// Applies the getCardPos spacing to every card and resets each card's scale to 1, which also
    /// undoes packAnimation offsets and highlight scaling.
    /// </summary>
    public void setCardPosition()
    {
        for (int i = 0; i < cardFront.Length; i++)
        {
            if (chairNumber != 2)
            {
                Vector3 vector = cardFront[i].GetComponent<RectTransform>().localPosition;
                vector.x = -cardFront[i].GetComponent<RectTransform>().rect.width / 1.7f * (2-i);
                vector.y = 0f;
                cardFront[i].GetComponent<RectTransform>().localPosition = vector;
                cardFront[i].GetComponent<RectTransform>().localScale = new Vector3(1f, 1f);
            }
            else
            {
                Vector3 vector = cardFront[i].GetComponent<RectTransform>().localPosition;
                vector.x = -cardFront[i].GetComponent<RectTransform>().rect.width / 1.55f * (2-i);
                vector.y = 0f;
                cardFront[i].GetComponent<RectTransform>().localPosition = vector;
                cardFront[i].GetComponent<RectTransform>().localScale = new Vector3(1f, 1f);
            }
        }
    }

    /// <summary>
    /// Order matters: cards are shrunk first so the positions computed next use the reduced rect
    /// width, and only then is the hand itself placed.
    /// </summary>
    public void setChairNumber(int chairNumber)
    {
        this.chairNumber = chairNumber;
        setCardsSize();
        setCardPosition();
        setParentPos();
    }

    void setParentPos()
    {
            this.GetComponent<RectTransform>().localPosition = POS[chairNumber];
    }

    public HandCardStates getState()
    {
        return currentState;
    }

    /**
     * Kill all animations made in cards
     */
    public void killAnimations()
    {
        if (cardFront != null)
        {
            for (int i = 0; i < cardFront.Length; i++)
            {
                PokerCard card = cardFront[i];
                if (card != null)
                {
                    card.killAnimation();
                }
                Image cardview = cardFront[i].cardView;
                if (cardview != null)
                {
                    // Also kills tweens that target the card view's transform directly, such as
                    // the pulses from cardHighLightAnimation, which PokerCard.killAnimation does
                    // not track.
                    DG.Tweening.DOTween.Kill(cardview.transform);
                }
            }
        }
    }

    private PokerCard GetCardViewScript(Image cardViewObj)
    {
        PokerCard pokerCard = null;
        if (cardViewObj != null)
        {
            pokerCard = cardViewObj.GetComponent<PokerCard>();
        }
        return pokerCard;
    }

    public void ResetOnResume()
    {
        killAnimations();
    }

    /// <summary>
    /// Records the state without touching the cards, so a later setState with the same state takes
    /// the instant path instead of animating.
    /// </summary>
    public void DirectSetStateNsks(HandCardStates state)
    {
        currentState = state; 
    }

    /// <summary>
    /// The comparison uses the previous state, because currentState is updated only after the
    /// switch. Asking for the state already held, or passing animation as false, sets the faces
    /// directly. Closing clears the open-cards flag, but opening does not set it.
    /// </summary>
    public void setState(HandCardStates state, bool animation)
    {
        // Logs only when the parent carries a PokerPlayerView for chair 2.
        if (gameObject.transform.parent.GetComponent<PokerPlayerView>() && gameObject.transform.parent.GetComponent<PokerPlayerView>().chairNumber == 2)
        {
            ParentController.showLog("Pokerhand setState : state = " + state + " : animation = " + animation +"Chair no:  "+ gameObject.transform.parent.GetComponent<PokerPlayerView>().chairNumber);
        }
        switch (state) {
            case HandCardStates.OPEN:
                if (currentState == state || !animation)
                {
                    for (int i = 0; i < cardFront.Length; i++)
                    {
                        PokerCard card = cardFront[i];
                        if (card != null)
                        {
                            card.setOpen(true);
                            
                        }

                    }
                }
                else
                {
                    openCardAnimation();
                }

                break;
            case HandCardStates.CLOSED:
                setIsCardsAreOpen(false);

                if (currentState == state || !animation) {
                    for (int i = 0; i < cardFront.Length; i++) {
                        PokerCard card = cardFront[i];
                        if (card != null) {
                            card.setOpen(false);
                        }
                    }                    
                } else {
                    closeCardAnimation();
                }
                break;
        }
        currentState = state;
    }

    private void openCardAnimation()
    {
        if (cardFront != null)
        {
            for (int i = 0; i < cardFront.Length; i++)
            {
                PokerCard card = cardFront[i];
                if (card != null)
                {
                    card.openCardAnimationforPlayers(0.0f);
                }
            }
        }
    }

    public void setIsCardsAreOpen(bool isCardsOpen)
    {
        this.isCardsAreOpen = isCardsOpen;
    }

    public bool getIsCardsAreOpen()
    {
        return isCardsAreOpen;
    }

    private void closeCardAnimation()
    {
        if (cardFront != null)
        {
            for (int i = 0; i < cardFront.Length; i++)
            {
                PokerCard card = cardFront[i];
                if (card != null)
                {
                    card.closeCardAnimation();
                }
            }
        }
    }

    /// <summary>
    /// An empty list leaves the stored list unchanged and assigns nothing. Cards are filled in
    /// order, so a list longer than cardFront throws an index error, and a shorter one leaves the
    /// remaining cards with their old data.
    /// </summary>
    public void setOpenCardsData(List<string> cardList)
    {
        if (cardList.Count != 0)
        {
            this.cardList = cardList;
        }

        string[] cardArray = cardList.ToArray();

        for (int i = 0; i < cardArray.Length; i++)
        {
            PokerCard cardview = cardFront[i];
            cardview.setMyDrawable(chairNumber, cardArray[i]);
        }
    }


    /// <summary>
    /// Cards are always dimmed, then bunched toward one side by 10 units per step relative to their
    /// current positions, so repeated calls move them further. For chairs 0 and 1 the last card
    /// stays and earlier cards move right (three cards: +20, +10, 0). For other chairs the first
    /// card stays and later cards move left (0, -10, -20). With animate set, the move takes 0.5 s
    /// with an InBack ease.
    /// </summary>
    public void packAnimation(bool animate)
    {
        packColorAnimation();
        if (animate)
        {
            if (chairNumber == 0 || chairNumber == 1)
            {
                for (int i = 0; i < cardFront.Length; i++)
                {
                    cardFront[cardFront.Length - 1 - i].transform.DOLocalMoveX(cardFront[cardFront.Length - 1 - i].transform.localPosition.x + (10 * i), 0.5f).SetEase(Ease.InBack);
                }
            }
            else
            {
                for (int i = 0; i < cardFront.Length; i++)
                {
                    cardFront[i].transform.DOLocalMoveX(cardFront[i].transform.localPosition.x - (10 * i), 0.5f).SetEase(Ease.InBack);
                }
            }

        }
        else
        {
            if (chairNumber == 0 || chairNumber == 1)
            {
                for (int i = 0; i < cardFront.Length; i++)
                {
                    cardFront[cardFront.Length-1-i].transform.localPosition = new Vector3(cardFront[cardFront.Length-1-i].transform.localPosition.x + (10 * i), cardFront[cardFront.Length-1-i].transform.localPosition.y);
                }

            }
            else
            {
                for (int i = 0; i < cardFront.Length; i++)
                {
                    cardFront[i].transform.localPosition = new Vector3( cardFront[i].transform.localPosition.x - (10 * i), cardFront[i].transform.localPosition.y);
                }
            }

        }
        }


    /// <summary>
    /// Pulses each card view to 1.25 and back in two yoyo loops of 0.25 s, starting from the last
    /// card and staggering 0.12 s per card after the delay. The returned 0.8 is fixed and ignores
    /// both delay and card count; with three cards the last pulse ends 0.74 s after the delay.
    /// </summary>
    public float cardHighLightAnimation(float delay)
    {
        if (cardFront != null)
        {
            for (int i = 0; i < cardFront.Length; i++)
            {
                Image cardview = cardFront[cardFront.Length - 1 - i].cardView;
                if (cardview != null)
                {
                        cardview.transform.DOScale(new Vector3(1.25f, 1.25f, 1.0f), 0.25f).SetDelay(0.12f * i + delay).SetLoops(2, LoopType.Yoyo).SetEase(Ease.Linear).OnComplete(() => {
                        });
                }
            }
        }
        return 0.8f;
    }

    private void showLog(string msg)
    {
        ParentController.showLog(System.DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg );
    }

    public void setNormalColor()
    {
        for (int i = 0; i < cardFront.Length; i++)
        {
            cardFront[i].setNormalColor();
        }
    }

    public void packColorAnimation()
    {
        for (int i = 0; i < cardFront.Length; i++)
        {
            cardFront[i].dimCardAnimation();
        }
    }

    /// <summary>
    /// An empty list returns before anything changes. Otherwise any running highlight is reset
    /// first. Cards whose string is in the list go back to white and the rest are dimmed, and the
    /// matched indices drive HighLightAnimation.
    /// </summary>
    public void HighLightHandCards(List<string> CardsToHighLight , bool IsReconnected)
    {
        if (CardsToHighLight.Count == 0)
            return;

        killHighLightAnimation();

        List<int> positions = new List<int>();
        for (int i = 0; i < cardFront.Length; i++)
        {
            if (CardsToHighLight.Contains(cardFront[i].getCarddata()))
            {
                cardFront[i].setNormalColor();
                positions.Add(i);
            }
            else
            {
                cardFront[i].dimCardAnimation();
            }
        }

        HighLightAnimation(positions);
    }

    /// <summary>
    /// Chooses what to enlarge from the matches: two matches move the whole hand, one match moves
    /// that card. The scale is 1.5, so shifts use a quarter of the card size (half of the 0.5
    /// extra). A pushed neighbour moves by the full extra half width. With a 100-wide card that is
    /// 25 and 50 units.
    /// </summary>
    void HighLightAnimation(List<int> pos)
    {
        Vector3 highLightPos;
        highLightPos = new Vector3();
        Vector3 parentPos;
        parentPos = new Vector3();
        Vector3 highLightPos2;
        highLightPos2 = new Vector3();
        Vector3 parentPos2;
        parentPos2 = new Vector3();

        float scaleFactor = 1.5f;
        GameObject cardToAnimate = null;
        GameObject cardToAnimate2 = null;

        int highLightPositions = -1;
        if (pos.Count == 2)
        {
            highLightPositions = BOTH;
        }
        else if (pos.Count == 1)
        {
            highLightPositions = pos[0];
        }
        // No single or pair match: nothing moves, and a callback tagged with the chair's id resets
        // colours and layout after 3.5 s unless an earlier killHighLightAnimation cancels it.
        if (highLightPositions == -1)
        {
            Sequence doneSequence = DOTween.Sequence();
            doneSequence.id = TWEENID+chairNumber;
            doneSequence.SetDelay(3.5f);
            doneSequence.AppendCallback(() =>
            {
                killHighLightAnimation();
            });
            return;
        }
        if (highLightPositions == LEFT_HIGHLIGHT)
        {
            cardToAnimate = cardFront[0].gameObject;
            highLightPos = getCardPos(0);
            // Chairs 2 to 4 enlarge card 0 toward the right and push card 1 right by a full half
            // card width. Chairs 0 and 1 shift card 0 left and push nothing. All chairs raise the
            // card by a quarter of its height.
            if (chairNumber > 1)
            {
                highLightPos.x = highLightPos.x + cardFront[0].cardView.rectTransform.sizeDelta.x * ((scaleFactor - 1) / 2f);
                cardToAnimate2 = cardFront[1].gameObject;
                highLightPos2 = getCardPos(1);
                highLightPos2.x = highLightPos2.x + cardFront[0].cardView.rectTransform.sizeDelta.x * (scaleFactor - 1);
                parentPos2 = getCardPos(1);
            }
            else
            {
                highLightPos.x = highLightPos.x - cardFront[0].cardView.rectTransform.sizeDelta.x * ((scaleFactor - 1) / 2f);
            }
            highLightPos.y = highLightPos.y + cardFront[0].cardView.rectTransform.sizeDelta.y * ((scaleFactor - 1) / 2f);
            parentPos = getCardPos(0);
            // Moved to the end of the sibling list so the enlarged card draws above its neighbour.
            cardFront[0].transform.SetAsLastSibling();
        }
        else if (highLightPositions == RIGHT_HIGHLIGHT)
        {
            cardToAnimate = cardFront[1].gameObject;
            highLightPos = getCardPos(1);
            // Mirror of the left case: chairs 0 and 1 shift card 1 left and push card 0 left by
            // the extra half width, while chairs 2 to 4 only shift card 1 right. Both cards'
            // offsets use card 0's view size.
            if (chairNumber > 1)
            {
                highLightPos.x = highLightPos.x + cardFront[0].cardView.rectTransform.sizeDelta.x * ((scaleFactor - 1) / 2f);
            }
            else
            {
                highLightPos.x = highLightPos.x - cardFront[0].cardView.rectTransform.sizeDelta.x * ((scaleFactor - 1) / 2f);
                cardToAnimate2 = cardFront[0].gameObject;
                highLightPos2 = getCardPos(0);
                highLightPos2.x = highLightPos2.x - cardFront[0].cardView.rectTransform.sizeDelta.x * (scaleFactor - 1);
                parentPos2 = getCardPos(0);
            }
            highLightPos.y = highLightPos.y + cardFront[0].cardView.rectTransform.sizeDelta.y * ((scaleFactor - 1) / 2f);
            parentPos = getCardPos(1);
            cardFront[1].transform.SetAsLastSibling();
        }
        else if (highLightPositions == BOTH)
        {
            // The hand object itself is scaled around its POS placement. Chairs 2 to 4 also shift
            // right by 0.875 of a card width (3.5 * 0.25), and all chairs rise by a quarter card
            // height.
            cardToAnimate = gameObject;
            highLightPos = POS[chairNumber];
            if (chairNumber > 1)
            {
                highLightPos.x = highLightPos.x + cardFront[0].cardView.rectTransform.sizeDelta.x * 3.5f * ((scaleFactor - 1) / 2f);
            }
            highLightPos.y = highLightPos.y + cardFront[0].cardView.rectTransform.sizeDelta.y * ((scaleFactor - 1) / 2f);
            parentPos = POS[chairNumber];
        }
        if (cardToAnimate != null)
        {
            // Enlarge and move together over 0.5 s, hold until 3.0 s, then return over 0.5 s. At
            // 3.5 s the callback resets everything; the id lets killHighLightAnimation stop the
            // sequence early.
            Sequence mySequence = DOTween.Sequence();
            mySequence.id = TWEENID + chairNumber;
            mySequence.Append(cardToAnimate.transform.DOScale(new Vector3(scaleFactor, scaleFactor), 0.5f));
            mySequence.Insert(0.0f, cardToAnimate.transform.DOLocalMove(highLightPos, 0.5f));
            mySequence.Insert(3.0f, cardToAnimate.transform.DOScale(new Vector3(1.0f, 1.0f), 0.5f));
            mySequence.Insert(3.0f, cardToAnimate.transform.DOLocalMove(parentPos, 0.5f));
            mySequence.AppendCallback(() =>
            {
                killHighLightAnimation();
            });
            if (cardToAnimate2 != null)
            {
                // The neighbour follows the same timing with moves only and shares the id, so one
                // Kill stops both sequences.
                Sequence mySequence2 = DOTween.Sequence();
                mySequence2.id = TWEENID + chairNumber; 
                mySequence2.Append(cardToAnimate2.transform.DOLocalMove(highLightPos2, 0.5f));
                mySequence2.Insert(3.0f, cardToAnimate2.transform.DOLocalMove(parentPos2, 0.5f));
            }
        }
    }

    /// <summary>
    /// Restores the layout whatever was animating: colours, scales, hand position and card
    /// positions are reset, which also clears pack dimming and offsets. Then the tweens with this
    /// chair's id are killed. Card 1 ends on top, undoing the sibling change made for card 0, so
    /// the hand needs at least two cards.
    /// </summary>
    public void killHighLightAnimation()
    {
        setNormalColor();
        setNormalScale();
        setParentPos();
        setCardPosition();
        DOTween.Kill(TWEENID + chairNumber);
        cardFront[1].transform.SetAsLastSibling();
    }

    /// <summary>
    /// Resets the hand object's scale, which the BOTH highlight enlarges, as well as each card's
    /// scale.
    /// </summary>
    void setNormalScale()
    {
        gameObject.transform.localScale = new Vector3(1, 1);
        for (int i = 0; i < cardFront.Length; i++)
        {
            cardFront[i].transform.localScale= new Vector3(1, 1);
        }
    }
}
