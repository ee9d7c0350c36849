/*
 * Draws one playing card from a short text code and animates it. setMyDrawable reads the code,
 * picks the suit and rank sprites and, on variant tables, decides whether the joker marker shows.
 * setOpen swaps between front and back and is called halfway through the flip animations, when the
 * card is edge-on. The fields carddata, jokerCardData, chairNum and jokerCardsConverted persist
 * between calls, so that showTransformAnimation can redraw the card later from what it stored.
 */
using System;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PokerCardView : MonoBehaviour {
	
	/// <summary>
	/// Matches the three steps of openCardAnimation: 0.2 + 0.3 + 0.2 = 0.7 seconds.
	/// </summary>
	public static readonly float totalOpentime = 0.7f;

	private string carddata;

	public Sprite[] redNumbers;
	public Sprite[] blackNumbers;
	public Sprite[] suites;

	public Sprite cardBack;
	public Sprite cardFront;
	public Image cardView;
	public Image cardNumber;
	public Image cardSuite;
	public Image jokerIcon;
	public Image jokerCardDesign;

	private bool isOpen = false;
	private bool isAJokerCard = false;

	private int chairNum;



	private Sequence openSequence;
	private Sequence closeSequence;
	private float cardSuitPos = -12f;

	private string jokerCardData = string.Empty;
	/// <summary>
	/// After this becomes true, setMyDrawable keeps its stored joker value unless it is passed an
	/// empty one.
	/// </summary>
	private bool jokerCardsConverted = false;

	private readonly string CLASSNAME = "CardView";

	void Start() {
		showJokerSymbol(false);
		showJokerCardDesign(false);
		cardContentPosition();
	}

	/// <summary>
	/// Pins the rank image to the card's top-left corner through its anchors and pivot, and puts
	/// the suit image cardSuitPos units below the centre.
	/// </summary>
	public void cardContentPosition() {
		cardNumber.transform.localPosition = new Vector3 (0, 0);
		cardNumber.rectTransform.anchorMin = new Vector2 (0.0f, 1.0f);
		cardNumber.rectTransform.anchorMax = new Vector2 (0.0f, 1.0f);
		cardNumber.rectTransform.pivot = new Vector2 (0.0f, 1.0f);

		cardSuite.transform.localPosition = new Vector3 (0, cardSuitPos);
	}

	/// <summary>
	/// The joker icon is scaled by the square of the multiplier: 0.8 gives 0.64. The suit offset is
	/// scaled once: -12 × 0.8 = -9.6.
	/// </summary>
	public void setSizeFactor(float multiplier) {
		cardNumber.rectTransform.localScale = new Vector3 (multiplier, multiplier);
		cardSuite.rectTransform.localScale = new Vector3 (multiplier, multiplier);

		jokerIcon.rectTransform.localScale = new Vector3 (multiplier*multiplier, multiplier*multiplier);

		jokerCardDesign.rectTransform.localScale = new Vector3 (multiplier, multiplier);

		cardSuite.transform.localPosition = new Vector3 (0, cardSuitPos*multiplier);

		// Moves the icon 10 units lower than its current position, so repeated calls add up.
		jokerIcon.transform.localPosition = new Vector3 (10f, (jokerIcon.transform.localPosition.y-10f));
	}

	void Update () {
	}

	public void setOpen(bool isOpen)
    {
		this.isOpen = isOpen;
	
		if (this.isOpen)
        {
			cardView.sprite = cardFront;
            // A "j" card uses its joker design in place of a rank image, so the rank stays hidden.
            if (!carddata.Equals("j"))
            {
                cardNumber.enabled = true;
            }			
			cardSuite.enabled = true;
		} else {
			cardView.sprite = cardBack;
			cardNumber.enabled = false;
			cardSuite.enabled = false;
			// A face-down card never shows the joker marker.
			showJokerSymbol (false);
		}
	}

	/// <summary>
	/// An empty carddata stores only the code and the flag, then returns before any sprites change.
	/// </summary>
	public void setMyDrawable(int chair_no, string carddata, string jokerCardStr, bool isAJokerCard) {
		this.carddata = carddata;
		this.isAJokerCard = isAJokerCard;
		if (carddata.Equals (string.Empty)) {
			return;
		}
       
        if (jokerCardStr == null)
        {
            jokerCardStr = string.Empty;
        }
        // The joker string is replaced only when it is empty or no conversion has happened yet.
        if (jokerCardStr.Equals(string.Empty) || !this.jokerCardsConverted)
        {
            this.jokerCardData = jokerCardStr;
        }		
		
		this.chairNum = chair_no;

		bool isRed = false;
		int spriteNumber = 0;
		int number = 0;
		int suit = 0;

		// "j" has no suit letter or number, so suit and number stay 0. arrayIndex then becomes -1,
		// and the rank sprite is left as it was.
		if (carddata.Equals("j")) {
			spriteNumber = 53;
			showJokerCardDesign (true);
		} 
        else {
			showJokerCardDesign (false);
			cardNumber.enabled = isOpen;
            // The last character selects the suit sprite and colour. An unmatched letter falls
            // through to suit 0 in black.
            if (carddata.EndsWith("D") || carddata.EndsWith("d"))
            {
                isRed = true;
                suit = 2;
            }
            else if (carddata.EndsWith("C") || carddata.EndsWith("c"))
            {
                isRed = false;
                suit = 1;
            }
            else if (carddata.EndsWith("H") || carddata.EndsWith("h"))
            {
                isRed = true;
                suit = 3;
            }
            else if (carddata.EndsWith("S") || carddata.EndsWith("s"))
            {
                isRed = false;
                suit = 0;
            }

			// Everything before the suit letter is the rank, and int.Parse throws if it isn't
			// numeric. For "14H", 14 maps to 1, which gives redNumbers[0] with suit 3. "10S" gives
			// blackNumbers[9] with suit 0.
			number = int.Parse(carddata.Substring(0, (carddata.Length-1)));
			if(number == 14) {
				number = 1;
			}
			spriteNumber += number;

		}

		cardSuite.sprite = suites[suit];
		int arrayIndex = -1;

		if (isRed) {
			arrayIndex = number - 1;
			if (arrayIndex >= 0 && arrayIndex <= 12)
				cardNumber.sprite = redNumbers[arrayIndex];
		} else {
			arrayIndex = number - 1;
			if (arrayIndex >= 0 && arrayIndex <= 12)
				cardNumber.sprite = blackNumbers[arrayIndex];
		}

		cardSuite.SetNativeSize ();
		cardNumber.SetNativeSize ();

		TeenpattiMessage.TableInfo tableInfoPacket = GameData.Instance.getSocketMessage<TeenpattiMessage.TableInfo> ();
		bool isVariant = false;
		if (tableInfoPacket != null && tableInfoPacket.isVariant) {
			isVariant = true;
		}

        // The joker marker logic runs only when the variations check passes and the current table
        // info marks the table as a variant.
        if (Variation.instance.isVariationsAbEnabled() && isVariant)
        {
            showLog("setMyDrawable : jokerCardData = " + this.jokerCardData + " : carddata = " + carddata +
                    " : isAJokerCard = " + isAJokerCard + " : spriteNumber = " + spriteNumber);
            bool isTheCardAJokerCard = false;
            // A card is marked when a joker value is stored and differs from this card, or when
            // the caller flags it. A "j" card or a closed card always clears the mark.
            if ((this.jokerCardData != null && this.jokerCardData != string.Empty && carddata != this.jokerCardData) || isAJokerCard)
            {
                isTheCardAJokerCard = true;
            }
            if (spriteNumber == 53)
            {
                isTheCardAJokerCard = false;
                cardNumber.enabled = false;
            }
            else
            {
                if (!isOpen)
                {
                    isTheCardAJokerCard = false;
                }
                cardNumber.enabled = isOpen;
            }
            showJokerSymbol(isTheCardAJokerCard);
		}
	}

	public void openCardAnimation() {

		openSequence = DOTween.Sequence ();
		// The front is swapped in when the first tween completes, while the card's width is 0, and
		// then the card overshoots to 1.1 before settling.
		openSequence.Append (cardView.transform.DOScale (new Vector3 (0f, 1f, 1f), 0.2f).SetEase (Ease.Linear).OnComplete (openhalf));
		openSequence.Append (cardView.transform.DOScale (new Vector3 (1.1f, 1.1f, 1f), 0.3f).SetEase (Ease.Linear));
		openSequence.Append (cardView.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f).SetEase (Ease.Linear));

	}

	public void closeCardAnimation() {

		closeSequence = DOTween.Sequence ();
		closeSequence.Append (cardView.transform.DOScale (new Vector3 (0f, 1f, 1f), 0.2f).SetEase (Ease.Linear).OnComplete (closehalf));
		closeSequence.Append (cardView.transform.DOScale (new Vector3 (1f, 1f, 1f), 0.2f).SetEase (Ease.Linear));

	}

	public void openhalf() {
		setOpen (true);
	}

	public void closehalf() {
		setOpen (false);
	}

	/// <summary>
	/// Kill(false) stops the tween without completing it, so a pending flip callback may never run.
	/// The scale is reset so the card isn't left squashed.
	/// </summary>
	public void killAnimation() {
		if(openSequence != null) 
			openSequence.Kill (false);
		if(closeSequence != null)
			closeSequence.Kill (false);
		cardView.transform.localScale = new Vector3 (1, 1, 1);
	}

	public bool hasJokerCard()
    {
        bool jokerCard = false;
        showLog("hasJokerCard : this.jokerCardData = " + this.jokerCardData + " : this.carddata = " + this.carddata);
        // Returns true only when a non-empty joker value is stored and differs from the card's own
        // code.
        if (this.jokerCardData != string.Empty && this.jokerCardData != null && !(this.carddata == this.jokerCardData))
        {            
			jokerCard = true;
        }		
        showLog("hasJokerCard : jokerCard = " + jokerCard);

        return jokerCard;
	}

    public bool isJokerCardsConverted()
    {
        return this.jokerCardsConverted;
    }

    public void setJokerCardsConverted(bool jokerCardsConverted)
    {
        this.jokerCardsConverted = jokerCardsConverted;
    }

    private void showJokerSymbol(bool isVisible)
    {
        if (jokerIcon != null)
        {
            jokerIcon.enabled = isVisible;
        }
    }

	private void showJokerCardDesign(bool isVisible)
    {
		if (jokerCardDesign != null)
        {
			jokerCardDesign.enabled = isVisible;
		}
		// The rank image is hidden whenever the joker design is shown, and shown again when it is
		// hidden.
		cardNumber.enabled = !isVisible;
	}

	public void showTransformAnimation()
    {
        float time = 0.9f;        
        Sequence cardSequence = DOTween.Sequence();

        Vector3 contractTo = new Vector3 (0.5f, 0.5f);
        Vector3 expand = new Vector3 (1.5f, 1.5f);
        Vector3 originalPos = new Vector3 (1f, 1f);

        // The sequence waits 0.9 s, shakes for 1 s, then scales to 0.5, 1.5 and back to 1 at 0.5 s
        // each, about 3.4 s in all.
        cardSequence.PrependInterval(time);
        cardSequence.Append(transform.DOShakeRotation(1, new Vector3(0, 0, 90), 10, 25, false));
		cardSequence.Append(transform.DOScale(contractTo, 0.5f));        
        cardSequence.Append(transform.DOScale(expand, 0.5f));   
		cardSequence.Append(transform.DOScale(originalPos, 0.5f));
        cardSequence.OnComplete(() =>
        {
            // The stored joker value is redrawn as the card face, and the old face is passed as
            // the joker string. The flag is set only after this redraw, so this call still
            // replaces jokerCardData.
            this.setMyDrawable(this.chairNum, this.jokerCardData, this.carddata, this.isAJokerCard);
            this.jokerCardsConverted = true;
        });
    }
    
    private void showLog(string msg)
    {
        Debug.Log(DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }

}
