/*
 * Flies a fan of chip images from one GameObject to another, taking the position and scale of each
 * endpoint and the chip sprite of the current game. Each chip starts a little later and more
 * transparent than the one before, then moves, shrinks or grows, rotates and fades. Every chip's
 * completion calls KillAnim, which hides the object and clears the seat stored by setSeatBalance.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Chips flying animation that has an image carrying the chips
/// </summary>
public class ChipsFlying : MonoBehaviour
{
	public PokerPlayerView pvCurrentPlayer;
	public Image[] chipArray = new Image[5];

	/// <summary>
	/// -1 means no seat is pending; KillAnim puts it back.
	/// </summary>
	public long seatBalance = -1;

	void Start ()
	{
	}

	public void animate (GameObject startChip, GameObject endChip, float time = 1f)
	{
		Vector3 startPos = startChip.transform.position;
		Vector3 endPos = endChip.transform.position;
		Vector3 startScale = startChip.transform.localScale;
		Vector3 endScale = endChip.transform.localScale;

		gameObject.SetActive (true);

		Color fadeCol = Color.white;
		fadeCol.a = 0;

		setGameSpecificChip();

		for (int i = 0; i < chipArray.Length; i++) {
			Image chip = chipArray [i];
			Color col = Color.white;
			// Alpha drops 0.15 per chip: with five chips that gives 1, 0.85, 0.7, 0.55 and 0.4.
			col.a = 1 - i * 0.15f;
			chip.color = col;

			Sequence mySequence = DOTween.Sequence();
			// Stagger per chip: with time 1 and five chips, f = i × 0.2 × 0.35, so 0, 0.07, 0.14,
			// 0.21 and 0.28 s.
			float f = (i* (time / chipArray.Length)) * 0.35f;
			mySequence.SetDelay (f);
			chip.transform.position = startPos;
			chip.transform.localScale = startScale;
		
			mySequence.Append (chip.transform.DOMove (endPos, time).SetEase (Ease.Linear));
			// Scaling finishes at three quarters of the move time, before the chip arrives.
			mySequence.Insert (0f, chip.transform.DOScale (endScale, time - time / 4f).SetEase (Ease.Linear));
			mySequence.Insert (f+time*0.2f, chip.transform.DOLocalRotate (new Vector3(0,0,-90), time).SetEase (Ease.Linear));
			// The fade starts once the move ends and always lasts 1 s, whatever time is.
			mySequence.Insert (time, DOTween.To (() => chip.color, x => chip.color = x, fadeCol , 1f));
			// With time 1, chip 0 has no delay and a 2 s span, so it completes first and its
			// KillAnim hides the whole object.
			mySequence.OnComplete (() => {
				KillAnim();
			});

		}
		// Moving it to the last sibling draws the chips above the other children of the same
		// parent.
		transform.SetAsLastSibling ();
	}

	public void setGameSpecificChip()
	{
		for (int j = 0; j < chipArray.Length; j++) 
		{
			Image chipImage = chipArray [j];
			chipImage.sprite = UtilLayer.Instance.getChip(GameData.Instance.gameId);
		}
	}

	public void setSeatBalance (PokerPlayerView pv, long seatBal)
	{
		pvCurrentPlayer = pv;
		seatBalance = seatBal;
	}

	/// <summary>
	/// Kills this animation when the chips have reached their destination - PokerPlayerView
	/// </summary>
	public void KillAnim ()
	{
		gameObject.SetActive (false);
		pvCurrentPlayer = null;
		seatBalance = -1;
	}
}
