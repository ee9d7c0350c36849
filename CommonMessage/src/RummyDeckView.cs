/*
 * Drives the on-screen rummy center deck: the stacked closed-deck images, the top open card, the
 * joker card, glow and arrow hints for picking, and a reshuffle animation. Card strings arrive
 * through setupDeck, setOpenCardsList, addOpenCard, removeCardFromOpenCard and onReshuffle. They
 * are held in openCardsList and closedDeckPercent and drawn by refreshOpenCardView and
 * setClosedDeckSize. Longer flows such as displayCenterClosedDeck and createOpenCardAndJoker chain
 * DOTween animations and finish by invoking the stored deckCallback through sendCallback.
 * Positions come from RummyGameData, and deck clicks are forwarded to RummyGameController.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RummyDeckView : MonoBehaviour 
{
	public delegate void DeckCallback();
	
	/// <summary>
	/// Set in Awake to the most recently awakened component and cleared in OnDestroy only if that
	/// same component is the one destroyed.
	/// </summary>
	private static RummyDeckView instance;
	public static RummyDeckView Instance
	{  
		get
			{
				return instance;
			}
	}

	[SerializeField] private Image[] decks;
	[SerializeField] private Image discardCardsButton;
	[SerializeField] private GameObject openCard1Holder;
	[SerializeField] private RummySingleCard openCard1;
	[SerializeField] private GameObject jokerHolder;
	[SerializeField] private RummySingleCard jokerCard;
	[SerializeField] private GameObject openDeck; 										//Refrence to open deck position node
	[SerializeField] private GameObject closedDeck; 									//Refrence to closed deck position node

	public enum PickCardType
	{
		NOT_PICKED,
		PICKED_OPEN_DECK,
		PICKED_CLOSED_DECK
	}

	private PickCardType pickCardType;
	/// <summary>
	/// Shared by displayCenterClosedDeck and createOpenCardAndJoker, so a later call replaces a
	/// callback that an earlier, still-running animation has not fired yet.
	/// </summary>
	private DeckCallback deckCallback;
	/// <summary>
	/// Visibility thresholds indexed in step with decks, so decks needs at least four images; deck
	/// i shows once the remaining percent reaches DECK_PERCENT[i].
	/// </summary>
	private float[] DECK_PERCENT = new float[] { 0.1F, 5.0F, 30.0F, 80.0F };
	/// <summary>
	/// Last percent passed to setClosedDeckSize; createOpenCardAndJoker(), setDeclaringPhase and
	/// StopReshufflingAnim redraw from it, and clearData sets it to 0.
	/// </summary>
	private float closedDeckPercent;
	/// <summary>
	/// The last element is the card shown on the open deck; the rest are only reachable through the
	/// discarded-cards popup.
	/// </summary>
	private List<CardData> openCardsList = new List<CardData>();
	private RummyDiscardedCardsPopup discardedCardsPopup;
	[SerializeField] private Image openDeckArrow;
	[SerializeField] private Image closedDeckArrow;
	[SerializeField] private Image closeCardGlow;
	[SerializeField] private Image openCardGlow;
	[SerializeField] private RummySingleCard openDeckDummy;
	[SerializeField] private GameObject cardShufflingAnimGO;
	/// <summary>
	/// Held so removeArrowAnimation and removePickCardGlow can kill the endless yoyo loops started
	/// by showArrowAnimation and animateGlow.
	/// </summary>
	Tween openCardGlowTween;
	Tween closeCardGlowTween;
	Tween openDeckArrowTween;
	Tween closeDeckArrowTween;
	Sequence openCardDummyAnim;

	void Awake()
	{
		instance = this;	
	}

	void OnDestroy()
	{
		if (instance == this) instance = null;
	}

	public RummySingleCard OpenCard1 {
		get {
			return openCard1;
		}
		set {
			openCard1 = value;
		}
	}
	//Set up closed decks according to the percentage of closed deck that remains.
	public void setClosedDeckSize(float percent, bool showView = true)
	{
		// Runs even when showView is false, so a size update always clears the busy loader.
		RummyDeckLoader.instance.removeBusyLoader ();
		if(showView)
		{
			int deckCount = 0;

			// Each deck's alpha is set to 1 or 0 by comparing percent with its threshold, e.g. 40
			// shows decks 0 to 2 and hides deck 3.
			for(int i = DECK_PERCENT.Length - 1; i >= 0; i--)
			{
				bool visible = percent >= DECK_PERCENT[i];
				Color clr = decks[i].color;

				if(visible)
				{
					deckCount++;
					clr.a = 1.0F;
				}
				else
					clr.a = 0.0F;

				decks[i].color = clr;
			}

			// Worked values: 90 shows four decks, giving height 5; 10 or 40 show two or three,
			// giving 0; 2 or 0 show one or none, giving -5.
			if(deckCount > 3)
			{
				RummyGameData.Instance.closedDeckHeight = 5;
			}
			else if(deckCount <2)
			{
				RummyGameData.Instance.closedDeckHeight = -5;
			}
			else
			{
				RummyGameData.Instance.closedDeckHeight = 0;
			}
		}
		// Stored even when nothing is drawn, so a later redraw uses the latest size.
		closedDeckPercent = percent;
	}

	private void setClosedDeckPos()
	{
		// Only x is copied from closedDeckPosition; each deck keeps its own y offset.
		Vector2 closedDeckPos = RummyGameData.Instance.closedDeckPosition;
		foreach(Image deckImage in decks)
		{
			Vector3 pos = deckImage.transform.localPosition;
			pos.x = closedDeckPos.x;
			deckImage.transform.localPosition = pos;
		}
	}
	//Return the percentage of closed decks.
	public float GetClosedDeckPercent()
	{
		return closedDeckPercent;
	}

	//Display closed decks
	public void displayCenterClosedDeck(DeckCallback callback, bool animate)
	{
		deckCallback = callback;

		// 100 passes every threshold, so all four decks count and closedDeckHeight becomes 5
		// before the alphas below are overridden.
		setClosedDeckSize (100F, true);
		//Hiding the open card and joker.
		openCard1Holder.SetActive(false);
		jokerHolder.SetActive(false);

		//Hiding all the decks if they are to animate.. if not visible the cards
		int shouldVisible = animate ? 0 : 1;

		// With animate the decks start transparent so the sequence below can fade them in one at a
		// time.
		foreach(Image deckCard in decks)
		{
			Color clr = deckCard.color;
			clr.a = shouldVisible;
			deckCard.color = clr;
		}
		if(animate)
		{
			// The fades are appended, not joined, so the decks appear one after another, each
			// taking 0.05, before the callback is sent.
			GamePlayUtils.Instance.executeAfterTime(1, delegate
				{
					Sequence closeseq = DOTween.Sequence();

					foreach(Image deckCard in decks)
					{
							closeseq.Append(DOTween.ToAlpha(()=>deckCard.color,x=>deckCard.color=x,1,0.05F));
					}
					closeseq.OnComplete(()=>{
							rummyDeckAppearAnimationFinish();
						});
				});
		}
		else
		{
		    rummyDeckAppearAnimationFinish();
		}
	}

	private void rummyDeckAppearAnimationFinish()
	{
		sendCallback ();
	}


	private void sendCallback()
	{
		if(deckCallback != null) 
			deckCallback();
	}

	public void setupDeck(string jokerCard, List<string> openDeck, float closedDeckSize)
	{
		// "j" maps to "1"; any other value drops its last character, so a three-character string
		// keeps its first two. The card string must not be empty, or Substring is given a negative
		// length.
		string jokerSymbol = "j".Equals(jokerCard) ? "1" : jokerCard.Substring(0, jokerCard.Length - 1);
		RummyGameData.Instance.jokerCardValue = jokerSymbol;

		setJokerCard (jokerCard);
		setOpenCardsList (openDeck, false);
		// Both calls skip drawing; createOpenCardAndJoker later shows the open card, joker and
		// decks from this stored data.
		setClosedDeckSize(closedDeckSize, false);
	}

	private void setJokerCard(string card)
	{
		CardData data = new CardData(card, false, false);
		this.jokerCard.changeCard(data, RummySingleCard.CardCategory.HANDCARD,false);
		// The joker stays hidden until createOpenCardAndJoker activates its holder.
		jokerHolder.SetActive(false);
	}

	public void setOpenCardsList(List<string> openCards, 
								 bool showView)
	{
		this.openCardsList.Clear();
		foreach(string token in openCards)
		{
			// The middle CardData argument is always false here, whereas addOpenCard passes
			// RummyGameData.isJokerCard for the card.
			this.openCardsList.Add(new CardData(token, false, true));
		}

		if(showView)
		{
			refreshOpenCardView();
		}
	}

	public List<CardData> getOpenCardsList()
	{
		// Returns the field itself, so a caller that edits it changes the deck state without
		// triggering a redraw.
		return openCardsList;
	}

	//Called when open deck click
	public void clickedOpenDeck()
	{
		RummyGameController.Instance.pickCardRequest(true);
	}

	//Called closed deck is clicked
	public void clickedClosedDeck()
	{
		RummyGameController.Instance.pickCardRequest(false);
	}

	//Called when discarded cards button is clicked
	public void clickedDiscardedCardsButton()
	{
		if(discardedCardsPopup == null)
		{
			// Created once on first click and reused; refreshOpenCardView keeps it in sync once it
			// exists.
			discardedCardsPopup = PrefabInstantiator.Instance.getLoadedPrefab<RummyDiscardedCardsPopup>(PopupLayer.Instance.layer1, true);
		}

		discardedCardsPopup.showPopup(0);// for animation
	}

	//Clear the popup from the screen
	public void hideDiscardedCardsPopup()
	{
		if(discardedCardsPopup != null)
		{
			discardedCardsPopup.hidePopup();
			// The sound plays only when a popup has been created, even if it is not currently
			// shown.
			AudioPlayer.instance.playSound(AudioPlayer.instance.OPEN_CARD_DISPLAY_OFF);
		}
	}

	//Refresh the view with the openCardList
	public void refreshOpenCardView()
	{
		// clearOpenDeck hides the holder and discard button first, so an empty list leaves both
		// hidden.
		clearOpenDeck();
		int size = openCardsList.Count;
		if(size > 0)
		{
			openCard1Holder.SetActive(true); 
			openCard1Holder.transform.localPosition = (Vector2)RummyGameData.Instance.openDeckPosition;
			openCard1.setCategoricView(RummySingleCard.CardCategory.OPENCARD);
			openCard1.changeCard(openCardsList[size - 1], RummySingleCard.CardCategory.HANDCARD,false);
			openCard1.displayAsOpenCard(true);
		}

		// The discard button appears only when cards lie under the top one: one card hides it, two
		// or more show it.
		discardCardsButton.gameObject.SetActive(size > 1);
		if(discardedCardsPopup != null)
		{
			discardedCardsPopup.refreshDiscardedCards();
		}
	}

	public void showJokerSymbol()
	{
		jokerCard.updateJokerView();
		openCard1.updateJokerView();
	}

	public void createOpenCardAndJoker()
	{
		// Instant variant: no animation, the stored closedDeckPercent and no callback.
		createOpenCardAndJoker(false, closedDeckPercent, null);
	}

	//An animation to show the open and joker cards
	public void createOpenCardAndJoker(bool animate, 
									   float closedDeckSize, 
									   DeckCallback callback)
	{
		deckCallback = callback;

		// An empty jokerCardValue, as left by clearData(), means no deal is set up, so every part
		// is cleared and the callback fires at once.
		if(RummyGameData.Instance.jokerCardValue.Length == 0)
		{
			clearClosedDeck();
			clearOpenDeck();
			clearJokerCard();
			sendCallback();
			return;
		}

		if(RummyGameData.Instance.everyOneDeclaring)
		{
			// During declaring, the joker animates only when asked and the local player is a
			// playing player.
			setDeclaringPhase(animate && RummyPlayerProfiles.Instance.amIPlayingPlayer, callback);
		}
		else
		{
			setClosedDeckSize(closedDeckSize, true);

			// Instant path: everything is placed directly and the callback is sent before the
			// joker's short flip has finished.
			if(!animate)
			{ 
				refreshOpenCardView();
				setClosedDeckPos();
				jokerHolder.SetActive(true);
				jokerHolder.transform.SetSiblingIndex(0);
				jokerHolder.transform.localPosition = (Vector2)RummyGameData.Instance.jokerCardPosition;
				jokerCard.flipCard(true, 0.05F, 0, true, AudioPlayer.instance.HAND_CARD_FLIP,() => 
				{

					showJokerSymbol();
				}, false, RummySingleCard.CardCategory.JOKERCARD);
				
				sendCallback();
				return;
			}

			clearOpenDeck();
			clearJokerCard();

			Vector3 oPos = (Vector2)RummyGameData.Instance.openDeckPosition;
			// The open deck node is drawn just above the closed deck while the card jumps, then
			// reset to the back when it lands.
			openDeck.transform.SetSiblingIndex(closedDeck.transform.GetSiblingIndex() + 1);
			openCard1Holder.SetActive(true);
			float jumpAnim1Dur = 0.75F;

			// Each step starts in the previous step's completion: open card jump, open card flip,
			// joker slide to x 150, joker flip while jumping home, deck slide, then the callback.
			openCard1Holder.transform.DOLocalJump(oPos, 80, 1, jumpAnim1Dur, true).OnComplete(() => 
														{
															
															openDeck.transform.SetSiblingIndex(0);
															
															// openCardsList must hold at least one card here or
															// the last-index read fails.
															openCard1.changeCard(openCardsList[openCardsList.Count - 1], RummySingleCard.CardCategory.HANDCARD,true);
															openCard1.flipCard(true, 0.0F, 2, true, AudioPlayer.instance.HAND_CARD_FLIP, () => 
															{
																jokerHolder.transform.SetSiblingIndex(3);
																jokerHolder.SetActive(true);
																float moveForwardDuration = 0.25F;
																float jokerFlipDuration = 0.9F;
																Sequence seq = DOTween.Sequence ();
																seq.Append (jokerHolder.transform.DOLocalMoveX(150,moveForwardDuration, true));
																seq.OnComplete(()=>{
																		jokerHolder.transform.SetSiblingIndex(6);

																		jokerCard.flipCard(true, 0.0F, 7, true, AudioPlayer.instance.HAND_CARD_FLIP, null, animate, RummySingleCard.CardCategory.JOKERCARD);
																		jokerHolder.transform.DOLocalJump((Vector2)RummyGameData.Instance.jokerCardPosition, 160, 1, jokerFlipDuration, true).OnComplete(()=>{
																				jokerHolder.transform.SetSiblingIndex(0);
																				Sequence seqDecks = DOTween.Sequence();
																				float deckMoveDuration = 0.5F;
																				
																				foreach(Image deck in decks)
																				{
																					// Joined, so all decks slide to closedDeckPosition
																					// together over deckMoveDuration.
																					seqDecks.Join(deck.transform.DOLocalMoveX((RummyGameData.Instance.closedDeckPosition).x, deckMoveDuration, true));
																				}
																				AudioPlayer.instance.playSound(AudioPlayer.instance.CLOSED_DECK_ANIM);
																				// Appended after the joined moves, so the callback
																				// runs only once every deck has arrived.
																				seqDecks.AppendCallback(()=>{
																				sendCallback();
																				});
																				
																		});
																});
															}, animate, RummySingleCard.CardCategory.HANDCARD);
														});
		}
	}

	private void setDeclaringPhase(bool animate, DeckCallback callback)
	{
		jokerHolder.gameObject.SetActive(true);
		// Killing any running joker tweens first stops an unfinished deal animation from moving
		// the joker after it is placed for declaration.
		jokerCard.DOKill();
		jokerHolder.transform.DOKill();

		if(!animate)
		{
			// clearData(false) keeps jokerCardValue but empties openCardsList and zeroes
			// closedDeckPercent. The following setClosedDeckSize therefore gets 0, hiding every
			// deck and setting closedDeckHeight to -5, and the open card and discard button stay
			// hidden.
			clearData(false);

			refreshOpenCardView();
			hideDiscardedCardsPopup();
			setClosedDeckSize(closedDeckPercent, true);
			jokerCard.displayAsOpenCard(true);
			jokerCard.transform.DOLocalRotate(new Vector3(0,0,0), 0);

			jokerHolder.transform.localPosition = (Vector2)RummyGameData.Instance.jokerDeclarationPosition;

			if(callback != null) callback();

			return;
		}

		clearData(false);

		refreshOpenCardView();
		hideDiscardedCardsPopup();
		setClosedDeckSize(closedDeckPercent, true);
		float animTime = 0.5F;
		Sequence seq = DOTween.Sequence ();
		// The move to jokerDeclarationPosition and the rotation back to zero run together over
		// animTime.
		seq.Append (jokerHolder.transform.DOLocalMove((Vector2)RummyGameData.Instance.jokerDeclarationPosition, animTime, true));
		seq.Join (jokerCard.transform.DOLocalRotate(new Vector3(0,0,0), animTime));
		seq.OnComplete(()=>{ if(callback != null) callback(); });
	}

	/// <summary>
	/// Full reset that also empties jokerCardValue, so a following createOpenCardAndJoker takes its
	/// clear-everything branch.
	/// </summary>
	public void clearDeck()
	{
		pickCardType = PickCardType.NOT_PICKED;

		clearData ();

		clearOpenDeck ();
		clearClosedDeck ();
		clearJokerCard ();
	}

	private void clearJokerCard()
	{
		jokerCard.displayAsClosedCard(true);
		jokerHolder.SetActive(false);
		jokerCard.transform.DOLocalRotate(new Vector3(0,0,0), 0);
		jokerHolder.transform.localPosition = new Vector3(0, 40);
	}

	public void clearOpenDeck()
	{
		openCard1.displayAsClosedCard(true);
		openCard1Holder.transform.localPosition = new Vector3(0, 30);
		openCard1Holder.SetActive(false);
		discardCardsButton.gameObject.SetActive(false);
	}
	
	private void clearClosedDeck()
	{
		// Size 0 hides every deck; the decks are then moved back to the center x that the animated
		// deal slides them from.
		setClosedDeckSize(0, true);

		foreach(Image deck in decks)
		{
			Vector2 position = deck.transform.localPosition;
			position.x = RummyGameData.Instance.centerDeckPosition.x;
			deck.transform.localPosition = position;
		}
	}

	public void clearData(bool clearJoker = true)
	{
		closedDeckPercent = 0;

		if(openCardsList != null)
		{
			openCardsList.Clear();
		}

		if(clearJoker) 
			RummyGameData.Instance.jokerCardValue = string.Empty;
	}

	public void addOpenCard(string cardValue, bool updateView = true)
	{
		// The joker flag depends on jokerCardValue at the moment the card is added.
		CardData data = new CardData(cardValue, RummyGameData.Instance.isJokerCard(cardValue), true);
		this.openCardsList.Add(data);

		if(updateView)
		{
			refreshOpenCardView();
		}
	}

	public void removeCardFromOpenCard(string cardValue)
	{
		RummyDeckLoader.instance.removeBusyLoader ();

		// Searching from the end removes the most recent matching card; only one copy goes, and
		// with no match the list is unchanged but still redrawn.
		for(int i = openCardsList.Count - 1; i >= 0; i--)
		{
			if(cardValue.Equals(openCardsList[i].cardValue))
			{
				openCardsList.RemoveAt(i);
				break;
			}
		}
		refreshOpenCardView();
	}

	private void showArrowAnimation()
	{	
		// Bets rummy tables get no pick arrows.
		if (RummyGameData.Instance.isBetsRummy ()) 
		{
			return;
		}
		// Clearing first stops repeated calls from stacking loops and restarts the arrows from
		// their base positions.
		removeArrowAnimation();
		openDeckArrow.gameObject.SetActive(true);
		closedDeckArrow.gameObject.SetActive(true);
		// Each arrow bobs 40 units up and back every 0.5, looping without end until
		// removeArrowAnimation kills it.
		openDeckArrowTween = openDeckArrow.transform.DOLocalMoveY(openDeckArrow.transform.localPosition.y + 40f ,0.5F, true).SetLoops(-1, LoopType.Yoyo);
		closeDeckArrowTween = closedDeckArrow.transform.DOLocalMoveY(closedDeckArrow.transform.localPosition.y + 40f ,0.5F, true).SetLoops(-1, LoopType.Yoyo);
	}

	public void removeArrowAnimation()
	{
		openDeckArrowTween.Kill(false);
		closeDeckArrowTween.Kill(false);
		openDeckArrow.transform.localPosition = new Vector2(RummyGameData.Instance.openDeckPosition.x + 15f , RummyGameData.Instance.openDeckPosition.y + 35f) ;
		closedDeckArrow.transform.localPosition = new Vector2(RummyGameData.Instance.closedDeckPosition.x + 15f , RummyGameData.Instance.closedDeckPosition.y + 35f) ;
		openDeckArrow.gameObject.SetActive(false);
		closedDeckArrow.gameObject.SetActive(false);
	}

	public void showPickCardGlow(long delay)
	{	
		// Glow is shown only to a playing local player and never on bets rummy tables.
		if(!RummyPlayerProfiles.Instance.amIPlayingPlayer || RummyGameData.Instance.isBetsRummy())
		{
			return;
		}
		removePickCardGlow();
		// Invoke takes seconds as a float, so delay is converted and read as seconds;
		// removePickCardGlow cancels the pending start.
		Invoke("startGlow",delay);
	}



	private void startGlow()
	{
		openCardGlow.gameObject.SetActive(true);
		openCardGlow.transform.SetSiblingIndex(0);
		closeCardGlow.gameObject.SetActive(true);
		animateGlow();

		// Checked again when the delayed start runs, so arrows follow the player state at that
		// moment.
		if(RummyPlayerProfiles.Instance.amIPlayingPlayer)
			showArrowAnimation();

	}
	//Animation of glows on open and close decks
	public void animateGlow()
	{
		// The target is transparent white, so each glow pulses between its current alpha and 0.
		Color testColor = new Color();

		testColor.r = 1f;
		testColor.g = 1f;
		testColor.b = 1f;
		testColor.a = 0f;
		openCardGlowTween = DOTween.To(()=> openCardGlow.color, x=> openCardGlow.color = x, testColor, 0.5F).SetLoops(-1, LoopType.Yoyo);
		closeCardGlowTween = DOTween.To(()=> closeCardGlow.color, x=> closeCardGlow.color = x, testColor, 0.5F).SetLoops(-1, LoopType.Yoyo);
	}

	//Remove all the glow.
	public void removePickCardGlow()
	{
		CancelInvoke("startGlow");
		Color testColor = new Color();

		testColor.r = 1f;
		testColor.g = 1f;
		testColor.b = 1f;
		// Restoring opaque white lets the next animateGlow start from full alpha.
		testColor.a = 1f;
		openCardGlow.gameObject.SetActive(false);
		closeCardGlow.gameObject.SetActive(false);
		openCardGlowTween.Kill(false);
		closeCardGlowTween.Kill(false);
		openCardGlow.color = testColor;
		closeCardGlow.color = testColor;
		openCardGlow.transform.localPosition = new Vector2(3,-3);
		closeCardGlow.transform.localPosition = new Vector2(RummyGameData.Instance.closedDeckPosition.x + 1f, RummyGameData.Instance.closedDeckPosition.y - 3f);
		removeArrowAnimation();
	}


	/// <summary>
	/// openCards must not be empty, since the dummy shows its last card. The dummy card flips and
	/// slides away while openCard1 bobs up and back. Then the shuffle object shows for 3 seconds
	/// before StopReshufflingAnim redraws from the stored data.
	/// </summary>
	public void onReshuffle(float closedDeckSize, List<string> openCards)
	{
		setClosedDeckSize(closedDeckSize, false);
		setOpenCardsList(openCards, false);
		int size = openCardsList.Count;
		openDeckDummy.displayAsOpenCard (true);
		openDeckDummy.setCategoricView(RummySingleCard.CardCategory.OPENCARD);
		openDeckDummy.changeCard(openCardsList[size - 1], RummySingleCard.CardCategory.HANDCARD,false);
		openDeckDummy.displayAsOpenCard(true);
		openDeckDummy.gameObject.SetActive (true);
		openCardDummyAnim = DOTween.Sequence();
		openCardDummyAnim.Append (openCard1.transform.DOLocalMoveY(50, 1f,true)); 
		openCardDummyAnim.InsertCallback (0.5f,()=>{
			openDeckDummy.flipCard (false, 0.5f, 0, true, null, null, true, RummySingleCard.CardCategory.HANDCARD);
		});
		openCardDummyAnim.Append (openDeckDummy.transform.DOLocalMoveX(-410,1f));
		openCardDummyAnim.Join (openCard1.transform.DOLocalMoveY(0, 1f,true));
		openCardDummyAnim.OnComplete(()=>{
				openDeckDummy.gameObject.SetActive (false);
				cardShufflingAnimGO.SetActive(true);
				AudioPlayer.instance.playSound (AudioPlayer.instance.CARD_SHUFFLE);
				Invoke("StopReshufflingAnim",3);
		});

	}

	/// <summary>
	/// Also callable before the 3-second timer runs; it kills the sequence, resets the dummy to the
	/// origin and redraws the decks and open card.
	/// </summary>
	public void StopReshufflingAnim(){
		openDeckDummy.gameObject.SetActive (false);
		cardShufflingAnimGO.SetActive(false);
		if(openCardDummyAnim!=null)
			openCardDummyAnim.Kill(false);
		openDeckDummy.transform.localPosition = new Vector2(0,0);
		setClosedDeckSize(closedDeckPercent, true);
		refreshOpenCardView ();
	}

}
