using UnityEngine;

/// <summary>
/// Purpose: Deactive the popup
/// </summary>
public class ClosePopup : MonoBehaviour {

	public void CloseButtonClicked()
	{
		// Hides the popup without destroying it, so it can be shown again.
		gameObject.SetActive (false);
	}
}
