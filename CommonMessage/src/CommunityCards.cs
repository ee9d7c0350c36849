/*
 * Runs the five community cards of a poker table. It stores the card codes, reveals the flop, turn
 * and river with optional fly-in tweens, raises the winning cards and dims the rest, then tells
 * PokerGameController to go on to the player win. Which cards get created depends on how many card
 * objects are already active compared with cardDatas.Count. Every tween uses TWEENID, so reset can
 * kill them all together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using CommonLibrary;


public class CommunityCards : MonoBehaviour
{
	public TableContents tableContents;
	[SerializeField] PokerCard[] pokerCards = new PokerCard[5];
	[SerializeField] Image[] shadow = new Image[5];
	/// <summary>
	/// Local slot positions 76 units apart on x at y 45. Cards and shadows both use them.
	/// </summary>
	Vector3[] cardPos = { new Vector3 (-155, 45, 0), new Vector3 (-79, 45, 0), new Vector3 (-3, 45, 0), new Vector3 (73, 45, 0), new Vector3 (149, 45, 0) };

	int SIBLINGINDEX_SHADOW = 0;
	/// <summary>
	/// Shared tween id; DOTween.Kill(TWEENID) in reset stops every pending deal and highlight
	/// tween.
	/// </summary>
	int TWEENID = 20;

	List<string> cardDatas = new List<string>();

	TouchScreenKeyboard tc;

	public TableContents getTableContents ()
	{
		return tableContents;
	}

	// Use this for initialization
	void Start ()
	{
		setShadowPos ();
	}

	IEnumerator testwintype(){
		yield return new WaitForSeconds(2f);
		tableContents.startBannerAnim(1);
	}
        
	IEnumerator testDealCardMessage(){
		yield return new WaitForSeconds (2f);
		PokerMessage.DealCards dealCards = new PokerMessage.DealCards ();
		List<string> aa = new List<string> ();
		aa.Add ("3c");
		aa.Add ("3s");
		aa.Add ("3d");
		aa.Add ("5c");
		aa.Add ("5s");
		dealCards.communityCard = aa;
		handleCommunityCards(dealCards);
	}

	void handleCommunityCards (PokerMessage.DealCards dealCards)
	{
		setData(dealCards.communityCard);
		if (dealCards.communityCard.Count > 0) {
			// A dealType of 1000 places the cards without animation; any other value animates
			// them.
			if (dealCards.dealType == 1000) {
				showCards (false);
			} else {
				showCards (true);
			}
		}
	}

	void setCardsPos ()
	{
		for (int i = 0; i < pokerCards.Length; i++) {
			pokerCards [i].gameObject.transform.localPosition = cardPos [i];
		}
	}

	void setShadowPos ()
	{
		for (int i = 0; i < shadow.Length; i++) {
			shadow [i].gameObject.transform.localPosition = cardPos [i];
			// Index 0 puts each shadow behind the cards that share its parent.
			shadow [i].gameObject.transform.SetSiblingIndex (SIBLINGINDEX_SHADOW);
		}
	}

	void setCardData ()
	{
		pokerCards [0].setMyDrawable (2, "4d");
		pokerCards [1].setMyDrawable (2, "5s");
		pokerCards [2].setMyDrawable (2, "8c");
		pokerCards [3].setMyDrawable (2, "9d");
		pokerCards [4].setMyDrawable (2, "11s");
	}

	IEnumerator testhiglight ()
	{
		yield return new WaitForSeconds (5f);
		List<string> aa = new List<string> ();
		aa.Add ("3c");
		aa.Add ("3s");
		aa.Add ("3d");
		aa.Add ("5c");
		aa.Add ("5s");
		performWinAnimation (aa,1);
		yield return new WaitForSeconds (1f);
		DG.Tweening.DOTween.Kill (TWEENID, false);
	}

	public void performWinAnimation (List<string> arrayList , int wintype)
	{
		// With no winning cards there is nothing to highlight, so control passes straight to the
		// controller's player win.
		if (arrayList.Count == 0) {
            TriggerPotWinDelay();
            return;
		}
        
        for (int i = 0; i < shadow.Length; i++) {
			if (pokerCards [i].gameObject.activeSelf) {
				shadow [i].gameObject.SetActive (true);
			}
		}

		List<int> win_pos = new List<int> ();
		List<int> lose_pos = new List<int> ();
		for (int j = 0; j < pokerCards.Length; j++) {
			// Cards are matched by their card string, so every slot is sorted into win or lose.
			if (arrayList.Contains (pokerCards [j].getCarddata ())) {
				win_pos.Add (j);
			} else {
				lose_pos.Add (j);
			}
		}
		winningCardAnimation (win_pos);
		loseCardAnimation (lose_pos);
		tableContents.startBannerAnim (wintype);
	}
    
	public void StopBannerAnimsDeactivate ()
	{
		tableContents.stopBannerAnim ();
	}

	void winningCardAnimation (List<int> pos)
	{
		// With no winners, an empty 3.5 s sequence gives the same timing as a highlight, so
		// OnHighlightComplete still fires.
		if (pos.Count != 0) {
			AudioPlayer.instance.playSound(AudioPlayer.instance.WINTYPE1, 0);
		} else {
			Sequence empty = DOTween.Sequence ();
			empty.id = TWEENID;
			empty.AppendInterval (3.5f);
			empty.AppendCallback (() => {
				setNormalColor ();
				OnHighlightComplete ();
			});
		}

		for (int i = 0; i < pos.Count; i++) {
			int p = pos [i];
			PokerCard pc = pokerCards [p];
			pc.gameObject.transform.SetAsLastSibling ();
			Vector3 pos76 = cardPos [p];
			// Each winner rises from y 45 to 76 over 0.5 s and drops back at 3 s, so every
			// sequence lasts 3.5 s.
			pos76.y = 76;
			pos76.z = -90;

			Vector3 pos45 = cardPos [p];

			Sequence s = DOTween.Sequence ();
			s.id = TWEENID;
			s.Append (pc.gameObject.transform.DOLocalMove (pos76, 0.5f));
			s.Insert (3f, pc.gameObject.transform.DOLocalMove (pos45, 0.5f));


			// Only the last winner carries the callback; because all the sequences are the same
			// length, it fires when every card is back.
			if (i == pos.Count - 1) {
				s.AppendCallback (() => {
					setNormalColor ();
					OnHighlightComplete ();
				});
			}
		}
	}

	void loseCardAnimation (List<int> pos)
	{
		for (int i = 0; i < pos.Count; i++) {
			PokerCard pc = pokerCards [pos [i]];
			// Losers move behind the other cards before dimming.
			pc.gameObject.transform.SetAsFirstSibling ();
			pc.dimCardAnimation ();                
		}
	}

	void setNormalColor ()
	{
		for (int i = 0; i < pokerCards.Length; i++) {
			pokerCards [i].setNormalColor ();
		}
	}
   

	public void reset ()
	{
		cardDatas.Clear ();//clear for rematch
		setNormalColor ();
		DG.Tweening.DOTween.Kill (TWEENID, false);
		for (int i = 0; i < pokerCards.Length; i++) {
			pokerCards [i].gameObject.SetActive (false);
			shadow [i].gameObject.SetActive (false);
			// Hiding then moving each card to the end leaves cards 0–4 drawn after the shadows.
			pokerCards [i].gameObject.transform.SetAsLastSibling ();
		}
		tableContents.stopBannerAnim ();
		tableContents.resetBetView ();
	}

	public void setData (List<string> cardDatas)
	{
		// Keeps the caller's list reference, not a copy, so Clear in reset empties the caller's
		// list too.
		this.cardDatas = cardDatas;
	}

    


	public void ResetOnResume ()
	{
		// Places every stored card open in its slot at once. createCommunityCard returns early
		// once all five slots are active.
		for (int i = 0; i < cardDatas.Count; i++) {
			createCommunityCard (i, cardDatas [i], false, 0);
		}
		for (int i = 0; i < communityCardSize (); i++) {
			pokerCards[i].setOpen(true);
			pokerCards[i].gameObject.transform.localPosition = cardPos[i];
		}

		// Active cards are forced back to a scale of 1.
		for (int j = 0; j < 5; j++) {
			if (pokerCards[j].gameObject.activeInHierarchy) {
				pokerCards[j].gameObject.transform.localScale = new Vector3 (1,1,1);
			}
		}
	}

	int communityCardSize ()
	{
		// Counts active card objects; showCards uses this to tell what is already on the table.
		int count = 0;
		for (int i = 0; i < pokerCards.Length; i++) {
			if (pokerCards [i].gameObject.activeSelf) {
				count++;
			}
		}
		return count;
	}

	void resetWinAnimation ()
	{
		for (int i = 0; i < pokerCards.Length; i++) {
			PokerCard pc = pokerCards [i];
			pc.gameObject.transform.SetAsFirstSibling ();
			pc.setOpen (true);
			pc.gameObject.transform.localPosition = cardPos [i];
            pc.setCardDefaultScale();
		}
	}

	void showflopCards (bool animate, bool sequencing, float delay)
	{
		float flopSpeed = 0.15f;
		if (sequencing == false) {
			// Without sequencing, the three flop cards get no flip delay.
			flopSpeed = 0f;
		}
		if (animate) {
			Sequence s = DOTween.Sequence ();
			s.id = TWEENID;
			s.SetDelay (delay);
			// The flop's three flips are staggered by 0, 0.15 and 0.30 s after each card lands.
			s.AppendCallback (() => {
				createCommunityCard (0, cardDatas [0], animate, 0f);
				createCommunityCard (1, cardDatas [1], animate, 0.15f);
				createCommunityCard (2, cardDatas [2], animate, 0.30f);
			});
		} else {
			createCommunityCard (0, cardDatas [0], animate, 0f * flopSpeed);
			createCommunityCard (1, cardDatas [1], animate, 1f * flopSpeed);
			createCommunityCard (2, cardDatas [2], animate, 2f * flopSpeed);
		}
	}

	void showTurnCard (bool animate, float delay)
	{
		if (animate) {
			Sequence s = DOTween.Sequence ();
			s.id = TWEENID;
			s.SetDelay (delay);
			s.AppendCallback (() => {
				createCommunityCard (3, cardDatas [3], animate, 0f);
			});
		} else {
			createCommunityCard (3, cardDatas [3], animate, 0f);
		}
	}

	void showRiverCard (bool animate, float delay)
	{
		if (animate) {
			Sequence s = DOTween.Sequence ();
			s.id = TWEENID;
			s.SetDelay (delay);
			s.AppendCallback (() => {
				createCommunityCard (4, cardDatas [4], animate, 0f);
			});
		} else {
			createCommunityCard (4, cardDatas [4], animate, 0f);
		}
	}

	public void showCards (bool animate)
	{
		// Example with 5 cards and none shown, animated: the flop flies in at once, the turn after
		// 1.2 s and the river after 2.1 s. With 3 shown, the turn comes after 0.1 s and the river
		// after 0.9 s. If the table already holds at least as many cards as the data,
		// resetWinAnimation only restores the slots. Other counts do nothing.
		switch (cardDatas.Count) {
		case 3:
			if (communityCardSize () == 0) {
				showflopCards (animate, true, 0);
			} else {
				resetWinAnimation ();
			}
			break;
		case 4:
			if (communityCardSize () > 3) {
				resetWinAnimation ();
			} else {
				if (communityCardSize () == 0) {
					showflopCards (animate, false, 0);
				}
				showTurnCard (animate, 0f);
			}
			break;
		case 5:
			if (communityCardSize () > 4) {
				resetWinAnimation ();
			} else {
				if (communityCardSize () == 0) {
					showflopCards (animate, false, 0);
					showTurnCard (animate, 0f + 1.2f);
					showRiverCard (animate, 0.9f + 1.2f);
				} else if (communityCardSize () == 3) {
					showTurnCard (animate, 0.1f);
					showRiverCard (animate, 0.9f);
				} else {
					showRiverCard (animate, 0f);
				}


			}
			break;
		}
	}

	void createCommunityCard (int cardNumber, string cardValue, bool animate, float delay)
	{
		int p = cardNumber;

		// Once all five cards are active, nothing is changed.
		if (communityCardSize () >= 5) {
			return;
		}
		PokerCard pc = pokerCards [p];
		pc.setMyDrawable (2, cardValue);
		Image s = shadow [p];

		if (animate) {
			pc.setOpen (false);
			// Animated cards start face down and hidden at (-3, 279, 200). They appear when the
			// 0.5 s OutCubic move begins and flip with the given delay on arrival.
			pc.gameObject.transform.localPosition = new Vector3 (-3, 276 + 3, 200);
            pc.gameObject.SetActive (false);
			Tween t = pc.gameObject.transform.DOLocalMove (cardPos [p], 0.5f);
			t.id = TWEENID;
			t.SetEase (Ease.OutCubic);
			t.OnStart (() => {
                pc.gameObject.SetActive (true);
			});
			t.OnComplete (() => {
				pc.openCardAnimation (delay);
			});
		} else {
			pc.gameObject.SetActive (true);
                pc.gameObject.transform.localPosition = cardPos[p];
			pc.setCardDefaultScale ();
			pc.setOpen (true);
			s.gameObject.SetActive (true);
		}
	}


	void OnHighlightComplete ()
	{
		TriggerPotWinDelay ();
	}

	void TriggerPotWinDelay ()
	{
		// Hands the end of the board animation to the controller's player-win step.
		PokerGameController.Instance.TriggerPlayerWin ();
	}
}
