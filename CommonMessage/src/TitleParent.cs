/*
 * On Awake it shows the rummy title and hides the default one when the app identifier matches
 * either listed ID, and does the reverse otherwise.
 */
using UnityEngine;

public class TitleParent : MonoBehaviour {

	[SerializeField]
	GameObject Title;
	[SerializeField]
	GameObject TitleRummy;

	void Awake () {
		if (Application.identifier.Equals ("com.evsanor.ultimaterummy.playstore") || Application.identifier.Equals ("com.evsanor.ultimaterummy.ios")) {
			Title.SetActive(false);
			TitleRummy.SetActive(true);
		} else {
			Title.SetActive(true);
			TitleRummy.SetActive(false);
		}
	}
}
