/*
 * Drives one seat's row of hand-card images: it lays them out by chair, opens or closes them with
 * or without animation, loads card data and joker substitutions, and runs the pack and highlight
 * effects. setChairNumber has to run before layout-dependent calls, because chair 2 gets different
 * sizing, spacing and placement than the other chairs. Each card image's CardView component does
 * the per-card drawing and flipping, and this class steps through cardFront to hand calls to each
 * one. currentState and isCardsAreOpen link setState to the joker reveal, which fires only for the
 * local player's seat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HandCards : MonoBehaviour
{
	public Image[] cardFront;

	private List<String> cardList;
	/// <summary>
	/// Starts at OPEN, the enum's zero value, until Start or resetCardsData sets it to CLOSED.
	/// </summary>
	private HandCardStates currentState;

	private int chairNumber;

	/// <summary>
	/// Set to true after the local seat's joker reveal has played; cleared on every move to CLOSED,
	/// so the reveal can play again on the next animated open.
	/// </summary>
	private bool isCardsAreOpen;
	private readonly string CLASSNAME = "HandCards";

	/// <summary>
	/// Holds only the colour tweens from the latest packColorAnimation call, so killPackAnimation
	/// can stop them.
	/// </summary>
	List<Tween> tweenColorList = new List<Tween>();


	public enum HandCardStates
	{
		OPEN,
		CLOSED
	}

	void Start ()
	{
		// No animation here, so the card faces snap shut and the state becomes CLOSED.
		setState (HandCardStates.CLOSED, false);
	}

	public void setCardsSize ()
	{
		int columns = cardFront.Length;
		for (int i = 0; i < columns; i++) {
			CardView cardZero = getCardViewScript (cardFront [i]);
			// Cards for any chair other than 2 are shrunk to 72% in both the image rect and the
			// CardView's size factor; chair 2 keeps full size and is marked as the main player
			// instead.
			if (chairNumber != 2) {
				Vector2 inGameCardSize = cardFront [i].GetComponent<RectTransform> ().sizeDelta;
				inGameCardSize.x = inGameCardSize.x * 0.72f;
				inGameCardSize.y = inGameCardSize.y * 0.72f;
				cardFront [i].GetComponent<RectTransform> ().sizeDelta = inGameCardSize;	
				if (cardZero != null) {
					cardZero.setSizeFactor (0.72f);
				}
			} else {
				if (cardZero != null) {
					cardZero.setPlayerType (CardView.PLAYER_MAIN);
				}
			}
		}
	}

	public void setCardPosition ()
	{
		int columns = cardFront.Length;
		for (int i = 0; i < columns; i++) {
			if (chairNumber != 2) {
				Vector3 localPos = cardFront [i].GetComponent<RectTransform> ().localPosition;
				// Cards are placed leftward from the last one. With a width of 100 and three
				// cards, x comes out as about -117.6, -58.8 and 0, so the card at index 2 sits at
				// the origin.
				localPos.x = -cardFront [i].GetComponent<RectTransform> ().rect.width / 1.7f * (2 - i);
				localPos.y = 0;
				cardFront [i].GetComponent<RectTransform> ().localPosition = localPos;
				cardFront [i].GetComponent<RectTransform> ().localScale = new Vector3 (1.0f, 1.0f);
			} else {
				Vector3 localPos = cardFront [i].GetComponent<RectTransform> ().localPosition;
				// Chair 2 uses the divisor 1.55 for wider spacing. With a width of 100, x is about
				// -129.0, -64.5 and 0.
				localPos.x = -cardFront [i].GetComponent<RectTransform> ().rect.width / (1.55f) * (2 - i);
				localPos.y = 0;
				cardFront [i].GetComponent<RectTransform> ().localPosition = localPos;
				cardFront [i].GetComponent<RectTransform> ().localScale = new Vector3 (1, 1);
			}
		}
	}

	public void setChairNumber (int chairNumber)
	{
		this.chairNumber = chairNumber;
		// Size runs before position because the spacing reads each rect's width.
		setCardsSize ();
		setCardPosition ();
		Vector3 localPos;
		// Chairs 0, 1, 3 and 4 share one placement; only chair 2 is moved elsewhere. Any other
		// value leaves the container where it is.
		switch (chairNumber) {
		case 0:
			localPos = this.gameObject.GetComponent<RectTransform> ().localPosition;
			localPos.x = 35;
			localPos.y = -145;
			this.gameObject.GetComponent<RectTransform> ().localPosition = localPos;
			break;
		case 1:
			localPos = this.gameObject.GetComponent<RectTransform> ().localPosition;
			localPos.x = 35;
			localPos.y = -145;
			this.gameObject.GetComponent<RectTransform> ().localPosition = localPos;
			break;
		case 2:
			localPos = this.gameObject.GetComponent<RectTransform> ().localPosition;
			localPos.x = 200;
			localPos.y = -40;
			this.gameObject.GetComponent<RectTransform> ().localPosition = localPos;
			break;
		case 3:
			localPos = this.gameObject.GetComponent<RectTransform> ().localPosition;
			localPos.x = 35;
			localPos.y = -145;
			this.gameObject.GetComponent<RectTransform> ().localPosition = localPos;
			break;
		case 4:
			localPos = this.gameObject.GetComponent<RectTransform> ().localPosition;
			localPos.x = 35;
			localPos.y = -145;
			this.gameObject.GetComponent<RectTransform> ().localPosition = localPos;
			break;
		}
	}

	public HandCardStates getState ()
	{
		return currentState;
	}

	public void killAnimations ()
	{
		if (cardFront != null) {
			for (int i = 0; i < cardFront.Length; i++) {
				CardView cardView = getCardViewScript (cardFront [i]);
				if (cardView != null) {
					cardView.killAnimation ();
				}

				// The DOTween kill walks the images from last to first, while the CardView kill
				// walks them from first to last; every image is covered either way.
				Image cardInHand = cardFront [cardFront.Length - 1 - i];
				if (cardInHand != null) {
					DOTween.Kill (cardInHand.transform);
				}
			}
		}
	}

	public void setState (HandCardStates state, bool animation = false)
	{
		showLog ("setState : state = " + state + " : animation = " + animation);
		setState (state, animation, false);
	}

	CardView getCardViewScript (Image cardViewObj)
	{
		CardView cardView = null;
		if (cardViewObj != null) {
			cardView = cardViewObj.GetComponent<CardView> ();
		}
		return cardView;
	}

	public void setState (HandCardStates state, bool animation, bool revealJokerCards)
	{
		showLog ("setState : state = " + state + " : animation = " + animation + " : revealJokerCards = " + revealJokerCards + " : this.currentState = " + currentState);
		switch (state) {
		case HandCardStates.OPEN:
			{
				// Animation runs only on a real change of state. Repeating the current state, or
				// passing animation as false, sets each CardView's face directly.
				if (currentState == state || !animation) {
					int len = cardFront.Length;
					for (int i = 0; i < len; i++) {
						CardView cardView = getCardViewScript (cardFront [i]);
						if (cardView != null) {
							cardView.setOpen (true);
						}
					}
				} else {
					openCardAnimation (revealJokerCards);
				}
				break;
			}
		case HandCardStates.CLOSED:
			{
				// Closing always clears the reveal flag, even when it snaps without animation.
				setIsCardsAreOpen (false);
				if (currentState == state || !animation) {
					int len = cardFront.Length;
					for (int i = 0; i < len; i++) {
						CardView cardView = getCardViewScript (cardFront [i]);
						if (cardView != null) {
							cardView.setOpen (false);
						}
					}
				} else {
					closeCardAnimation ();
				}
				break;
			}
		}
		// Set after the switch so the comparisons above see the previous state.
		currentState = state;
	}

	private void openCardAnimation (bool revealJokerCards)
	{
		showLog ("openCardAnimation : cardFront = " + cardFront + " : GamePlayConstants.MY_SEAT_POS = " + GamePlayConstants.MY_SEAT_POS + " : chairNumber = " + chairNumber + " : getIsCardsAreOpen() = " + getIsCardsAreOpen() + " : revealJokerCards = " + revealJokerCards);
		if (cardFront != null) {

			for (int i = 0; i < cardFront.Length; i++) {
				CardView cardView = getCardViewScript (cardFront [i]);
				if (cardView != null) {
					cardView.openCardAnimation ();
				}
			}

		}

		// The joker reveal runs only for the local player's chair, with a 1-second delay, and at
		// most once until the cards are closed again.
		if (GamePlayConstants.MY_SEAT_POS == chairNumber && !getIsCardsAreOpen()) {
			playJokerRevealAnimation (1.0f, revealJokerCards);
			setIsCardsAreOpen (true);
		}
	}

	public void setIsCardsAreOpen (bool isCardsOpen)
	{
		isCardsAreOpen = isCardsOpen;
	}

	public bool getIsCardsAreOpen ()
	{
		return isCardsAreOpen;
	}

	private void closeCardAnimation ()
	{
		if (cardFront != null) {
			for (int i = 0; i < cardFront.Length; i++) {
				CardView cardView = getCardViewScript (cardFront [i]);
				if (cardView != null) {
					cardView.closeCardAnimation ();
				}
			}
		}
	}

	public void setOpenCardsData (List<String> cardList, List<String> jokerCards, List<String> jokersInHandCards)
	{
		showLog ("setOpenCardsData : cardList = " + ConversionUtility.stringListToString (cardList) + " : jokerCards = " + ConversionUtility.stringListToString (jokerCards) + " : jokersInHandCards = " + ConversionUtility.stringListToString (jokersInHandCards));
		this.cardList = cardList;
		// Indexing assumes cardFront holds at least as many images as cardList has entries, and
		// that any converted joker array matches the cards one to one.
		string[] cards = cardList.ToArray ();

		string[] convertedJokerCards = null;
		if (jokerCards != null && jokerCards.Count > 0) {
			convertedJokerCards = Variation.instance.getJokerCardsArray (cardList, jokerCards);
		}

		bool isThisAJokerCard = false;

		for (int i = 0; i < cards.Length; i++) {
			string jokerCard = String.Empty;
			isThisAJokerCard = false;
			if (convertedJokerCards != null) {
				// A slot whose converted value differs from the dealt card is treated as a joker
				// substitution; otherwise joker status comes from jokersInHandCards.
				if (!convertedJokerCards [i].Equals (cards [i])) {
					jokerCard = convertedJokerCards [i];
					isThisAJokerCard = true;
				} else {
					isThisAJokerCard = Variation.instance.isThisAJokerCard (jokersInHandCards, cards [i]);
				}
			} else {
				isThisAJokerCard = Variation.instance.isThisAJokerCard (jokersInHandCards, cards [i]);
			}

			CardView cardZero = getCardViewScript (cardFront [i]);
			if (cardZero != null) {
				// Until the CardView reports its jokers as converted, the substituted card is
				// drawn first and the dealt card goes second; after that, the dealt card comes
				// first.
				if (jokerCard != String.Empty && !cardZero.isJokerCardsConverted()) {
					cardZero.setMyDrawable (chairNumber, jokerCard, cards [i], isThisAJokerCard);
				} else {
					cardZero.setMyDrawable (chairNumber, cards [i], jokerCard, isThisAJokerCard);
				}
			}
		}
	}

	public void packAnimation ()
	{
		packColorAnimation ();
		// For chair 2, closed cards slide left by 10 per index (0, -10, -20 for three cards) over
		// 0.5 s. Other chairs pull cards 0 and 2 inward by 15 each, which needs at least three
		// images.
		if (chairNumber == 2) {
			for (int i = 0; i < cardFront.Length; i++) {
				if (!isCardsAreOpen) {
					cardFront [i].transform.DOLocalMoveX (cardFront [i].transform.localPosition.x - 10 * i, 0.5f).SetEase (Ease.OutCubic);
				}
			}
		} else {
			cardFront [0].transform.DOLocalMoveX (cardFront [0].transform.localPosition.x + 15, 0.5f).SetEase (Ease.OutCubic);
			cardFront [2].transform.DOLocalMoveX (cardFront [2].transform.localPosition.x - 15, 0.5f).SetEase (Ease.OutCubic);
		}

	}

	public float cardHighLightAnimation (float delay)
	{
		if (cardFront != null) {
			for (int i = 0; i < cardFront.Length; i++) {
				Image cardView = cardFront [cardFront.Length - 1 - i];
				if (cardView != null) {
					// Each card pulses to 125% and back (two yoyo loops of 0.25 s), staggered 0.12
					// s per card from the last one, then asks for a joker transform without
					// animation.
					cardView.transform.DOScale (new Vector3 (1.25f, 1.25f, 1), 0.25f).SetDelay (0.12f * i + delay).SetLoops (2, LoopType.Yoyo).SetEase (Ease.Linear).OnComplete (() => {
						bool toAnimate = false;
						jokerRevealAnimation (cardView, delay, i, toAnimate);
					});
				}
			}
		}
		// Callers get a fixed 0.8 whatever the number of cards.
		return 0.8f;
	}

	public float playJokerRevealAnimation (float delay, bool toAnimate)
	{
		if (cardFront != null) {
			for (int i = 0; i < cardFront.Length; i++) {
				Image cardView = cardFront [cardFront.Length - 1 - i];
				if (cardView != null) {
					jokerRevealAnimation (cardView, delay, i, toAnimate);
				}
			}
		}
		return 0.8f;
	}

	private float jokerRevealAnimation (Image cardView, float delay, int testIndex, bool toAnimate)
	{
		CardView cardZero = getCardViewScript (cardView);
		if (cardZero != null) {
			bool isJokerCard = cardZero.hasJokerCard ();
			bool isJokerCardsConverted = cardZero.isJokerCardsConverted ();
			// Only a card that holds a joker and has not yet been converted plays the transform.
			if (isJokerCard && !isJokerCardsConverted) {
				cardZero.showTransformAnimation (toAnimate);
			}
		}
		return 0.8f;
	}

	public void resetCardsData ()
	{
		if (cardFront != null) {
			for (int i = 0; i < cardFront.Length; i++) {
				CardView cardView = getCardViewScript (cardFront [i]);
				if (cardView != null) {
					cardView.setJokerCardsConverted (false);
				}
			}
		}
		// Only the stored state changes; the card faces are left as they are, so the next animated
		// open will play.
		currentState = HandCardStates.CLOSED;
	}

	private void showLog (string msg)
	{
		// Prefixes a 12-hour timestamp with milliseconds and the class name.
		ParentController.showLog (DateTime.Now.ToString ("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
	}

	public void setNormalColor ()
	{
		// Resets every Image under this object, including the container's own, undoing the grey
		// from packColorAnimation.
		Component[] allImageArr = gameObject.GetComponentsInChildren (typeof(Image));
		foreach (Image imgView in allImageArr) {
			imgView.color = Color.white;
		}
	}

	public void killPackAnimation ()
	{
		foreach (Tween tween in tweenColorList) {
			tween.Kill ();
		}
	}

	public void packColorAnimation ()
	{
		// The list is cleared before new tweens go in, so earlier tweens are no longer tracked by
		// killPackAnimation.
		tweenColorList.Clear ();
		Component[] allImageArr = gameObject.GetComponentsInChildren (typeof(Image));
		foreach (Image childRenderer in allImageArr) {
			// Fades each child Image toward grey over 0.5 s, capturing that image in the getter
			// and setter.
			tweenColorList.Add (DOTween.To (() => childRenderer.color, x => childRenderer.color = x, Color.gray, 0.5f));
		}
	}
}
