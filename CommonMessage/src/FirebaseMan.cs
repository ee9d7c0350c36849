/*
 * Keeps one object alive across scenes that, on iPhone only, asks through a native dialog whether
 * to allow push notifications and stores the answer in PlayerPrefs. A yes subscribes the token and
 * message handlers to Firebase Messaging. A no records the time, so the prompt can come back after
 * a waiting period. Received tokens are saved under GCMTOKEN. An incoming message sets a flag and
 * keeps its sender and raw data in public fields.
 */
using Firebase.Messaging;
using UnityEngine;

public class FirebaseMan : MonoBehaviour {

	public static readonly string Title = "Allow Notifications";
	public static readonly string Body = "Subscribe to Push Notification to get alerts about our free chips promotions,freebonus promotions and contests.";

	public static FirebaseMan instance;
	public string frm;
	public string data;
	public string rawdata;
	public bool DidTokenReceived;
	public bool DidAllowClicked;
	public bool DidNotifCustomPopupShowed;
	/// <summary>
	/// Indexed by the CurrTimIndx preference, which reads 0 until a re-prompt sets it to 1.
	/// </summary>
	public int[] CheckWithTimesAgainst=new int[2];
	//first time check after 1 day then to next times check once in 3 days
	private void Awake(){
		instance = this;
		// The flag is deleted on every start, so it only reflects messages received during the
		// current run.
		PlayerPrefs.DeleteKey ("DidAppOpenedOnNotif");
		DontDestroyOnLoad (this.gameObject);
		CheckWithTimesAgainst [0] = 1;
		CheckWithTimesAgainst [1] = 3;
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			CheckForPushNotification ();
		}


	}

	public void OnTokenReceived (object sender, TokenReceivedEventArgs token) {
		Debug.Log ("NSK NSK NSKReceived Registration Token: " + token.Token);
		DidTokenReceived = true;
		PlayerPrefs.SetString ("GCMTOKEN", token.Token);
	}

	public void OnMessageReceived(object sender, MessageReceivedEventArgs e) {

		PlayerPrefs.SetInt ("DidAppOpenedOnNotif", 1);
		frm = e.Message.From;
		rawdata = e.Message.RawData;

		Debug.Log ("NSK NSK NSKReceived a new message from: " + e.Message.From);
		Debug.Log ("NSK NSK NSKReceived a new message RawData: " + e.Message.RawData);
	}

	void onDialogClose(IOSDialogResult result){
		// Only YES and NO are handled; any other result changes nothing.
		switch (result) {
		case IOSDialogResult.YES:
			DidAllowClicked = true;
			Debug.Log ("Yes button pressed Firebase");
			PlayerPrefs.SetInt ("DidPermGranted", 1);
			SetupUpFirebaseReceivers ();
			break;
		case IOSDialogResult.NO:
			DidAllowClicked = false;
			Debug.Log ("No button pressed firebase");
			PlayerPrefs.SetInt ("DidPermGranted", 0);
			// This time is what CheckForPushNotification later parses to count the days since the
			// refusal.
			PlayerPrefs.SetString ("NoclickedDateTim", System.DateTime.Now.ToString ());
			break;
		}
	}

	void CheckForPushNotification(){
		if (!PlayerPrefs.HasKey ("DidPermGranted")) {
			print ("Haskey check block");
			ShowDialogbox_IOS ();

		} else {
			print("noclickeddattime:  "+ PlayerPrefs.GetString ("NoclickedDateTim"));
			if (PlayerPrefs.GetInt ("DidPermGranted") == 0) {
				// A refusal with no stored time never brings the prompt back.
				if (!PlayerPrefs.HasKey ("NoclickedDateTim"))
					return;
				System.DateTime timetoCheck = System.DateTime.Parse(PlayerPrefs.GetString ("NoclickedDateTim"));
				System.DateTime currdatetime = System.DateTime.Now;
				double dayselapsed = currdatetime.Subtract (timetoCheck).TotalDays;
				print ("NoclickedDateTim: " + timetoCheck.ToString()+ "  Currdatetime:  "+currdatetime.ToString()+ "  Totaldayselapsed: "+ dayselapsed.ToString());
				int i = PlayerPrefs.GetInt ("CurrTimIndx");

				// Example: a refusal 2 days ago with CurrTimIndx 0 compares 2 >= 1 and prompts
				// again; the index then becomes 1, so after a later refusal 3 days must pass.
				if (dayselapsed >= CheckWithTimesAgainst [i]) {
					ShowDialogbox_IOS ();
					PlayerPrefs.SetInt ("CurrTimIndx",1);
				}
			} else {
				// A stored grant subscribes the handlers straight away, without showing the dialog
				// again.
				SetupUpFirebaseReceivers ();
			}
		}
	}

	void SetupUpFirebaseReceivers(){
		FirebaseMessaging.TokenReceived += OnTokenReceived;
		FirebaseMessaging.MessageReceived += OnMessageReceived;
	}
	void ShowDialogbox_IOS(){
		DidNotifCustomPopupShowed = true;
		IOSDialog dialog = IOSDialog.Create (Title, Body);
		dialog.OnComplete += onDialogClose;
	}
}
