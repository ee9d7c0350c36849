/*
 * Popup for a failed payment: its try-again button plays the click sound, asks PaymentUtils to
 * retry and hides the popup.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class PaymentFailurePopupScript : BasePopup {

    public GameObject tryAgainBut;

    readonly string CLASSNAME = "PaymentFailurePopupScript";

    public void Start() {
        // The listener is attached only when tryAgainBut is assigned and carries a Button;
        // otherwise this script adds no click handling.
        if (tryAgainBut != null) {
			Button rebuyButton = tryAgainBut.GetComponent<Button>();
			if (rebuyButton != null) {
				rebuyButton.onClick.AddListener(() => { onUserAction(tryAgainBut.name); });
			}
		}
    }

    private void onUserAction(string buttonId) {
        showLog("onUserAction : buttonId = " + buttonId);
        GamePlayUtils.playButtonClickSound();
        PaymentUtils.Instance.onTryAgainClick();
        this.gameObject.SetActive(false);
    }


    private void showLog(string msg) {
        ParentController.showLog(DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }
    
}
