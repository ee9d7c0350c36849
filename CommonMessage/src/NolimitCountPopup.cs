/*
 * Popup that says how many games remain before the next no-limit bonus; setCount fills the text
 * and opens it.
 */
using UnityEngine;
using UnityEngine.UI;

public class NolimitCountPopup : BasePopup {
    public Text text;

    public void setCount(int count) {
        text.text = "Next bonus available after " + count + " games";
        showPopup(0f);
    }

    public void onOKClick() {
        GamePlayUtils.playButtonClickSound();
        hidePopup();
    }
}
