using UnityEngine;

/// <summary>
/// Free-chips button shown on a game screen; opens the invite-friends popup.
/// </summary>
public class FreeChipsGameBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void onButtonClick()
	{
		GamePlayUtils.playButtonClickSound ();
        ParentController.Instance.showInviteFriendPopUp();
    }
}
