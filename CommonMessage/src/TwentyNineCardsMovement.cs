/*
 * Shows the local player's hand of cards, lets the player play one card at a time, and sends each
 * played card to the server. setCardPosition fills the card slots, sizes the holder and flips each
 * card face up. The card that matches the seventh card is then covered by the separate SeventhCard
 * object, and after a delay that object goes to the trump handler. setSelectableCard enables only
 * the cards the server lists as playable. onMouseDown plays a card and then locks the whole hand
 * again until the next setSelectableCard call.
 */
using CommonLibrary;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Implements the card touch listener interface so that presses on registered cards reach
/// onMouseDown.
/// </summary>
public class TwentyNineCardsMovement : MonoBehaviour, RummySingleCard.CardTouchListeners
{

    /// <summary>
    /// Set in Awake, so Instance stays null until this component has woken, and a later instance
    /// replaces an earlier one.
    /// </summary>
    private static TwentyNineCardsMovement instance;
    /// <summary>
    /// Fixed card slots filled by index from the hand list, so there must be at least as many slots
    /// as hand cards; slot 6 is the one that SeventhCard covers.
    /// </summary>
    public RummySingleCard[] handCardsView;
    private bool _cardsTouchEnabled;
    public GameObject cardHolder;
    string[] cardVal = { "7c", "10h", "10d", "11c", "13h", "10d", "7s", "9s" };
    int totalCards = 8;
    /// <summary>
    /// Width of the card holder at 130 units per shown card; onMouseDown takes 130 off it for each
    /// played card.
    /// </summary>
    float totalWidth;
    public GameObject SeventhCard;
    public HorizontalLayoutGroup hlg;
    List<string> handcards;
    public static TwentyNineCardsMovement Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        MakeCardsUnclickble();
    }
    public void setCardPosition(TwentyNineMessage.GamePlayerHandCards gamePlayHandcards)
    {
        handcards = gamePlayHandcards.playerHandCards;


        // An 8-card hand gives 8 × 130 = 1040, and the holder's RectTransform width is set to
        // that.
        totalWidth = 0;
        for (int i = 0; i < handcards.Count; i++)
        {
            totalWidth += 130;
        }
        RectTransform cardHolderRt = cardHolder.GetComponent<RectTransform>();
        cardHolderRt.sizeDelta = new Vector2(totalWidth, 0f);
        // Walks the slots from last to first; every card in the hand is activated, given its
        // value, flipped face up and registered for touches.
        for (int i = handcards.Count - 1; i >= 0; i--)
        {
            RummySingleCard cards = handCardsView[i];
            cards.sourceFolder = "TwentyNineHandCards";
            cards.gameObject.SetActive(true);

            CardData cardData = new CardData("" + handcards[i], false, false);
            cards.changeCard(cardData, RummySingleCard.CardCategory.HANDCARD, false);
            // Only the card equal to the seventh card starts the seventh-card display, and only
            // after its flip callback fires.
            if (cards.cardValue == gamePlayHandcards.seventhCard)
            {
                cards.flipCard(true, 1f, 0, false, null,
               () =>
               {
                   showSeventhCard(gamePlayHandcards.seventhCard);
               }, category: RummySingleCard.CardCategory.HANDCARD);
            }

            else
            {
                cards.flipCard(true, 1f, 0, false, null, null, category: RummySingleCard.CardCategory.HANDCARD);
            }
            cards.addListener(this);
        }
    }

    public void Resetposes()
    {
        // Does nothing if the seventh card is not showing, so it can be called at any time.
        if (!SeventhCard.activeInHierarchy)
        {
            return;
        }
        // Puts SeventhCard back under the holder at slot 6's position and hides it, then shows
        // slot 6 again, which undoes showSeventhCard.
        SeventhCard.transform.parent = cardHolder.transform;
        SeventhCard.transform.SetSiblingIndex(7);
        SeventhCard.GetComponent<RectTransform>().localPosition = handCardsView[6].GetComponent<RectTransform>().localPosition;
        SeventhCard.SetActive(false);
        handCardsView[6].gameObject.SetActive(true);
    }

    public void showSeventhCard(string seventhcardval)
    {
        // Turns off the layout group first; otherwise it could move the manually placed
        // SeventhCard back into the row.
        hlg.enabled = false;
        CardData cardData = new CardData("" + seventhcardval, false, true);
        SeventhCard.GetComponent<RummySingleCard>().changeCard(cardData, RummySingleCard.CardCategory.HANDCARD, false);
        SeventhCard.GetComponent<RectTransform>().localPosition = handCardsView[6].GetComponent<RectTransform>().localPosition;
        handCardsView[6].gameObject.SetActive(false);
        SeventhCard.SetActive(true);
        // Slot 6 is hidden and SeventhCard sits exactly over it, so the player sees one card in
        // that place.
        StartCoroutine(WaitAndProcessSeventhCard(SeventhCard));

    }

    /// <summary>
    /// Waits 3 seconds so the shown card stays visible before TrumpCardHandler moves its
    /// RectTransform to the trump position.
    /// </summary>
    IEnumerator WaitAndProcessSeventhCard(GameObject seventhcard)
    {
        yield return new WaitForSeconds(3f);
        TrumpCardHandler.Instance.SeventhCardToTrump(seventhcard.GetComponent<RectTransform>());
    }
    public void setSelectableCard(TwentyNineMessage.UserCardOptions userCardOptions)
    {
        for (int i = 0; i < handCardsView.Length; i++)
        {
            if (handCardsView != null)
            {
                RummySingleCard card = handCardsView[i];
                // Each non-matching entry greys the card out, but a later match undoes that and
                // breaks. For example, with card "7c" and playable ["10h","7c"], the first entry
                // greys the card and the second enables it.
                for (int j = 0; j < userCardOptions.playableCards.Count; j++)
                {
                    if (userCardOptions.playableCards[j].Equals(card.cardValue))
                    {
                        card.ActDeactGreyoutImag(false);
                        card.IsClickable = true;
                        card.addListener(this);
                        break;
                    }
                    else
                    {
                        card.ActDeactGreyoutImag(true);
                        card.addListener(null);
                        card.IsClickable = false;
                    }
                }
            }
        }
    }

    public bool cardsTouchEnabled
    {
        get { return _cardsTouchEnabled; }
        set
        {
            _cardsTouchEnabled = value;

        }
    }



    /// <summary>
    /// Plays the hand card whose value equals the given string through the normal play path, which
    /// does nothing unless that card is clickable.
    /// </summary>
    public void removePlayerCards(string suite)
    {
        for (int i = 0; i < handCardsView.Length; i++)
        {
            if (handCardsView != null)
            {
                RummySingleCard card = handCardsView[i];
                if (card.cardValue.Equals(suite))
                {
                    onMouseDown(card);
                }
            }
        }
    }

    public void removeAllPlayerCards()
    {
        for (int i = 0; i < handCardsView.Length; i++)
        {
            RummySingleCard card = handCardsView[i];
            if (card != null)
            {
                card.transform.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Non-clickable cards are ignored, so a card can only be played after setSelectableCard has
    /// enabled it.
    /// </summary>
    public void onMouseDown(RummySingleCard card)
    {
        if (!card.IsClickable)
        {
            return;
        }
        // Lifts the card 50 units so its world position, which DeckView uses as the animation
        // start, is above the hand.
        card.transform.localPosition = new Vector2(card.transform.localPosition.x, card.transform.localPosition.y + 50);
        DeckView.instance.updateDeckView(0, card.transform.position, card.cardValue);
        card.transform.gameObject.SetActive(false);

        // Narrows the holder by one card width so it still fits the remaining cards.
        totalWidth = totalWidth - 130;
        RectTransform cardHolderRt = cardHolder.GetComponent<RectTransform>();
        cardHolderRt.sizeDelta = new Vector2(totalWidth, 0f);
        TwentyNineMessage.GamePlayMessage gameplayMsg = new TwentyNineMessage.GamePlayMessage();
        gameplayMsg.card = card.cardValue;
        MessageHandler.Instance.sendMessage(gameplayMsg);


        TwentyNinePlayerView player = TwintyNinePlayerProfiles.Instance.getPlayerFromUserID(UserData.Instance.playerID);
        player.clearAnimations();


        // Locks all cards right after a play, so a second card cannot be played before the server
        // sends new options.
        MakeCardsUnclickble();
        if (!cardsTouchEnabled)
            return;

        Vector2 mousePosition = GamePlayUtils.Instance.mousePosition;
    }

    /// <summary>
    /// Removes the listener and the grey-out from every slot and makes each one non-clickable. It
    /// is used at Start and after each play.
    /// </summary>
    private void MakeCardsUnclickble()
    {
        for (int i = 0; i < handCardsView.Length; i++)
        {
            handCardsView[i].addListener(null);
            handCardsView[i].ActDeactGreyoutImag(false);
            handCardsView[i].IsClickable = false;
        }
    }
    public void onMouseDrag()
    {
    }
    public void onMouseUp(RummySingleCard card)
    {
    }
}
