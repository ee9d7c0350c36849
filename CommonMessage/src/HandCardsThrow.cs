/*
 * Deals two face-down card backs to each player in DEALME state. The card objects are drawn from a
 * ten-slot pool, and each is tweened from a fixed dealer position to that player's hand slot while
 * spinning and scaling. A pool slot counts as free only when it is inactive and has no parent.
 * killandClear kills the shared tween id and unparents all ten slots, which returns them to the
 * pool. When the last card's scale tween completes, the poker controller is told dealing is done
 * and the pool is cleared again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class HandCardsThrow : MonoBehaviour
{
    public Sprite cardBack;

    public PokerGameController pokerGameController;

    List<GameObject> cardBackList = new List<GameObject>();
    List<GameObject> myCards = new List<GameObject>();

    public GameObject[] ThrowCards;
    List<PokerPlayerView> playerSequence;
    List<int> Recordedindex;
    public GameObject BasicCardBack;


    Vector3 dealerPos = new Vector3(7f, 140f, 0f);

    void Start()
    {
        PoolCardBacks();
    }

    /// <summary>
    /// With the default of 9, slots 0 to 8 are clones of BasicCardBack and slot 9 is the template
    /// itself, so all ten slots hold an object.
    /// </summary>
    public void PoolCardBacks(int TotalCardsToPool = 9)
    {
        ThrowCards = new GameObject[10];
        for (int i = 0; i < TotalCardsToPool; i++)
        {

            ThrowCards[i] = Instantiate(BasicCardBack, Vector3.zero, Quaternion.identity);
        }
        ThrowCards[9] = BasicCardBack;
    }



    public GameObject[] layers = new GameObject[5];
    /// <summary>
    /// Shared DOTween id set on the move and scale tweens so killandClear can stop them together;
    /// the rotate tween is not given this id.
    /// </summary>
    int TWEENID = 100;

    /// <summary>
    /// Two passes over playerSequence give each DEALME player one card per pass, with j choosing
    /// cardFront[0] and then cardFront[1]. Each dealt card starts interval/4 = 0.1625 s after the
    /// previous one, plus masterDelay. For example, with three dealing players the sixth card
    /// starts at masterDelay + 0.8125 s and lands 0.65 s later.
    /// </summary>
    public void doCardDealing(float masterDelay, List<PokerPlayerView> playerSequence)
    {
        this.playerSequence = playerSequence;
        killandClear();
        float delay = 0f;
        float interval = 0.65f;
        Tween lastTween = null;

        for (int j = 0; j < 2; j++)
        {
            for (int i = 0; i < playerSequence.Count; i++)
            {
                PokerPlayerView playerView = playerSequence[i];

                if (playerView != null)
                {
                    if (playerView.getState() == PokerPlayerView.PlayerStates.DEALME)
                    {
                        GameObject cardObj = cardBackObject_New(playerView.chairNumber);
                        // Stays hidden until its scale tween starts, when startThrow activates it
                        // and plays the deal sound.
                        cardObj.SetActive(false);
                        cardObj.transform.localPosition = dealerPos;

                        // World position of the hand slot, since DOMove works in world space while
                        // the start position above is local to the chair layer.
                        Vector3 destination = playerView.pokerHand.cardFront[j].transform.TransformPoint(new Vector3(0f, 0f));
                        cardObj.transform.DOMove(destination,interval).SetDelay(delay + masterDelay).SetEase(Ease.Linear).SetId(TWEENID);

                        cardObj.transform.localRotation = Quaternion.identity;
                        Vector3 localAngle = new Vector3(0f, 0f, -360f);
                        Tween P_tween = cardObj.transform.DOLocalRotate(localAngle, interval, RotateMode.FastBeyond360).SetDelay(delay + masterDelay).SetEase(Ease.Linear);

                        Vector3 localScale = new Vector3(0.72f, 0.72f);
                        if (playerView.chairNumber == 2) // In case of player at center , dimension is different than others
                        {
                            localScale = new Vector3(1f, 1f);
                        }
                        Tween S_tween = cardObj.transform.DOScale(localScale, interval).SetDelay(delay + masterDelay).SetEase(Ease.Linear);
                        S_tween.SetId((TWEENID));
                        S_tween.OnStart(delegate {startThrow(cardObj); });
                        lastTween = S_tween;
                        delay += interval / 4;

                    }


                }
            }
        }
        // Completion is tied to the last card dealt, as in CardDealing.
        if (lastTween != null)
        {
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
        dealingComplete();
    }

    /// <summary>
    /// Chair 2 is taken as the local player here; returns the first match, or null if no sequence
    /// has been dealt yet.
    /// </summary>
    PokerPlayerView getMyPlayerView()
    {
        if (playerSequence == null)
            return null;

        for (int i = 0; i < playerSequence.Count; i++)
        {
            if (playerSequence[i].chairNumber == 2)
                return playerSequence[i];
        }

        return null;
    }

    void dealingComplete()
    {
        pokerGameController.dealingComplete();

        killandClear();
    }


    /// <summary>
    /// Needs playerSequence from an earlier doCardDealing call. Here the local player is matched by
    /// PokerPlayerView.myChairNo rather than by chair 2.
    /// </summary>
    public void setBlindState(bool animate)
    {
        for (int i = 0; i < playerSequence.Count; i++)
        {
            PokerPlayerView pokerPlayerView = playerSequence[i];
            if (pokerPlayerView != null)
            {
                if (pokerPlayerView.getState() == PokerPlayerView.PlayerStates.DEALME
                    || pokerPlayerView.getState() == PokerPlayerView.PlayerStates.OPENCARDS)
                {
                    pokerPlayerView.setState(PokerPlayerView.PlayerStates.BLIND);
                    if (pokerPlayerView.chairNumber == PokerPlayerView.myChairNo)
                    {
                        PokerGameController.Instance.OpenSelfCards(animate);
                    }
                }
            }
        }
    }

    public void killandClear()
    {
        DG.Tweening.DOTween.Kill(TWEENID);
        for (int i = 0; i < 10; i++)
        {
            ThrowCards[i].SetActive(false);
            ThrowCards[i].transform.SetParent(null);
        }
    }

    /// <summary>
    /// Hides every child of the chair layer, then detaches them all to the root so they satisfy the
    /// pool's free test again. Detaching after the loop keeps the child indices stable while
    /// iterating.
    /// </summary>
    public void DeactivateCardBack(int ChairLayerNo)
    {
        for (int i = 0; i < layers[ChairLayerNo].transform.childCount; i++)
        {
            layers[ChairLayerNo].transform.GetChild(i).transform.gameObject.SetActive(false);
        }


        layers[ChairLayerNo].transform.DetachChildren();

    }

    /// <summary>
    /// Returns the first slot that is inactive and unparented, or null when all ten are in use.
    /// </summary>
    GameObject GetCardBackFromPool()
    {
        for (int i = 0; i < ThrowCards.Length; i++)
        {
            if (!ThrowCards[i].activeInHierarchy && ThrowCards[i].transform.parent == null)
            {
                ThrowCards[i].SetActive(false);
                return ThrowCards[i];
            }
        }
        return null;
    }

    GameObject cardBackObject_New(int chairNo)
    {
        
        GameObject tempCard = GetCardBackFromPool();
        // Parenting marks the slot as taken until killandClear or DeactivateCardBack unparents it.
        tempCard.transform.SetParent(layers[chairNo].transform);

        tempCard.transform.localScale = new Vector3(0.3f, 0.3f, 1f);

        return tempCard;
    }

    /// <summary>
    /// Builds a fresh Image card back at the sprite's native size instead of using the pool. It is
    /// recorded in cardBackList, and also in myCards for chair 2.
    /// </summary>
    GameObject cardBackObject(int chairNo)
    {
        GameObject temp = new GameObject("throwcard");

        temp.AddComponent<Image>();
        Image tempImage = temp.GetComponent<Image>();
        tempImage.sprite = cardBack;
        tempImage.SetNativeSize();

        temp.transform.SetParent(layers[chairNo].transform);
        temp.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        cardBackList.Add(temp);

        if (chairNo == 2)
        {
            myCards.Add(temp);
        }
        return temp;
    }
}
