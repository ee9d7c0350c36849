/*
 * Scene-side entry point for the local player's hand. Most public methods forward straight to
 * RummyCardsMovement. The RummyHandCardsModel singleton holds the grouped card data and the table
 * ID. Start sets the model's limit to 13 cards and initialises the group holder. clearCards resets
 * the holder, the model and the movement, then hides the drop bar. The deal and animation callback
 * delegates used by these calls are declared at the end.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class RummyHandCards : MonoBehaviour
{

    public RummyCardsMovement cardsMovement;
    public RummyGroupHolder groupHolder;
    public RummyDropOnHandCards handCardsDrop;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy only while it still refers to this component.
    /// </summary>
    private static RummyHandCards instance;
    private RummyHandCardsModel model;
    private long _tableID;
    private readonly string CLASSNAME;

    public static RummyHandCards Instance
    {
        get { return instance; }
    }

    public RummyHandCards()
    {
        CLASSNAME = GetType().Name;
    }

    #region Unit's MonoBehaviour functions
    void Start()
    {
        // model is assigned only here, in Start. Until Start runs, the tableID setter and
        // handCardsData dereference null and throw.
        model = RummyHandCardsModel.Instance;
        // 13 becomes the model's maxCards, so hasPickedACard is true once the hand holds 14 or
        // more cards.
        model.Init(13);
        groupHolder.init();
    }

    void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        if (instance == this) instance = null;
    }
    #endregion //Unit's MonoBehaviour functions

    /// <summary>
    /// Deal cards to hand
    /// </summary>
    /// <param name="cards">Cards.</param>
    /// <param name="showDealAnimation"></param>
    /// <param name="callback">Callback</param>
    public void dealCards(List<List<string>> cards, bool showDealAnimation, DealCardsCallback callback)
    {
        cardsMovement.dealCards(cards, showDealAnimation, callback);
    }   //function end

    public bool cardsTouchEnabled {
        get{ return cardsMovement.cardsTouchEnabled;}
        set{ cardsMovement.cardsTouchEnabled = value;}
    }

    /// <summary>
    /// Function to take off the open card and update the hand cards model
    /// </summary>
    public void takeOffPickedCard(bool animate = true, HandCardsAnimationComplete callback=null)
    {
        cardsMovement.takeOffPickedCard(animate, callback);
    }   //function end

    /// <summary>
    /// Function to set the current player status as dropped
    /// </summary>
    public void playerDropped()
    {
        cardsMovement.playerDropped();
    }   //function end

    public void showDropState()
    {
        // Showing or hiding the drop bar triggers its OnEnable or OnDisable, which moves the
        // switch button.
        handCardsDrop.gameObject.SetActive(true);
    }

    public void hideDropState()
    {
        handCardsDrop.gameObject.SetActive(false);
    }

    public long tableID {
        get{ return _tableID; }
        set {
            // The value is copied into the model as well, and the model stamps it on saved hand
            // lists.
            _tableID = value;
            model.tableID = value;
        }
    }

    /// <summary>
    /// Sets the hand cards.
    /// </summary>
    /// <param name="cards">Cards.</param>
    public void setHandCards(List<List<string>> cards)
    {
        cardsMovement.setHandCards(cards);
    }

    public void clearCards()
    {
        // The group holder is cleared first, then the model's lists, then the card views, and the
        // drop bar is hidden last.
        groupHolder.clearEverything();
        model.clearCards();
        cardsMovement.clearEverything();
        hideDropState();
    }

    public void showJokerSymbol()
    {
        cardsMovement.showJokerSymbol();
    }   //function end

    public void removePickedCardProcessing()
    {
    }

    public void onGroupClick()
    {
        cardsMovement.groupSelectedCards(-1);
    }   //function end

    public void onAddHereButtonClick(int index)
    {
        cardsMovement.onAddHereClick(index);
    }   //function end

    public void onDiscardClick()
    {
        // Passing false sends a plain discard, while onFinishClick sends the same message with
        // true. The tracking event records the elapsed turn time as text.
        cardsMovement.sendDiscardMessage(false);
        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
        trackingData.setName("HandDiscard");
        trackingData.setValue(RummyGameUtils.Instance.getElapsedTurnTime() + string.Empty);
        TrackingUtility.getInstance().trackAction(trackingData);
    }   //function end

    public void onFinishClick()
    {
        cardsMovement.sendDiscardMessage(true);
    }   //function end

    public void startGroupCreation(bool animate){
        groupHolder.groupCreation (animate);
    }

    public void pickACard(string cardValue, bool isOpenCard)
    {
        cardsMovement.pickACard(cardValue, isOpenCard);
    }   //function end

    public void discardACard(string cardValue, HandCardsAnimationComplete callback)
    {
        cardsMovement.discardACard(cardValue, callback);
    }   //function end

    public List<List<string>> handCardsData
    {
        // Each call builds new lists of card value strings, and any empty group is left out.
        get { return model.getHandCardsData(); }
    }   //function end

    public void setCardsPositionAfterResume()
    {
        cardsMovement.setCardsPositionAfterResume();
    }   //function end

    public delegate void DealCardsCallback();
    public delegate void HandCardsAnimationComplete();
}   //class end
