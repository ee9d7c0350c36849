using CommonLibrary;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A single table card that can move, flip between face-up and face-down, and mark itself as a
/// joker; its look depends on which CardCategory it is in.
/// </summary>
public class RummySingleCard : MonoBehaviour
{
    public enum CardCategory
    {
        HANDCARD,
        JOKERCARD,
        OPENCARD,
        DECKCARD,
        OTHERSCARD
    }

    // references
    public string sourceFolder = "RummyHandCards";
    public Image cardFront;
    public Image cardBack;
    public Image cardView;
    public Image jokerView;
    public GameObject GreyoutImage;
    public GameObject loadingCircle;
    public bool IsClickable = false;

    /* private variables */
    private bool hasStartCalled = false;
    private Transform parent;
    private CardData cardData;
    private CardCategory cardCategory;
    private Vector2 cardPosition;
    private CardTouchListeners touchListener;

    // animation variables
    private FlipCompleteCallback flipCompleteCallback;
    private int myZIndex;
    private const float FLIP_DURATION = 0.4f;
    private CardCategory flipCardCategory;

    // others        
    private bool isShowLoadingCircle = false;
    public bool touchAllowedForAutomation = false;

    public void ActDeactGreyoutImag(bool status)
    {
        // Hiding the overlay also resets its tint to a dark translucent grey, so the next time it
        // is shown it starts from that colour.
        if (!status && GreyoutImage != null)
        {
            GreyoutImage.GetComponent<Image>().color = new Color(0.16f, 0.16f, 0.16f, 0.7f);
        }
        if (GreyoutImage != null)
        {
            GreyoutImage.SetActive(status);
        }
    }

    /// <summary>
    /// Start runs once; changeCard only refreshes the view after this point, so data assigned
    /// earlier is drawn here instead.
    /// </summary>
    void Start()
    {
        hasStartCalled = true;
        updateCardView();
        // The joker badge is pinned to this local offset every time Start runs, overriding
        // whatever position the prefab had.
        jokerView.transform.localPosition = new Vector2(15.0f, 65.0f);
        showLoadingCircle(false);
    }

    /// <summary>
    /// Assigns new data and category; forceCloseCard changes the shared CardData itself, so any
    /// other holder of the same object also sees it as closed.
    /// </summary>
    public void changeCard(CardData data, CardCategory category = CardCategory.HANDCARD, bool forceCloseCard = false)
    {
        cardData = data;
        changeCategoryTo(category);

        // Applied before updateCardView so that the refresh shows the back face.
        if (forceCloseCard)
        {
            cardData.isOpenCard = false;
        }

        if (hasStartCalled)
        {
            updateCardView();
        }

        showLoadingCircle(false);
    }

    /// <summary>
    /// Showing is delayed 2 seconds and hiding takes effect at once; a hide inside those 2 seconds
    /// clears the flag, so the pending call does nothing.
    /// </summary>
    public void showLoadingCircle(bool show)
    {
        isShowLoadingCircle = show;
        if (show)
        {
            Invoke("DelayShowLoadingCircle", 2.0f);
        }
        else
        {
            loadingCircle.SetActive(false);
        }
    }

    /// <summary>
    /// Runs from Invoke by name, so renaming this method silently breaks the delayed show.
    /// </summary>
    private void DelayShowLoadingCircle()
    {
        if (isShowLoadingCircle)
        {
            loadingCircle.SetActive(true);
        }
    }

    /// <summary>
    /// original card movement control method
    /// </summary>
    public void mouseDown()
    {
        if (touchListener != null)
        {
            touchListener.onMouseDown(this);
        }

        //For Automation
        if (touchAllowedForAutomation)
        {
            RummyCardsMovement.instance.onMouseDown(this);
        }
    }

    /// <summary>
    /// original card movement control method
    /// </summary>
    public void mouseDrag()
    {
        if (touchListener != null)
        {
            touchListener.onMouseDrag();
        }
    }

    /// <summary>
    /// original card movement control method
    /// </summary>
    public void mouseUp()
    {
        if (touchListener != null)
        {
            touchListener.onMouseUp(this);
        }

        //For Automation
        if (touchAllowedForAutomation)
        {
            RummyCardsMovement.instance.onMouseUp(this);
            touchAllowedForAutomation = false;
        }
    }

    /*
     * @input   : category - represents where the card is currently located
     * @process : updates the cardCategory stored in this card's object to the given parameter
     * @return  : none
     */
    public void changeCategoryTo(CardCategory category)
    {
        cardCategory = category;
    }

    /// <summary>
    /// Also writes isOpenCard back to the data, so the data follows whatever face is shown last,
    /// including mid-flip.
    /// </summary>
    public void displayAsOpenCard(bool reposition = true)
    {
        cardBack.gameObject.SetActive(false);
        cardFront.gameObject.SetActive(true);

        // Passing false keeps the faces where they are, used halfway through a flip so they stay
        // lifted.
        if (reposition)
        {
            cardBack.transform.localPosition = Vector3.zero;
            cardFront.transform.localPosition = Vector3.zero;
        }

        if (cardData != null)
        {
            cardData.isOpenCard = true;
        }
    }

    public void displayAsClosedCard(bool reposition = true)
    {
        cardBack.gameObject.SetActive(true);
        cardFront.gameObject.SetActive(false);

        if (reposition)
        {
            cardBack.transform.localPosition = Vector3.zero;
            cardFront.transform.localPosition = Vector3.zero;
        }

        if (cardData != null)
        {
            cardData.isOpenCard = false;
        }
    }

    /// <summary>
    /// These card getters throw if no CardData has been assigned yet.
    /// </summary>
    public string cardSuit
    {
        get
        {
            return cardData.cardSuit;
        }
    }

    public int cardNumber
    {
        get
        {
            return cardData.cardNumber;
        }
    }

    public string cardValue
    {
        get
        {
            return cardData.cardValue;
        }
    }

    public int cardScore
    {
        get
        {
            return cardData.cardScore;
        }
    }

    public bool isJoker
    {
        get
        {
            return cardData.isJoker;
        }
    }

    public float xPos
    {

        get
        {
            return this.gameObject.transform.localPosition.x;
        }
    }

    public float yPos
    {

        get
        {
            return this.gameObject.transform.localPosition.y;
        }
    }

    public float scaleX
    {

        get
        {
            return this.gameObject.transform.localScale.x;
        }
    }

    public float scaleY
    {

        get
        {
            return this.gameObject.transform.localScale.y;
        }
    }

    /*
     * @input   : none
     * @process : updates whether the card is a joker card or not
     * @return  : none
     */
    public void updateJokerView()
    {
        if (cardData != null)
        {
            // Joker status is worked out again from the game's current joker value rather than
            // trusted from the data, so this should be called once that value changes.
            cardData.isJoker = RummyGameData.Instance.isJokerCard(cardValue);
            updateCardView();
        }
    }

    /*
     * @input   : none
     * @process : updates card views based on latest available information
     * @return  : none
     */
    private void updateCardView()
    {
        if (cardData != null)
        {
            if (cardData.isOpenCard)
            {
                displayAsOpenCard(true);
            }
            else
            {
                displayAsClosedCard(true);
            }

            // Suits other than c/d/h/s get the joker artwork from RummySprites.getCard.
            Sprite fetchedCard = RummySprites.Instance.getCard(cardData.cardSuit, cardData.cardNumber);
            cardView.sprite = fetchedCard;

            // For the card whose value is "j" the badge is left as it is, since its artwork
            // already shows it as a joker.
            if (!"j".Equals(cardValue))
            {
                jokerView.gameObject.SetActive(cardData.isJoker);
            }
        }
    }

    /*
     * @input   : listener - the listener to be ntofied
     * @process : sets the listener as the object listeneing to card touch events
     * @return  : none
     */
    public void addListener(CardTouchListeners listener)
    {
        touchListener = listener;
    }

    /*
     * @input   : none
     * @process : checks if touch listeners are attached to this card object
     * @return  : boolean - true if listeners exist, false otherwise
     */
    public bool hasListeners
    {
        get
        {
            return (touchListener != null);
        }
    }

    /*
     * @input   : none
     * @process : checks if this cards has a touch listener
     * @return  : boolean - true if listener exists, false otherwise
     */
    public bool hasTouchListener
    {
        get
        {
            return (touchListener != null);
        }
    }

    /*
     * @input   : none
     * @process : checks the card's parent reference
     * @return  : boolean - true if no parent is assigned, false otherwise
     */
    public bool hasParent
    {
        get
        {
            return (parent == null);
        }
    }

    /*
     * @input   : none
     * @process : sets card's look based on its current category
     * @return  : none
     */
    public void setCategoricView()
    {
        setCategoricView(cardCategory);
    }

    /*
     * @input   : category - sets look based on the given category
     * @process : modifies the look (rotation & scale) based on given category parameter
     * @return  : none
     */
    public void setCategoricView(CardCategory category)
    {
        // Only x and z rotation depend on the category; y is always reset to 0, and DECKCARD and
        // OTHERSCARD keep their current z.
        Vector2 size = transform.localScale;
        Vector3 rot = transform.localRotation.eulerAngles;
        rot.y = 0;

        switch (category)
        {
            // Deck cards lean back 30 degrees and shrink to 0.8 for the deck perspective;
            // JOKERCARD lies sideways at 90 degrees.
            case CardCategory.DECKCARD:
                size.x = 0.8f;
                size.y = 0.8f;
                rot.x = 30f;
                break;
            case CardCategory.OTHERSCARD:
                size.x = 0.7f;
                size.y = 0.7f;
                rot.x = 0f;
                break;
            case CardCategory.JOKERCARD:
                size.x = 1f;
                size.y = 1f;
                rot.x = 0f;
                rot.z = 90f;
                break;
            case CardCategory.HANDCARD:
                size.x = 1f;
                size.y = 1f;
                rot.x = 0f;
                rot.z = 0f;
                break;
            case CardCategory.OPENCARD:
                size.x = 1f;
                size.y = 1f;
                rot.x = 0f;
                rot.z = 0f;
                break;
        }

        this.transform.localScale = size;
        this.transform.localRotation = Quaternion.Euler(rot);
    }

    /*
     * @input   : isPick - whether the anim is generated from pick or draw
     * @input   : playAnim- whether anim to be played
     * @input   : isMyProfile- whether player is local user
     * @process : animates the card to create a 3D deck effect. The pick can also
     * be shown without animation, by passing the playAnim as false
     * @return  : none
     */
    public void deckPerspectiveAnim(bool isPick = true, bool playAnim = true, bool isMyProfile = true)
    {
        float rotXVal = 0;
        float cardScale = 1f;
        // With playAnim false the tweens have zero duration, so the end state is set straight
        // away.
        float flipDuration = playAnim ? 0.25f : 0;

        // Discard ends tilted 30 degrees at 0.8 scale like a deck card; a pick ends flat at 1.0,
        // or 0.7 for other players' seats.
        if (!isPick)
        { //discard
            rotXVal = 30f;
            cardScale = 0.8f;
        }
        else
        {
            if (!isMyProfile)
            {
                cardScale = 0.7f;
            }
        }

        Sequence sequence = DOTween.Sequence();
        sequence.Append(transform.DOLocalRotate(new Vector3(rotXVal, 0, 0), flipDuration));
        sequence.Join(transform.DOScale(new Vector3(cardScale, cardScale, 1f), flipDuration));
    }

    /*
     * @input   : position - the position to be moved to
     * @process : changes the card's current position to the new position
     * @return  : none
     */
    public void setPosition(Vector2 position)
    {
        setPosition(position.x, position.y);
    }

    /*
     * @input   : x - the x pos to be assigned
     * @input   : y - the y pos to be assigned
     * @process : changes the card's current position to the new position
     * @return  : none
     */
    public void setPosition(float x, float y)
    {
        // Only x and y are replaced; the current local z is kept.
        cardPosition = (Vector2)gameObject.transform.localPosition;
        cardPosition.x = x;
        cardPosition.y = y;
        gameObject.transform.localPosition = cardPosition;
    }

    public float getX
    {
        get
        {
            cardPosition = (Vector2)gameObject.transform.localPosition;
            return cardPosition.x;
        }
    }

    public float getY
    {
        get
        {
            cardPosition = (Vector2)gameObject.transform.localPosition;
            return cardPosition.y;
        }
    }

    /*
    * @input   : index - the given z index
    * @process : assigns the given z index to the card
    * @return  : none
    */
    public void setZIndex(int index)
    {
        myZIndex = index;
        // Sibling order sets draw order in Unity UI, so a higher index is drawn on top.
        transform.SetSiblingIndex(myZIndex);
    }

    /*
     * @input   : toOpenCard :true if card should be changed to open, false otherwise
     *          : startDelay : the delay before the card is to be flipped
     *          : callback : to be notified when flip animation is complete
     *            showAnim - to indicate whether animation to be shown during the flip
     * @process : assigns the relevant image to the card based on type of flip requested
     * @return  : none
     */
    public void flipCard(bool toOpenCard, float startDelay, int zIndex, bool isSoundPlay,
        AudioClip soundFileName, FlipCompleteCallback callback = null, bool showAnim = true, CardCategory category = CardCategory.HANDCARD)
    {
        flipCompleteCallback = callback;

        // Without animation the category view is still applied after the delay, the same end state
        // as the animated path.
        if (!showAnim)
        {
            GamePlayUtils.Instance.executeAfterTime(startDelay, () =>
            {
                onFlipComplete(toOpenCard);
                setCategoricView(category);
            });
            return;
        }

        // calculate visual basics
        int multFlag;
        // The face being left is shown first, so the first half of the flip shows the old side;
        // multFlag sets the turn direction.
        if (toOpenCard)
        {
            displayAsClosedCard(true);
            multFlag = 1;
        }
        else
        {
            displayAsOpenCard(true);
            multFlag = -1;
        }
        myZIndex = zIndex;
        flipCardCategory = category;

        // calculate anim values
        Vector3 rotateAnim = new Vector3();
        float jumpHeight = 0;
        float flipDuration = FLIP_DURATION;
        Ease easeValue;
        switch (flipCardCategory)
        {
            case CardCategory.JOKERCARD:
                // The joker turns only 87 degrees over 0.32 s (0.4 x 0.8) and does not lift; other
                // cards lift by 20% of the card height.
                rotateAnim.y = 87 * multFlag;
                rotateAnim.z = 20 * multFlag;
                easeValue = Ease.Linear;
                flipDuration = FLIP_DURATION * 0.8f;
                break;
            default:
                rotateAnim.y = 90 * multFlag;
                rotateAnim.z = 20 * multFlag;
                jumpHeight = RummyGameData.Instance.cardHeight * 0.2f;
                easeValue = Ease.InExpo;
                break;
        }

        // initiate flip card animation
        GamePlayUtils.Instance.executeAfterTime(startDelay, () =>
        {
            if (isSoundPlay && soundFileName != null)
            {
                AudioPlayer.instance.playSound(soundFileName);
            }

            Sequence sequence = DOTween.Sequence();
            sequence.SetEase(easeValue);
            sequence.Append(transform.DOLocalRotate(rotateAnim, flipDuration));
            sequence.Join(cardBack.transform.DOLocalMoveY(jumpHeight, flipDuration));
            sequence.Join(cardFront.transform.DOLocalMoveY(jumpHeight, flipDuration));
            // The midpoint callback is set at the end of the first rotation, so the face swap
            // happens while the card is edge-on.
            sequence.InsertCallback(flipDuration, () =>
            {
                halfOpenFlipComplete(toOpenCard, jumpHeight);
            });
        });
    }

    private void halfOpenFlipComplete(bool toOpenCard, float jumpHeight)
    {
        // The new z index is applied at the midpoint so the card changes stacking order while
        // edge-on, out of sight.
        setZIndex(myZIndex);

        // set visual effects
        int multFlag;
        if (toOpenCard)
        {
            multFlag = 1;
            displayAsOpenCard(false);
            // The new face starts at the lifted height so it continues smoothly from where the old
            // face was during the first half.
            cardFront.transform.localPosition = new Vector3(0, jumpHeight, 0);
        }
        else
        {
            multFlag = -1;
            displayAsClosedCard(false);
            cardBack.transform.localPosition = new Vector3(0, jumpHeight, 0);
        }

        // calculate flip anim details
        Vector3 rotateAnim = transform.localRotation.eulerAngles;
        Vector3 descendRot = Vector3.zero;
        Ease easeValue;
        float flipDuration = FLIP_DURATION;
        switch (flipCardCategory)
        {
            case CardCategory.OPENCARD:
                rotateAnim.y = -90 * multFlag;
                rotateAnim.z = -20 * multFlag;
                easeValue = Ease.Linear;
                break;
            case CardCategory.JOKERCARD:
                rotateAnim.y = -90 * multFlag;
                descendRot.z = 90 * multFlag;
                easeValue = Ease.Linear;
                flipDuration = FLIP_DURATION * 0.4f;
                break;
            default:
                rotateAnim.y = -90 * multFlag;
                rotateAnim.z = -20 * multFlag;
                easeValue = Ease.OutExpo;
                break;
        }

        // initiate half-open animation
        transform.localRotation = Quaternion.Euler(rotateAnim);
        Sequence sequence = DOTween.Sequence();
        // Rotation runs three times as long as the drop; completion fires at flipDuration, so the
        // callback comes while the card is still turning.
        sequence.Append(transform.DOLocalRotateQuaternion(Quaternion.Euler(descendRot), flipDuration * 3.0f).SetEase(easeValue));
        sequence.Join(cardFront.transform.DOLocalMoveY(0, flipDuration, true));
        sequence.Join(cardBack.transform.DOLocalMoveY(0, flipDuration, true));

        // when anim complete
        sequence.InsertCallback(flipDuration, () =>
        {
            onFlipComplete(toOpenCard);
        });
    }

    /// <summary>
    /// Sets the final face with positions reset, then notifies the caller; the callback field is
    /// overwritten by each new flipCard call.
    /// </summary>
    private void onFlipComplete(bool isOpenFlip)
    {
        if (isOpenFlip)
        {
            displayAsOpenCard(true);
        }
        else
        {
            displayAsClosedCard(true);
        }

        if (flipCompleteCallback != null)
        {
            flipCompleteCallback();
        }
    }

    public string getCardData()
    {
        return cardData.cardValue;
    }

    public interface CardTouchListeners
    {
        /*
         * @input   : card - the card on which touch has occurred
         * @process : does whatever to be done on the selected card
         * @return  : none
         */
        void onMouseDown(RummySingleCard card);

        /*
         * @input   : none
         * @process : does whatever to be done if the touch has been dragged
         * @return  : none
         */
        void onMouseDrag();

        /*
         * @input   : card - the card on which touch has occurred
         * @process : does whatever to be done after the card touch has been released
         * @return  : none
         */
        void onMouseUp(RummySingleCard card);
    }

    public delegate void FlipCompleteCallback();
}
