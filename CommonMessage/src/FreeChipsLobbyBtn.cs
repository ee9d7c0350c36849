using UnityEngine;

/// <summary>
/// Free-chips button in the lobby; pins itself near the bottom edge and opens the invite-friends
/// popup.
/// </summary>
public class FreeChipsLobbyBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		RectTransform tran = (RectTransform)transform;
		Vector2 temp = new Vector2 ();
		temp.x = transform.localPosition.x;
        // Puts the button centre about half its height above the bottom edge, 4 units lower; e.g.
        // height 100 gives BOTTOM_END + 43.
        temp.y = GameData.BOTTOM_END + tran.rect.height * 0.47f - 4;
		transform.localPosition = temp;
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
