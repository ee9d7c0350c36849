/*
 * Draws table-level poker visuals: a timed win-banner animation and each seat's bet chips. A
 * static instance set in Awake gives other scripts access. betViews, smallBetViews and
 * travellingBets are indexed by chair number, with seat positions taken from BetView.POS.
 * playPlayerBet sets a seat's bet directly or flies a chip from the player's chip to the bet spot.
 * resetBetView hides bets between rounds, except all-in bets, which keep only their text visible
 * until BetViewAllInReset restores them.
 */
using UnityEngine;
using DG.Tweening;

public class TableContents : MonoBehaviour
{

  public WinBanner winBanner;
  public PokerGameController pokerGameController;
  /// <summary>
  /// The banner sequence is tagged with this id so stopBannerAnim can kill it by id.
  /// </summary>
  private int TWEENID = 21;

  public static  TableContents instance;

  public static readonly string SB = "S.Blind";
  public static readonly string BB = "B.Blind";
  public static readonly string CALL = "Call";
  public static readonly string BET = "Bet";
  public static readonly string RAISE = "Raise";
  public static readonly string CHECK = "Check";
  public static readonly string ALL_IN = "All In";

  public BetView[] betViews = new BetView[5];
  public BetView[] smallBetViews = new BetView[5];
  public BetView[] travellingBets = new BetView[5];


  void Awake()
  {
    // Any later instance's Awake replaces this reference.
    instance = this;
  }

  //Win Banner

  public  void startBannerAnim(int winType)
  {
    // Stopping first lets a new banner restart cleanly over one still playing.
    stopBannerAnim ();
    winBanner.gameObject.SetActive (true);

    winBanner.transform.localScale = new Vector3 (0.0f, 0.0f);

    CanvasGroup winBannerCanvasGrp = winBanner.GetComponent<CanvasGroup> ();
    winBannerCanvasGrp.alpha = 0.0f;

    // Set banner image depending on win type
    setActiveType (winType);

    //animate
    Sequence bannerAppearSequence = DOTween.Sequence ();
    bannerAppearSequence.id = this.TWEENID;

    // Timeline: the banner scales up and fades in over 0 to 0.4 s, then winround appears. At 3.0 s
    // winround hides while the banner shrinks to half size and fades out, ending at 3.4 s. The
    // banner object stays active, at alpha 0.
    bannerAppearSequence.Append (winBanner.transform.DOScale (new Vector3 (1.0f, 1.0f),.4f).OnComplete(()=>{
      winBanner.winround.gameObject.SetActive(true);
    }));
    bannerAppearSequence.Insert (0.0f, DOTween.To (() => winBannerCanvasGrp.alpha, x => winBannerCanvasGrp.alpha = x, 1.0f,0.4f));

    bannerAppearSequence.Insert (3.0f, winBanner.transform.DOScale (new Vector3 (0.5f, 0.5f), .4f).OnStart(()=>{
      winBanner.winround.gameObject.SetActive(false);
    }));
    bannerAppearSequence.Insert (3.0f, DOTween.To (() => winBannerCanvasGrp.alpha, x => winBannerCanvasGrp.alpha = x, 0.0f,0.4f));

    // This tween is separate from the sequence and carries no id, so DOTween.Kill(TWEENID) does
    // not stop it. It spins three full turns on z over 6 s after a 0.4 s delay.
    winBanner.winround.transform.DOLocalRotate (new Vector3(70, 0, -1080), 6, RotateMode.FastBeyond360).SetDelay(0.4f);         

  }

  void setActiveType(int wintype)
  {
    for (int i = 0; i < winBanner.Types.Length; i++) {
      // winType is 1-based: winType 3 shows only Types[2]. A value outside 1..Length hides every
      // type.
      if (wintype - 1 == i) {
        winBanner.Types [i].gameObject.SetActive (true);
      } else {
        winBanner.Types [i].gameObject.SetActive (false);
      }
    }
  }

  //kill winBanner 
  public void stopBannerAnim()
  {   
    winBanner.gameObject.SetActive (false);
    DOTween.Kill (TWEENID);
    winBanner.winround.gameObject.SetActive (false);
    // Puts back the 70 degree x tilt the spin starts from.
    winBanner.winround.transform.localRotation = Quaternion.Euler (70, 0, 0);
  }

  public void clearBetTypeOnTurn (PokerPlayerView pv)
  {
    int pos = pv.chairNumber ;
    BetView view = betViews [pos];
    view.showBetType (true, string.Empty); 
  }

  public bool getIsBetAmtVisible (PokerPlayerView pv) {
    int pos = pv.chairNumber ;
    BetView view = betViews [pos];

    if (view.gameObject.activeSelf) {
      return true;
    } else {
      return false;
    }
  }

  //play Bets
  public void playPlayerBet (PokerPlayerView pv, long amount, long smallBetAmount, bool animate, int betType )
  {   

    // A zero or negative increment makes the whole call do nothing, so the total shown is not
    // updated either.
    if (smallBetAmount <= 0) {
      return;
    }

    int pos = pv.chairNumber ;
    int typeOfBet = betType;

    BetView betView = betViews [pos];
    BetView smallBetView = smallBetViews [pos];

    // When the seat shows no bet yet, or animation is off, the total is set at once. Otherwise the
    // total goes to setAmountForLater and the small chip carries the increment.
    if (betView.gameObject.activeSelf == false || animate == false) {   
      betView.setAmountDirect (amount);
    } else {
      betView.setAmountForLater (amount);
      smallBetView.setAmount (smallBetAmount);
    }

    Vector3 betPos = getBetPos (pos);

    betView.transform.localPosition = betPos;
    smallBetView.transform.localPosition = betPos;

    if (animate) {
      //remove check text if visible
      pv.showCheckLable (false);

      // First bet at this seat: the main view itself flies in from 40 world units right of the
      // player's chip.
      if (betView.gameObject.activeSelf == false) {

       Vector3 initPos = pv.chip.transform.TransformPoint(new Vector3(0, 0));
       betView.transform.position = initPos;
       Vector3 newPos = (Vector3)betView.transform.position;
       newPos.x += 40;
       betView.transform.position = newPos;
       betView.transform.DOLocalMove (betPos, 0.4f) .OnComplete(()=>{

          betView.showBetType (true, getBetDisplayStr (typeOfBet));
        });

      } else {

       // The seat already shows a bet, so a small chip flies in instead. On arrival it hides and
       // the main view runs animate.
       Vector3 initPos = pv.chip.transform.TransformPoint(new Vector3(0, 0));
       smallBetView.transform.position = initPos;
       Vector3 newPos = (Vector3)smallBetView.transform.position;
       newPos.x += 40;
       smallBetView.transform.position = newPos;

       smallBetView.gameObject.SetActive(true);

      smallBetView.transform.DOLocalMove (betPos, 0.4f) .OnComplete (() => { 
          smallBetView.gameObject.SetActive (false);
          betView.animate (); 
          betView.showBetType (true, getBetDisplayStr (typeOfBet));
        });
      }

    } else {
      //non animating
      smallBetView.gameObject.SetActive (false);
    }


    // Activated after the branches above test activeSelf, so those tests see the state from before
    // this bet.
    betView.gameObject.SetActive (true);


    if (typeOfBet == 8) {
      // a check shows no bet type here
    } else if (!pv.isturn ()) {
      // For types other than 8, the label appears at once only when pv is not on turn. The
      // animated callbacks set it again on arrival.
      betView.showBetType (true, getBetDisplayStr (typeOfBet));
    }

  }


  public void BetViewAllInReset ()
  {
    for (int i = 0; i < betViews.Length; i++) {
        // Reverses what resetBetView does to all-in bets: the image and children 0 and 1 come
        // back. The text in child 2 is cleared and the view is hidden.
        betViews [i].transform.GetComponent<UnityEngine.UI.Image>().enabled = true;
      betViews [i].transform.GetChild (0).gameObject.SetActive (true);
      betViews [i].transform.GetChild (1).gameObject.SetActive (true);
      betViews [i].transform.GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
        betViews [i].gameObject.SetActive (false);
    }
  }

  public void BetViewAllInReset (int index )
  {
        betViews [index].transform.GetComponent<UnityEngine.UI.Image>().enabled = true;
  
      betViews [index].transform.GetChild (0).gameObject.SetActive (true);
      betViews [index].transform.GetChild (1).gameObject.SetActive (true);
        betViews [index].transform.GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = string.Empty;
    
      betViews [index].gameObject.SetActive (false);
   
  }

  public void resetBetView()
  {
    for (int i = 0; i < betViews.Length; i++) {
      // Child 2 holds the bet text. A view whose text contains "All" stays active with only that
      // text showing. Every other view is hidden.
      if (betViews [i].transform.GetChild(2).GetComponent<UnityEngine.UI.Text> ().text.Contains ("All")) {
        betViews [i].transform.GetComponent<UnityEngine.UI.Image>().enabled = false;
        betViews [i].transform.GetChild (0).gameObject.SetActive (false);
        betViews [i].transform.GetChild (1).gameObject.SetActive (false);
      } else {
        betViews [i].gameObject.SetActive (false);
      }
    }



    for (int i = 0; i < smallBetViews.Length; i++) {
      smallBetViews [i].gameObject.SetActive (false);
    }

    for (int i = 0; i < pokerGameController.pokerPlayerProfiles.playerviews.Length; i++) {
      pokerGameController.pokerPlayerProfiles.playerviews [i].showCheckLable (false);
    }

  }

  /// <summary>
  /// Puts every bet view back at its seat position, reapplies its amount and its own bet-type
  /// label, and hides all small chips.
  /// </summary>
  public void setAllBetPos ()
  {
    for (int i = 0; i < betViews.Length; i++) {
      Vector3 pos = getBetPos (i);
      BetView betView = betViews [i];
      betView.transform.localPosition = pos;
      betView.setAmountDirect ();
      betView.showBetType (true, betView.getBetType());
    }

    for (int i = 0; i < smallBetViews.Length; i++) {
      smallBetViews [i].gameObject.SetActive (false);
    }
  }

  public void betTakenForAnimation (int index)
  {
    AllInTextShow(index);
    smallBetViews [index].gameObject.SetActive (false); 
  }

  public void AllInTextShow(int index,bool showAllIn = false)
  {
  }

  //Return betview pos
  public Vector2 getBetPos (PokerPlayerView playerView)
  {
    BetView betView = getBetView (playerView.chairNumber);

    // A hidden bet view returns the DUMMYVALUE pair in place of a position.
    if (!betView.gameObject.activeSelf) {
      return new Vector2(PokerPlayerView.DUMMYVALUE, PokerPlayerView.DUMMYVALUE);
    }

    return BetView.POS [playerView.chairNumber];
  }

  //for animation script
  public BetView getBetView (int pos)
  {
    return betViews [pos];
  }

  //for animation script
  public BetView getMovingBets (int pos)
  {
    return travellingBets [pos];
  }
  
  //Returns position of bet
  public Vector3 getBetPos (int pos)
  {
    return BetView.POS [pos];
  }

  //Displayed Bet Types

  private string getBetDisplayStr (int betType)
  {
    // Codes map to labels; for example betType 6 gives "Raise". Code 4 and any code not listed
    // give an empty string.
    string type = string.Empty;

    switch (betType) {

    case 2:
      {
        type = SB;
        break;
      }

    case 3:
      {
        type = BB;
        break;
      }

    case 4:
      {
        type = string.Empty;
        break;
      }

    case 5:
      {
        type = CALL;
        break;
      }

    case 6:
      {
        type = RAISE;
        break;
      }

    case 7:
      {
        type = ALL_IN;
        break;
      }

    case 8:
      {
        type = CHECK;
        break;
      }
    case 13: 
      {
        type = BET;
        break;
      }
    }

    return type;

  }


}
