/*
 * Animates poker community cards. ThrowCards reveals and moves in cards from a growing list.
 * HighlightCommunityCards lifts the winning cards to SecondTargets and dims the rest;
 * OnCardHighLightFinish then returns every card to TargetPos and calls TriggerPlayerWin 0.3 s
 * later. TargetPos and SecondTargets are indexed alongside TableCards, so they need at least as
 * many entries. Update maps keys A to D onto throws of Dummylist and the direct highlight.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class TableCardsThrow: MonoBehaviour 
{
    public GameObject[] TargetPos,SecondTargets; 
    public CommunityCard[] TableCards;
    /// <summary>
    /// Number of cards already thrown; ThrowCards starts here and ResetCommunityCards sets it back
    /// to 0.
    /// </summary>
    public int currcount;

    public List<string> Dummylist = new List<string>();
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            ThrowCards(Dummylist, false);
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            Dummylist.Add("13s");

            ThrowCards(Dummylist, false);
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            Dummylist.Add("12h");
            ThrowCards(Dummylist, false);
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            HighlightCommunityCardsDummyDirect();
        }
    }

    public void ThrowAllCards_Dummy(bool ShouldANimate)
    {
        Dummylist.Add("7h");
        Dummylist.Add("8s");
        Dummylist.Add("3c");
        Dummylist.Add("3c");
        Dummylist.Add("3c");
       
        ThrowCards(Dummylist, ShouldANimate);

    }


    public void HighlightCommunityCards(List<string> Cards,bool IsReconnected)
    {
        // With no winning cards it skips the animation and goes straight to the delayed pot win.
        if (Cards.Count == 0)
        {
            Invoke("TriggerPotWinDelay", 0.3f);
            
            return;
        }
        bool AnimComplteOnceFlag = false;
        bool[] HighlightIndicator = new bool[TableCards.Length];

       for (int x =0; x<Cards.Count; x++)
        {
            for (int i = 0; i < TableCards.Length; i++)
            {
                // Matches by the cardValue string on each card's RummySingleCard component, so
                // both sides must use the same card format.
                if (Cards[x] == TableCards[i].GetComponent<RummySingleCard>().cardValue)
                {
                    HighlightIndicator[i] = true;
                    // Only the first matched card's move gets OnComplete, so OnCardHighLightFinish
                    // runs once per highlight rather than once per card.
                    if (AnimComplteOnceFlag == false)
                    {
                        TableCards[i].gameObject.transform.DOMove(SecondTargets[i].transform.position, 0.5f).SetDelay(1.8f).SetEase(Ease.OutCubic).OnComplete(OnCardHighLightFinish);
                        TableCards[i].gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetDelay(2.5f).SetEase(Ease.OutCubic);
                        AnimComplteOnceFlag = true;
                    }
                    else
                    {
                        TableCards[i].gameObject.transform.DOMove(SecondTargets[i].transform.position, 0.5f).SetDelay(1.8f).SetEase(Ease.OutCubic);
                        TableCards[i].gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetDelay(2.5f).SetEase(Ease.OutCubic);
                    }
                }

            }
        }


        // Unmatched cards are dimmed at once, while matched ones wait out the 1.8 s delay.
        for (int i = 0; i < TableCards.Length; i++)
        {
            if (HighlightIndicator[i] == false)
            {
                TableCards[i].DimUndimthisCard(true);
            }
        }
    }


    public void HighlightCommunityCardsDummyDirect()
    {
        bool AnimComplteOnceFlag = false;
        for (int i = 0; i < TableCards.Length; i++)
        {
            if (AnimComplteOnceFlag == false)
            {
                TableCards[i].gameObject.transform.DOMove(SecondTargets[i].transform.position, 0.5f).SetEase(Ease.OutCubic).OnComplete(OnCardHighLightFinish);
                TableCards[i].gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutCubic);
                AnimComplteOnceFlag = true;
            }
            else
            {
                TableCards[i].gameObject.transform.DOMove(SecondTargets[i].transform.position, 0.5f).SetEase(Ease.OutCubic);
                TableCards[i].gameObject.transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutCubic);
            }

        }
    }

    public void HighlightCommunityCardsDummy(List<string> Cards, bool IsReconnected)
    {
        bool AnimComplteOnceFlag = false;

        for (int x = 0; x < Cards.Count; x++)
        {
            for (int i = 0; i < TableCards.Length; i++)
            {
                if (AnimComplteOnceFlag == false)
                {
                    TableCards[i].gameObject.transform.DOScale(new Vector3(1, 1, 1), 1f).SetDelay(1.8f).SetEase(Ease.OutCubic).OnComplete(OnCardHighLightFinish);
                    AnimComplteOnceFlag = true;
                }
                else
                {
                    TableCards[i].gameObject.transform.DOScale(new Vector3(1, 1, 1), 1f).SetDelay(1.8f).SetEase(Ease.OutCubic);
                }

            }
        }
    }


    /// <summary>
    /// Undims every card, scales all back to 0.7049906 and moves them to TargetPos.
    /// </summary>
    void OnCardHighLightFinish()
    {

        print("OncardHighLightFiniish()");
        for (int i = 0; i < TableCards.Length; i++)
        {
            TableCards[i].DimUndimthisCard(false);
        }

        for (int i = 0; i < TableCards.Length; i++)
        {
            TableCards[i].gameObject.transform.DOScale(new Vector3(0.7049906f, 0.7049906f, 0.7049906f), 0.4f).SetEase(Ease.OutCubic);
            TableCards[i].gameObject.transform.DOMove(TargetPos[i].transform.position , 0.4f).SetEase(Ease.OutCubic);
        }

        // Invoke finds the method by name, so renaming TriggerPotWinDelay breaks both calls.
        Invoke("TriggerPotWinDelay",0.3f);
    }

    void TriggerPotWinDelay()
    {
        PokerGameController.Instance.TriggerPlayerWin();
    }
    public void ResetCommunityCards()
    {
        for (int i = 0; i < TableCards.Length; i++)
        {
            // Also hides every card, so the next ThrowCards starts from index 0.
            currcount = 0;
            TableCards[i].DimUndimthisCard(false);
            TableCards[i].gameObject.SetActive(false) ;
        }
    }

    public void ThrowCards(List<string> cards, bool ShouldAnimate)
    {
        // Only indices from currcount to cards.Count - 1 are touched: after a three-card flop, a
        // four-card list throws just index 3.
        for (int i = currcount; i < cards.Count; i++)
        {
            TableCards[i].gameObject.SetActive(true);
            TableCards[i].CardMov(cards[i], ShouldAnimate);
            currcount++;
        }
    }
}
