/*
 * Welcome overlay that fades itself out on a timer or when closed, and tracks how many seconds it
 * stayed up.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

public class WelcomeNewUR : MonoBehaviour {
	[SerializeField]
	Button closeButton;
	long secondsofdisplay;
	Sequence autoCloseSeq;
    // Use this for initialization

    void OnEnable() {
        closeButton.gameObject.SetActive(false);
        // With 12 as the time, the close button appears at 7s, the fade runs from 12s to 13s, and
        // tracking and deactivation happen at 13s.
        autoCloseSeq = animations(12);
        secondsofdisplay = DateTime.Now.Ticks / 10000000;
    }


    /// <summary>
    /// Kills the timed run and restarts with time 0, so the fade starts now and the overlay shuts
    /// after one second.
    /// </summary>
    public void closeClick(){
        if (autoCloseSeq != null) {
            autoCloseSeq.Kill();
        }
        animations(0);
    }

    Sequence animations(int time) {
        CanvasGroup WelcomeNewURCanvasGroup = gameObject.GetComponent<CanvasGroup>();
        // Reset to 1 because a previous run ended fully faded.
        WelcomeNewURCanvasGroup.alpha = 1.0f;
        Sequence seq = DOTween.Sequence ();
        seq.InsertCallback (7.0f, () => {
            closeButton.gameObject.SetActive(true);
            } );
        seq.Insert (time, DOTween.To (() => WelcomeNewURCanvasGroup.alpha, x => WelcomeNewURCanvasGroup.alpha = x, 0.0f, 1.0f));
        seq.InsertCallback  (time+1, () => {
                TrackingData td = TrackingData.Instance;
                td.setSt1 ("NewLookUR");
                td.setName ("ClosedNewLook");
                td.setValue (string.Empty + (DateTime.Now.Ticks / 10000000 - secondsofdisplay));
                TrackingUtility.getInstance ().trackAction (td);
                gameObject.SetActive (false);
            });

        return seq;
    }
}
