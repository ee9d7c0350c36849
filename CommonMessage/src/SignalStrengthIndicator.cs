/*
 * Displays the current connection quality as one of four sprites and reports each change of state
 * to tracking. When the state changes to POOR, a tooltip appears for up to ten seconds, but only
 * the first three times ever, since the count is kept in local storage. The tooltip can also be
 * closed early by its close button.
 */
using CommonLibrary;
using UnityEngine;
using UnityEngine.UI;

public class SignalStrengthIndicator:MonoBehaviour
{
    [SerializeField]private GameObject signalStrengthTooltip;
    [SerializeField]private Image signalIndicator;
    [SerializeField]private Sprite[] signalSprites;

    private SignalStrengthLogic.SignalStrengthStates currentState = SignalStrengthLogic.SignalStrengthStates.GOOD;

    void Start()
    {
        // currentState already starts as GOOD, so this sets the sprite without logging a change.
        setSignalIndicator(SignalStrengthLogic.SignalStrengthStates.GOOD);
        signalStrengthTooltip.SetActive(false);
    }

    public void setSignalIndicator(SignalStrengthLogic.SignalStrengthStates signalStrengthState)
    {
        // Read on every call, but only used and updated when the state actually changes.
        int timesShown = LocalStorageUtility.getIntValue("SignalStrengthToolTipCount");
        if(currentState != signalStrengthState)
        {
            // The activeSelf check stops a second POOR change from counting against the three-show
            // limit while the tooltip is still visible.
            if(timesShown < 3 && signalStrengthState == SignalStrengthLogic.SignalStrengthStates.POOR && !signalStrengthTooltip.activeSelf)
            {
                timesShown++;
                LocalStorageUtility.storeLocally("SignalStrengthToolTipCount", timesShown);
                showToolTip();
            }

            TrackingData trackingData = TrackingData.Instance;
            trackingData.setSt1(GameData.Instance.currTableID+"_"+GameParentController.Instance.getGameNumber());
            trackingData.setSt2(BaseController.Instance.currentSceneIndex.ToString());
            // Records the transition as old and new enum values joined by an underscore, which is
            // why currentState is overwritten only after tracking.
            trackingData.setSt3(((int)currentState)+"_"+((int)signalStrengthState));
            trackingData.setName("SignalStrengthChanged");
            TrackingUtility.getInstance().trackAction(trackingData);
        }

        currentState = signalStrengthState;

        // signalSprites must hold four sprites in GOOD, MODERATE, POOR, DISCONNECTED order.
        switch (signalStrengthState)
        {
            case SignalStrengthLogic.SignalStrengthStates.GOOD:
                signalIndicator.sprite = signalSprites[0];
                break;

            case SignalStrengthLogic.SignalStrengthStates.MODERATE:
                signalIndicator.sprite = signalSprites[1];
                break;

            case SignalStrengthLogic.SignalStrengthStates.POOR:
                signalIndicator.sprite = signalSprites[2];
                break;

            case SignalStrengthLogic.SignalStrengthStates.DISCONNECTED:
                signalIndicator.sprite = signalSprites[3];
                break;
        }
    }

	//close button on tooltip clicked
    public void OnCloseClicked()
    {
		hideToolTip ();
    }

	//hide the tooltip
	private void hideToolTip()
	{
		signalStrengthTooltip.SetActive (false);
	}

    //Show the tootltip
    private void showToolTip()
    {
        TrackingData trackingData = TrackingData.Instance;
        trackingData.setSt1(GameData.Instance.currTableID+"_"+GameParentController.Instance.getGameNumber());
        trackingData.setSt2(BaseController.Instance.currentSceneIndex.ToString());
        trackingData.setName("SignalStrengthNUJSeen");
        TrackingUtility.getInstance().trackAction(trackingData);
        signalStrengthTooltip.SetActive(true);
        // Auto-hides by method name after ten seconds; if the close button already hid it, this
        // simply deactivates it again.
        Invoke("hideToolTip", 10);
    }
}
