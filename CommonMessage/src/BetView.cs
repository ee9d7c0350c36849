/*
 * Shows one seat's bet as a chip image, a background image, an optional bet-type label and an
 * amount counted by a LabelTick. The amount reported by getAmount is the tick's end value, not the
 * number currently on screen. setAmountDirect sets the start value and the target together, then
 * starts ticking.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class BetView : MonoBehaviour
{
    /// <summary>
    /// Five fixed Vector3 offsets, indexes 0–4.
    /// </summary>
    public static readonly Vector3[] POS = {
		new Vector3 (280, 5),
		new Vector3 (315, -140),
		new Vector3 (-122, -142),
		new Vector3 (-315, -140),
		new Vector3 (-230, 5)
	};
	[SerializeField] LabelTick labelTick;
	[SerializeField] Text betType;
	public CanvasGroup canvasGroup;
	public Image betChip;
	public GameObject potItem;

	string betTypeStr;
	long amount;

	public void setNormalAlpha ()
	{
		canvasGroup.alpha = 1f;
	}

	public void ShowBets (bool val)
	{
		betChip.enabled = val;
		gameObject.GetComponent<Image> ().enabled = val;
		// The amount label is cleared whether bets are being shown or hidden.
		labelTick.text.text = string.Empty;
	}

	public void ResetBets ()
	{
		ShowBets (true);
		if (potItem != null) {
			Destroy (potItem);
		}
	}

	// Use this for initialization
	void Start ()
	{
		labelTick.setThresholdValue (999);
	}

    public void init()
    {
        // Sets the same 999 threshold as Start, for callers that need it applied before Start has
        // run.
        labelTick.setThresholdValue(999);
    }

    public void setAmount (long amount)
	{
		labelTick.setTick (amount);
	}

	public void setAmountForLater (long amount)
	{
		labelTick.setTick (amount, false, true);
	}

	public void setAmountDirect (long amount)
	{
		labelTick.setInitialValue (amount);
		setAmount (amount);
		animate ();
	}

	public void setAmountDirect ()
	{
		// Uses the current end value as both start and target, so the label is re-shown at its
		// last amount.
		labelTick.setInitialValue (labelTick.getEnd());
		setAmount (labelTick.getEnd());
		animate ();
	}
	
    public void animate ()
	{
		labelTick.startTicking ();
	}

	public void showBetType (bool isVisible, string betType)
	{
		// The bet-type label is optional; when it is unassigned, the stored string and the label
		// are both left unchanged.
		if (this.betType != null) {
			this.betTypeStr = betType;
            this.betType.gameObject.SetActive(isVisible);
			this.betType.text = betType;
		}
	}

	public string getBetType ()
	{
		return betTypeStr;
	}

	public long getAmount ()
	{
		return labelTick.getEnd ();
	}

}
