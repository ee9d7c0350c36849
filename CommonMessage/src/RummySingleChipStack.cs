/*
 * Shows a stack of chip images with a ticking count label and an optional "score x per-point
 * value" caption, and animates that stack sliding to a destination. Awake records each chip's
 * resting Y so that animateChips can bounce the chips up and drop them back to those positions.
 * createChips shows the stack and sets the sprites, visible chip count, label value and caption,
 * then bounces the chips. moveChipsTo later fades the caption, slides the stack, runs a callback
 * and hides the object, and disabling the object resets the count without ticking.
 */
using CommonLibrary;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RummySingleChipStack : MonoBehaviour
{
	public Image[] chips;

	public CanvasGroup stackGroup;

	public GameObject chipStackView;

	public CanvasGroup chipCountHolder;

	public LabelTick txtChipCount;

	public CanvasGroup chipCalculationHolder;

	public Text txtChipCalculation;

    public Sprite rummyChip, dr_rummyChip;

	/// <summary>
	/// Resting local Y of each chip, captured once in Awake; the drop half of animateChips always
	/// returns chips to these values.
	/// </summary>
	private float[] baseYPos;

	private int numberOfChips;

	private long currentChipCount;

	private Sequence moveSequence;

	private void Awake()
	{
		numberOfChips = chips.Length;
		baseYPos = new float[numberOfChips];
		for (int i = 0; i < numberOfChips; i++)
		{
			baseYPos[i] = chips[i].transform.localPosition.y;
		}
		txtChipCount.setSpeed(20f);
		setNumberOfChips(numberOfChips);
	}

	public bool activateChipCalculationHolder
	{
		set
		{
			chipCalculationHolder.gameObject.SetActive(value);
		}
	}

	public void createChips(int numberOfChips, long chipCount, int score, Vector2 position, bool forceTick = false)
	{
        if (RummyGameData.Instance.isDealsRummy())
        {
            for (int i = 0; i < chips.Length; i++)
            {
                chips[i].sprite = dr_rummyChip;
            }
        }
        else
        {
            for (int i = 0; i < chips.Length; i++)
            {
                chips[i].sprite = rummyChip;
            }
        }
		// The label ticks only when the stack was already visible or forceTick is set; a newly
		// shown stack jumps straight to the value, because OnDisable left it at zero.
		bool animateCount = false;
		if (forceTick || base.gameObject.activeSelf)
		{
			animateCount = true;
		}
		base.gameObject.SetActive(true);
		base.transform.localPosition = position;
		stackGroup.alpha = 1f;
		setNumberOfChips(numberOfChips);
		setChipCount(chipCount, animateCount);
		setChipCalculation(chipCount, score);
		if (numberOfChips > 5)
		{
			ParentController.showLog("Chip Count : " + chipCount + "               Current Chip value : " + txtChipCount.getEnd());
		}
		animateChips();
	}

	public long currChipCount
	{
		get
		{
			return currentChipCount;
		}
	}

	public void appendChipCount(long chipCount)
	{
		// Adds to the stored total and shows the result at once, without ticking.
		setChipCount(currChipCount + chipCount, false);
	}

	public void setChipCount(long chipCount, bool tick = true)
	{
		currentChipCount = chipCount;
		if (!tick)
		{
			txtChipCount.setInitialValue(chipCount);
		}
		else
		{
			txtChipCount.setTick(chipCount);
		}
	}

	public void setNumberOfChips(int chipsCount)
	{
		numberOfChips = chipsCount;
		for (int i = 0; i < chips.Length; i++)
		{
			// Chips past the requested count are hidden; a count at or above the array length
			// shows every chip.
			chips[i].gameObject.SetActive(i < numberOfChips);
		}
	}

	private void setChipCalculation(long chipCount, int score)
	{
		// The score check avoids dividing by zero, and a zero score leaves the caption as it was.
		// Integer division truncates: 810 chips with score 40 give "40x20".
		if (score > 0)
		{
			chipCalculationHolder.alpha = 1f;
			chipCalculationHolder.gameObject.SetActive(true);
			txtChipCalculation.text = score + "x" + ConversionUtility.getLocalizedNumber(chipCount / score);
		}
	}

	public void animateChips()
	{
		if (numberOfChips > 1)
		{
			// Chip 0 stays still as the base. Every other chip rises 7 + 2*i units at the same
			// time, so chip 3 rises 13 units in 0.25s.
			int topChipIndex = 1;
			Sequence seq = DOTween.Sequence();
			int jumpHeight = 7;
			float jumpTime = 0.25f;
			float[] moveYPos = new float[numberOfChips];
			for (int i = topChipIndex; i < numberOfChips; i++)
			{
				moveYPos[i] = chips[i].transform.localPosition.y;
				seq.Join(chips[i].transform.DOLocalMoveY(moveYPos[i] + (float)jumpHeight + (float)i * 2f, jumpTime).SetEase(Ease.OutQuad));
			}
			// The drops run together after the rises, and chip j falls over 0.25 + 0.05*j seconds,
			// so higher chips land later.
			seq.Append(chips[topChipIndex].transform.DOLocalMoveY(baseYPos[topChipIndex], jumpTime + (float)topChipIndex * 0.05f).SetEase(Ease.InQuad));
			for (int j = topChipIndex + 1; j < numberOfChips; j++)
			{
				seq.Join(chips[j].transform.DOLocalMoveY(baseYPos[j], jumpTime + (float)j * 0.05f).SetEase(Ease.InQuad));
			}
		}
	}

	public void moveChipsTo(float startDelay, Vector2 destination, CommonData.GenericCallback callback = null, bool shrinkChips = false)
	{
		float fadeTime = 0.25f;
		float moveDuration = 1f;
		if (chipCalculationHolder.alpha > 0.5f)
		{
			// Movement starts no earlier than the end of the caption fade.
			if (startDelay < fadeTime)
			{
				startDelay = fadeTime;
			}
			DOTween.To(() => chipCalculationHolder.alpha, delegate(float x)
			{
				chipCalculationHolder.alpha = x;
			}, 0f, fadeTime);
		}
		else
		{
			fadeTime = 0f;
		}
		// Stops an earlier move so two sequences don't drive the same transform.
		killMoveAnimation();
		moveSequence = DOTween.Sequence();
		moveSequence.SetEase(Ease.OutQuad);
		moveSequence.SetDelay(startDelay);
		moveSequence.Append(base.transform.DOLocalMove(destination, moveDuration).OnStart(delegate
		{
			AudioPlayer.instance.playSound(AudioPlayer.instance.CLOSED_DECK_ANIM);
		}));
		// The callback sits at startDelay + moveDuration on the sequence timeline and is cleared
		// after use, so it runs at most once.
		moveSequence.InsertCallback(startDelay + moveDuration, delegate
		{
			if (shrinkChips)
			{
				setChipCount(0L);
			}
			if (callback != null)
			{
				callback();
				callback = null;
			}
		});
		// Shrinking appends a fade to transparent plus a 30-unit drop after the slide.
		if (shrinkChips)
		{
			moveSequence.Append(DOTween.To(() => stackGroup.alpha, delegate(float x)
			{
				stackGroup.alpha = x;
			}, 0f, moveDuration));
			moveSequence.Join(base.transform.DOLocalMoveY(destination.y - 30f, moveDuration));
			AudioPlayer.instance.playSound(AudioPlayer.instance.CLOSED_DECK_ANIM);
		}
		moveSequence.OnComplete(delegate
		{
			// Hiding the object triggers OnDisable, which zeroes the count for the next
			// createChips.
			base.gameObject.SetActive(false);
		});
	}

	private void OnDisable()
	{
		setChipCount(0L, false);
	}

	public void killMoveAnimation()
	{
		if (moveSequence != null)
		{
			moveSequence.Kill();
		}
	}
}
