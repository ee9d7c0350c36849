/*
 * Drives the on-screen cards of a rummy hand. Awake builds a pool of 14 card views, which are
 * reused for dealing, drawing and discarding. RummyHandCardsModel owns the group order, and this
 * component moves the views to match it. Touch callbacks from each card handle three gestures: a
 * tap selects a card, a long press or a drag past a threshold reorders it, and an upward drag or
 * quick flick discards it, which sends a Discard or Finish message. Most layout changes end in
 * rearrangeAllCards, which tweens the views to their slots, fires the one-shot dealComplete
 * callback and arms the SetCards sync that Update sends later.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CommonLibrary;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Implements the card touch listener interface, so each card view registered through
/// addListener(this) routes its mouse down, drag and up events back to this component.
/// </summary>
public class RummyCardsMovement : MonoBehaviour, RummySingleCard.CardTouchListeners
{
    /// <summary>
    /// Fixed pool of card views filled in initCards. A view counts as free while its GameObject is
    /// inactive, and inactiveCard hands out the first free one.
    /// </summary>
    private RummySingleCard[] handCardsView;
    /// <summary>
    /// Discard flick threshold in position units per millisecond, because onMouseUp divides
    /// distance by elapsed milliseconds.
    /// </summary>
    private const float SWIPE_VELOCITY = 0.9f;

    //================================================================================
    //      INAPP MOVEMENT INFO
    //================================================================================

    private string CLASSNAME;
    /// <summary>
    /// The card under the finger or being dragged. After a tap it is set to the last selected card.
    /// rearrangeAllCards skips this card, and sendDiscardMsg reads it when the Discard is built.
    /// </summary>
    private RummySingleCard _movingCard;
    /// <summary>
    /// The card just drawn from a deck or being discarded. takeOffPickedCard and the discard tween
    /// clear it once the card leaves the hand.
    /// </summary>
    private RummySingleCard _pickedCard;
    /// <summary>
    /// True once a press has turned into a drag, either by the 0.5 s long-press timer or by moving
    /// past MOVE_THRESHOLD. It is reset on every mouse up.
    /// </summary>
    private bool isMoving;
    private bool discardComplete;
    /// <summary>
    /// Set by every rearrangeAllCards and cleared by resetCardsSync. While it is true, Update
    /// counts down to sending the hand layout.
    /// </summary>
    private bool sendSetCards;
    /// <summary>
    /// Debounce timer that rearrangeAllCards resets to zero, so it only reaches one second when the
    /// layout stops changing.
    /// </summary>
    private float handCardsSyncTimer;
    /// <summary>
    /// Counts from the first unsent change and is reset only after a send or a drop. A layout that
    /// keeps changing is still sent once it reaches the game's syncTime.
    /// </summary>
    private float handCardsForcedSyncTimer;
    private DateTime swipeStartTime;
    private RummyHandCardsModel model;
    private RummyHandCards handCards;

    /// <summary>
    /// previousTouch holds the last drag sample, used for per-frame movement. baseMousePos holds
    /// the press point, used for the total drag distance and the flick test.
    /// </summary>
    private Vector2 previousTouch = new Vector2(),
        basePos = new Vector2(),
        baseMousePos = new Vector2();

    private bool _cardsTouchEnabled;
    /// <summary>
    /// Distance in position units from the press point that switches a press into a drag before the
    /// long-press timer fires.
    /// </summary>
    private const float MOVE_THRESHOLD = 10;
    /// <summary>
    /// Fraction used in several places: how far into a neighbour's width counts as a swap, the tap
    /// lift height and flick height as a share of card height, and the draw tween length in seconds
    /// for an open card.
    /// </summary>
    private const float SWAP_AREA = 0.3f; // in 0-1 range
    /// <summary>
    /// One-shot callback. rearrangeAllCards invokes it and then sets it to null, so whoever sets it
    /// is notified by the next rearrange.
    /// </summary>
    private RummyHandCards.DealCardsCallback dealComplete;
    private RummyHandCards.HandCardsAnimationComplete animationComplete;

    /// <summary>
    /// Set in Awake. If more than one component exists, the last one to wake is the one the static
    /// refers to.
    /// </summary>
    public static RummyCardsMovement instance;
    /// <summary>
    /// Cards lifted by taps, in tap order. The last entry becomes the moving card, and the Add Here
    /// and grouping actions use the whole list.
    /// </summary>
    List<RummySingleCard> selectedCards = new List<RummySingleCard>();
    /// <summary>
    /// Snapshot of the hand layout taken in sendDiscardMessage and sent later with Discard or
    /// Finish. The delayed tooltip path therefore sends the layout as it was at discard time.
    /// </summary>
    private List<List<string>> groupedCards = null;
    private RummyMessage.StakeUpdateReq stakeUpdateReq;

    void Awake()
    {
        instance = this;
        CLASSNAME = GetType().Name;
        initCards();
    }

    /// <summary>
    /// Creates all 14 views up front, parented under this transform and inactive. A hand can never
    /// show more than 14 cards, because inactiveCard returns null once every view is active.
    /// </summary>
    private void initCards()
    {
        GameObject cardPrefab = GameLoader.Instance.GetLoadedGameObject("Prefabs/Rummy/RummyCardView");
        int maxCards = 14;
        handCardsView = new RummySingleCard[maxCards];
        for (int i = 0; i < maxCards; i++)
        {
            GameObject instantiatedCard = Instantiate(cardPrefab);
            RummySingleCard singleCard = instantiatedCard.GetComponent<RummySingleCard>();
            singleCard.transform.SetParent(transform, false);
            singleCard.gameObject.SetActive(false);
            handCardsView[i] = singleCard;
        }
    }

    void Start()
    {
        model = RummyHandCardsModel.Instance;
        handCards = RummyHandCards.Instance;
    }

    /// <summary>
    /// Reuses pool views strictly in order, card by card across groups. For groups [[a,b],[c]], a
    /// gets view 0, b gets view 1 and c gets view 2. More than 14 cards in total would index past
    /// the pool.
    /// </summary>
    public void setHandCards(List<List<string>> cards)
    {
        clearCardsView();
        List<List<RummySingleCard>> newHandCards = new List<List<RummySingleCard>>();
        int cardIndex = 0;

        //iterate through the grouped cards
        for (int i = 0; i < cards.Count; i++)
        {
            List<string> group = cards[i];
            List<RummySingleCard> newGroup = new List<RummySingleCard>();
            //iterate through each group
            for (int j = 0; j < group.Count; j++)
            {
                string cardValue = group[j];
                RummySingleCard singleCard = handCardsView[cardIndex++];
                // A card value of exactly "j" is treated as a joker. Any other joker status is not
                // applied here.
                singleCard.changeCard(new CardData(cardValue, cardValue.Equals("j")), RummySingleCard.CardCategory.HANDCARD);
                newGroup.Add(singleCard);
            }
            newHandCards.Add(newGroup);
        }
        model.setNewCards(newHandCards, handCards.tableID);
    }

    /// <summary>
    /// Builds the hand at the deck position, then either runs the deal animation or places the
    /// cards face up and sorts them at once. Touch stays disabled until the deal path finishes.
    /// </summary>
    public void dealCards(List<List<string>> cards, bool showDealAnimation, RummyHandCards.DealCardsCallback callback)
    {
        dealComplete = callback;
        cardsTouchEnabled = false;
        handCards.clearCards();
        List<List<RummySingleCard>> newHandCards = new List<List<RummySingleCard>>();

        Vector2 centerDeckPos = RummyGameData.Instance.centerDeckPosition;
        float closedDeckHeight = RummyGameData.Instance.closedDeckHeight;

        for (int i = 0, length = cards.Count; i < length; i++)
        {
            List<string> group = cards[i];
            List<RummySingleCard> newGroup = new List<RummySingleCard>();
            for (int j = 0, grpLength = group.Count; j < grpLength; j++)
            {
                string cardValue = group[j];
                // Each card is activated right after it is taken, so the next inactiveCard call
                // moves on to the next free view.
                RummySingleCard singleCard = inactiveCard;
                CardData cardData = new CardData(cardValue, cardValue.Equals("j"), !showDealAnimation);

                // Every card starts stacked on top of the closed deck at the same point, and the
                // animation or sort spreads them out from there.
                singleCard.setPosition(centerDeckPos.x, centerDeckPos.y + closedDeckHeight);
                singleCard.gameObject.SetActive(true);
                if (showDealAnimation)
                {
                    singleCard.changeCard(cardData, RummySingleCard.CardCategory.DECKCARD);
                    singleCard.displayAsClosedCard(true);
                }
                else
                {
                    singleCard.changeCard(cardData, RummySingleCard.CardCategory.HANDCARD);
                    singleCard.displayAsOpenCard(true);
                }
                singleCard.setCategoricView();
                singleCard.addListener(this);
                newGroup.Add(singleCard);
            }
            newHandCards.Add(newGroup);
        }
        // The model must hold the new groups before showDealAnimation or sortCards run, because
        // both read positions and counts from the model.
        model.setNewCards(newHandCards, handCards.tableID);
        if (showDealAnimation)
        {
            this.showDealAnimation();
        }
        else
        {
            sortCards(callback);
            // Touch is enabled only after sortCards has laid out the hand.
            cardsTouchEnabled = true;
        }
    }

    /// <summary>
    /// Refreshes joker marks on every pooled view, active or not, then rebuilds the valid sets and
    /// group holders without animation.
    /// </summary>
    public void showJokerSymbol()
    {
        for (int i = 0, handCardsCount = handCardsView.Length; i < handCardsCount; i++)
        {
            RummySingleCard eachCard = handCardsView[i];
            eachCard.updateJokerView();
        }
        model.prepareValidSets();
        handCards.startGroupCreation(false);
    }

    /// <summary>
    /// Flies cards from the deck to their hand slots, starting with the rightmost card. Each later
    /// card waits another 0.65/7 ≈ 0.093 s. With 13 cards, the last delay is 12 × 0.093 ≈ 1.11 s
    /// and endTime ≈ 1.76 s. The flip and sort are then scheduled at endTime.
    /// </summary>
    private void showDealAnimation()
    {
        try
        {
            float gap = model.getCardGap();
            // positionIndex counts down from the last slot, so xPos walks right to left as the
            // loops run backwards over groups and cards.
            int positionIndex = model.getTotalCards - 1;
            float yPos = RummyGameData.CARD_START_Y;
            float moveDuration = 0.65f;
            bool isSoundPlayed = false;
            float endTime = 0f;
            Sequence dealSequence = DOTween.Sequence();
            dealSequence.SetEase(Ease.OutQuad);
            for (int groupIndex = model.getHandCards().Count - 1; groupIndex >= 0; groupIndex--)
            {
                List<RummySingleCard> group = model.getHandCards()[groupIndex];
                for (int i = group.Count - 1; i >= 0; i--)
                {
                    RummySingleCard singleCard = group[i];
                    float xPos = RummyGameData.CARD_START_X + positionIndex * gap;
                    // Converts the slot back into a deal order, so the rightmost card gets 0 and
                    // no delay and the leftmost gets the longest delay.
                    int cardIndex = model.getTotalCards - positionIndex - 1;
                    float delay = cardIndex * moveDuration / 7f;
                    Sequence cardSequence = DOTween.Sequence();
                    cardSequence.SetDelay(delay);
                    cardSequence.AppendCallback(() =>
                    {
                        singleCard.deckPerspectiveAnim(true, true);
                    });
                    cardSequence.Append(singleCard.transform.DOLocalMove(new Vector3(xPos, yPos), moveDuration, true).OnStart(() =>
                    {
                        // The flag toggles on each card's move start, so the deal sound plays on
                        // every other card rather than on all of them.
                        if (!isSoundPlayed)
                        {
                            AudioPlayer.instance.playSound(AudioPlayer.instance.CARD_DEAL);
                            isSoundPlayed = true;
                        }
                        else
                        {
                            isSoundPlayed = false;
                        }
                    }));
                    // The view switches from a deck card to a hand card and gets its z index a
                    // further moveDuration × SWAP_AREA (0.195 s) past the card's delay, part way
                    // through its flight.
                    cardSequence.InsertCallback(delay + moveDuration * SWAP_AREA, () =>
                    {
                        singleCard.setZIndex(cardIndex);
                        singleCard.changeCategoryTo(RummySingleCard.CardCategory.HANDCARD);
                    });
                    // Overwritten each pass. The last card handled has the largest delay, so
                    // endTime ends as the finish time of the slowest card.
                    endTime = delay + moveDuration;
                    dealSequence.Join(cardSequence);
                    positionIndex--;
                }
            }
            dealSequence.InsertCallback(endTime, () =>
            {
                flipAllCards(dealComplete);
            });
        }
        catch (Exception er)
        {
            CommonUtility.warningLog = CLASSNAME + " : showDealAnimation() :\n" + er.Message + "\n" + er.StackTrace;
        }
    }

    /// <summary>
    /// Flips cards right to left with a 0.05 s stagger per card and decreasing z indexes. The flip
    /// sound plays on the 1st, 3rd, 5th card and so on. A fixed 2 s later, the auto-sort sound
    /// plays and sortCards runs with the stored callback.
    /// </summary>
    private void flipAllCards(RummyHandCards.DealCardsCallback callback)
    {
        dealComplete = callback;
        int flipCount = 1;
        bool playFlipSound = false;
        for (int groupIndex = model.getHandCards().Count - 1; groupIndex >= 0; groupIndex--)
        {
            List<RummySingleCard> group = model.getHandCards()[groupIndex];
            for (int i = group.Count - 1; i >= 0; i--)
            {
                RummySingleCard singleCard = group[i];
                playFlipSound = !playFlipSound;
                singleCard.flipCard(true, flipCount * 0.05f, model.getTotalCards - flipCount, playFlipSound,
                                    AudioPlayer.instance.HAND_CARD_FLIP, null, true, RummySingleCard.CardCategory.HANDCARD);
                flipCount++;
            }
        }
        GamePlayUtils.Instance.executeAfterTime(2f, () =>
        {
            AudioPlayer.instance.playSound(AudioPlayer.instance.AUTO_SORT);
            sortCards(dealComplete);
        });
    }

    /// <summary>
    /// Sorts and animates only when the hand is a single group. With several groups, it refreshes
    /// and snaps the layout only when a callback is given. With several groups and a null callback,
    /// as from setCardsPositionAfterResume, it changes nothing.
    /// </summary>
    private void sortCards(RummyHandCards.DealCardsCallback callback)
    {
        dealComplete = callback;
        if (model.getHandCards().Count == 1)
        {
            model.sortCards();
            rearrangeAllCards(true, 0.2f);
        }
        else if (callback != null)
        {
            model.refreshCardsList(true);
            rearrangeAllCards(false, 0f);
        }
    }

    /// <summary>
    /// Linear scan for the first pooled view whose GameObject is inactive. It returns null when all
    /// 14 are in use.
    /// </summary>
    public RummySingleCard inactiveCard
    {
        get
        {
            for (int i = 0, handCardsCount = handCardsView.Length; i < handCardsCount; i++)
            {
                RummySingleCard singleCard = handCardsView[i];
                if (!singleCard.gameObject.activeSelf)
                    return singleCard;
            }
            return null;
        }
    }

    public bool cardsTouchEnabled
    {
        get { return _cardsTouchEnabled; }
        set { _cardsTouchEnabled = value; }
    }

    public RummySingleCard movingCard => _movingCard;

    /// <summary>
    /// Starts a press. The press point and the card are recorded, and addCardForMoving is scheduled
    /// 0.5 s later, so holding still that long turns the press into a drag. onMouseUp cancels the
    /// timer for a quick tap.
    /// </summary>
    public void onMouseDown(RummySingleCard card)
    {
        if (!cardsTouchEnabled)
            return;
        Vector2 curTouch = GamePlayUtils.Instance.mousePosition;
        swipeStartTime = DateTime.Now;
        AudioPlayer.instance.playSound(AudioPlayer.instance.CARD_PICK_FOR_ARRANGEMENT);
        previousTouch.x = curTouch.x;
        previousTouch.y = curTouch.y;
        baseMousePos.x = curTouch.x;
        baseMousePos.y = curTouch.y;
        basePos.x = card.getX;
        basePos.y = card.getY;
        _movingCard = card;
        Invoke("addCardForMoving", 0.5f);
    }

    /// <summary>
    /// Moves the held card by the per-frame finger movement, clamped to the board. While the card
    /// is within one card height of the hand row, it checks the neighbour in the direction of
    /// travel. Passing far enough into that neighbour moves the card's index in the model, and the
    /// other cards are relaid out around it.
    /// </summary>
    public void onMouseDrag()
    {
        if (!cardsTouchEnabled)
            return;

        try
        {
            if (movingCard == null)
                return;
            Vector2 curTouch = GamePlayUtils.Instance.mousePosition;
            float deltaX, deltaY;
            //for checking the drag distance from base pos
            float curDeltaX, curDeltaY;

            deltaX = curTouch.x - previousTouch.x;
            deltaY = curTouch.y - previousTouch.y;
            curDeltaX = curTouch.x - baseMousePos.x;
            curDeltaY = curTouch.y - baseMousePos.y;

            previousTouch.x = curTouch.x;
            previousTouch.y = curTouch.y;

            Vector2 curPos = movingCard.transform.localPosition;
            // The card follows the finger's movement since the last sample rather than its
            // absolute position, so the offset between finger and card set at the press stays
            // constant.
            float finalX = curPos.x + deltaX;
            float finalY = curPos.y + deltaY;

            //horizontal check
            float width = RummyGameData.Instance.cardWidth * 0.5f;
            float startPointX = GameData.LEFT_END + width;
            float endPointX = GameData.RIGHT_END - width;

            // Keeps the whole card on screen: its centre stays half a card width inside the left
            // and right edges.
            if (finalX < startPointX)
                finalX = startPointX;
            else if (finalX > endPointX)
                finalX = endPointX;

            //vertical check
            float height = RummyGameData.Instance.cardHeight * 0.5f;
            float endPointY = GameData.TOP_END - height;
            float startPointY = RummyGameData.CARD_START_Y;
            // The card cannot go below the hand row, and its top edge cannot pass the top of the
            // board.
            if (finalY < startPointY)
                finalY = startPointY;
            else if (finalY > endPointY)
                finalY = endPointY;

            //check for long press
            if (!isMoving)
            {
                // Movement of more than 10 units from the press point on either axis starts a drag
                // without waiting for the long-press timer.
                if (Math.Abs(curDeltaX) > MOVE_THRESHOLD || Math.Abs(curDeltaY) > MOVE_THRESHOLD)
                {
                    addCardForMoving();
                }
            }

            if (isMoving)
            {
                movingCard.setPosition(finalX, finalY);
                // Reordering only happens while the card stays close to the row. Higher up, the
                // card is just carried and can be dropped as a discard.
                if (movingCard.getY - RummyGameData.CARD_START_Y < RummyGameData.Instance.cardHeight)
                {
                    int originalIndex = model.getCardIndex(movingCard);
                    int newIndex = originalIndex;
                    if (deltaX < 0)
                    {
                        RummySingleCard previousCard = model.getPreviousCard(movingCard);
                        if (previousCard.hasTouchListener)
                        {
                            // Example with cardWidth 100: the swap line is 30 units right of the
                            // previous card's x. Stopping left of that line takes the previous
                            // card's index. Otherwise the card settles just after it.
                            if (finalX < previousCard.getX + RummyGameData.Instance.cardWidth * SWAP_AREA)
                            {
                                newIndex = model.getCardIndex(previousCard);
                            }
                            else
                            {
                                newIndex = model.getCardIndex(previousCard) + 1;
                            }
                        }
                    }
                    else if (deltaX > 0)
                    {
                        RummySingleCard nextCard = model.getNextCard(movingCard);
                        // The next card can be null at the end of the hand, so it is checked
                        // before use. A card without a touch listener, such as a freshly drawn one
                        // still animating, is never swapped with.
                        if (nextCard != null && nextCard.hasTouchListener)
                        {
                            if (finalX > nextCard.getX - RummyGameData.Instance.cardWidth * SWAP_AREA)
                            {
                                newIndex = model.getCardIndex(nextCard);
                            }
                            else
                            {
                                newIndex = model.getCardIndex(nextCard) - 1;
                            }
                        }
                    }

                    if (newIndex != originalIndex)
                    {
                        // The direction of travel is passed on, so the model knows which side to
                        // insert on. The other cards then slide into place over 0.1 s while the
                        // moving card stays under the finger.
                        model.addToCardsList(movingCard, newIndex, deltaX < 0);
                        rearrangeAllCards(false, 0.1f);
                    }

                    // Keeps the dragged card drawn above its neighbours after any relayout has
                    // reassigned z indexes.
                    movingCard.setZIndex(100);
                }
            }
        }
        catch (Exception er)
        {
            CommonUtility.warningLog = CLASSNAME + " : onMouseDrag()\n" + er.Message + "\n" + er.StackTrace;
        }
    }

    /// <summary>
    /// Ends a press. A tap toggles selection. A drag either discards the card or drops it back into
    /// the hand. Touch state is cleared on every path except when touch is disabled or no card was
    /// held.
    /// </summary>
    public void onMouseUp(RummySingleCard card)
    {
        if (!cardsTouchEnabled)
            return;
        CancelInvoke("addCardForMoving");
        // With no held card, the hand is simply refreshed and relaid out, which also clears any
        // selection.
        if (movingCard == null)
        {
            model.refreshCardsList(true);
            rearrangeAllCards(false, 0.25f);
            return;

        }
        if (!isMoving)
        {
            handleCardSelection();
        }
        else
        {
            Vector2 curTouch = GamePlayUtils.Instance.mousePosition;
            float deltaX = Math.Abs(curTouch.x - baseMousePos.x);
            float deltaXPow = (float) Math.Pow(deltaX, 2);
            float deltaY = curTouch.y - baseMousePos.y;
            float deltaYPow = (float) Math.Pow(deltaY, 2);
            float dist = (float) Math.Sqrt(deltaXPow + deltaYPow);
            // Elapsed time is in whole milliseconds, so velocity is units per millisecond.
            // Example: 180 units in 150 ms gives 1.2, above 0.9. A 0 ms release gives an infinite
            // or undefined velocity under float division.
            long timeTaken = (long) (DateTime.Now - swipeStartTime).TotalMilliseconds;
            float velocity = dist / timeTaken;
            // A discard is either a card held more than one card height above the row, or a quick
            // flick that rises more than 0.3 card heights while moving less than 1.5 card widths
            // sideways.
            bool dragDiscard = movingCard.getY > RummyGameData.CARD_START_Y + RummyGameData.Instance.cardHeight ||
                               (velocity > SWIPE_VELOCITY && deltaY > RummyGameData.Instance.cardHeight * SWAP_AREA &&
                                deltaX < RummyGameData.Instance.cardWidth * 1.5f);
            if (RummyGameData.Instance.cardPicked)
            {
                if (dragDiscard)
                {
                    // The card is sent off with removeCard false. It stays active and in the model
                    // until the server's discard comes back through discardACard.
                    RummyDeckLoader.instance.AddLoaderOnOpenCardClicked();
                    sendDiscardMessage(false);
                    moveCardTillOpenDeck(movingCard, false, null);
                }
                else
                {
                    afterCardMovement();
                }
            }
            else
            {
                // Attempting a discard before drawing shows a hint, but only on the player's own
                // turn and not while declaring. The card is still returned to the hand.
                if (!RummyGameData.Instance.isDeclaring && dragDiscard && RummyPlayerProfiles.Instance.isMyTurn)
                {
                    RummyGameController.Instance.showDealerMessage(1, "Pick a Card first");
                }

                afterCardMovement();
            }
        }
        previousTouch.x = 0;
        previousTouch.y = 0;
        isMoving = false;
    }

    /// <summary>
    /// Drops the dragged card back into its slot. _movingCard is cleared first so that
    /// rearrangeAllCards includes it in the layout.
    /// </summary>
    private void afterCardMovement()
    {
        AudioPlayer.instance.playSound(AudioPlayer.instance.CARD_DROP_IN_GROUP);
        _movingCard = null;
        model.refreshCardsList(true);
        rearrangeAllCards(false, 0.25f);
    }

    /// <summary>
    /// Called by the long-press timer or by the drag threshold, whichever comes first. Cancelling
    /// the pending Invoke stops the timer from running it a second time.
    /// </summary>
    private void addCardForMoving()
    {
        CancelInvoke("addCardForMoving");
        isMoving = true;
        if (movingCard != null)
        {
            movingCard.setZIndex(100);
        }

        // Relaying out while the card is flagged as moving leaves its slot empty, so its
        // neighbours close around the gap.
        rearrangeAllCards(false, 0.1f);
    }

    /// <summary>
    /// Sends the hand layout (SetCards) once it has rested a second after a change, or the game's
    /// syncTime seconds after the first unsent change.
    /// </summary>
    public void Update()
    {
        // Nothing is sent until the game setup message exists, because its syncTime sets the
        // forced send interval.
        RummyMessage.GameSetup setup = GameData.Instance.getSocketMessage<RummyMessage.GameSetup>();
        if (!sendSetCards || setup == null)
        {
            return;
        }
        handCardsSyncTimer += Time.deltaTime;
        handCardsForcedSyncTimer += Time.deltaTime;
        if (handCardsSyncTimer >= 1f || handCardsForcedSyncTimer >= setup.syncTime)
        {
            // The model's current layout is sent, and all sync state is then cleared until the
            // next rearrange arms it again.
            MessageHandler.Instance.sendMessage(new RummyMessage.SetCards { cards = model.getHandCardsData() });
            resetCardsSync();
        }
    }

    /// <summary>
    /// Forgets the held card and hides every pooled view. The model's card lists are not touched
    /// here.
    /// </summary>
    public void clearEverything()
    {
        _movingCard = null;
        clearCardsView();
    }

    /// <summary>
    /// Deactivating all views returns them to the pool, and the selection and its buttons are
    /// cleared at the same time.
    /// </summary>
    private void clearCardsView()
    {
        try
        {
            for (int i = 0, handCardsCount = handCardsView.Length; i < handCardsCount; i++)
            {
                handCardsView[i].gameObject.SetActive(false);
            }
            clearSelectedCards();
        }
        catch (Exception er)
        {
            CommonUtility.debugLog = CLASSNAME + " : clearEverything() : " + er.Message;
        }
    }

    /// <summary>
    /// A held card already raised more than 0.1 card heights is deselected and lowered to the row.
    /// Otherwise it is added, if not already present, and raised by 0.3 card heights. Each group's
    /// Add Here button is then shown only while something is selected and the group holds none of
    /// the selected cards.
    /// </summary>
    private void handleCardSelection()
    {
        float tapMoveY = RummyGameData.CARD_START_Y + RummyGameData.Instance.cardHeight * SWAP_AREA;
        if (movingCard.getY > RummyGameData.CARD_START_Y + RummyGameData.Instance.cardHeight * 0.1f)
        {
            tapMoveY = RummyGameData.CARD_START_Y;
            selectedCards.Remove(movingCard);
            AudioPlayer.instance.playSound(AudioPlayer.instance.CARD_DROP_IN_GROUP);
        }
        else
        {
            if (!selectedCards.Contains(movingCard))
            {
                selectedCards.Add(movingCard);
                AudioPlayer.instance.playSound(AudioPlayer.instance.CARD_PICK_FOR_ARRANGEMENT);
            }
        }

        float showTimer = 0.15f;
        int handCardsCount = model.getHandCards().Count;
        int startIndex = 0;
        bool enableHighlight = selectedCards.Count > 0;
        // Indexed by group number, so there must be at least one active holder for each group in
        // the model.
        List<RummyGroupHolderPrefab> activeHolders = RummyGroupHolderPrefab.activeHolders;
        for (int i = 0; i < handCardsCount; i++)
        {
            bool curEnableHighlight = enableHighlight;
            for (int j = 0, selectedCardsCount = selectedCards.Count; j < selectedCardsCount; j++)
            {
                RummySingleCard singleCard = selectedCards[j];
                if (model.getHandCards()[startIndex].Contains(singleCard))
                {
                    curEnableHighlight = false;
                    break;
                }
            }

            activeHolders[i].animateAddHereButton(curEnableHighlight, showTimer);
            startIndex++;
        }
        movingCard.transform.DOLocalMoveY(tapMoveY, showTimer, true);
        checkButtons();
        // The last tapped card becomes the moving card, so a later discard acts on it. With
        // nothing selected, the tapped card stays as the moving card.
        if (selectedCards.Count > 0)
        {
            _movingCard = selectedCards[selectedCards.Count - 1];
        }
    }

    /// <summary>
    /// Records the tracking event, then moves the selected cards into the group at the given index.
    /// </summary>
    public void onAddHereClick(int index)
    {
        GamePlayUtils.playButtonClickSound();
        TrackingData myTrackingData = TrackingData.Instance;
        myTrackingData.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
        myTrackingData.setSt3(selectedCards.Count + "");
        myTrackingData.setName("HandAdd");
        myTrackingData.setValue(RummyGameUtils.Instance.getElapsedTurnTime() + "");
        TrackingUtility.getInstance().trackAction(myTrackingData);
        groupSelectedCards(index);
    }

    /// <summary>
    /// With the default index of -1, the selection is handed to the model as a new group, and only
    /// then is the HandGroup event tracked. Other indexes are tracked by onAddHereClick. The count
    /// is read before rearrangeAllCards clears the selection.
    /// </summary>
    public void groupSelectedCards(int index = -1)
    {
        int count = selectedCards.Count;
        _movingCard = null;
        model.groupSelectedCards(selectedCards, index);
        rearrangeAllCards(true, 0.2f);
        if (index == -1)
        {
            TrackingData myTrackingData = TrackingData.Instance;
            myTrackingData.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
            myTrackingData.setSt3(count + "");
            myTrackingData.setName("HandGroup");
            myTrackingData.setValue(RummyGameUtils.Instance.getElapsedTurnTime() + "");
            TrackingUtility.getInstance().trackAction(myTrackingData);
        }
    }

    private void clearSelectedCards()
    {
        selectedCards.Clear();
        checkButtons();
    }

    private void checkButtons()
    {
        RummyGameController.Instance.selectedCards(selectedCards.Count);
    }

    /// <summary>
    /// Places every card except the moving one at CARD_START_X + slot × gap on the hand row. The
    /// slot counter still advances past the moving card, so its gap stays open. The method also
    /// arms the SetCards sync, updates group holders, fires dealComplete once, and always clears
    /// the selection at the end.
    /// </summary>
    public void rearrangeAllCards(bool animateGroup, float cardsMoveDuration)
    {
        sendSetCards = true;
        handCardsSyncTimer = 0;
        int startIndex = 0;
        float gap = model.getCardGap();
        bool hasInvalidTouchListeners = false;
        StringBuilder sb = new StringBuilder("Rearranged Cards : ");
        int handCardsCount = model.getHandCards().Count;
        try
        {
            for (int index = 0; index < handCardsCount; index++)
            {
                List<RummySingleCard> group = model.getHandCards()[index];
                int groupCount = group.Count;
                sb.Append("{");
                for (int i = 0; i < groupCount; i++)
                {
                    RummySingleCard singleCard = group[i];
                    if (!singleCard.hasTouchListener)
                    {
                        hasInvalidTouchListeners = true;
                    }
                    if (singleCard != movingCard)
                    {
                        float xPos = RummyGameData.CARD_START_X + startIndex * gap;
                        float yPos = RummyGameData.CARD_START_Y;
                        singleCard.changeCategoryTo(RummySingleCard.CardCategory.HANDCARD);
                        // Stops any running tween on the card so that the new move does not
                        // compete with an older one.
                        singleCard.transform.DOKill(false);
                        // True when the card currently sits above the row, for example a raised
                        // selected card. Its z index is then restored when it lands.
                        bool diffYPos = yPos < singleCard.yPos;
                        if (!selectedCards.Contains(singleCard))
                        {
                            singleCard.setZIndex(startIndex);
                        }
                        else if (!cardsTouchEnabled && singleCard == _pickedCard)
                        {
                            singleCard.setZIndex(50);
                        }

                        int zIndex = startIndex;
                        // A duration of zero moves the card immediately instead of tweening it.
                        bool tween = cardsMoveDuration > 0F;
                        singleCard.deckPerspectiveAnim(true, tween);
                        singleCard.transform.DOLocalMove(new Vector3(xPos, yPos, 0F), cardsMoveDuration, true).SetEase(Ease.OutQuad).OnComplete(() =>
                        {
                            if (diffYPos)
                            {
                                singleCard.setZIndex(zIndex);
                            }
                        });
                        sb.Append((singleCard.cardValue + "(" + zIndex + ")") + ",");
                    }
                    startIndex++;
                }

                sb.Remove(sb.Length - 1, 1).Append("}");

            }

            // Picked-card processing is removed only once every card in the hand has a touch
            // listener, which means a newly drawn card has been registered.
            if (!hasInvalidTouchListeners)
            {
                handCards.removePickedCardProcessing();
            }

            handCards.startGroupCreation(animateGroup);
            // dealComplete runs immediately after the tweens start, not after they end. It is set
            // to null after the call, so it fires only once.
            if (dealComplete != null)
            {
                dealComplete.Invoke();
                dealComplete = null;
            }
        }
        catch (Exception er)
        {
            CommonUtility.warningLog = CLASSNAME + " : rearrangeAllCards() : " + er.Message + " : " + er.StackTrace;
        }

        // Outside the try block, so the selection is cleared even if the layout throws.
        clearSelectedCards();
    }

    /// <summary>
    /// Rebuilds the views from the model's existing card values, for example after resuming. Cards
    /// are snapped into place without tweens, joker status is taken from the game data, and face-up
    /// display is applied only to cards that have a touch listener. Touch is then enabled.
    /// </summary>
    public void setCardsPositionAfterResume()
    {
        int startIndex = 0;
        float gap = model.getCardGap();
        clearCardsView();
        // This local list shadows the handCards field, which is why the field is reached through
        // this.handCards below.
        List<List<RummySingleCard>> handCards = model.getHandCards();
        for (int index = 0, length = handCards.Count; index < length; index++)
        {
            List<RummySingleCard> group = handCards[index];
            for (int i = 0, groupLength = group.Count; i < groupLength; i++)
            {
                RummySingleCard singleCard = group[i];
                singleCard.gameObject.SetActive(true);
                string s = singleCard.cardValue;
                CardData cardData = new CardData(s, RummyGameData.Instance.isJokerCard(s));
                singleCard.changeCard(cardData, RummySingleCard.CardCategory.HANDCARD);
                singleCard.setPosition(RummyGameData.CARD_START_X + startIndex * gap, RummyGameData.CARD_START_Y);
                singleCard.setCategoricView();
                singleCard.setZIndex(startIndex);
                singleCard.addListener(this);
                if (singleCard.hasTouchListener)
                {
                    singleCard.displayAsOpenCard(true);
                }
                startIndex++;
            }
        }
        clearSelectedCards();
        this.handCards.startGroupCreation(false);
        sortCards(null);
        cardsTouchEnabled = true;
    }

    /// <summary>
    /// Locks the held card as the picked card, disables touch and takes a layout snapshot. isFinish
    /// sends Finish at once. Otherwise a Discard is sent with a stake update request, possibly
    /// delayed while a finish hint is shown.
    /// </summary>
    public void sendDiscardMessage(bool isFinish)
    {
        try
        {
            if (_movingCard != null)
            {
                _pickedCard = _movingCard;
                cardsTouchEnabled = false;

                groupedCards = model.getHandCardsData(movingCard);
                _pickedCard.showLoadingCircle(true);
                if (!isFinish)
                {
                    stakeUpdateReq = new RummyMessage.StakeUpdateReq()
                    {
                        stakeVal = RummyGameData.Instance.myCurrentStake,
                    };

                    // The hint path is used only when discarding this card would bring the hand
                    // score to 0, the hint has not been shown this game or stored as shown, fewer
                    // than 3 hints have been counted, and more than 2 time units remain in the
                    // turn.
                    if (model.currentHandScore - movingCard.cardScore == 0 &&
                        !RummyGameData.Instance.isObjectiveToolTip3Shown &&
                        RummyGameUtils.Instance.getLeftTurnTime()/1000 > 2 &&
                        !LocalStorageUtility.getBooleanValue("Rummy_Objective_ToolTip3_Shown") &&
                        LocalStorageUtility.getIntValue("Rummy_Objective_ToolTip3_Count") < 3)
                    {
                        RummyGameData.Instance.isObjectiveToolTip3Shown = true;
                        RummyGameController.Instance.selectedCards(1);
                        RummyGameController.Instance.showFinishNuj();
                        // Invoke takes seconds. The delay is the left turn time divided by 1000,
                        // minus 2, and the check above keeps it above zero.
                        Invoke("sendDiscardMsg", RummyGameUtils.Instance.getLeftTurnTime()/1000 - 2);
                        LocalStorageUtility.storeLocally("Rummy_Objective_ToolTip3_Count", LocalStorageUtility.getIntValue("Rummy_Objective_ToolTip3_Count") + 1);
                        LocalStorageUtility.storeLocally("Rummy_Objective_ToolTip3_Shown", true);
                    }
                    else
                    {
                        sendDiscardMsg();
                    }
                }
                else
                {
                    MessageHandler.Instance.sendMessage(new RummyMessage.Finish()
                    {
                        discardCard = _movingCard.cardValue,
                        groupCards = groupedCards,
                    });
                }
            }
        }
        catch (Exception er)
        {
            CommonUtility.warningLog = CLASSNAME + " : sendDiscardMessage() : " + er.Message;
        }
    }

    /// <summary>
    /// Used both directly and from the timed Invoke. CancelInvoke makes a direct call drop any
    /// pending timed call, so only one Discard goes out. The card value is read at send time, and
    /// nothing is sent if the moving card has been cleared.
    /// </summary>
    private void sendDiscardMsg()
    {
        RummyGameController.Instance.hideFinishNuj();
        CancelInvoke("sendDiscardMsg");
        if (_movingCard == null)
        {
            return;
        }

        MessageHandler.Instance.sendMessage(new RummyMessage.Discard()
        {
            groupCards = groupedCards,
            discardCard = _movingCard.cardValue,
            stakeUpdateReq = stakeUpdateReq,
        });
    }

    /// <summary>
    /// Removes any leftover picked card without animation, then shows a drawn card from the pool at
    /// the open or closed deck position and adds it to the model. It hands rearrangeAllCards a
    /// one-shot callback that flips a closed-deck card face up before registering its touch
    /// listener and enabling touch.
    /// </summary>
    public void pickACard(string cardValue, bool isOpenCard)
    {
        cardsTouchEnabled = false;
        takeOffPickedCard(false, null);
        _pickedCard = inactiveCard;
        _pickedCard.gameObject.SetActive(true);
        _pickedCard.changeCard(new CardData(cardValue, RummyGameData.Instance.isJokerCard(cardValue), isOpenCard),
                               RummySingleCard.CardCategory.DECKCARD);
        Vector2 pos;
        if (isOpenCard)
        {
            _pickedCard.displayAsOpenCard(true);
            pos = RummyGameData.Instance.openDeckPosition;
        }
        else
        {
            _pickedCard.displayAsClosedCard(true);
            pos = RummyGameData.Instance.closedDeckPosition;
            pos.y += RummyGameData.Instance.closedDeckHeight;
        }
        _pickedCard.setPosition(pos);
        model.addNewCard(_pickedCard);
        _movingCard = null;
        // rearrangeAllCards invokes this right after starting the tweens. The 0.25 s flip delay
        // lets a closed card begin moving before it turns over.
        dealComplete = delegate ()
        {
            if (!isOpenCard)
            {
                _pickedCard.flipCard(true, 0.25f, model.getTotalCards, true, null, delegate
                {
                    cardsTouchEnabled = true;
                    _pickedCard.addListener(this);
                }, true, RummySingleCard.CardCategory.HANDCARD);
            }
            else
            {
                cardsTouchEnabled = true;
                _pickedCard.addListener(this);
            }
        };

        float animationDuration = isOpenCard ? SWAP_AREA : 0.5f;
        rearrangeAllCards(false, animationDuration);
    }

    /// <summary>
    /// Applies a discard by card value. The current picked card is kept if its value matches.
    /// Otherwise the held card is used if it matches, or failing that the model's card with that
    /// value. The removal is animated unless messages are being flushed.
    /// </summary>
    public void discardACard(string cardValue, RummyHandCards.HandCardsAnimationComplete callback)
    {
        RummyGameController.Instance.removeDealerMessage();
        if (string.IsNullOrEmpty(cardValue))
            return;
        cardsTouchEnabled = false;
        if (_pickedCard == null || !_pickedCard.cardValue.Equals(cardValue))
        {
            if (movingCard != null && movingCard.cardValue.Equals(cardValue))
            {
                _pickedCard = movingCard;
            }
            else
            {
                _pickedCard = model.getSingleCard(cardValue);
            }
        }

        takeOffPickedCard(!MessageHandler.Instance.isFlushingOutMessages, callback);
        LocalStorageUtility.storeLocally("hasPlayedMyTurn", true);
    }

    /// <summary>
    /// Returns early when there is no picked card or its view is already hidden, so a repeated
    /// discard of the same card does nothing. When animated, the card flies off and is hidden at
    /// the end. Otherwise it is hidden at once and touch is enabled again.
    /// </summary>
    public void takeOffPickedCard(bool animate, RummyHandCards.HandCardsAnimationComplete callback)
    {
        if (_pickedCard == null || !_pickedCard.gameObject.activeSelf)
            return;
        // The card leaves the model before the relayout, so the remaining cards close the gap it
        // leaves.
        model.discard(_pickedCard);
        _movingCard = null;
        if (animate)
        {
            moveCardTillOpenDeck(_pickedCard, true, callback);
            rearrangeAllCards(false, 0.25f);
        }
        else
        {
            _pickedCard.gameObject.SetActive(false);
            _pickedCard = null;
            rearrangeAllCards(false, 0);
            cardsTouchEnabled = true;
        }
        discardComplete = true;
    }

    /// <summary>
    /// The relayout arms the SetCards sync, and resetCardsSync must run after it to cancel that
    /// pending send for a dropped player.
    /// </summary>
    public void playerDropped()
    {
        _movingCard = null;
        rearrangeAllCards(false, 0.1f);
        resetCardsSync();
        if (!RummyGameData.Instance.isDealsRummy())
        {
            handCards.showDropState();
        }
    }

    private void resetCardsSync()
    {
        sendSetCards = false;
        handCardsSyncTimer = 0;
        handCardsForcedSyncTimer = 0;
    }

    /// <summary>
    /// Turns the card to deck perspective and tweens it over 0.25 s to a fixed local position. On
    /// completion it clears _pickedCard and hides the card only when removeCard is true. The
    /// callback and discard sound run only when a callback was given.
    /// </summary>
    private void moveCardTillOpenDeck(RummySingleCard discardCard, bool removeCard, RummyHandCards.HandCardsAnimationComplete callback)
    {
        discardCard.deckPerspectiveAnim(false, true);
        discardCard.transform.DOLocalMove(new Vector2(202.3996f, 62.92191f), 0.25f, true).OnComplete(delegate ()
        {
            _pickedCard = null;
            if (removeCard)
            {
                discardCard.gameObject.SetActive(false);
                discardComplete = true;
            }
            else
            {
                discardComplete = false;
            }
            if (callback != null)
            {
                callback();
                AudioPlayer.instance.playSound(AudioPlayer.instance.CARD_DISCARDED);
            }
        });
    }
}
