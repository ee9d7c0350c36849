/*
 * Drives one card's look. setMyDrawable turns a card string such as "10H" or "j" into suit and
 * number sprites. setOpen swaps between the back sprite and the face with its number and suit
 * overlays. The animation methods flip the card by squashing its horizontal scale to zero, calling
 * setOpen at that midpoint, then growing it back. killAnimation stops those sequences and restores
 * rotation and scale, and the colour methods tint every Image on the card. setMyDrawable must run
 * before setOpen(true), because setOpen reads the stored card string.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PokerCard : MonoBehaviour
{
    public static readonly float totalOpentime = 0.3f;
    /// <summary>
    /// Multiplier for both open animations: each squash step takes 0.15 * 0.4 = 0.06 s and the
    /// overshoot step takes 0.3 * 0.4 = 0.12 s.
    /// </summary>
    public static readonly float extratime = 0.4f;

    public static readonly float testing = 2;

    private string carddata;
    public Sprite cardBack;
    public Sprite cardFront;
    public Image cardView;
    public Image cardNumber;
    public Image cardSuite;
    /// <summary>
    /// Vertical offset of the suit below the number, in local units; setSizeFactor scales it
    /// together with the card.
    /// </summary>
    private float cardSuitPos = -12f;
    private bool isOpen;
    private int chairNum;

    private DG.Tweening.Sequence openSequence;
    private DG.Tweening.Sequence closeSequence;

    private readonly string CLASSNAME = "CardView";

    void Start()
    {
        cardContentPosition();
    }

    public string getCarddata()
    {
        return carddata;
    }

    /// <summary>
    /// Pins the number image's anchors and pivot to the top-left corner and places the suit 12
    /// units below it.
    /// </summary>
    public void cardContentPosition()
    {
        cardNumber.transform.localPosition = new Vector3(0f, 0f);

        cardNumber.rectTransform.anchorMin = new Vector2(0f, 1f);
        cardNumber.rectTransform.anchorMax = new Vector2(0f, 1f);
        cardNumber.rectTransform.pivot = new Vector2(0f, 1f);

        cardSuite.transform.localPosition = new Vector3(0f, cardSuitPos);
    }

    /// <summary>
    /// PokerHand calls this with 0.72 for chairs other than 2, so the suit offset becomes -12 *
    /// 0.72 = -8.64 and the suit keeps the same relative distance below the shrunk number.
    /// </summary>
    public void setSizeFactor(float multiplier)
    {
        cardNumber.rectTransform.localScale = new Vector3(multiplier, multiplier);
        cardSuite.rectTransform.localScale = new Vector3(multiplier, multiplier);
        cardSuite.transform.localPosition = new Vector3(0f, cardSuitPos * multiplier);
    }

    public void ResetOnResume()
    {
        cardView.transform.localEulerAngles = new Vector3(0, 0, 0);
    }

    public void setOpen(bool isOpen)
    {
        this.isOpen = isOpen;

        if (this.isOpen)
        {
            cardView.sprite = cardFront;

            // The joker has no number sprite, so its number image keeps whatever enabled state it
            // already had, while its suit image is still enabled.
            if (!carddata.Equals("j"))
            {
                cardNumber.enabled = true;
            }

            cardSuite.enabled = true;
        }
        else
        {
            cardView.sprite = cardBack;
            cardNumber.enabled = false;
            cardSuite.enabled = false;
        }
    }

    /// <summary>
    /// The string is stored even when empty; in that case nothing else changes and chairNum keeps
    /// its old value. The last character picks suit and colour, the rest is parsed as an integer,
    /// and 14 maps to 1 so the ace uses the first number sprite. Example: "14S" gives spade, black,
    /// index 0, and "10H" gives heart, red, index 9. A suffix matching none of the four letters is
    /// treated as a black spade.
    /// </summary>
    public void setMyDrawable(int chair_no, string carddata)
    {
        this.carddata = carddata;
        if (carddata.Equals(string.Empty))
        {
            return;
        }

        chairNum = chair_no;
        bool isRedCard = false;
        int drawableId = 0;
        int numberValue = 0;
        int suiteType = 0;

        if (carddata.Equals("j"))
        {
            drawableId = 53; // last card is Joker card
        }
        else
        {
            if (carddata.EndsWith("D") || carddata.EndsWith("d"))
            {
                isRedCard = true;
                suiteType = 2; //Diamond
            }
            else if (carddata.EndsWith("C") || carddata.EndsWith("c"))
            {
                isRedCard = false;
                suiteType = 1;//clubs
            }
            else if (carddata.EndsWith("H") || carddata.EndsWith("h"))
            {
                isRedCard = true;
                suiteType = 3; //Hearts
            }
            else if (carddata.EndsWith("S") || carddata.EndsWith("s"))
            {
                isRedCard = false;
                suiteType = 0;//Spade
            }
            // int.Parse throws on a non-numeric prefix, for example "JH".
            numberValue = int.Parse(carddata.Substring(0, carddata.Length - 1));
            if (numberValue == 14)
            {
                numberValue = 1;
            }
            drawableId = drawableId+numberValue;
        }
        // For the joker, suiteType and numberValue both stay 0, so the first suit sprite is shown
        // and the number sprite is not reassigned.
        cardSuite.sprite = TeenPattiSprites.Instance.suites[suiteType];

        int index = -1;

        if (isRedCard)
        {
            index = numberValue - 1;
            // Values outside 1..13 leave the previous number sprite in place.
            if (index >= 0 && index <= 12)
                cardNumber.sprite = TeenPattiSprites.Instance.redNumbers[index];
        }
        else
        {
            index = numberValue - 1;
            if (index >= 0 && index <= 12)
                cardNumber.sprite = TeenPattiSprites.Instance.blackNumbers[index];
        }
   
        // Applied after the sprite swap so each image takes its new sprite's pixel dimensions.
        cardSuite.SetNativeSize();
        cardNumber.SetNativeSize();

    }
    /// <summary>
    /// Flips with an overshoot after the delay. The width squashes to 0 in 0.06 s, where openhalf
    /// shows the face, then swells to 1.2 in 0.12 s and settles to 1 in 0.06 s, 0.24 s in total.
    /// The deal sound plays immediately, not after the delay.
    /// </summary>
    public void openCardAnimation(float delay)
    {
        if (AudioPlayer.instance != null)
        {
            AudioPlayer.instance.playSound(AudioPlayer.instance.CARD_DISTRIBUTION, 0);
        }

        openSequence = DOTween.Sequence();
        openSequence.SetDelay<Sequence>(delay);
        openSequence.Append(cardView.transform.DOScale(new Vector3(0f, 1f, 1f), 0.15f * extratime).SetEase(Ease.Linear).OnComplete(
                    new DG.Tweening.TweenCallback(openhalf)));
        openSequence.Append(cardView.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.3f * extratime).SetEase(Ease.Linear));
        openSequence.Append(cardView.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f * extratime).SetEase(Ease.Linear));
    }

    /// <summary>
    /// Shorter flip with no sound and no overshoot, starting at once: a 0.06 s squash, the face is
    /// shown, then 0.06 s back to full size.
    /// </summary>
    public void openCardAnimationforPlayers(float delay)
    {
        openSequence = DOTween.Sequence();
        openSequence.Append(cardView.transform.DOScale(new Vector3(0f, 1f, 1f), 0.15f * extratime).SetEase(Ease.Linear).OnComplete(
                    new DG.Tweening.TweenCallback(openhalf)));
        openSequence.Append(cardView.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f * extratime).SetEase(Ease.Linear));
    }

    /// <summary>
    /// Same flip shape at 0.15 s per half, showing the back at the midpoint.
    /// </summary>
    public void closeCardAnimation()
    {        
        closeSequence = DOTween.Sequence();
        closeSequence.Append(cardView.transform.DOScale(new Vector3(0f, 1f, 1f), 0.15f).SetEase(Ease.Linear).OnComplete(
                    new DG.Tweening.TweenCallback(closehalf)));
        closeSequence.Append(cardView.transform.DOScale(new Vector3(1f, 1f, 1f), 0.15f).SetEase(Ease.Linear));
    }

    public void openhalf()
    {
        setOpen(true);
    }

    public void closehalf()
    {
        setOpen(false);
    }

    /// <summary>
    /// Killing mid-flip would leave the card squashed, so rotation and scale are reset afterwards;
    /// whichever side was showing at that moment stays.
    /// </summary>
    public void killAnimation()
    {
        if (openSequence != null)
        {
            openSequence.Kill();
        }
        if (closeSequence != null)
        {
            closeSequence.Kill();
        }
        setCardDefaultRotate();
        setCardDefaultScale();
    }

    public void setCardDefaultRotate()
    {
        cardView.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
    }

    public void setCardDefaultScale()
    {
        cardView.transform.localScale = new Vector3(1, 1, 1);
    }

    private void showLog(string msg)
    {
        ParentController.showLog(System.DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }

    /// <summary>
    /// Tints this object's Image and all child Images white, undoing dimCardAnimation.
    /// </summary>
    public void setNormalColor()
    {
        Component[] imgs = gameObject.GetComponentsInChildren(typeof(Image));
        foreach (Image g in imgs)
        {
            g.color = Color.white;
        }
    }

    public void dimCardAnimation()
    {
        Component[] imgs = gameObject.GetComponentsInChildren(typeof(Image));
        foreach (Image g in imgs)
        {
            g.color = Color.gray;
        }
    }
}
