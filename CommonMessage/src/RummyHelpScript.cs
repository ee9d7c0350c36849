/*
 * Runs a help popup with a content scroll view and a column of section buttons kept in step.
 * Clicking a button tweens both scroll views to that section's stored position. While the content
 * moves, Update maps its position back to a section and highlights the matching button. Closing
 * logs a RummyInfoClosed event, and hiding reopens the tournaments table when help was opened from
 * it in deals rummy.
 */
using CommonLibrary;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RummyHelpScript : BasePopup
{
	public ScrollRect contentScrollRect;
	public ScrollRect buttonsScrollRect;
	public Button[] buttons;
	public Image[] buttonsImg;
	public Sprite selectedImg;
	public Sprite normalImg;

	/// <summary>
	/// Normalized vertical positions of the eight sections, from the top (1) to the bottom (0);
	/// each index matches a button index.
	/// </summary>
	private float[] dragPos = new float[] { 1f, 0.771f, 0.629f, 0.488f, 0.348f, 0.195f, 0.0525f, 0f };
	/// <summary>
	/// Negative, so subtracting it raises each threshold by 0.05.
	/// </summary>
	private float dragDelta = -0.05f;
	private static TweenCallback rq;
	/// <summary>
	/// Turned off while a button tween runs so that Update does not fight the tween.
	/// </summary>
	private bool isUpdate = true;

	public void OnEnable()
	{	
		base.OnEnable();
		initButtonsClick ();
		ResetAllButtonsColor ();
	}

	private void Update()
	{
		if (isUpdate) {
			if (!contentScrollRect.velocity.Equals (Vector2.zero)) {
				ChangeButtonColor (contentScrollRect.verticalNormalizedPosition);
			}
		}
	} 



	/// <summary>
	/// i must be a valid index in both buttonsImg and dragPos.
	/// </summary>
	public void SmoothTransition(int i){
		isUpdate = false;
		ResetAllButtonsColor ();
		buttonsImg [i].sprite = selectedImg;
		float dragPosition = dragPos [i];
		DOTween.To (() => contentScrollRect.verticalNormalizedPosition, x => contentScrollRect.verticalNormalizedPosition = x, dragPosition, .5f).OnComplete (delegate() {
			isUpdate = true;
			ChangeButtonColor(contentScrollRect.verticalNormalizedPosition);
		});

		DOTween.To (() => buttonsScrollRect.verticalNormalizedPosition, x => buttonsScrollRect.verticalNormalizedPosition = x, dragPosition, .5f).OnComplete (delegate () {
		});
	}

	/// <summary>
	/// Picks the first section whose threshold, its position plus 0.05, lies above i. For example,
	/// 0.7 is at least 0.679 but below 0.821, so button 1 is highlighted.
	/// </summary>
	public void ChangeButtonColor(float i)
	{
		int indexVal = 0;
		if (i < dragPos [7]- dragDelta) {
			indexVal = 7;
		} else if (i < dragPos [6] - dragDelta) {
			indexVal = 6;
		} else if (i >= dragPos [6] - dragDelta && i< dragPos [5] - dragDelta) {
			indexVal = 5;
		} else if (i >= dragPos [5] - dragDelta && i< dragPos [4] - dragDelta) {
			indexVal = 4;
		} else if (i >= dragPos [4] - dragDelta && i< dragPos [3] - dragDelta) {
			indexVal = 3;
		} else if (i >= dragPos [3] - dragDelta && i < dragPos [2] - dragDelta) {
			indexVal = 2;
		} else if (i >= dragPos [2] - dragDelta && i < dragPos [1] - dragDelta) {
			indexVal = 1;
		} else if (i >= dragPos [1] - dragDelta) {
			indexVal = 0;
		}
		ResetAllButtonsColor ();
		buttonsImg [indexVal].sprite = selectedImg;
		// Keeps the button column aligned with the content.
		buttonsScrollRect.verticalNormalizedPosition = contentScrollRect.verticalNormalizedPosition;
	}

	public void ResetAllButtonsColor()
	{
		foreach (Image img in buttonsImg) {
			img.sprite = normalImg;
		}
	}

	private void initButtonsClick()
	{
		for (int index = 0; index < buttons.Length; index++) {
			// Copies the loop variable so that each listener keeps its own index instead of the
			// final value.
			int count = index;
			buttons [count].onClick.AddListener (() => SmoothTransition (count));
		}
	}

	protected override void popupClosed (BasePopup.CloseType closeType)
	{
		base.popupClosed (closeType);
		CommonMessage.AccountDetailResponse response = GameData.Instance.getSocketMessage<CommonMessage.AccountDetailResponse>();
		TrackingData data = TrackingData.Instance;
		data.setSt1(GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
		data.setSt3(closeType+ string.Empty);
		data.setName("RummyInfoClosed");
		if (response != null) {
			data.setValue(response.chipsStck+ string.Empty);
		} else {
			data.setValue("0");
		}
		TrackingUtility.getInstance ().trackAction (data);
	}

    public override void showPopup(float autoCloseInSeconds = 0f)
    {
        base.showPopup(autoCloseInSeconds);
        contentScrollRect.verticalNormalizedPosition = 1f;
        buttonsScrollRect.verticalNormalizedPosition = 1f;
        buttonsImg[0].sprite = selectedImg;
    }

    public override void hidePopup ()
    {
        Debug.Log("helptester : " + RummyGameData.Instance.isHelpOpenedFromTournament);
		if(RummyGameData.Instance.isHelpOpenedFromTournament && RummyGameData.Instance.isDealsRummy() && BaseController.Instance.currentSceneIndex == 6)
        {
            RummyLobbyController.Instance.showTournamentsTable(true);
            RummyGameData.Instance.isHelpOpenedFromTournament = false;
        }
        base.hidePopup();
    }
}
