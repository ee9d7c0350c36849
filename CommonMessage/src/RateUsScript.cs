/*
 * Runs the rate-us popup. The player taps a star row. Submit then opens a feedback form for low
 * ratings or the store page for high ones. Tracking events record the rating, the feedback link
 * and a back-key close. rowButtonClicked keeps the rating in rowClicked and shows the matching
 * yellow row. A Submit with no rating only shows a toast. After a valid Submit the popup starts
 * hiding, and openUrls runs one second later.
 */
using System;
using CommonLibrary;
using CommonMessage;
using UnityEngine;
using UnityEngine.UI;

public class RateUsScript : BasePopup {
    int rowClicked;

    [SerializeField]
    GameObject[] yellowStarRows;

    /// <summary>
    /// Ratings of 1 to 3 go to feedback; 4 and above go to the store.
    /// </summary>
    readonly int minimumSelectedValueToRateUs = 4;

    [SerializeField]
    private Text titleyellow;

    private AndroidJavaObject activityContext;
    private AndroidJavaObject instance;

    /// <summary>
    /// Every open clears the rating. For two specific app identifiers the title text is replaced.
    /// </summary>
    protected override void startPopupOpen() {
        base.startPopupOpen();
        setDefaultValues();
        if ((Application.identifier.Equals("com.evsanor.ultimaterummy.playstore"))|| (Application.identifier.Equals("com.evsanor.ultimaterummy.ios"))) {
            titleyellow.text = "Love Ultimate Rummy? Tap on stars to Rate us!";
        }
    }

    // <summary>
    // Sets the default values.
    // </summary>
    void setDefaultValues() {
        rowClicked = 0;
        allBlue();
    }

    // <summary>
    // Hides all yellow star rows.
    // </summary>
    void allBlue() {
        for (int i = 0; i < yellowStarRows.Length; i++) {
            yellowStarRows[i].SetActive(false);
        }
    }

    /// <summary>
    /// Rows are stored in reverse order. With 5 rows, rating 5 shows yellowStarRows[0] and rating 1
    /// shows yellowStarRows[4]. rownumber must lie between 1 and the row count, or the index falls
    /// outside the array.
    /// </summary>
    public void rowButtonClicked(int rownumber) {
        allBlue();
        yellowStarRows[yellowStarRows.Length - rownumber].SetActive(true);
        rowClicked = rownumber;
    }

    public void onSubmitBtnClick() {
        playButtonSound();
        if (rowClicked > 0) {
            // Invoke finds openUrls by its name string, so renaming that method silently stops the
            // call.
            Invoke("openUrls", 1);
            hidePopup();
        } else {
            showToast();
            return;
        }
    }

    protected override void popupClosed(CloseType closeType) {
        base.popupClosed(closeType);

        // Only a back-key close plays the sound and sends ClickedRateClosed; other close types
        // send nothing from here.
        if (closeType == CloseType.BackKey) {
            playButtonSound();
            trackingClickedRateClosed();
        }
    }

    // <summary>
    // Opens the urls.
    // </summary>
    void openUrls() {

        // Example: 3 stars opens feedback, and 4 or 5 open the store. rowClicked 0 would fall to
        // rateUs, but Submit schedules this call only when it is above 0.
        if (rowClicked > 0 && rowClicked < minimumSelectedValueToRateUs) {
            openFeedBackURL();

        } else {
            rateUs();
        }

        hidePopup();

        trackingClickedRate(rowClicked);
    }

    void showToast(){
        NativeCall.Instance.showToast("Please choose a rating");

    }

    /// <summary>
    /// Opens the feed back URL.
    /// </summary>
    void openFeedBackURL() {
		int selectedStarCount = rowClicked;
        string url = "https://docs.google.com/forms/d/e/YOUR_FEEDBACK_FORM_ID/viewform?usp=pp_url&entry.107569975&entry.1284284275=";

        if ((Application.identifier.Equals("com.evsanor.ultimaterummy.playstore"))|| (Application.identifier.Equals("com.evsanor.ultimaterummy.ios"))) {
            url = "https://docs.google.com/forms/d/YOUR_STORE_FEEDBACK_FORM_ID/viewform?entry.1679434508&entry.107569975&entry.1284284275=";
        }

		long userID = UserData.Instance.playerID;

		string sessionID = GameData.Instance.sessionId;

		// Games played stays 0 when no AccountDetailResponse is stored.
		int gamePlayedCount = 0;
		AccountDetailResponse accountDetailResponse = GameData.Instance.getSocketMessage<AccountDetailResponse> ();
		if(accountDetailResponse!=null){
            gamePlayedCount = accountDetailResponse.noOfGamePlayed;
		}

		// A non-empty feedBackURL from the ABFeatures message replaces both built-in form
		// addresses.
		ABFeatures abFeatures = GameData.Instance.getSocketMessage<ABFeatures> ();
		if (abFeatures != null && abFeatures.feedBackURL != null && abFeatures.feedBackURL.Length > 0) {
            url = abFeatures.feedBackURL;
        }

        // Appends user, session, rating and games played as u=, s=, r= and g= pairs, with the
        // equals signs percent-encoded as %3D and slashes between them. For example, player 42,
        // session abc, 2 stars and 10 games give u%3D42/s%3Dabc/r%3D2/g%3D10.
        url = url + "u%3D" + userID + "/" + "s%3D" + sessionID + "/" + "r%3D" + selectedStarCount + "/" + "g%3D" + gamePlayedCount;

        openUrl(url);
		trackRateFeedURL (selectedStarCount);
    }

    // <summary>
    // Opens the store page to rate the app.
    // </summary>
    void rateUs() {
        // The app's own identifier becomes the id parameter. A market link is tried first, with a
        // web store link in the catch, and only one identifier opens a link here.
        string appUrl = Application.identifier;

        if (Application.identifier.Equals("com.evsanor.ultimaterummy.playstore")) {
            try {
                openUrl("market://details?id=" + appUrl);
            } catch (System.Exception) {
                openUrl("https://play.google.com/store/apps/details?id=" + appUrl);
            }
        } else if (Application.identifier.Equals("com.evsanor.ultimaterummy.ios")) {
        }

	}

    /// <summary>
    /// Opens the URL.
    /// </summary>
    /// <param name="url">URL.</param>
    void openUrl(string url) {
        Application.OpenURL(url);
    }

    void playButtonSound() {
        AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK);
    }

    // <summary>
    // Tracks the rate us.
    // </summary>
    /// <param name="star">Star.</param>
    void trackingClickedRate(int star) {

        TrackingData data = TrackingData.Instance;
        data.setSt3("" + GamePlayUtils.Instance.getTrackGameID());
        data.setName("ClickedRate");
        data.setValue("" + star);

        TrackingUtility.getInstance().trackAction(data);
    }

    // <summary>
    // Tracks the rate us closed.
    // </summary>
    void trackingClickedRateClosed() {

        TrackingData data = TrackingData.Instance;
        data.setName("ClickedRateClosed");

        TrackingUtility.getInstance().trackAction(data);
    }

    // <summary>
    // Tracks the rate feed URL.
    // </summary>
    /// <param name="selectedStarCount">Selected star count.</param>
    void trackRateFeedURL(int selectedStarCount) {

        // st1 is set to empty before the rating feedback event is sent with the star count as its
        // value.
        TrackingData data = TrackingData.Instance;
        data.setSt1("");
        data.setSt3("" + GamePlayUtils.Instance.getTrackGameID());
        data.setName("RateFeedback");
        data.setValue("" + selectedStarCount);

        TrackingUtility.getInstance().trackAction(data);
    }
}
