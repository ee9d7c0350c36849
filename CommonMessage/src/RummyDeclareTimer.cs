/*
 * Shows the declare countdown as a green bar whose X scale grows to 1 over the remaining time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RummyDeclareTimer : MonoBehaviour
{
	[SerializeField] private Image declareTimerGreen;

	private void Start()
	{
		transform.localPosition = new Vector2(0, 140);
	}

    public bool activateDeclareTime
	{
		set
		{
            gameObject.SetActive (value);
		}
	}

	public void showDeclareTimer (long totalTime, long timeLeft, CommonLibrary.CommonData.GenericCallback animCompleteCallback)
	{
		activateDeclareTime = true;
		// The bar starts at the elapsed fraction. For example, totalTime 30 and timeLeft 10 give 1
		// - 0.333 = 0.667, and the bar then grows to 1 over 10 seconds before calling the
		// callback, if one is given.
		declareTimerGreen.transform.localScale = new Vector3 (1 - (timeLeft/(float)(totalTime)), 1, 1);
		declareTimerGreen.transform.DOScaleX (1, (float)timeLeft).OnComplete(delegate ()
		{
			if (animCompleteCallback != null) {
				animCompleteCallback ();
			}
		});
	}
}
