/*
 * Animates dealing three face-down cards to each player in the DEALME state. It then settles the
 * local player's cards and tells every player view that dealing is over. doCardDealing creates
 * card-back images under per-chair layers and tweens each one from a fixed dealer point to its
 * hand slot. The finish runs from the completion callback of the last scale tween. cardBackList
 * keeps every card created so the next deal or killandClear can destroy them, while myCards keeps
 * only chair 2's cards for the settle step.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class CardDealing : MonoBehaviour
{
    /// <summary>
    /// Chair index of the local player; its cards are dealt at full scale and get the settle
    /// animation.
    /// </summary>
    private const int MY_CHAIR = 2;

    List<GameObject> cardBackList = new List<GameObject>();
    List<GameObject> myCards = new List<GameObject>();
    List<PlayerView> playerSequence;
    Vector3 dealerPos = new Vector3(7, 95, 0);
    /// <summary>
    /// Parent layers indexed by chair number, so chair numbers must stay within 0 to 4.
    /// </summary>
    public GameObject[] layers = new GameObject[5];
    public Sprite cardBack;
   
    public void doCardDealing(float masterDelay,List<PlayerView> playerSequence)
    {
        this.playerSequence = playerSequence;
        // Clears the previous deal first; otherwise old card objects would stay on screen and
        // myCards would hold stale entries.
        killandClear();
       
        float delay = 0;
        float totaltime = 0.65f;
        Tween lastTween = null;

        // Deals round by round, so each player gets card 0 before anyone gets card 1; count also
        // picks the hand slot, so each hand needs at least three cardFront entries.
        for (int count = 0; count < 3; count++)
        {
            for (int localCount = 0; localCount < playerSequence.Count; localCount++)
            {
                PlayerView pView = playerSequence[localCount];
                if (pView != null && pView.getState() == PlayerView.PlayerStates.DEALME)
                {
                    GameObject cardObj = cardBackObject(pView.chairNumber);
                    // Kept hidden until its scale tween starts, so delayed cards do not sit
                    // visibly at the dealer point.
                    cardObj.SetActive(false);
                    cardObj.transform.localPosition = dealerPos;
                    Vector3 targetPOS = pView.handCards.cardFront[count].transform.TransformPoint(new Vector3(0, 0, 0));
                    cardObj.transform.DOMove(targetPOS, totaltime).SetDelay(delay + masterDelay);
                    Vector3 targetScale = new Vector3(0.72f, 0.72f);
                    if (pView.chairNumber == MY_CHAIR)
                    {
                        targetScale = new Vector3(1, 1);
                    }
                    Tween scaleTween = cardObj.transform.DOScale(targetScale, totaltime)
                        .SetDelay(delay + masterDelay)
                        .OnStart(()=>
                        {
                            startThrow(cardObj);
                        });
                    Vector3 rotationTo = new Vector3(0, 0, -360);
                    Tween rotationTween = cardObj.transform.DOLocalRotate(rotationTo, totaltime, RotateMode.FastBeyond360).SetDelay(delay + masterDelay);
                    lastTween = scaleTween;
                    // Staggers each card by a quarter of the flight time: with four players dealt,
                    // 12 cards start 0.1625 s apart, the last at 1.7875 s past masterDelay,
                    // landing 0.65 s later.
                    delay += totaltime / 4f;
                }
            }
        }
        // When the last card lands, the local player's cards settle and the see button appears.
        if (lastTween != null)
        {
            // If no player is in DEALME, no tween exists and the finish steps never run.
            lastTween.OnComplete(dealAnimationPart1Over);
        }
    }    
    void startThrow(GameObject cardObj)
    {
        cardObj.SetActive(true);
        AudioPlayer.instance.playSound(AudioPlayer.instance.CARD_DISTRIBUTION, 0);
    } 
    void dealAnimationPart1Over()
    {
        float delay = 0;
        float totaltime = 0.3f;
        // Walks myCards from the end, so the last card dealt settles first, each 0.075 s after the
        // previous; if the local player got no cards, seeButtonAnimation is never reached.
        for (int count = 0; count < myCards.Count; count++)
        {
            Vector3 targetScale = new Vector3(1, 1, 1);
            Tween scaleTween = myCards[myCards.Count-1-count].transform.DOScale(targetScale, totaltime).SetDelay(delay).SetEase(Ease.Linear);
            delay += totaltime / 4f;
            if (count == myCards.Count - 1)
            {
                scaleTween.OnComplete(seeButtonAnimation);
            }
        }
    }

    PlayerView getMyPlayerView()
    {
        if (playerSequence == null)
            return null;
        for(int count=0;count<playerSequence.Count;count++)
        {
            if (playerSequence[count].chairNumber == MY_CHAIR)
                return playerSequence[count];
        }
        return null;
    }

    void seeButtonAnimation()
    {
        for (int count=0;count< playerSequence.Count;count++)
        {
            playerSequence[count].setBlindAfterDealing();
        }
    }

    public void killandClear()
    {
        for(int count=0;count< cardBackList.Count;count++)
        {
            Destroy(cardBackList[count]);
        }
        cardBackList.Clear();
        myCards.Clear();
    }

    GameObject cardBackObject(int chairNo)
    {
        // Built at runtime with the card-back sprite at native size, then shrunk to 0.3 so the
        // deal tween grows it to its target scale.
        GameObject cardObj = new GameObject("throwcard");
        cardObj.AddComponent<Image>();
        Image backCardImage = cardObj.GetComponent<Image>();
        backCardImage.sprite = cardBack;
        backCardImage.SetNativeSize();
        cardObj.transform.SetParent(layers[chairNo].transform);
        cardObj.transform.localScale = new Vector3(0.3f, 0.3f, 1);
        cardBackList.Add(cardObj);
        if (chairNo == MY_CHAIR)
            myCards.Add(cardObj);
        return cardObj;
    }
}
