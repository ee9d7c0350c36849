/*
 * Shows every card in the deck's open pile as text, in two rows for each of the four suits, inside
 * a panel that slides open. When the popup starts opening, refreshDiscardedCards clears and
 * refills eight number lists from RummyDeckView's open cards. addDiscardedCards then writes each
 * sorted list into its Text row, and the widest row sets the width of the background and the mask.
 * animateOpen slides the background in from the left while the mask moves the other way by the
 * same distance. hidePopup plays both moves backwards almost at once and calls onCloseComplete
 * when the background tween ends.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RummyDiscardedCardsPopup : BasePopup
{
    [SerializeField]
    private Image masker = null;    // parent to apply masking effect
    [SerializeField]
    private GameObject displayBG = null;
    [SerializeField]
    private Text spade1 = null, spade2 = null;
    [SerializeField]
    private Text diamonds1 = null, diamonds2 = null;
    [SerializeField]
    private Text hearts1 = null, hearts2 = null;
    [SerializeField]
    private Text clubs1 = null, clubs2 = null;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy only while it still points at this object, so a newer
    /// popup's reference is not wiped.
    /// </summary>
    private static RummyDiscardedCardsPopup instance;
    /// <summary>
    /// Row 1 of a suit holds the first copy of each number and row 2 holds every later copy. For
    /// example, discarding 5s three times gives spade1List [5] and spade2List [5, 5].
    /// </summary>
    private List<int> spade1List = new List<int>();
    private List<int> spade2List = new List<int>();
    private List<int> diamonds1List = new List<int>();
    private List<int> diamonds2List = new List<int>();
    private List<int> hearts1List = new List<int>();
    private List<int> hearts2List = new List<int>();
    private List<int> clubs1List = new List<int>();
    private List<int> clubs2List = new List<int>();
    /// <summary>
    /// Widest preferredWidth among the eight rows, rebuilt on each refresh after clearText sets it
    /// back to 0.
    /// </summary>
    private float maxWidth;
    /// <summary>
    /// The panel width is BASE_WIDTH plus maxWidth. ACTUAL_WIDTH is the width that slides in
    /// exactly ANIMATE_DURATION, and BASE_MASK_POSITION is the mask's resting x.
    /// </summary>
    private const float BASE_WIDTH = 120F;
    private const float ACTUAL_WIDTH = 424F;
    private const float ANIMATE_DURATION = 0.5F;
    private const float BASE_MASK_POSITION = 212F;

    public static RummyDiscardedCardsPopup Instance
    {
        get { return instance; }
    }

    #region Unity's MonoBehaviour Functions
    public override void Awake()
    {
        instance = this;
        base.Awake();
    }

    void OnDestroy()
    {
        if (instance == this) instance = null;
    }

    #endregion //Unity's MonoBehaviour Functions

    /// <summary>
    /// Function to be called when the popup starts opening
    /// </summary>
    protected override void startPopupOpen()
    {
        // Text and size are rebuilt before the slide-in starts.
        refreshDiscardedCards();
        animateOpen();
    }   //function end

    public void refreshDiscardedCards()
    {
        // While the object is inactive the old text and size stay unchanged.
        if (!gameObject.activeSelf)
        {
            return;
        }

        //Initial cleanup
        clearText();
        //Get a list of all discarded cards from deck
        List<CardData> list = RummyDeckView.Instance.getOpenCardsList();
        for (int i = 0; i < list.Count; i++)
        {
            CardData card = list[i];
            int cardNumber = card.cardNumber;
            //Add to tables at 2 levels depending on if the value of the card exists at level 1 or now
            switch (card.cardSuit)
            {
                case "s":
                    if (!spade1List.Contains(cardNumber))
                    {
                        spade1List.Add(cardNumber);
                    }
                    else
                    {
                        spade2List.Add(cardNumber);
                    }
                    break;
                case "d":
                    if (!diamonds1List.Contains(cardNumber))
                    {
                        diamonds1List.Add(cardNumber);
                    }
                    else
                    {
                        diamonds2List.Add(cardNumber);
                    }
                    break;
                case "h":
                    if (!hearts1List.Contains(cardNumber))
                    {
                        hearts1List.Add(cardNumber);
                    }
                    else
                    {
                        hearts2List.Add(cardNumber);
                    }
                    break;
                case "c":
                    if (!clubs1List.Contains(cardNumber))
                    {
                        clubs1List.Add(cardNumber);
                    }
                    else
                    {
                        clubs2List.Add(cardNumber);
                    }
                    break;
            }
        }

        //Finally add the cards and update the popup size
        addDiscardedCards();
        // Only the width changes and the height is kept. For example, maxWidth 300 gives a width
        // of 420, which the mask and resizePopup also take.
        Vector2 size = ((RectTransform)displayBG.transform).sizeDelta;
        size.x = BASE_WIDTH + maxWidth;
        ((RectTransform)displayBG.transform).sizeDelta = size;
        masker.rectTransform.sizeDelta = size;
        resizePopup = size;
    }

    /// <summary>
    /// Function to add card labels to their respective holder positions
    /// </summary>
    private void addDiscardedCards()
    {
        setupDiscardedList(spade1List, spade1);
        setupDiscardedList(spade2List, spade2);
        setupDiscardedList(diamonds1List, diamonds1);
        setupDiscardedList(diamonds2List, diamonds2);
        setupDiscardedList(hearts1List, hearts1);
        setupDiscardedList(hearts2List, hearts2);
        setupDiscardedList(clubs1List, clubs1);
        setupDiscardedList(clubs2List, clubs2);
    }   //function end

    /// <summary>
    /// Setup card text for the given list and update width if required
    /// </summary>
    /// <param name="cardsList">Cards list.</param>
    /// <param name="cardsText">Cards text.</param>
    private void setupDiscardedList(List<int> cardsList, Text cardsText)
    {
        // The list is sorted ascending in place, so each row reads from low to high. Text is
        // appended to whatever the row already holds, which clearText has emptied.
        int size = cardsList.Count;
        cardsList.Sort();
        for (int i = 0; i < size; i++)
        {
            int num = cardsList[i];
            string numChar;
            // Both 1 and 14 print as A, 11 to 13 print as J, Q and K, and other numbers print as
            // digits. For example, [1, 10, 12] becomes "A  10  Q  ".
            switch (num)
            {
                case 1:
                case 14:
                    numChar = "A";
                    break;
                case 11:
                    numChar = "J";
                    break;
                case 12:
                    numChar = "Q";
                    break;
                case 13:
                    numChar = "K";
                    break;
                default:
                    numChar = num + string.Empty;
                    break;
            }
            cardsText.text = cardsText.text + numChar + "  ";
        }
        // The width is measured once, after the whole row is written. maxWidth only grows, so the
        // widest of the eight rows wins.
        float prefferedWidth = cardsText.preferredWidth;
        //Update the width
        if (maxWidth < prefferedWidth)
        {
            maxWidth = prefferedWidth;
        }
    }

    /// <summary>
    /// Function to animate the popup opening
    /// </summary>
    private void animateOpen()
    {
        AudioPlayer.instance.playSound(AudioPlayer.instance.OPEN_CARD_DISPLAY_ON);
        //Setup positions before animation
        masker.transform.localPosition = new Vector2(popupSize.x + BASE_MASK_POSITION, 0F);
        displayBG.transform.localPosition = new Vector2(-popupSize.x, 0F);

        // The time scales with width so the slide speed stays the same. At 424 it takes 0.5 s, and
        // at 212 it takes 0.25 s.
        float duration = ANIMATE_DURATION * popupSize.x / ACTUAL_WIDTH;
        //Animate the sliding
        displayBG.transform.DOLocalMoveX(0F, duration);
        masker.transform.DOLocalMoveX(BASE_MASK_POSITION, duration);
    }   //function end

    /// <summary>
    /// Function to hide the popup
    /// </summary>
    public override void hidePopup()
    {
        AudioPlayer.instance.playSound(AudioPlayer.instance.OPEN_CARD_DISPLAY_OFF);
        //Animate the sliding for hide
        masker.transform.DOLocalMoveX(popupSize.x + BASE_MASK_POSITION, 0.01F);
        // The 0.01 s tweens look instant. onCloseComplete runs only when the background tween
        // completes.
        displayBG.transform.DOLocalMoveX(-popupSize.x, 0.01F).OnComplete(() => onCloseComplete());
    }   //function end

    private void clearText()
    {
        maxWidth = 0;

        spade1.text = string.Empty;
        spade2.text = string.Empty;
        diamonds1.text = string.Empty;
        diamonds2.text = string.Empty;
        hearts1.text = string.Empty;
        hearts2.text = string.Empty;
        clubs1.text = string.Empty;
        clubs2.text = string.Empty;
        spade1List.Clear();
        spade2List.Clear();
        diamonds1List.Clear();
        diamonds2List.Clear();
        hearts1List.Clear();
        hearts2List.Clear();
        clubs1List.Clear();
        clubs2List.Clear();
    }
}
