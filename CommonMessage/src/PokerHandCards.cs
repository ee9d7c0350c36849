/*
 * Drives the two-card hand shown at one table seat. It sizes and places the hand for a seat
 * number, and opens or closes the card faces through their CardView components. It also fills the
 * faces with card and joker data and plays DOTween highlight, pack and pulse animations.
 * setChairNumber should run before the data and animation calls, since setCardsSize, the seat
 * offsets, packAnimation, openCardAnimation and setOpenCardsData all read chairNumber.
 * currentState and isCardsAreOpen are the shared state: setState compares against the previous
 * state to choose between an instant change and an animation, then stores the new state.
 * Highlighting moves the cards out to side-specific targets and then back to DefaultTargets
 * through a chain of tween completion callbacks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using DG.Tweening;

public class PokerHandCards : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so the last instance to wake is the one other code reaches through this field.
    /// </summary>
    public static PokerHandCards Instance;
    [SerializeField]
    public RummySingleCard[] HandCards;
    /// <summary>
    /// Card face images whose CardView components receive the open, close and card-data calls;
    /// their length sets how many cards those loops touch.
    /// </summary>
    public Image[] cardFront;
    private List<string> cardList;
    public enum HandCardStates { OPEN, CLOSED }
    private HandCardStates currentState;

    public RectTransform OriginPos;
    public Animator ThisAnimator;
    /// <summary>
    /// Per-card target transforms read at index 0 and 1: LeftTargets, RightTargets and Both are
    /// where MakeHighLight sends the cards, and DefaultTargets is where RetainToOrginalSize returns
    /// them.
    /// </summary>
    public GameObject[] LeftTargets, RightTargets,Both,DefaultTargets;
    public Image GreyoutImage;

    public Vector3[] TargetPoses = new Vector3[2];

    private readonly string CLASSNAME = "HandCards";

    /// <summary>
    /// Seat index set by setChairNumber; seat 2 keeps full card size, and seats 0 and 1 pack to the
    /// right in packAnimation.
    /// </summary>
    private int chairNumber = 0;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
    }

    /// <summary>
    /// Shrinks each card to 72% of its current size except at seat 2; it multiplies the current
    /// size, so a second call compounds, e.g. width 100 becomes 72 and then 51.84.
    /// </summary>
    public void setCardsSize()
    {
        for (int i = 0; i < cardFront.Length; i++)
        {
            if (chairNumber != 2)
            {
                Vector2 tmpVector = HandCards[i].GetComponent<RectTransform>().sizeDelta;
                tmpVector.x = tmpVector.x * 0.72f;
                tmpVector.y = tmpVector.y * 0.72f;
                HandCards[i].GetComponent<RectTransform>().sizeDelta = tmpVector;
            }
        }
    }

    public void setCardPositionNsk()
    {
       
    }

    public void setCardPosition()
    {

    }

    /// <summary>
    /// Stores the seat, resizes the cards, then moves the whole hand to a fixed local offset for
    /// seats 0 to 4; any other seat keeps its current position. Only x and y are changed, and z is
    /// kept from the current localPosition.
    /// </summary>
    public void setChairNumber(int chairNumber)
    {
        this.chairNumber = chairNumber;
        setCardsSize();
        setCardPosition();
        switch (chairNumber)
        {
            case 0:
                Vector3 bottomLeftPos = gameObject.GetComponent<RectTransform>().localPosition;
                bottomLeftPos.x = -83;
                bottomLeftPos.y = 4;
                gameObject.GetComponent<RectTransform>().localPosition = bottomLeftPos;
                break;
            case 1:
                bottomLeftPos = gameObject.GetComponent<RectTransform>().localPosition;

                bottomLeftPos.x = -87;
                bottomLeftPos.y = 7;

                gameObject.GetComponent<RectTransform>().localPosition = bottomLeftPos;
                break;
            case 2:
                bottomLeftPos = gameObject.GetComponent<RectTransform>().localPosition;
                bottomLeftPos.x = 190;
                bottomLeftPos.y = 4;
                gameObject.GetComponent<RectTransform>().localPosition = bottomLeftPos;
                break;
            case 3:
                bottomLeftPos = gameObject.GetComponent<RectTransform>().localPosition;
                bottomLeftPos.x = 141f;
                bottomLeftPos.y = -2f;
                gameObject.GetComponent<RectTransform>().localPosition = bottomLeftPos;
                break;
            case 4:
                bottomLeftPos = gameObject.GetComponent<RectTransform>().localPosition;
                bottomLeftPos.x = 144f;
                bottomLeftPos.y = -2f;
                gameObject.GetComponent<RectTransform>().localPosition = bottomLeftPos;
                break;
        }
    }

    public HandCardStates getState()
    {
        return this.currentState;
    }

    public void killAnimations()
    {
    }

    /// <summary>
    /// Shorthand that passes revealJokerCards as false.
    /// </summary>
    public void setState(HandCardStates state, bool animation)
    {
        showLog("setState : state = " + state + " : animation = " + animation);
        setState(state, animation, false);
    }

    /// <summary>
    /// Returns null for a null image or one with no CardView, and every caller skips a null result.
    /// </summary>
    private CardView getCardViewScript(Image cardViewObj)
    {
        CardView cardViewScript = null;
        if (cardViewObj != null)
        {
            cardViewScript = cardViewObj.GetComponent<CardView>();
        }
        return cardViewScript;
    }

    /// <summary>
    /// Records the state only, without touching the card views or isCardsAreOpen.
    /// </summary>
    public void setStateNsks(HandCardStates state)
    {
        switch (state)
        {
            case HandCardStates.OPEN:
                break;
            case HandCardStates.CLOSED:
                break;
        }
        this.currentState = state;
    }

    /// <summary>
    /// Status true greys both cards, and false clears the grey on both.
    /// </summary>
    public void DimUndimCards(bool Status)
    {
        for (int i = 0; i < 2; i++)
        {
            HandCards[i].ActDeactGreyoutImag(Status);
        }
    }

    /// <summary>
    /// Finds which of the two hand cards match the given card strings and calls MakeHighLight with
    /// 0 (left only), 1 (right only) or 2 (both). Matches are counted, not deduplicated, so a card
    /// listed twice gives a count of 2 and takes the both-cards path. With no match, or more than
    /// two matches, nothing happens. IsReconnected is not read.
    /// </summary>
    public void HighLightHandCards(List<string> CardsToHighLight, bool IsReconnected)
    {
        if (CardsToHighLight.Count == 0)
            return;
        print("Highlighting Winning cards count: "+ CardsToHighLight.Count);
        bool[] CardsNotToHighlight= new bool[2];
        List<int> CardsToHighlight = new List<int>();

        for (int WinCardIndex = 0; WinCardIndex < CardsToHighLight.Count; WinCardIndex++)
        {
            for (int HandCardIndex = 0; HandCardIndex < 2; HandCardIndex++)
            {
                if (HandCards[HandCardIndex].cardValue==CardsToHighLight[WinCardIndex])
                {
                    CardsNotToHighlight[HandCardIndex] = true;
                    CardsToHighlight.Add(HandCardIndex);
                }
            }
        }
        if (CardsToHighlight.Count==1)
        {
            if (CardsToHighlight[0] == 0)
            {
                MakeHighLight(0);
            }
            else
            {
                MakeHighLight(1);
            }
        }
        else if (CardsToHighlight.Count==2)
        {
            MakeHighLight(2);
        }
    }
    
    /// <summary>
    /// Coroutine that, after half a second, keeps card LR bright (0 for the left, any other value
    /// for the right). It then fades the other card's grey overlay to the dim colour over 0.5 s.
    /// </summary>
    IEnumerator DimLeftRight(int LR)
    {
        yield return new WaitForSeconds(0.5f);
        UnityEngine.Color colorTransparent;
        colorTransparent.r = 0.16f;
        colorTransparent.g = 0.16f;
        colorTransparent.b = 0.16f;
        colorTransparent.a = 0.7f;
        if (LR == 0)
        {
            HandCards[1].ActDeactGreyoutImag(true);
            HandCards[0].ActDeactGreyoutImag(false);
            GreyoutImage = HandCards[1].GreyoutImage.GetComponent<Image>();
            // The getter and setter read the GreyoutImage field on every update, so reassigning
            // that field while the tween runs redirects it to the new image.
            Tween tt = DOTween.To(() => GreyoutImage.color, x => GreyoutImage.color = x, colorTransparent, 0.5f);
        }
        else
        {
          
            HandCards[0].ActDeactGreyoutImag(true);
            HandCards[1].ActDeactGreyoutImag(false);
            GreyoutImage = HandCards[0].GreyoutImage.GetComponent<Image>();
            Tween tt = DOTween.To(() => GreyoutImage.color, x => GreyoutImage.color = x, colorTransparent, 0.5f);
        }
    }

    /// <summary>
    /// 0 highlights the left card, 1 the right, and any other value both. After a 1.3 s delay both
    /// cards move and scale to that side's targets over 0.5 s. For a single side, the other card's
    /// overlay is reset to alpha 0 and faded to 0.7 in the same window. The second card's scale
    /// tween then calls RetainToOrginalSize, so the return starts at about 1.8 s.
    /// </summary>
    public void MakeHighLight(int RightLeftBoth)
    {
        print("highlighting");
        UnityEngine.Color colorTransparent;
        colorTransparent.r = 0.16f;
        colorTransparent.g = 0.16f;
        colorTransparent.b = 0.16f;
        colorTransparent.a = 0.7f;
        float OutTimeDuration = 1.3f;
        if (RightLeftBoth == 0)//0=L 1=R 2=Both
        {
            HandCards[0].ActDeactGreyoutImag(false);
            GreyoutImage = HandCards[1].GreyoutImage.GetComponent<Image>();         
            // Starting from alpha 0 makes the fade begin fully clear, whatever colour the overlay
            // had before.
            GreyoutImage.color = new Color( 0.16f, 0.16f, 0.16f, 0f); 
            HandCards[1].ActDeactGreyoutImag(true);
            for (int A = 0; A < 2; A++)
            {
                HandCards[A].gameObject.transform.DOLocalMove(LeftTargets[A].transform.localPosition, 0.5f, false).SetDelay(OutTimeDuration);
                if (A == 1)
                {

                    HandCards[A].gameObject.transform.DOScale(LeftTargets[A].transform.localScale, 0.5f).SetDelay(OutTimeDuration).OnComplete(RetainToOrginalSize);
                }
                else
                {
                    HandCards[A].gameObject.transform.DOScale(LeftTargets[A].transform.localScale, 0.5f).SetDelay(OutTimeDuration);
                }
            }
          
            Tween tt = DOTween.To(() => GreyoutImage.color, x => GreyoutImage.color = x, colorTransparent, 0.5f).SetDelay(OutTimeDuration);
        }
        else if (RightLeftBoth == 1)
        {
            HandCards[1].ActDeactGreyoutImag(false);
            GreyoutImage = HandCards[0].GreyoutImage.GetComponent<Image>();
            GreyoutImage.color = new Color(0.16f, 0.16f, 0.16f, 0f);
            HandCards[0].ActDeactGreyoutImag(true);
            for (int R = 0; R < 2; R++)
            {
                HandCards[R].gameObject.transform.DOLocalMove(RightTargets[R].transform.localPosition, 0.5f, false).SetDelay(OutTimeDuration);
                if (R == 1)
                {
                    HandCards[R].gameObject.transform.DOScale(RightTargets[R].transform.localScale, 0.5f).SetDelay(OutTimeDuration).OnComplete(RetainToOrginalSize);
                }
                else
                {
                    HandCards[R].gameObject.transform.DOScale(RightTargets[R].transform.localScale, 0.5f).SetDelay(OutTimeDuration);
                }
            }

            Tween tt1 = DOTween.To(() => GreyoutImage.color, x => GreyoutImage.color = x, colorTransparent, 0.5f).SetDelay(OutTimeDuration);
        }
        else
        {
            // Both cards get the completion callback here, so RetainToOrginalSize runs once per
            // card and starts the return tweens a second time.
            for (int A = 0; A < 2; A++)
            {
                HandCards[A].ActDeactGreyoutImag(false);
                HandCards[A].gameObject.transform.DOLocalMove(Both[A].transform.localPosition, 0.5f, false).SetDelay(OutTimeDuration);
                HandCards[A].gameObject.transform.DOScale(Both[A].transform.localScale, 0.5f).SetDelay(OutTimeDuration).OnComplete(RetainToOrginalSize);
            }
        }
    }

    /// <summary>
    /// Moves and scales both cards back to DefaultTargets after a 0.35 s delay, with an ease-out
    /// over 0.5 s. Only the first card's scale tween carries the OnRetainFinish callback, so that
    /// callback fires once per call.
    /// </summary>
    public void RetainToOrginalSize()
    {
        bool Issend=false;
        for (int L = 0; L < 2; L++)
        {
            HandCards[L].gameObject.transform.DOLocalMove(DefaultTargets[L].transform.localPosition, 0.5f,false).SetDelay(0.35f).SetEase(Ease.OutCubic);
            if (Issend == false)
            {
                HandCards[L].gameObject.transform.DOScale(DefaultTargets[L].transform.localScale, 0.5f).SetDelay(0.35f).SetEase(Ease.OutCubic).OnComplete(OnRetainFinish);
                Issend = true;
            }
            else
            {
                HandCards[L].gameObject.transform.DOScale(DefaultTargets[L].transform.localScale, 0.5f).SetDelay(0.35f).SetEase(Ease.OutCubic);
            }
        }
    }
    void OnRetainFinish()
    {
    }
    

    /*
     * setState : parameter - "state" : "Closed","Open"
     * "animation" : run animatino or not
     */
    public void setState(HandCardStates state, bool animation, bool revealJokerCards)
    {
        // revealJokerCards is only logged. currentState is compared before it is overwritten at
        // the end. So when the state is unchanged, or animation is false, every face is set
        // instantly; only a real change with animation plays the open or close animation.
        showLog("setState : state = " + state + " : animation = " + animation + " : revealJokerCards = " + revealJokerCards + " : this.currentState = " + this.currentState);
        killAnimations();
        switch (state)
        {
            case HandCardStates.OPEN:
                if (this.currentState == state || !animation)
                {
                    for (int i = 0; i < cardFront.Length; i++)
                    {
                        CardView cardViewScript = getCardViewScript(cardFront[i]);
                        if (cardViewScript != null)
                        {
                            cardViewScript.setOpen(true);
                        }
                    }
                }
                else
                {
                    openCardAnimation();
                }
                break;
            case HandCardStates.CLOSED:
                // Closing always clears the open flag first, whether or not the close is animated.
                setIsCardsAreOpen(false);
                if (this.currentState == state || !animation)
                {
                    for (int i = 0; i < cardFront.Length; i++)
                    {
                        CardView cardViewScript = getCardViewScript(cardFront[i]);
                        if (cardViewScript != null)
                        {
                            cardViewScript.setOpen(false);
                        }
                    }
                }
                else
                {
                    closeCardAnimation();
                }
                break;
        }
        this.currentState = state;
    }

    private void openCardAnimation()
    {
        showLog("openCardAnimation : cardFront = " + cardFront + " : GamePlayConstants.MY_SEAT_POS = " + GamePlayConstants.MY_SEAT_POS + " : chairNumber = " + chairNumber + " : getIsCardsAreOpen() = " + getIsCardsAreOpen());
        if (cardFront != null)
        {
            for (int i = 0; i < cardFront.Length; i++)
            {
                CardView cardViewScript = getCardViewScript(cardFront[i]);
                if (cardViewScript != null)
                {
                    cardViewScript.openCardAnimation();
                }
            }
        }
        // The open flag is tracked only for the local player's seat, and it is set after the face
        // animations have been started.
        if (GamePlayConstants.MY_SEAT_POS == chairNumber && !getIsCardsAreOpen())
        {
            setIsCardsAreOpen(true);
        }
      
    }

    /// <summary>
    /// Set only by openCardAnimation for the local seat, and cleared by each setState call with
    /// CLOSED.
    /// </summary>
    bool isCardsAreOpen = false;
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
                CardView cardViewScript = getCardViewScript(cardFront[i]);
                if (cardViewScript != null)
                {
                    cardViewScript.closeCardAnimation();
                }
            }
        }
    }

    /// <summary>
    /// Turns both cards face down and hides the whole hand; it does not change currentState.
    /// </summary>
    public void ResetToInitState()
    {
        for (int i = 0; i < 2; i++)
        {
            HandCards[i].displayAsClosedCard(true);
        }

        base.gameObject.SetActive(false);
    }

    private void showLog(string msg)
    {
    }



    /// <summary>
    /// cardFront, and jokerCardsData when it is built, must hold at least as many entries as
    /// cardList, since both are indexed by i. Keeps the list in cardList and gives each face its
    /// card string. Where Variation maps a card to a different string, the face also gets that
    /// joker string.
    /// </summary>
    public void setOpenCardsData(List<string> cardList, List<string> jokerCards, List<string> jokersInHandCards)
    {
        showLog("setOpenCardsData : cardList = " + cardList + " : jokerCards = " + jokerCards + " : jokersInHandCards = " + jokersInHandCards);
        this.cardList = cardList;
        string[] cardData = cardList.ToArray();
        string[] jokerCardsData = null;
        if (jokerCards != null)
        {
            showLog("setOpenCardsData : jokerCards = " + ConversionUtility.stringListToString(jokerCards) + " : jokerCards.Count = " + jokerCards.Count);
        }
        // A null or empty joker list leaves jokerCardsData null, so no card gets a joker string
        // and isAJokerCard stays false.
        if (jokerCards != null && jokerCards.Count > 0)
        {
            jokerCardsData = Variation.instance.getJokerCardsArray(cardList, jokerCards);
            showLog("setOpenCardsData : jokerCardsData = " + ConversionUtility.stringArrayToString(jokerCardsData));
        }
        // Declared outside the loop, so a card whose joker entry differs from it keeps the
        // isAJokerCard value of the last card that was checked.
        bool isAJokerCard = false;
        for (int i = 0; i < cardData.Length; i++)
        {
            string myJokerCardStr = string.Empty;
            if (jokerCardsData != null)
            {
                if (!jokerCardsData[i].Equals(cardData[i]))
                {
                    myJokerCardStr = jokerCardsData[i];
                    showLog("setOpenCardsData : jokerCardStr 1 = " + myJokerCardStr);
                }
                else
                {
                    isAJokerCard = Variation.instance.isThisAJokerCard(jokersInHandCards, cardData[i]);
                    showLog("setOpenCardsData : isAJokerCard 1 = " + isAJokerCard);
                }
            }
            showLog("setOpenCardsData : isAJokerCard 2 = " + isAJokerCard + " : jokerCardStr = " + myJokerCardStr);
            CardView cardViewScript = getCardViewScript(cardFront[i]);
            if (cardViewScript != null)
            {
                // The joker string goes first only while the view has not yet converted its
                // jokers; otherwise the card string goes first and the joker string second.
                // resetCardsData clears that converted flag.
                if (myJokerCardStr != string.Empty && !cardViewScript.isJokerCardsConverted())
                {
                    cardViewScript.setMyDrawable(chairNumber, myJokerCardStr, cardData[i], isAJokerCard);
                }
                else
                {
                    cardViewScript.setMyDrawable(chairNumber, cardData[i], myJokerCardStr, isAJokerCard);
                }
            }
        }
    }

    /// <summary>
    /// Slides the cards together by 10 units per step over 0.5 s. Seats 0 and 1 leave the last card
    /// still and push earlier cards right, e.g. with two cards cardFront[0] moves +10. Other seats
    /// leave the first card still and pull later cards left, e.g. cardFront[1] moves -10.
    /// </summary>
    public void packAnimation()
    {
        if (chairNumber == 0 || chairNumber == 1)
        {
            for (int i = 0; i < cardFront.Length; i++)
            {
                cardFront[cardFront.Length - 1 - i].transform.DOLocalMoveX(cardFront[cardFront.Length - 1 - i].transform.localPosition.x + (10 * i), 0.5f, false).SetEase(Ease.OutCubic);
            }
        }
        else
        {
            for (int i = 0; i < cardFront.Length; i++)
            {
                cardFront[i].transform.DOLocalMoveX(cardFront[i].transform.localPosition.x - (10 * i), 0.5f, false).SetEase(Ease.OutCubic);
            }
        }
    }

    /// <summary>
    /// Pulses each card to 1.3 scale and back, last card first, staggered 0.2 s apart after the
    /// given delay. The returned 0.8 s is one card's grow-and-shrink time (0.4 s twice) and does
    /// not include the delay or the stagger.
    /// </summary>
    public float cardHighLightAnimation(float delay)
    {

        if (cardFront != null)
        {
            for (int i = 0; i < cardFront.Length; i++)
            {
                Image Card = cardFront[cardFront.Length - 1 - i];
                if (Card != null)
                {
                    Card.transform.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.4f).SetDelay(0.2f * i + delay).SetLoops(2, LoopType.Yoyo).SetEase(Ease.Linear).OnComplete(delegate {
                    });
                }
            }
        }
        return 2 * 400 / 1000f;
    }

    /// <summary>
    /// Clears each view's joker-converted flag and marks the hand CLOSED without changing the
    /// faces, so the next setState(OPEN, true) animates.
    /// </summary>
    public void resetCardsData()
    {
        if (cardFront != null)
        {
            for (int i = 0; i < cardFront.Length; i++)
            {
                CardView cardViewScript = getCardViewScript(cardFront[i]);
                if (cardViewScript != null)
                {
                    cardViewScript.setJokerCardsConverted(false);
                }
            }
        }
        currentState = HandCardStates.CLOSED;
    }
}
