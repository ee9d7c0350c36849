/*
 * Popup that records when it is shown and tracks how it closes under the NewLookUR label: okay,
 * manual cancel, or timeout with the elapsed seconds. When closing finishes, it hides the owning
 * URtoUCNuj and stops its button pulse.
 */
using UnityEngine;
using System;

public class URtoUCNujPopup : BasePopup {

	[SerializeField]
	URtoUCNuj uRtoUCNuj;
	long secondsofdisplay;
    
    protected override void onCloseComplete() {
        base.onCloseComplete();
        uRtoUCNuj.gameObject.SetActive(false);
        uRtoUCNuj.killHomeButtonTween();
    }

	void OnEnable(){
		base.OnEnable ();
		// Ticks are 100 ns each, so dividing by 10,000,000 gives whole seconds; the close events
		// subtract this start value.
		secondsofdisplay = DateTime.Now.Ticks / 10000000;
	}
    
    public void onOkClicked() {
        hidePopup ();

        TrackingData td = TrackingData.Instance;
        td.setSt1 ("NewLookUR");
        td.setName ("MoreGamesOkay");
        TrackingUtility.getInstance ().trackAction (td);
    }
    
    public void onCancelClicked() {
        hidePopup ();

        TrackingData td = TrackingData.Instance;
        td.setSt1 ("NewLookUR");
        td.setSt2 ("ManualClose");
        td.setName ("MoreGamesClosed");
        td.setValue (string.Empty + (DateTime.Now.Ticks / 10000000 - secondsofdisplay));
        TrackingUtility.getInstance ().trackAction (td);
    }

	protected override void popupClosed (CloseType closeType) {
		base.popupClosed (closeType);
		string value = "ManualClose";
		// A timeout reports AutoClose, and every other close type reports ManualClose.
		if(closeType == CloseType.Timeout) {
			value = "AutoClose";
		}
		TrackingData td = TrackingData.Instance;
		td.setSt1 ("NewLookUR");
		td.setSt2 (value);
		td.setName ("MoreGamesClosed");
		td.setValue (string.Empty + (DateTime.Now.Ticks / 10000000 - secondsofdisplay));
		TrackingUtility.getInstance ().trackAction (td);
	}
}
