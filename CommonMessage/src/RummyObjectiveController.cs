/*
 * Shows the objective panel for a rummy round: a slide-out panel with ticks for the first
 * sequence, the second sequence and a zero score. The arrow buttons slide the panel between
 * initXPos and finalXPos and record whether it is open. setData uses that record to decide whether
 * a first-time tooltip is actually displayed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using CommonLibrary;

public class RummyObjectiveController : MonoBehaviour
{		
	public GameObject objectivePanel;
	public GameObject ExpandBtn;
	public GameObject ShrinkBtn;
	public GameObject toolTip1;
	public GameObject toolTip2;
	public GameObject firstSequenceTick;
	public GameObject secondSequenceTick;
	public GameObject scoreZeroTick;
	public float initXPos;
	public float finalXPos;
	/// <summary>
	/// Set by the arrow buttons; setData displays tooltips only while this is true.
	/// </summary>
	private bool isObjectiveShowing;

	private void Start()
	{	
		objectivePanel.transform.localPosition = new Vector3(initXPos, objectivePanel.transform.localPosition.y, 0);
		transform.localPosition = new Vector2(GameData.LEFT_END, 0);
	}
	
	public void ArrowBtnExpand()
	{	
		objectivePanel.transform.DOLocalMoveX(finalXPos, 0.5f);
		isObjectiveShowing = true;
		AudioPlayer.instance.playSound(AudioPlayer.instance.OPEN_CARD_DISPLAY_OFF);
	}
	
	public void ArrowBtnShrink()
	{
		objectivePanel.transform.DOLocalMoveX(initXPos, 0.3f);
		isObjectiveShowing = false;
	}

	public void setData(int score,bool is1stSequence, bool is2ndSequence)
	{
		if(is1stSequence)
		{
			firstSequenceTick.SetActive(true);
			// A tooltip is offered at most once per session, and only while storage has no shown
			// flag and a count below 3.
			if(!RummyGameData.Instance.isObjectiveToolTip1Shown && !LocalStorageUtility.getBooleanValue("Rummy_Objective_ToolTip1_Shown") && LocalStorageUtility.getIntValue("Rummy_Objective_ToolTip1_Count")<3)
			{
				RummyGameData.Instance.isObjectiveToolTip1Shown = true;
				if(isObjectiveShowing)
				{
					toolTip1.SetActive(true);
					// closeTooltip1 is found by its name, so renaming it breaks the six-second
					// auto close.
					Invoke("closeTooltip1", 6f);
				}
				// The count and the shown flag are stored even when the panel is closed and
				// nothing appeared, so the tooltip is not offered again.
				LocalStorageUtility.storeLocally("Rummy_Objective_ToolTip1_Count",LocalStorageUtility.getIntValue("Rummy_Objective_ToolTip1_Count")+1);
				LocalStorageUtility.storeLocally("Rummy_Objective_ToolTip1_Shown", true);
			}
		}
		else
		{
			firstSequenceTick.SetActive(false);
		}

		if(is2ndSequence)
		{
			secondSequenceTick.SetActive(true);
			if(!RummyGameData.Instance.isObjectiveToolTip2Shown && !LocalStorageUtility.getBooleanValue("Rummy_Objective_ToolTip2_Shown") && LocalStorageUtility.getIntValue("Rummy_Objective_ToolTip2_Count")<3)
			{
				RummyGameData.Instance.isObjectiveToolTip2Shown = true;
				if(isObjectiveShowing)
				{
					toolTip2.SetActive(true);
					Invoke("closeTooltip2", 6f);
				}
				LocalStorageUtility.storeLocally("Rummy_Objective_ToolTip2_Count",LocalStorageUtility.getIntValue("Rummy_Objective_ToolTip2_Count")+1);
				LocalStorageUtility.storeLocally("Rummy_Objective_ToolTip2_Shown", true);
			}
		}
		else
		{
			secondSequenceTick.SetActive(false);
		}

		if(score == 0)
		{scoreZeroTick.SetActive(true);}
		else{scoreZeroTick.SetActive(false);}
	}

	public void closeTooltip1()
	{
		toolTip1.SetActive (false);
	}

	public void closeTooltip2()
	{
		toolTip2.SetActive (false);
	}

	public void HelpClicked ()
	{
		GamePlayUtils.playButtonClickSound ();
		ParentController.Instance.showInfoPopup (0f);
	}

	/// <summary>
	/// Hides all three ticks without touching the tooltips or the panel position.
	/// </summary>
	public void clearData()
	{
		firstSequenceTick.SetActive(false);
		secondSequenceTick.SetActive(false);
		scoreZeroTick.SetActive(false);
	}
}
