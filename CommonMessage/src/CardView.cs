/*
 * Draws one playing card on a UI Image: setMyDrawable parses a card string into number and suit
 * sprites, and setOpen switches between the back and the face. openCardAnimation and
 * closeCardAnimation squash the card to zero width, call setOpen at that point, then widen it
 * again. When the face is shown, updateCardsForVariation reads the table info to decide whether
 * the joker icon or the full joker design appears. In the joker variant, showTransformAnimation
 * wobbles and zooms the card, and convertAndSetJokerCard then swaps carddata with jokerCardData.
 * After that swap, jokerCardsConverted stops later setMyDrawable calls from overwriting the stored
 * joker data with a non-empty string.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CardView : MonoBehaviour
{
    /// <summary>
    /// Layout keys that setJokerSymbolPosition and getJokerIconOffset compare by value;
    /// setSizeFactor switches a card to PLAYER_OTHERS.
    /// </summary>
    public static readonly string PLAYER_OTHERS="playerOthers";
    public static readonly string PLAYER_MAIN="playerMain";
    /// <summary>
    /// Indexed by card value minus one, so ace is 0 and king is 12; setMyDrawable skips any index
    /// outside 0..12.
    /// </summary>
    public Sprite[] redNumbers;
    public Sprite[] blackNumbers;
    /// <summary>
    /// Suit order used by setMyDrawable: 0 spade, 1 club, 2 diamond, 3 heart.
    /// </summary>
    public Sprite[] suites;
    public Sprite cardBack;
    public Sprite cardFront;
    public Image cardView;
    public Image cardNumber;
    public Image cardSuite;
    public static readonly float totalOpentime=0.3f;
    /// <summary>
    /// Multiplies both halves of the open flip, so with 1 the flip takes 0.15s + 0.15s.
    /// </summary>
    public static readonly float extratime=1;
    /// <summary>
    /// Either a number followed by one suit letter, such as "12H", or "j" for a joker; it stays
    /// null until setMyDrawable runs.
    /// </summary>
    private string carddata;
    public Image jokerIcon;
    public Image jokerCardDesign;
    [SerializeField]private Image jokerRevealAnimSplashImg;//reverstransformanimation

    /// <summary>
    /// Captured once in Start; joker icon offsets are always applied to these base values rather
    /// than added up.
    /// </summary>
    private float jokerIconInitXPos;
    private float jokerIconInitYPos;

    private bool isOpen;
    /// <summary>
    /// Card number after ace is mapped to 1; only 10 and 12 get special joker icon offsets.
    /// </summary>
    private int cardIndex;
    private bool isAJokerCard;
    private int chairNum;
    private Sequence openSequence;
    private Sequence closeSequence;
    /// <summary>
    /// Once true, setMyDrawable keeps the current jokerCardData unless it is passed an empty
    /// string.
    /// </summary>
    private bool jokerCardsConverted=false;
    /// <summary>
    /// Set while the reveal sequence runs; openCardAnimation checks it so it can end the reveal
    /// before flipping.
    /// </summary>
    private bool isJokerCardAnimating=false;
    private Sequence sequenceTween;

    /// <summary>
    /// Vertical offset of the suit below the number; setSizeFactor scales it along with the
    /// sprites.
    /// </summary>
    private float cardSuitPos=-12;
    private string playerType=PLAYER_MAIN;
    private string jokerCardData=string.Empty;

    private readonly string CLASSNAME="CardView";

    void Start()
    {
        if(jokerIcon!=null){
            jokerIconInitXPos=jokerIcon.transform.localPosition.x;
            jokerIconInitYPos=jokerIcon.transform.localPosition.y;
        }
        showJokerSymbol(false);
        showJokerCardDesign(false);
        cardContentPosition();
        // The splash image must be assigned, because it is dereferenced here without a null check.
        jokerRevealAnimSplashImg.gameObject.SetActive(false);
    }

    public void cardContentPosition(){
        // Anchors and pivots the number at the top-left corner so it stays in the corner when
        // SetNativeSize resizes it.
        cardNumber.transform.localPosition=new Vector3(0,0);
        cardNumber.rectTransform.anchorMin=new Vector2(0f,1f);
        cardNumber.rectTransform.anchorMax=new Vector2(0f,1f);
        cardNumber.rectTransform.pivot=new Vector2(0f,1f);
        cardSuite.transform.localPosition=new Vector3(0,cardSuitPos);
    }

    public void setSizeFactor(float multiplier)
    {
        cardNumber.rectTransform.localScale=new Vector3(multiplier,multiplier);
        cardSuite.rectTransform.localScale = new Vector3(multiplier, multiplier);
        // The joker icon uses the square of the factor, so 0.8 gives 0.64 and it shrinks more than
        // the number and suit.
        jokerIcon.rectTransform.localScale = new Vector3(multiplier*multiplier, multiplier*multiplier);
        jokerCardDesign.rectTransform.localScale = new Vector3(multiplier, multiplier);
        // Example: with a factor of 0.8 the suit sits at -12 * 0.8 = -9.6.
        cardSuite.transform.localPosition=new Vector3(0,(cardSuitPos*multiplier));
        // Any resized card is treated as another player's card, which changes the joker icon
        // offsets.
        setPlayerType(PLAYER_OTHERS);
    }

    public void setPlayerType(string playerType){
        this.playerType=playerType;
    }

    public void setJokerSymbolPosition(string playerType){
        
        int offsetX=getJokerIconOffset(playerType);
        int offsetY=0;
        if(playerType==PLAYER_OTHERS){
           offsetY=-10;
        }
        // Example: a 10 on the main player's card gives offsetX 2 and offsetY 0, so the icon moves
        // 2 units right of its start position.
        jokerIcon.transform.localPosition=new Vector3(jokerIconInitXPos+offsetX,jokerIconInitYPos+offsetY);
    }

    private int getJokerIconOffset(string playerType){
        int offsetX;
         if(playerType==PLAYER_OTHERS){
           offsetX=-8;
            if(cardIndex==10){
                offsetX=-2;
            }
            if(cardIndex==12){
                offsetX=-4;
            }
        }
        else{
           offsetX=-3;
            if(cardIndex==10){
                offsetX=2;
            }
            if(cardIndex==12){
                offsetX=0;
            }
        }
        return offsetX;
    }

    public void setOpen(bool isOpen){
        // Resets alpha and turns off the joker design first; updateCardsForVariation below turns
        // the design back on for a joker face.
        resetCardAlpha();
        jokerRevealAnimSplashImg.gameObject.SetActive(false);
        transform.localEulerAngles = new Vector3(0, 0f, 0);
        this.isOpen =  isOpen;
        if(this.isOpen){
            cardView.sprite=cardFront;
            // Requires an earlier setMyDrawable call, because carddata is null before it and
            // Equals would throw; a joker face keeps its number hidden.
            if(!carddata.Equals("j")){
                cardNumber.enabled=true;
            }
            cardSuite.enabled=true;
            updateCardsForVariation();
        }else{
            cardView.sprite=cardBack;
            cardNumber.enabled=false;
            cardSuite.enabled = false;
            showJokerSymbol(false);
        }
    }

    public void updateCardsForVariation(){
        // Does nothing unless the variations flag is on, the table is a variant round, and a card
        // string has been set.
        TeenpattiMessage.TableInfo tableInfo=GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo>();
        bool isAJokerRound=false;
         if(tableInfo!=null&&tableInfo.isVariant){
             isAJokerRound=true;
         }
        if(Variation.instance.isVariationsAbEnabled()&& isAJokerRound && !string.IsNullOrEmpty(carddata)){
            showLog("setMyDrawable : jokerCardData = "+jokerCardData+" : carddata = "+carddata+" : isAJokerCard = "+isAJokerCard);
            int cardvalue=0;int suite=0;
            if(carddata.Equals("j")){
                cardvalue=53;//turn on the joker settings
            }else{
                showJokerCardDesign(false);
                // Reads the numeric prefix, which is the card number even though the variable is
                // called suite; 14 becomes 1 to match ace.
                suite=int.Parse(carddata.Substring(0, carddata.Length - 1));
                if(suite==14){
                    suite=1;
                }
                cardvalue+=suite;
                //turn off the joker settings
            }
                //by default  turn off the joker settings
                bool isJokerSymbolVisible=false;
                // && binds tighter than ||, so the icon shows when joker data exists and differs
                // from the card, or whenever isAJokerCard is true.
                if(jokerCardData!=null && jokerCardData!=string.Empty && carddata!=jokerCardData || isAJokerCard){
                //jokerCardData must contain joker requested card
                //carddata must contain result card
                    //turn on the joker settings
                    isJokerSymbolVisible=true;
                }
                // A "j" card gives 53, so it shows the full joker design and no number or icon.
                if (cardvalue == 53) {
                    isJokerSymbolVisible=false;
                    cardNumber.enabled = false;
                    showJokerCardDesign(true);
                    //turn on the joker settings
                } else {
                    showJokerCardDesign(false);
                    // A closed card never shows the joker icon.
                    if(!isOpen){
                        isJokerSymbolVisible =false;
                    }
                    //default joker settings
                }
            setJokerSymbolPosition(playerType);
            showJokerSymbol(isJokerSymbolVisible);
        }
    }

    public void setMyDrawable(int chair_no,string carddata,string jokerCardStr,bool isAJokerCard){//setimage
        showLog("setMyDrawable : chair_no = "+chair_no+" : carddata = "+carddata+" : jokerCardStr = "+jokerCardStr+" : isAJokerCard = "+isAJokerCard);
        this.carddata=carddata;
        this.isAJokerCard=isAJokerCard;
        // An empty string stores the flags but leaves the sprites, chairNum and jokerCardData as
        // they were.
        if(carddata.Equals(string.Empty)){
            return;
        }
        if(jokerCardStr==null){
            jokerCardStr=string.Empty;
        }
        // Before the conversion every value is stored; after it, only an empty string can clear
        // jokerCardData.
        if(jokerCardStr.Equals(string.Empty) ||  !jokerCardsConverted){
            jokerCardData=jokerCardStr;
        }
        
        this.chairNum=chair_no;

        bool isRed=false;
        int cardValue=0;
        int cardSuite=0;
        if(carddata.Equals("j")){
            cardValue=53;
        }
        else{
            showJokerCardDesign(false);
            // Suit letters are matched in either case; an unknown letter keeps suit 0 and black
            // numbers.
            if(carddata.EndsWith("D") || carddata.EndsWith("d")){//for diamond
                isRed =true;
                cardSuite=2;
            }else if(carddata.EndsWith("C") || carddata.EndsWith("c")){//For Club
                isRed=false;
                cardSuite=1;
            }else if(carddata.EndsWith("H") || carddata.EndsWith("h")){//For heart
                isRed=true;
                cardSuite=3;
            }else if(carddata.EndsWith("S") || carddata.EndsWith("s")){//For spade
                isRed=false;
                cardSuite=0;
            }
            // Throws a FormatException if the text before the last character is not an integer.
            int cardNumber=int.Parse(carddata.Substring(0,carddata.Length-1));
            if(cardNumber==14){
                cardNumber=1;
            }
            cardValue+=cardNumber;//to be checked in card compare
            cardIndex=cardNumber;
        }
        // A "j" card also sets suites[0] here; its value 53 gives index 52, which is out of range,
        // so the number sprite stays unchanged.
        this.cardSuite.sprite=suites[cardSuite];
        int drawableIndex=-1;
       
        if(isRed){
            // Example: "12H" is red with suit 3 and value 12, so index 11 picks redNumbers[11];
            // "14S" becomes ace, index 0 in blackNumbers.
            drawableIndex=cardValue-1;
            if(drawableIndex>=0 && drawableIndex<=12){
                cardNumber.sprite=redNumbers[drawableIndex];
            }
        }
        else{
            drawableIndex=cardValue-1;
            if(drawableIndex>=0&&drawableIndex<=12){
                cardNumber.sprite=blackNumbers[drawableIndex];
            }            
        }
        this.cardSuite.SetNativeSize();
        cardNumber.SetNativeSize();
    }

    public void openCardAnimation(){
        // Killing the reveal redraws the card from its current data before the flip begins.
        if(isJokerCardAnimating){ //if in middle of the transform animation
            killJokerCardRevealAnim();
        }
        openSequence = DOTween.Sequence();
       // The sprite change happens at zero width, where it cannot be seen; the second half widens
       // the card back to full scale.
       openSequence.Append(cardView.transform.DOScale(new Vector3(0, 1, 1), 0.15f * CardView.extratime).SetEase(Ease.Linear).OnComplete(()=>openhalf()));/*opentime*/
       openSequence.Append(cardView.transform.DOScale(new Vector3(1, 1, 1), 0.15f * CardView.extratime).SetEase(Ease.Linear));
    }

    public void closeCardAnimation(){
        closeSequence = DOTween.Sequence();
       // Unlike the open flip, these durations ignore extratime.
       closeSequence.Append(cardView.transform.DOScale(new Vector3(0, 1, 1), 0.15f ).SetEase(Ease.Linear).OnComplete(()=>closehalf()));/*opentime*/
       closeSequence.Append(cardView.transform.DOScale(new Vector3(1, 1, 1), 0.15f).SetEase(Ease.Linear));
    }

    public void openhalf(){
        setOpen(true);
    }
    public void closehalf(){
        setOpen(false);
    }

    public void killAnimation(){
        // Kills both flip sequences, then puts back the scale, rotation, splash and alpha they may
        // have left part-way.
        if(openSequence!=null)
        openSequence.Kill();
        if(closeSequence!=null)
        closeSequence.Kill();
        cardView.transform.localScale = new Vector3(1, 1, 1);
        transform.localEulerAngles = new Vector3(0, 0f, 0);
        jokerRevealAnimSplashImg.gameObject.SetActive(false);
        resetCardAlpha();
    }
//#################JOKERVARIATION CODE#############################
    public bool hasJokerCard(){
        bool jokerCard = false;
        showLog("hasJokerCard : this.jokerCardData = "+jokerCardData+" : this.carddata = "+carddata);
        // True when a joker target is stored and differs from the card being shown.
        if(jokerCardData!=string.Empty && jokerCardData!=null && carddata!=jokerCardData){
            //show joker symbol here
            jokerCard=true;
        }
        showLog("hasJokerCard : jokerCard = "+jokerCard);
        return jokerCard;
    }

    public bool isJokerCardsConverted(){
        return jokerCardsConverted;
    }

    public void setJokerCardsConverted(bool jokerCardsConverted){
        this.jokerCardsConverted= jokerCardsConverted;
    }

    private void showJokerSymbol(bool isVisible){
        if(jokerIcon!=null){
            jokerIcon.enabled=isVisible;
        }
    }

    private void showJokerCardDesign(bool isVisible){
        if(jokerCardDesign!=null){
            jokerCardDesign.enabled=isVisible;
        }
        if(isVisible){
            // The joker design replaces the number, so the number is hidden while the design is
            // visible.
            cardNumber.enabled=false;
        }
    }

//#########reverseTransformAnimation##############
    public void showTransformAnimation( bool toAnimate){
        // After a 1s delay there are eleven 0.2s wobble steps (2.2s), a zoom down to 0.5, a pop to
        // 1.5, then a settle to 1. Inserted tweens count from preRotateTime (2s), so the fades and
        // the splash start 0.2s before the zooms they follow.
        if(toAnimate){
            isJokerCardAnimating=true;
            float delayTime = 1.0f;
            sequenceTween = DOTween.Sequence();
            Vector3 targetInStartScale=new Vector3(0.5f,0.5f);/*the card scale befor and at the starting of middle transform*/
            Vector3 targetInMiddleScale=new Vector3(1.5f, 1.5f);/*the card scale middle transform*/
            Vector3  targetPostInEndScale=new Vector3(1f,1f);/*the card scale at the end of transform animation*/
            Vector3 targetPostOutEndScale=new Vector3(0.8f,0.8f);

            float preRotateTime = 2;
            float rotateInterval = preRotateTime / 10.0f;

            sequenceTween.Append(transform.DORotate(new Vector3(0f, 0f, 10f), rotateInterval)
            .OnStart(delegate
                {
                    // The reveal sound starts together with the first wobble.
                    AudioPlayer.instance.playSound(AudioPlayer.instance.REVEALING_JOKER);
                }
            ));
            sequenceTween.Append(transform.DORotate(new Vector3(0f, 0f, -10f), rotateInterval));
            sequenceTween.Append(transform.DORotate(new Vector3(0f, 0f, 10f), rotateInterval));
            sequenceTween.Append(transform.DORotate(new Vector3(0f, 0f, -10f), rotateInterval));
            sequenceTween.Append(transform.DORotate(new Vector3(0f, 0f, 10f), rotateInterval));
            sequenceTween.Append(transform.DORotate(new Vector3(0f, 0f, -10f), rotateInterval));
            sequenceTween.Append(transform.DORotate(new Vector3(0f, 0f, 10f), rotateInterval));
            sequenceTween.Append(transform.DORotate(new Vector3(0f, 0f, -10f), rotateInterval));
            sequenceTween.Append(transform.DORotate(new Vector3(0f, 0f, 10f), rotateInterval));
            sequenceTween.Append(transform.DORotate(new Vector3(0f, 0f, -10f), rotateInterval));
            sequenceTween.Append(transform.DORotate(new Vector3(0f, 0f, 0f), rotateInterval));

            float zoomInTime = 0.5f;

            // The data swap runs when the card is at half size and fading, so the face changes
            // while it is small and dim.
            sequenceTween.Append(transform.DOScale(targetInStartScale, zoomInTime)
            .OnComplete(delegate
                {
                    endZoomOutCard(toAnimate);
                }
            ));

            // Requires a CanvasGroup on this object; the alpha tweens read it and write it through
            // these lambdas.
            CanvasGroup cardCanvasGroup = this.GetComponent<CanvasGroup>();
            sequenceTween.Insert(preRotateTime, DOTween.To( ()=> cardCanvasGroup.alpha, x=> cardCanvasGroup.alpha = x, 0.5f, zoomInTime));


            float zoomOutTime = 0.15f;
            sequenceTween.Append(transform.DOScale(targetInMiddleScale, zoomOutTime));

            sequenceTween.Insert(preRotateTime + zoomInTime, DOTween.To( ()=> cardCanvasGroup.alpha, x=> cardCanvasGroup.alpha = x, 1.0f, zoomOutTime));

            float splashScaleTime = 0.25f;
            sequenceTween.Append(transform.DOScale(targetPostInEndScale, splashScaleTime));

            // The splash starts at 0.1 scale, grows to full size over 0.05s, then hides.
            sequenceTween.Insert(preRotateTime+zoomInTime+zoomOutTime, jokerRevealAnimSplashImg.transform.DOScale(targetPostInEndScale, 0.05f)
            .OnStart(()=>{
                startJokerRevealAnimSplashImg();
            })
            .OnComplete(delegate{
                endJokerRevealAnimSplashImg(toAnimate);
            })
            );
            sequenceTween.SetDelay(delayTime);
            sequenceTween.OnComplete(delegate
            {
            });
        }
        else{
            // Without animation, the card is redrawn from its current data with no swap.
            convertAndSetJokerCard(toAnimate);
        }
    }

    private void endZoomOutCard(bool toAnimate){
        // Forces the swap even if the caller passed false.
        toAnimate=true;//sometime cards will be converted as default value, so explicitly animate the card
        convertAndSetJokerCard(toAnimate);
    }

    private void startJokerRevealAnimSplashImg(){
        jokerRevealAnimSplashImg.gameObject.SetActive(true);
        jokerRevealAnimSplashImg.transform.localScale=new Vector3(0.1f,0.1f);
    }

    private void endJokerRevealAnimSplashImg(bool toAnimate){
        jokerRevealAnimSplashImg.gameObject.SetActive(false);
    }
    private void convertAndSetJokerCard(bool toAnimate){
        showLog("convertAndSetJokerCard : chairNum = "+chairNum+" : jokerCardData = "+jokerCardData+" : carddata = "+carddata+" : isAJokerCard = "+isAJokerCard);
        // With animation, the joker target becomes the shown card. Because jokerCardsConverted is
        // still false during setMyDrawable, jokerCardData becomes the old card: "5H" with joker
        // "14S" shows the ace of spades and stores "5H".
        string cardtoSet=jokerCardData;
        string jokerCardtoSet=carddata;
        if(!toAnimate){//no animation happen
            cardtoSet=carddata;
            jokerCardtoSet=jokerCardData;
        }
        setMyDrawable(chairNum, cardtoSet, jokerCardtoSet, isAJokerCard);
        setOpen(true);
        // Set after setMyDrawable, so the swap above can store the old card before later calls are
        // locked out.
        jokerCardsConverted=true;
        isJokerCardAnimating=false;
    }

    public void killJokerCardRevealAnim(){
        if(sequenceTween!=null){
            sequenceTween.Kill();
            // Passes false so the card is redrawn as it stands; if the kill comes before the zoom
            // callback, no swap happens.
            convertAndSetJokerCard(false);
            transform.localEulerAngles = new Vector3(0, 0f, 0);
            transform.localScale = new Vector3(1f, 1f, 1f);
            isJokerCardAnimating=false;
            jokerRevealAnimSplashImg.gameObject.SetActive(false);
            resetCardAlpha();
        }
    }

    private void resetCardAlpha(){
        CanvasGroup cardCanvasGroup = this.GetComponent<CanvasGroup>();
        if(cardCanvasGroup!=null){
            // Fades back to full opacity over 0.1s instead of setting it at once; a missing
            // CanvasGroup is simply skipped.
            DOTween.To( ()=> cardCanvasGroup.alpha, x=> cardCanvasGroup.alpha = x, 1.0f, 0.1f);
        }
        if(jokerCardDesign!=null){
            jokerCardDesign.enabled=false;
        }
    }
//###############################LOG########################
    private void showLog(string msg){
        // Adds a 12-hour timestamp with milliseconds and the class name to each message.
        ParentController.showLog(System.DateTime.Now.ToString("h:mm:ss:fff tt")+" : "+CLASSNAME+" : "+msg);
    }
}
