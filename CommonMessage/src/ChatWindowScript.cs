/*
 * Chat popup that lists predefined messages from the server next to a free-text field. It sends
 * the chosen or typed text as a Chat socket message and records tracking events for opening,
 * cancelling and sending. chatWindowOpened builds the predefined buttons through setContent when
 * contentSet is false, and they stay until ContentSet is set false, which destroys them. Each
 * button's list index is written into its name, and the click handler turns that name back into a
 * message id to search the same server list again. The static instance is assigned in Awake, so
 * the last awakened window is the one referenced.
 */
using System;
using System.Collections.Generic;
using CommonMessage;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CommonLibrary;

public class ChatWindowScript: BasePopup
{	
	public GameObject chatCustomMsgBut;
	public InputField inputTextField;
	private readonly string CLASSNAME = "ChatWindowScript";
	public static ChatWindowScript instance = null;
	/// <summary>
	/// True once the predefined buttons exist; setting it false through ContentSet also destroys
	/// them.
	/// </summary>
	private bool contentSet = false;
	private GameObject chatViewportContent; 

	public void Awake()
	{
		instance = this;
	}

	protected override void setPopupView ()
	{
		base.setPopupView ();
	}

	protected override void popupClosed (CloseType closeType)
	{
		base.popupClosed (closeType);

		// Only a back-key close is tracked as a cancel; other close types just run the base
		// handling.
		if (closeType == CloseType.BackKey) {
			trackCloseWithoutSendingMessage ();
		}
	}

	private void trackCloseWithoutSendingMessage ()
	{
		TrackingData td = TrackingData.Instance;
		// St1 joins the table ID with the game-type id, while the send event uses the server game
		// number instead.
		td.setSt1 (GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
		td.setSt2 ("Click");		
		td.setName ("GameBtnChatCancel");
		TrackingUtility.getInstance ().trackAction (td);
	}

	public bool ContentSet {
		get {
			return contentSet;
		}
		set {
			contentSet = value;

			// remove contents		
			if (!value) {
				// Destroying the buttons makes the next chatWindowOpened rebuild the list from the
				// current server data.
				clearPredefinedChatButtons ();	
			}
		}
	}

	public void chatWindowOpened ()
	{
		showLog ("openWindow");

		if (!contentSet) {
			setContent ();
			// contentSet becomes true even when setContent returned early for a missing list, so
			// nothing is rebuilt until ContentSet is set false.
			contentSet = true;	
		}

		TrackingData tdChat = TrackingData.Instance;		
		tdChat.setSt1 (GameData.Instance.currTableID + "_" + GameData.Instance.gameId);
		tdChat.setSt2 ("Click");		
		tdChat.setName ("GameBtnChatEnter");		
		TrackingUtility.getInstance().trackAction(tdChat);

		if (chatViewportContent == null) {
			chatViewportContent = GameObject.FindGameObjectWithTag ("chatViewportContent");
		}
		RectTransform chatViewportContentRect = chatViewportContent.transform as RectTransform;
		// Puts the scroll content back at its anchored origin, so the list opens at its start each
		// time.
		chatViewportContentRect.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (0, 0);

		clearInputField ();			
	}

	private void clearInputField ()
	{
		if (inputTextField != null) {
			inputTextField.text = string.Empty;
		}
	}

	public void onSendButClick ()
	{		
		onPredefinedChatButClick ("sendBut");
	}

	/// <summary>
	/// The butNameStr argument is only logged; the branch depends on the name of EventSystem's
	/// currently selected GameObject, so this must run from a UI click.
	/// </summary>
	private void onPredefinedChatButClick (string butNameStr)
	{
		showLog ("onPredefinedChatButClick : butNameStr = " + butNameStr);
		AudioPlayer.instance.playSound (AudioPlayer.instance.BUTTON_CLICK, 0);
		string butName = EventSystem.current.currentSelectedGameObject.name; 	//	customChatMsgBut_0, sendBut
		showLog ("onPredefinedChatButClick : butName = " + butName);
		string msg = string.Empty;
		int msgId = -1;
		MessageDetails md = null;

		string customChatMsgButName = "customChatMsgBut_";
		int butNameUnderscoreIndex = butName.IndexOf (customChatMsgButName);

		// Track the chat events here
		const string Custom = "Custom";
		string sendStr = Custom;

		if (butName == "sendBut" || butName == "InputField") {
			if (inputTextField != null) {
				msg = inputTextField.text;
			}
		} else if (butNameUnderscoreIndex != -1) {
			// Button names carry the zero-based list index, and it is incremented because messages
			// are looked up by index plus one: customChatMsgBut_0 gives msgId 1 and tracking label
			// Pre_1.
			string msgNumberStrPart = butName.Substring (butNameUnderscoreIndex + customChatMsgButName.Length);
			msgId = int.Parse (msgNumberStrPart);
			if (msgId != -1) {
				msgId++;
				md = getMessageDetails (msgId);
			}
			sendStr = "Pre_" + msgId;
		}
			
		TrackingData td = TrackingData.Instance;
		long gameNumber = 0;
		switch (GameData.Instance.gameId) {
		case 1:
			TeenpattiMessage.GameSetup gSetupGameNum = GameData.Instance.getSocketMessage<TeenpattiMessage.GameSetup> ();
			if (gSetupGameNum != null) {
				gameNumber = gSetupGameNum.gameId;
			}
			break;
		case 2:
			RummyMessage.GameSetup gSetup = GameData.Instance.getSocketMessage<RummyMessage.GameSetup>();
			if (gSetup != null) {
				gameNumber = gSetup.gameId;
			}
			break;
		case 3:
			PokerMessage.GameSetup pSetup = GameData.Instance.getSocketMessage<PokerMessage.GameSetup>();
			if (pSetup != null) {
				gameNumber = pSetup.gameId;
			}
			break;
		}

		td.setSt1 (string.Empty + GameData.Instance.currTableID + "_" + gameNumber );
		switch (GameData.Instance.gameId)
		{
		case 1:
			td.setSt2("TeenPatti");
			break;
		case 2:
			td.setSt2("Rummy");
			break;
		case 3:
			td.setSt2("Poker");
			break;
		}
		td.setSt3 (sendStr);
		if (GameData.Instance.gameId == 3) {
			td.setName ("Poker_ChatSend");
		} else {
			td.setName ("ChatSent");
		}

		// The tracked value is the length of the text sent: typed text first, then the predefined
		// message, else "0" when nothing is sent.
		if (msg != string.Empty) {
			td.setValue (msg.Length.ToString ());
		} else if (md != null) {		
			td.setValue (md.msg.Length.ToString ());
		} else {	
			td.setValue ("0");
		}

		TrackingUtility.getInstance ().trackAction (td);
			
		// Typed text takes precedence, and sendChatMessage uses md only when msg is empty. The
		// popup hides whether or not anything was sent.
		if (msg != string.Empty || md != null) {					
			sendChatMessage (msg, md);
			clearInputField ();
		}

		hidePopup ();	
	}

	public void setContent ()
	{			
		if (chatViewportContent == null) {
			chatViewportContent = GameObject.FindGameObjectWithTag ("chatViewportContent");
		}
		RectTransform newRectTransform = chatViewportContent.transform as RectTransform;
		newRectTransform.sizeDelta = new Vector2 (0f, 0f);

		Vector2 cornerTopRight = new Vector2 (0, 0);
		Vector2 cornerBottomLeft = new Vector2 (0, 0);
		// A null list, meaning no PredefinedMsgResponse or one for another player, leaves the
		// content at zero size with no buttons.
		List<MessageDetails> mdl = getPredefinedMsgList ();
		if (mdl == null) {
			return;	
		}
		int count = mdl.Count;
		for (int i = 0; i < count; i++) {
			MessageDetails msgDetails = mdl [i];
			if (msgDetails == null) {
				continue;
			}

			Button but = CreateButton (chatCustomMsgBut, newRectTransform, cornerTopRight, cornerBottomLeft);
			but.transform.localScale = new Vector3 (1f, 1f);
			// The name uses the loop index i, which also counts skipped null entries, so it
			// matches the list position used on click.
			but.name = "customChatMsgBut_" + i;
            but.onClick.AddListener(() => {
				onPredefinedChatButClick (but.name);
			});
			ChatButScript butScript = but.GetComponent<ChatButScript> ();
			if (butScript != null) {
				string chatMsg;
				switch(GameData.Instance.gameId)
				{
				// Label text comes from the per-game template table keyed by msgName; unknown game
				// ids fall back to the Teen Patti data.
				case 2:
					chatMsg = RummyGameData.Instance.getChatTemplateData(msgDetails.msgName);
					break;
				case 1:
					chatMsg = TeenPattiGameData.Instance.getChatTemplateData(msgDetails.msgName);
					break;
				case 3:	
					chatMsg = PokerGameData.Instance.getChatTemplateData(msgDetails.msgName);
					break;		
				default:
					chatMsg = TeenPattiGameData.Instance.getChatTemplateData(msgDetails.msgName);
					break;
				}

				butScript.setLabel (chatMsg);
			}			

		}
		// Height is 87 units per list entry, null entries included; for example, 6 entries give
		// 522.
		newRectTransform.sizeDelta = new Vector2 (0, count * 87);	
	}

	private void clearPredefinedChatButtons ()
	{
		showLog ("clearPredefinedChatButtons : chatViewportContent = " + chatViewportContent);
		if (chatViewportContent != null) {
			// Unity defers Destroy to the end of the frame, so destroying children while iterating
			// them does not disturb the loop.
			foreach (Transform child in chatViewportContent.transform) {
				Destroy (child.gameObject);
			}
		}
	}

	public  List<MessageDetails> getPredefinedMsgList ()
	{
		List<MessageDetails> mdl = null;
		PredefinedMsgResponse msg = GameData.Instance.getSocketMessage<PredefinedMsgResponse> ();
		if (msg != null) {
			long _playerID = msg.playerID;
			// The list is returned only when the stored response belongs to the local player;
			// otherwise the result is null.
			if (_playerID == UserData.Instance.playerID) {
				mdl = msg.msgDetails;
			}
		}
		return mdl;
	}

	private MessageDetails getMessageDetails (int msgId)
	{
		MessageDetails messageDetails = null;
		List<MessageDetails> mdl = getPredefinedMsgList ();
		if (mdl != null) {
			int len = mdl.Count;
			// The loop does not stop at a match, so if several entries share the id the last one
			// is returned; the result is null when none match.
			for (int i = 0; i < len; i++) {
				MessageDetails md = mdl [i];
				if (md != null) {
					if (md.msgId == msgId) {
						messageDetails = md;
					}
				}
			}
		}
		return messageDetails;
	}

	private Button CreateButton (GameObject buttonPrefab, Transform parentTransform, Vector2 cornerTopRight, Vector2 cornerBottomLeft)
	{
		GameObject buttonPre = Instantiate (buttonPrefab, Vector3.zero, Quaternion.identity);
		Button button = buttonPre.GetComponent<Button> ();
		RectTransform rect = button.GetComponent<RectTransform> ();
		rect.SetParent (parentTransform, false);
		return button;
	}

	private void sendChatMessage (string msg, MessageDetails md)
	{			
		Chat chatMessage = new Chat ();						
		// recipientId is the local player's own id, and chatText is the typed text, which is empty
		// for a predefined pick.
		chatMessage.recipientId = UserData.Instance.playerID;
		chatMessage.chatText = msg;
		chatMessage.messageId = 0;
		chatMessage.messageName = string.Empty;
		if (msg == string.Empty && md != null) {
			chatMessage.messageId = md.msgId;
			chatMessage.messageName = md.msgName;
		}
		chatMessage.gameId = GameData.Instance.gameId;
		MessageHandler.Instance.sendMessage (chatMessage);	
	}

	private void showLog (string msg)
	{
		ParentController.showLog (System.DateTime.Now.ToString ("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
	}

	public override void showPopup (float autoCloseInSeconds = 0)
	{
		// For gameId 2 (tracked as Rummy) the popup sits right with its close button on the left;
		// every other game mirrors that.
		if (GameData.Instance.gameId == 2) {
			setCloseBtnPlace = PopupPrefab.CloseButtonPlace.LEFT;
			setPopupPlace = PopupPrefab.PopupPlace.RIGHT;
		} else {
			setCloseBtnPlace = PopupPrefab.CloseButtonPlace.RIGHT;
			setPopupPlace = PopupPrefab.PopupPlace.LEFT;
		}
		base.showPopup (autoCloseInSeconds);
	}
}
