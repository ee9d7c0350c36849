/*
 * Moves and rotates a UI card with DOTween tweens. TravelToTableCenter deals the card to a table
 * spot while it spins. GoToCenterRotate brings it to a shared center point. When that finishes, a
 * card not flagged highest is hidden at once. The highest card is flipped through RummySingleCard,
 * then tweened back toward its home spot and hidden. The draw order comes from DeckView's shared
 * PlayerTurnCounter, which these methods read and set back to -1. OriginPos is captured in Start,
 * so the card's starting local position must be in place before Start runs.
 */
using UnityEngine;
using DG.Tweening;
public class CardRotator : MonoBehaviour {

    public RectTransform thisRect;
    public RectTransform TableCenterPos;
    public bool IsThisHighest;
    public  Vector2 OriginPos;
    public Animator animator;
    public bool isMyCard;
    public RectTransform MyOriginPos;

    /// <summary>
    /// Hashed once from the trigger name so SetTrigger can use the int instead of a string on every
    /// call.
    /// </summary>
    public int HighLightAnim = Animator.StringToHash("ShowHighLight");

  void Start () {
        // Later hides and returns snap the card back to this position.
        OriginPos = thisRect.transform.localPosition;
    }
	
    public void TravelToTableCenter(Vector2 TargetPos , Vector3 TargetAngle)
    {
       // Sibling index sets UI draw order, so the counter's value decides where this card is
       // stacked. When the counter is 3 it is set back to -1.
       this.transform.SetSiblingIndex(DeckView.instance.PlayerTurnCounter); 
      if(DeckView.instance.PlayerTurnCounter==3)
      {
        DeckView.instance.PlayerTurnCounter=-1;
      }
     

        // The move and the rotation both last 1.2 s, so only the move carries the completion
        // callback.
        thisRect.DOLocalMove(TargetPos, 1.2f).SetEase(Ease.OutSine).OnComplete(() => OnTargetReached());
        thisRect.DOLocalRotate(TargetAngle, 1.2f, RotateMode.FastBeyond360).SetEase(Ease.OutSine);
    }

    public void TravelToTableCenter(Vector2 StartPos, Vector2 TargetPos)
    {
        this.transform.SetSiblingIndex(DeckView.instance.PlayerTurnCounter);
         if(DeckView.instance.PlayerTurnCounter==3)
      {
        DeckView.instance.PlayerTurnCounter=-1;
      }
      

        // Snapping to StartPos first makes every deal begin from the same spot. The -360 target
        // with FastBeyond360 gives one full turn.
        thisRect.localPosition = StartPos;
        thisRect.DOLocalMove(TargetPos, 1.2f).SetEase(Ease.OutSine).OnComplete(()=> OnTargetReached());
        thisRect.DOLocalRotate(new Vector3(0, 0,-360), 1.2f, RotateMode.FastBeyond360).SetEase(Ease.OutSine);
    }


    void OnTargetReached()
    {
        print("This card just reached the target position");
    }

    public void GoToCenterRotate()
    {
      // Rotates back to 0 while moving, so the card arrives upright at the center.
      thisRect.DOLocalMove(TableCenterPos.localPosition, 1.2f).SetEase(Ease.OutSine).OnComplete(() => OnCenterRotateFinish());
    
      thisRect.DOLocalRotate(new Vector3(0, 0, 0), 1.2f, RotateMode.FastBeyond360).SetEase(Ease.OutSine);
    }

    void OnCenterRotateFinish()
    {
        // Cards not flagged highest vanish and are put back at OriginPos immediately. The highest
        // card is flipped first.
        if (IsThisHighest == false)
        {
            this.gameObject.SetActive(false);
          
            thisRect.transform.localPosition = OriginPos;
        }
        else
        {
            // OnFlipfinish is passed as the callback, so the trip home starts from the flip.
            gameObject.GetComponent<RummySingleCard>().flipCard(false, 0.25f, 0, true, null,()=>
            {
                OnFlipfinish();



            }, true, RummySingleCard.CardCategory.HANDCARD);
        }
     
    }


    public void CardHighLightAnim()
    {
       // The shared counter is reset even when this card has no highlight to play.
       DeckView.instance.PlayerTurnCounter=-1;
        if (IsThisHighest)
            animator.SetTrigger(HighLightAnim);
    }

    void OnFlipfinish()
    {
        print("Just flip finished");
        // Clearing the flag means a later GoToCenterRotate hides this card instead of flipping it
        // again.
        IsThisHighest = false;
        if (isMyCard)
        {
            // Even the player's own card ends at OriginPos, because OnOriginPosReach snaps there
            // before hiding.
            thisRect.DOLocalMove(MyOriginPos.localPosition, 1.2f).SetEase(Ease.OutSine).OnComplete(() => OnOriginPosReach());
        }
        else
        {
            thisRect.DOLocalMove(OriginPos, 1.2f).SetEase(Ease.OutSine).OnComplete(() => OnOriginPosReach());
        }
        
    }
    void OnOriginPosReach()
    {
        thisRect.localPosition = OriginPos;
        this.gameObject.SetActive(false);
    }
  void Update()
    {
        if(Input.GetKeyDown(KeyCode.P))
        {
          CardHighLightAnim();
        }
            
    }

}
