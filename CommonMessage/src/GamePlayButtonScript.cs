/*
 * Drives one game-play action button: it maps its GameObject name to an action id and raises the
 * static OnPlayButClicked event with that id, the name and the checkbox state. showCheckBox
 * switches between two modes. On the player's turn the checkbox is hidden and a click starts a
 * delayed loading animation. Off turn the checkbox is shown and a click toggles it as a
 * pre-selection. Label position and, for the side show button, font size follow the mode.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CommonLibrary;
using TeenpattiMessage;

public class GamePlayButtonScript : MonoBehaviour
{			
	private string butIdStr = string.Empty;
	public bool isCheckBoxSelected;
	public Text labelTxt;
	public Image checkBoxTick;
	public GameObject loadingAnimation;
	private bool waitingForServerResponse = false;
	private readonly string CLASSNAME = "GamePlayButtonScript";
	[SerializeField]
	private GameObject checkBox;
	private bool isMyTurn = false;
	public delegate void GamePlayButClick(string buttonId, string buttonName, bool isCheckBoxSelected);
	public static event GamePlayButClick OnPlayButClicked;
	/// <summary>
	/// Seconds between an on-turn click and the loading animation appearing.
	/// </summary>
	static readonly float WAIT_TIME_FOR_LOAD_ANIM = 2;

	void Start ()
	{				
		butIdStr = gameObject.name;			
		showLog ("Start : butIdStr = " + butIdStr);
		showLoadingAnimation (false);
		initCheckBoxes ();			

		Button but = gameObject.GetComponent<Button> ();			
        but.onClick.AddListener(() => {
            // The listener passes the GameObject name read at click time, not the cached butIdStr.
            onUserAction(gameObject.name);
        });
	}

	private string getButtonId (string butIdStr)
	{
		string butId = string.Empty;

		// Names not listed map to an empty id; betActiveButton shares the "raise" id with
		// raiseButton.
		switch (butIdStr)
		{
		case "packButton":
			butId = "pack";
			break;
		case "blindButton":
			butId = "blind";
			break;
		case "showButton":
			butId = "show";
			break;
		case "sideShowButton":
			butId = "sideshow";
			break;
		case "foldButton":
			butId = "fold";
			break;
		case "callButton":
			butId = "call";
			break;
		case "raiseButton":
			butId = "raise";
			break;
		case "checkButton":
			butId = "check";
			break;
		case "betButton":
			butId = "bet";
			break;
		case "allInButton":
			butId = "allIn";
			break;
		case "raiseAllInButton":
			butId = "allInRaise";
			break;
		case "betActiveButton":
			butId = "raise";
			break;
		case "checkOrFold":
				butId = "checkOrFold";
				break;
		case "checkChkButton":
			butId = "checkChk";
			break;
		case "checkFold":
			butId = "checkFold";
			break;
		case "checkCall":
			butId = "checkCall";
			break;
		case "callAny":
			butId = "callAny";
			break;
		}
		return butId;
	}

	public void setLabel (string labelStr)
	{
		if (labelTxt != null) {
			labelTxt.text = labelStr;
		}
	}

	public void setLabelColor (bool isEnabled)
	{
		if (labelTxt != null) {
			Color enabledColor = isEnabled ? Color.white : Color.grey;
			labelTxt.color = enabledColor;			
		}		
	}

	private void onUserAction (string buttonId)
	{
		showLog ("onUserAction : buttonId = " + buttonId);
		GamePlayUtils.playButtonClickSound ();

		string butId = getButtonId (buttonId);

		if (isMyTurn)
		{
			waitingForServerResponse = true;			
			// If showLoadingAnimation(false) runs within those 2 seconds, it clears
			// waitingForServerResponse and the delayed call shows nothing.
			Invoke ("showLoadingAnimationAfterDelay", WAIT_TIME_FOR_LOAD_ANIM);
		}

		// Change to server response
		if (!isMyTurn) {
			handleCheckBoxSelection (); 
		}

		// Off turn, the event carries the checkbox state after the toggle.
		OnPlayButClicked.Invoke (butId, buttonId, isCheckBoxSelected);
	}

	private void showLoadingAnimationAfterDelay ()
	{
		if (waitingForServerResponse) {
			showLoadingAnimation (true);
		}
	}

	private void handleCheckBoxSelection ()
	{			
		isCheckBoxSelected = !isCheckBoxSelected;
		selectCheckBox (isCheckBoxSelected);
	}

	private void initCheckBoxes ()
	{
		selectCheckBox (false);
	}

	private void resetCheckBoxes ()
	{
		initCheckBoxes ();
	}

	public void showCheckBox (bool isVisisble)
	{
		if (checkBox != null) {
			checkBox.SetActive (isVisisble);
		}
		// Turn state comes from checkbox visibility: visible means not the player's turn, which
		// also unticks the checkbox.
		isMyTurn = !isVisisble;
		if (!isMyTurn) {
			resetCheckBoxes ();
		}
		alignButtonLabels (isMyTurn);
	}

	public void selectCheckBox (bool select)
	{
		showLog ("selectCheckBox : gameObject.name = " + gameObject.name + " : select = " + select + " : checkBoxTick = " + checkBoxTick + " : isCheckBoxSelected = " + isCheckBoxSelected);
		if (checkBoxTick != null) {
			checkBoxTick.enabled = select;
			// isCheckBoxSelected is written here only when a tick image is assigned.
			isCheckBoxSelected = select;
		}
	}

	private void alignButtonLabels (bool isMyTurn)
	{
		Text butLabel = gameObject.transform.Find ("Text").GetComponent<Text> ();
		Vector3 butLabelPos = butLabel.transform.localPosition;
		// Off turn the label sits at x 18 to clear the checkbox; on turn it moves to x 0.
		Vector3 fixedPos = new Vector3 (18f, butLabelPos.y, butLabelPos.z);
		Vector3 movedPos = new Vector3 (fixedPos.x - 18f, butLabelPos.y, butLabelPos.z);

		if (butLabel != null) {
			if (isMyTurn) {
				butLabel.transform.localPosition = movedPos;
			} else {
				butLabel.transform.localPosition = fixedPos;
			}

			if (butIdStr == "sideShowButton") {
				// For the side show button this overrides the position with 15 or 0 and sets font
				// size 25 or 28.
				setSideShowButTextStyle (butLabel, isMyTurn);
			}
		}
	}

	private void setSideShowButTextStyle (Text butLabel, bool isMyTurn)
	{
		Vector3 butLabelPos = butLabel.transform.localPosition;
		Vector3 fixedPos = new Vector3 (15f, butLabelPos.y, butLabelPos.z);
		Vector3 movedPos = new Vector3 (fixedPos.x - 15f, butLabelPos.y, butLabelPos.z);
		if (isMyTurn) {
			butLabel.transform.localPosition = movedPos;
			butLabel.fontSize = 28;
			butLabel.text = "Side\nShow";
		} else {
			butLabel.transform.localPosition = fixedPos;
			butLabel.fontSize = 25;
			butLabel.text = "Side\nShow";
		}
	}

	public void showLoadingAnimation (bool isVisible)
	{
		if (!isVisible) {
			waitingForServerResponse = false;
		}
		if (loadingAnimation) {
			loadingAnimation.SetActive (isVisible);
		}
	}

	private void showLog (string msg)
	{
		ParentController.showLog (System.DateTime.Now.ToString ("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
	}
}
