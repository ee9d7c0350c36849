/*
 * Drives one poker action button whose GameObject name identifies the action. A click maps the
 * name to an action id and raises the static OnPlayButClicked event with the id, the raw name and
 * the check-box state. On the player's turn, a click starts a two-second timer that shows a
 * loading animation unless showLoadingAnimation(false) is called first. Off turn, the click
 * instead toggles the button's pre-selection check box. The turn state comes from setMyTurn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PokerGamePlayButtonScript : MonoBehaviour
{

	public delegate void GamePlayButClick (string buttonId, string buttonName, bool isCheckBoxSelected);

	/// <summary>
	/// Static, so subscribers receive clicks from every button instance; onUserAction raises it
	/// without a null check, so a handler must be attached before any click.
	/// </summary>
	public static event GamePlayButClick OnPlayButClicked;

	private string butIdStr = string.Empty;
	public bool isCheckBoxSelected = false;
	public Text labelTxt;
	readonly string CLASSNAME = "PokerGamePlayButtonScript";
	[SerializeField]
	private GameObject checkBox;
	public Image checkBoxTick;

	public GameObject loadingAnimation;


	/// <summary>
	/// Set by an in-turn click and cleared by showLoadingAnimation(false); the delayed callback
	/// shows the animation only while this is still set.
	/// </summary>
	private bool waitingForServerResponse = false;
	/// <summary>
	/// Seconds, as passed to Invoke.
	/// </summary>
	private static readonly float WAIT_TIME_FOR_LOAD_ANIM = 2.0f;

	private void Start ()
	{
		butIdStr = gameObject.name;
        showLog("Start : butIdStr = " + butIdStr);
        showLoadingAnimation (false);
		Button button = gameObject.GetComponent<Button> ();
		button.onClick.AddListener (() => {
			onUserAction (gameObject.name);
		});
	}

	/// <summary>
	/// Awake runs before Start, so the check box is cleared before the click listener exists.
	/// </summary>
	private void Awake ()
	{
		initCheckBoxes ();
	}

	/// <summary>
	/// Names not listed here map to an empty string, which is still sent with the event.
	/// </summary>
	private string getButtonId (string butIdStr)
	{
		string buttonId = string.Empty;
		switch (butIdStr) {
		case "foldButton":
			buttonId = "fold";
			break;
		case "callButton":
			buttonId = "call";
			break;
		case "raiseButton":
			buttonId = "raise";
			break;
		case "checkButton":
			buttonId = "check";
			break;
		case "betButton":
			buttonId = "bet";
			break;
		case "allInButton":
			buttonId = "allIn";
			break;
		case "raiseAllInButton":
			buttonId = "allInRaise";
			break;
		case "betActiveButton":
			buttonId = "betActive";
			break;
		case "checkOrFold":
			buttonId = "checkOrFold";
			break;
		case "checkChkButton":
			buttonId = "checkChk";
			break;
		case "checkFold":
			buttonId = "checkFold";
			break;
		case "checkCall":
			buttonId = "checkCall";
			break;
		case "callAny":
			buttonId = "callAny";
			break;
		}
		return buttonId;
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
			Color color = isEnabled ? Color.white : Color.grey;
			labelTxt.color = color;
		}
	}

	private void onUserAction (string buttonId)
	{
		showLog ("onUserAction : buttonId = " + buttonId + "My Turn" + isMyTurn);
        string buttonIdToSend = getButtonId (buttonId);

		if (isMyTurn) {
			waitingForServerResponse = true;
			// Invoke finds the method by name, so renaming showLoadingAnimationAfterDelay silently
			// stops the animation from ever appearing.
			Invoke ("showLoadingAnimationAfterDelay", WAIT_TIME_FOR_LOAD_ANIM);
		}
		if (!isMyTurn)
        {
            handleCheckBoxSelection ();
		}


		OnPlayButClicked (buttonIdToSend, buttonId, isCheckBoxSelected);
	}

	private void showLoadingAnimationAfterDelay ()
	{
		if (waitingForServerResponse)
        {
			showLoadingAnimation (true);
		}
	}

	private void handleCheckBoxSelection ()
	{	
		// The flag flips here even without a tick image; selectCheckBox then syncs the image and
		// flag only when checkBoxTick is assigned.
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

	private bool isMyTurn = false;

	public void setMyTurn (bool myTurn)
	{
        isMyTurn = myTurn;
	}

	public void selectCheckBox (bool select)
	{
		showLog ("selectCheckBox : gameObject.name = " + gameObject.name + " : select = " + select +  " : checkBoxTick = " + checkBoxTick + " : isCheckBoxSelected = " +isCheckBoxSelected);
		if (checkBoxTick != null) {
           checkBoxTick.enabled = select;
           isCheckBoxSelected = select;
        }
	}

    static Dictionary <string, int> hb;

    /// <summary>
    /// On the player's turn the label moves to x = 2 (22 − 20), and off turn to x = 22; y and z are
    /// kept.
    /// </summary>
    private void alignButtonLabels (bool isMyTurn)
	{
		Text text = gameObject.transform.Find ("Text").GetComponent<Text> ();
		Vector3 originalPos = text.transform.localPosition;
		Vector3 newPosOnTurn = new Vector3 (22f, originalPos.y, originalPos.z);
		Vector3 newPosOffTurn = new Vector3 (newPosOnTurn.x - 20, originalPos.y, originalPos.z);
       
            if (text != null)
	        {
		        if (isMyTurn) {
			        text.transform.localPosition = newPosOffTurn;
		        } else {
			        text.transform.localPosition = newPosOnTurn;
		        }
                if (butIdStr == "sideShowButton") {
                    setSideShowButTextStyle (text, isMyTurn);
                }
	        }
	}
    //method to set Sideshow button text
    private void setSideShowButTextStyle (Text butLabel, bool isMyTurn)
    {
        Vector3 originalPos = butLabel.transform.localPosition;
		Vector3 newPosOnTurn = new Vector3 (28f, originalPos.y, originalPos.z);
		Vector3 newPosOffTurn = new Vector3 (newPosOnTurn.x - 15, originalPos.y, originalPos.z);
        // On turn: x = 13 (28 − 15), font size 28, one line. Off turn: x = 28, font size 25, text
        // split over two lines.
        if (isMyTurn) {
			butLabel.transform.localPosition = newPosOffTurn;
			butLabel.fontSize = 28;
			butLabel.text = "Sideshow";
		} else {
			butLabel.transform.localPosition = newPosOnTurn;
			butLabel.fontSize = 25;
			butLabel.text = "Side\nShow";
		}
    }

    /// <summary>
    /// Hiding also clears waitingForServerResponse, so a delayed show that is still pending does
    /// nothing; showing leaves the flag as it is.
    /// </summary>
    public void showLoadingAnimation (bool isVisible)
	{
		if (!isVisible)
			waitingForServerResponse = false;
		if (loadingAnimation) {
			loadingAnimation.SetActive (isVisible);
		}
	}

	private void showLog (string msg)
	{
    }

    public void updateChipPos ()
	{
    }

}
