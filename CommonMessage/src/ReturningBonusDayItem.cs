/*
 * Drives one day tile of a returning-bonus calendar. setData resets every visual, stores the day's
 * info and then layers background, chip stack, future or finished state, day tag, labels and glow
 * according to the flags. The final day, whose dayCounter equals the count of the shared bonus
 * list in GameData, gets a background without chip amounts. On that tile, callers can run a
 * looping box dance, a box break that reveals the gift amount, and a ray-and-star burst with a
 * delayed sound.
 */
using System;
using CommonMessage;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ReturningBonusDayItem : MonoBehaviour
{
    [SerializeField]
    private Image[] chipStacks;

    [SerializeField]
    private Image backGround;

    [SerializeField]
    private Image bgWithOutChipBg;

    [SerializeField]
    private Image pastOverlay;

    [SerializeField]
    private Image futureOverlay;

    [SerializeField]
    private Image dayTypeDullBg;

    [SerializeField]
    private Image collectedTickMark;

    [SerializeField]
    private Image dayTypeBg;

    [SerializeField]
    private Text pastDayCount;

    [SerializeField]
    private Text futureDayCount;

    [SerializeField]
    private Text pastChipsAmt;

    [SerializeField]
    private Text futureChipAmt;

    [SerializeField]
    private Text dayTypeText;

    [SerializeField]
    private Text giftChips;

    [SerializeField]
    private GameObject dancingBoxGroup;

    [SerializeField]
    private GameObject breakBoxGroup;

    [SerializeField]
    private GameObject giftAmtGroup;

    [SerializeField]
    private Image dancingBox;

    [SerializeField]
    private Image breakingBoxTopPart;

    [SerializeField]
    private Image BreakingBoxBottomPart;

    [SerializeField]
    private Image dayItemGlowImg;

    [SerializeField]
	private Animator starAnimation;

    [SerializeField]
    private Image rayeffect;

    /// <summary>
    /// Day data from setData. The state methods and the bonus getters read it, so they need setData
    /// to run first.
    /// </summary>
    private ReturningBonusInfo returningBonusInfo;

    /// <summary>
    /// Looping dance tween kept so playBoxBreakAnim can kill it.
    /// </summary>
    private Sequence boxDancingSequenceTween;

    /// <summary>
    /// Dancing box local Y captured when the dance starts. The break animation snaps back to it.
    /// </summary>
    private float dancingBoxYPos;

	/// <summary>
	/// reset runs first so a reused tile starts hidden. The info is stored before addFutureState
	/// and addFinishedState, which read its dayCounter.
	/// </summary>
	public void setData(bool isFinished, bool isToday, bool isTomorrow, ReturningBonusInfo rbi)
    {
		reset ();
		returningBonusInfo = rbi;
		updateBg(rbi.dayCounter);
		showChipStack (rbi.dayCounter);
		addFutureState (isFinished, isToday);
		addFinishedState (isFinished);
		addDayTypeDullBg ();
		addDayTag(isToday, isTomorrow);
		updateDay (rbi.dayCounter);
		updateChips (rbi.bonusChips);

		if(isToday)
		{
			playDayGlowAnim (true);
		}
    }

	/// <summary>
	/// When dayCount equals the count of the shared list (day 7 of 7, say), this is the last day.
	/// It uses the chipless background and hides both chip amount texts.
	/// </summary>
	private void updateBg(int dayCount)
	{
		if (dayCount == GameData.Instance.returningBonusResponse.returningBonusInfo.Count) 
		{
			bgWithOutChipBg.gameObject.SetActive (true);
			backGround.gameObject.SetActive (false);
			pastChipsAmt.gameObject.SetActive (false);
			futureChipAmt.gameObject.SetActive (false);
		} else {
			bgWithOutChipBg.gameObject.SetActive (false);
			backGround.gameObject.SetActive (true);
		}

	}

	/// <summary>
	/// dayCount is 1-based: day 1 shows chipStacks[0]. A dayCount of 0 or above the array length
	/// throws IndexOutOfRangeException.
	/// </summary>
	private void showChipStack(int dayCount)
	{
		chipStacks[dayCount - 1].gameObject.SetActive(true);
	}

    private void updateDay(int dayCnt)
    {
        pastDayCount.text = "Day " + dayCnt;
        futureDayCount.text = "Day " + dayCnt;
    }


    /// <summary>
    /// One formatted string fills both the past and future chip labels, so only the visible one
    /// matters.
    /// </summary>
    private void updateChips(long chipStack)
    {
        string chips = ConversionUtility.getNormalizedNumber(chipStack, 2, 4);
        pastChipsAmt.text = chips;
        futureChipAmt.text = chips;
    }

    /// <summary>
    /// Does nothing when isFinished is true. Otherwise it shows the future overlay unless the day
    /// is today. It shows the future chip amount unless this is the last day, keeping that label
    /// hidden as updateBg left it.
    /// </summary>
    public void addFutureState(bool isFinished, bool isToday)
    {
        if (!isFinished)
        {
			if (!isToday) 
			{
				futureOverlay.gameObject.SetActive (true);
			}
			if (returningBonusInfo.dayCounter != GameData.Instance.returningBonusResponse.returningBonusInfo.Count) 
			{
				futureChipAmt.gameObject.SetActive (true);
			}
            futureDayCount.gameObject.SetActive(true);
            pastChipsAmt.gameObject.SetActive(false);
            pastOverlay.gameObject.SetActive(false);
            pastDayCount.gameObject.SetActive(false);
            collectedTickMark.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Today shows the tag with the dull background off. Tomorrow shows it with the dull background
    /// on. Any other day hides the tag and the dull background.
    /// </summary>
    private void addDayTag(bool isToday, bool isTomorrow)
    {
        if (isToday || isTomorrow)
        {
            dayTypeBg.gameObject.SetActive(true);
            dayTypeText.gameObject.SetActive(true);

            if (isToday)
            {
                dayTypeText.text = "Today";
                setDayTagHilight(false);
            }
            else if(isTomorrow)
            {
                dayTypeText.text = "Tomorrow";
                setDayTagHilight(true);
            }
        }
        else
        {
            dayTypeBg.gameObject.SetActive(false);
            dayTypeText.gameObject.SetActive(false);
            setDayTagHilight(false);
        }
    }

    public void removeFutureState()
    {
			
        futureOverlay.gameObject.SetActive(false);

    }

    public void setDayTagHilight(bool isHilight)
    {
        dayTypeDullBg.gameObject.SetActive(isHilight);
    }

    /// <summary>
    /// Hides the last chip stack so the box takes its place. Every step lasts 0.08 s: the box lifts
    /// 15 units, then rocks ±9, ±9, ±7, ±5 degrees, settles at 0 and drops back. SetLoops(-1)
    /// repeats it until playBoxBreakAnim kills it.
    /// </summary>
    public void playBoxDanceAnim()
    {
        if(dancingBox!=null)
        {
            dancingBox.gameObject.SetActive(true);
            // Taken before the tweens move the box, so the break animation has the resting height.
            dancingBoxYPos = dancingBox.transform.localPosition.y;
        }
		chipStacks [chipStacks.Length - 1].gameObject.SetActive (false);
        dancingBoxGroup.SetActive(true);
        float time = 0.08f;

        boxDancingSequenceTween = DOTween.Sequence();

        boxDancingSequenceTween.Append(dancingBox.transform.DORotate(new Vector3(0, 0, 0), time));
        boxDancingSequenceTween.Append(dancingBox.transform.DOLocalMoveY(dancingBox.transform.localPosition.y + 15, time)).SetDelay(0.3f);
        boxDancingSequenceTween.Append(dancingBox.transform.DORotate(new Vector3(0, 0, 9), time)).SetDelay(0.5f);
        boxDancingSequenceTween.Append(dancingBox.transform.DORotate(new Vector3(0, 0, -9), time));
        boxDancingSequenceTween.Append(dancingBox.transform.DORotate(new Vector3(0, 0, 9), time));
        boxDancingSequenceTween.Append(dancingBox.transform.DORotate(new Vector3(0, 0, -9), time));

        boxDancingSequenceTween.Append(dancingBox.transform.DORotate(new Vector3(0, 0, 7), time));
        boxDancingSequenceTween.Append(dancingBox.transform.DORotate(new Vector3(0, 0, -7), time));

        boxDancingSequenceTween.Append(dancingBox.transform.DORotate(new Vector3(0, 0, 5), time));
        boxDancingSequenceTween.Append(dancingBox.transform.DORotate(new Vector3(0, 0, -5), time));

        boxDancingSequenceTween.Append(dancingBox.transform.DORotate(new Vector3(0, 0, 0), time));
        // The target Y is read when this line runs, before any tween has moved the box. Each loop
        // therefore returns to the starting height.
        boxDancingSequenceTween.Append(dancingBox.transform.DOLocalMoveY(dancingBox.transform.localPosition.y, time));
        boxDancingSequenceTween.SetLoops(-1);
    }

    /// <summary>
    /// playCollectSound is called by name through Invoke 0.5 s later. Renaming that method silently
    /// stops the sound.
    /// </summary>
    public void playParticleAnim()
    {
        showRayEffect(true, 0f);
        Invoke("playCollectSound", 0.5f);
    }

    private void playStarAnimation()
    {
        starAnimation.gameObject.SetActive(true);
        starAnimation.SetTrigger("staranimationtrigger");
    }

    /// <summary>
    /// With value true, the rotation is reset so every burst starts at the same angle. Starting
    /// fully transparent, the ray fades to alpha 0.3 over 0.3 s and spins -1440 degrees (four
    /// turns) over 4 s from time 0. It fades back to 0 from 0.4 s over 2 s, so the whole sequence
    /// lasts 4 s. The star trigger fires when the sequence starts.
    /// </summary>
    private void showRayEffect(bool value, float delay)
    {
        rayeffect.gameObject.SetActive(value);

        if (value)
        {
            Color _color = new Color();
            _color.r = 1;
            _color.g = 1;
            _color.b = 1;
            _color.a = 0.3f;

            Color _color1 = new Color();
            _color1.r = 1;
            _color1.g = 1;
            _color1.b = 1;
            _color1.a = 0f;

			rayeffect.rectTransform.localRotation = Quaternion.identity;
            rayeffect.color = new Color(1, 1, 1, 0f);

            Sequence mySequence = DOTween.Sequence();
            mySequence.SetDelay(delay);
            // DOTween.To with a getter and setter tweens the whole Color, not just alpha.
            mySequence.Append(DOTween.To(() => rayeffect.color, x => rayeffect.color = x, _color, 0.3f));
            mySequence.Insert(0f, rayeffect.transform.DOLocalRotate(new Vector3(0, 0, -1440f), 4f, RotateMode.FastBeyond360));
            mySequence.Insert(0.4f, DOTween.To(() => rayeffect.color, x => rayeffect.color = x, _color1, 2f));
            mySequence.OnStart(() => playStarAnimation());
        }
    }

    private void playCollectSound()
    {
        AudioPlayer.instance.playSound(AudioPlayer.instance.APPEARANCE_SOUND);
    }

    /// <summary>
    /// Snaps the group back with a zero-duration move, hides it and stops the looping dance. Then,
    /// over 0.35 s, the top half rises 25 units and the bottom half drops 30 while both fade to
    /// alpha 0.
    /// </summary>
    public void playBoxBreakAnim()
    {
        dancingBoxGroup.transform.DOLocalMoveY(dancingBoxYPos, 0, true);
        dancingBoxGroup.SetActive(false);
        boxDancingSequenceTween.Kill();
        breakBoxGroup.SetActive(true);


        float topPos = breakingBoxTopPart.transform.localPosition.y;
        float bottomPos = BreakingBoxBottomPart.transform.localPosition.y;

        // The gift amount appears only once the top half has finished moving.
        breakingBoxTopPart.transform.DOLocalMoveY(breakingBoxTopPart.transform.localPosition.y + 25, 0.35f, true).OnComplete(() =>
        {
            showSecreateGift();
        });

        BreakingBoxBottomPart.transform.DOLocalMoveY(BreakingBoxBottomPart.transform.localPosition.y - 30, 0.35f, true);

        DOTween.ToAlpha(() => breakingBoxTopPart.color, x => breakingBoxTopPart.color = x, 0f, 0.35f);
        // The break group is hidden when the bottom fade completes. Both halves stay at alpha 0
        // until reset fades them back to 1.
        DOTween.ToAlpha(() => BreakingBoxBottomPart.color, x => BreakingBoxBottomPart.color = x, 0f, 0.35f).OnComplete(() => breakBoxGroup.SetActive(false));

        playDayGlowAnim(true);
	}


    /// <summary>
    /// Uses the same formatting as the day labels, so the revealed gift matches the tile amount.
    /// </summary>
    private void showSecreateGift()
    {
        string chips = ConversionUtility.getNormalizedNumber(returningBonusInfo.bonusChips, 2, 4);
        giftAmtGroup.SetActive(true);
        giftChips.text = chips;
    }

    /// <summary>
    /// Yoyo looping makes the glow pulse between its current alpha and 0 every 0.5 s. reset
    /// restores alpha to 1 before hiding it.
    /// </summary>
    public void playDayGlowAnim(bool isPlay)
    {
        dayItemGlowImg.gameObject.SetActive(isPlay);
        if (isPlay)
        {
            DOTween.ToAlpha(() => dayItemGlowImg.color, x => dayItemGlowImg.color = x, 0f, 0.5f).SetLoops(-1, LoopType.Yoyo);
        }
    }

    /// <summary>
    /// Mirror of addFutureState for collected days: it shows the past overlay, the day label and
    /// the tick, and hides the future labels. The last day still gets no chip amount.
    /// </summary>
    public void addFinishedState(bool isFinished)
    {
        if (isFinished)
        {
			pastOverlay.gameObject.SetActive(true);
			pastDayCount.gameObject.SetActive(true);
			collectedTickMark.gameObject.SetActive(true);
			futureChipAmt.gameObject.SetActive(false);
			futureDayCount.gameObject.SetActive(false);

			if (returningBonusInfo.dayCounter != GameData.Instance.returningBonusResponse.returningBonusInfo.Count) 
			{
				pastChipsAmt.gameObject.SetActive (true);
			}

        }
    }
		
	public void addDayTypeDullBg()
	{
	}

    /// <summary>
    /// Returns the stored info's value. Calling it before setData throws NullReferenceException.
    /// </summary>
    public long getBonusChips()
    {
        return returningBonusInfo.bonusChips;
    }

    public int getBonusHammers()
    {
        return returningBonusInfo.bonusHammers;
    }


    /// <summary>
    /// Puts the tile back to a blank state for reuse. It hides every optional element, zeroes the
    /// dancing box rotation and starts a 0.1 s fade of the glow back to full alpha. It also starts
    /// 0.2 s fades that return both break halves to full alpha, so a later break animation starts
    /// from visible parts.
    /// </summary>
    private void reset()
    {
        if (pastOverlay != null)
            pastOverlay.gameObject.SetActive(false);
        if (futureOverlay != null)
            futureOverlay.gameObject.SetActive(false);
        if (dayTypeDullBg != null)
            dayTypeDullBg.gameObject.SetActive(false);
        if (collectedTickMark != null)
            collectedTickMark.gameObject.SetActive(false);
        if (pastDayCount != null)
            pastDayCount.gameObject.SetActive(false);
        if (futureDayCount != null)
            futureDayCount.gameObject.SetActive(false);
        if (pastChipsAmt != null)
            pastChipsAmt.gameObject.SetActive(false);
        if (futureChipAmt != null)
            futureChipAmt.gameObject.SetActive(false);
        if (dayTypeText != null)
            dayTypeText.gameObject.SetActive(false);
        if (dancingBoxGroup != null)
        {
            dancingBox.transform.eulerAngles = new Vector3(0, 0, 0);
            dancingBoxGroup.gameObject.SetActive(false);
        }
        if (breakBoxGroup != null)
            breakBoxGroup.gameObject.SetActive(false);
        if (giftAmtGroup != null)
        	giftAmtGroup.gameObject.SetActive(false);
        if (dancingBox != null)
            dancingBox.gameObject.SetActive(false);
        if (dayItemGlowImg != null)
        {
            DOTween.ToAlpha(() => dayItemGlowImg.color, x => dayItemGlowImg.color = x, 1f, 0.1f);
            dayItemGlowImg.gameObject.SetActive(false);
        }
        if (starAnimation != null)
            starAnimation.gameObject.SetActive(false);
        if (rayeffect != null)
            rayeffect.gameObject.SetActive(false);
        DOTween.ToAlpha(() => breakingBoxTopPart.color, x => breakingBoxTopPart.color = x, 1f, 0.2f);
        DOTween.ToAlpha(() => BreakingBoxBottomPart.color, x => BreakingBoxBottomPart.color = x, 1f, 0.2f);
        breakingBoxTopPart.transform.DOLocalMoveY(breakingBoxTopPart.transform.localPosition.y, 0.2f, true);
        BreakingBoxBottomPart.transform.DOLocalMoveY(BreakingBoxBottomPart.transform.localPosition.y, 0.2f, true);

    }

}
