/*
 * Creates the shared info popup under this canvas at startup and lets callers show or hide it.
 */
using UnityEngine;

public class CommonCanvas2 : MonoBehaviour
{
	private GameObject settingsPopup;
	private GameObject aboutUsPopup;
	private GameObject backMenu;
	private GameObject rateUsPopup;
	private GameObject bonusPopup;
	private GameObject storePopup;
	private GameObject infoPopup;

	private GameObject jpDisplayer;
	private GameObject jpBroadCastDisplayer;
	private GameObject jpInsurancePopup;
	private GameObject PopupsHolder;
	[HideInInspector]
	public BonusWindow bonusWindow;

	private GameObject headerBar;

	void Start()
	{
		init();
	}

	private void init()
	{
		GameObject infoPrefab = GameLoader.Instance.GetLoadedGameObject("Prefabs/Common/Popups/InfoPopup");
		// The popup is created hidden and moved to local x and y of zero, with z kept.
		// showInfoPopup needs Start to have run first, because infoPopup is assigned only here.
		infoPopup = (GameObject)Instantiate(infoPrefab,transform.position,transform.rotation);
		infoPopup.name = "InfoPopup";
		infoPopup.transform.SetParent(transform,false);
		if (infoPopup != null){
			infoPopup.gameObject.SetActive(false);
			Vector3 infoPopupPos = infoPopup.transform.localPosition;
			RectTransform infoPopupRT = (RectTransform)infoPopup.transform;
			infoPopupPos.x = 0;
			infoPopupPos.y = 0;
			infoPopup.transform.localPosition = infoPopupPos;
		}
	}

	public void showInfoPopup(bool isShow){
		infoPopup.SetActive(isShow);
	}

}
