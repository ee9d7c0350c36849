/*
 * Toggles this button's visibility and forwards clicks to GameParentController.
 */
using UnityEngine;

public class ChatButton : MonoBehaviour {
    public bool activate { set { this.gameObject.SetActive(value); } }

	public void chatButtonClicked() {
		GameParentController.Instance.chatBtnClicked();
	}
}
