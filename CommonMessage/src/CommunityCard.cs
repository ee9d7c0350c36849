/*
 * Places this card face down at its origin. It then either tweens it to its target and flips it
 * face up, or snaps it there and shows it open at once. The value lives in a field between CardMov
 * and the tween's completion callback, so OnPosReach shows whatever value the most recent CardMov
 * stored.
 */
using UnityEngine;
using DG.Tweening;

public class CommunityCard : MonoBehaviour 
{
    string CardValu;
    public RummySingleCard thisRummy;
    public GameObject TargetPos, OriginPos;

    //To animate
    public void CardMov(string cardvaluestr , bool ShouldAnimate )
    {
        // Closed first so no face shows while the card is still travelling from its origin.
        thisRummy.displayAsClosedCard(true);
        this.gameObject.transform.position = OriginPos.transform.position;
        CardValu = cardvaluestr;

        if (ShouldAnimate)
        {
            this.gameObject.transform.DOMove(TargetPos.transform.position, 0.5f).OnComplete(delegate { OnPosReach(); });
        }
        else
        {
            this.gameObject.transform.position = TargetPos.transform.position;
            DisplayCard();
        }
    }

    /// <summary>
    /// True activates the grey overlay on the card view, dimming it; false removes it.
    /// </summary>
    public void DimUndimthisCard(bool status)
    {
        thisRummy.GreyoutImage.SetActive(status);
    }

    void DisplayCard()
    {
        CardData cData = new CardData(CardValu,false,false);
        thisRummy.changeCard(cData, RummySingleCard.CardCategory.HANDCARD, false);
        thisRummy.displayAsOpenCard(false);
    }

    void OnPosReach()
    {
        CardData cData = new CardData(CardValu, false, false);
        thisRummy.changeCard(cData, RummySingleCard.CardCategory.HANDCARD,false);
        thisRummy.flipCard(true, 1, 0, false, null, () =>             { OnFlipfinish(); }, true);
    }

    void OnFlipfinish()
    {
        print("flipfinish");
    }

    void asdfsdf()
    {
        transform.eulerAngles = new Vector3(30.05f, 0, 0);
    }
}
