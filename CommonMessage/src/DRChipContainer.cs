/*
 * Drives the chip counter widget in the header: its button forwards buy clicks to GameHeader,
 * glowAnimation pulses glowImg's alpha, and FadeGlowAnimation hides the glow at once.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DRChipContainer : MonoBehaviour
{
	public GameObject mainChipContainer;
	public GameObject chipIcon;
	public Text mainChipCount;
	public Image glowImg;

	public void onButtonClick()
	{
		GameHeader.Instance.onBuyBtnClick();
	}

	public void glowAnimation()
	{ 
		Color visibleColor = new Color(1, 1, 1, 1);
		Color semiVisibleColor = new Color(1, 1, 1, 0);
		// Four 0.8-second alpha tweens are appended, so they play one after another: up to 1, down
		// to 0, up to 1, down to 0.
		Sequence sequenceData=DOTween.Sequence();

		sequenceData.Append(DOTween.To(() => this.glowImg.color, x=> this.glowImg.color = x, visibleColor, 0.8f));
		sequenceData.SetDelay(0.5f);
		sequenceData.Append(DOTween.To(() => this.glowImg.color, x=> this.glowImg.color = x, semiVisibleColor, 0.8f));
		sequenceData.Append(DOTween.To(() => this.glowImg.color, x=> this.glowImg.color = x, visibleColor, 0.8f));
		sequenceData.SetDelay(0.5f);
		sequenceData.Append(DOTween.To(() => this.glowImg.color, x=> this.glowImg.color = x, semiVisibleColor, 0.8f));
	}

	public void FadeGlowAnimation()
	{
		// White tint with alpha 0; the image stays active but cannot be seen.
		glowImg.color = new Color(1, 1, 1, 0);
	} 
}
