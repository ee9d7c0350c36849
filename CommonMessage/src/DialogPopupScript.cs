/*
 * Sizes and animates a dialog built from four fixed children, and dismisses it by removing the top
 * popup through GamePlayUtils.
 */
using UnityEngine;
using DG.Tweening;

public class DialogPopupScript : MonoBehaviour
{
	private RectTransform popupBg;
	private RectTransform popupHeader;
	private Transform greyBG;
	private GameObject closeButton;
	private GameObject parentObj;
	private bool backKeyClose = false;
	private bool outsidePressClose = false;

	public void initBg()
	{
		// The children must be ordered grey background, popup background, header, then close
		// button. A different order in the prefab breaks these index lookups.
		greyBG	= gameObject.transform.GetChild (0).GetComponent<Transform> ();
		popupBg	= gameObject.transform.GetChild (1).GetComponent<RectTransform> ();
		popupHeader	= gameObject.transform.GetChild (2).GetComponent<RectTransform> ();
		closeButton = gameObject.transform.GetChild (3).gameObject;
		// setBgSize also writes this object's own size, so the full-screen size set just before is
		// replaced by 750 by 450.
		setGreyBgSize ();
		setBgSize (750, 450);
		setHeaderSize (750, 100);
	}

	private void setGreyBgSize()
	{
		RectTransform rect = (RectTransform)transform;
		rect.sizeDelta = new Vector2 (GameData.TOTAL_SCREEN_WIDTH,GameData.TOTAL_SCREEN_HEIGHT);
	}

	public void setBgSize(int width, int height)
	{
		GetComponent<RectTransform> ().sizeDelta = new Vector2 (width, height);
		popupBg.sizeDelta = new Vector2 (width, height);
	}

	public void setHeaderSize(int width, int height)
	{
		popupHeader.sizeDelta = new Vector2 (width, height);
	}

	public void activateCloseButton(bool active)
	{
		closeButton.SetActive (active);
	}

	public void closeBtn()
	{
		dismiss ();
	}

	public void clickGreyBG()
	{
		// Closes only when the last animateOpen call allowed outside presses.
		if (outsidePressClose) {
			dismiss ();
		}
	}

	public void animateOpen(GameObject parentObject, bool backKey, bool outsidePress)
	{
		backKeyClose = backKey;
		outsidePressClose = outsidePress;
		parentObj = parentObject;
		// The parent starts at half scale, is activated, then grows to full size over half a
		// second with an elastic ease.
		parentObj.transform.localScale = new Vector2 (0.5f, 0.5f);
		parentObj.transform.gameObject.SetActive (true);
		parentObj.transform.DOScale(new Vector3 (1f,1f,1f), 0.5f).SetEase (Ease.OutElastic);
	}

	public void dismiss()
	{
		clearAllChildren ();
	}

	private void clearAllChildren()
	{
		// Removes whichever popup GamePlayUtils has on top, which need not be this dialog.
		GamePlayUtils.Instance.removeTopPopup ();
	}
}
