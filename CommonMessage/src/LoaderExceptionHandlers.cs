/*
 * Shows a download-failed popup on layer3 for each category. If Rummy or Poker game assets fail,
 * the popup's Okay switches to the main lobby scene. If any help category fails, the popup has no
 * action. Every other category, including Teen Patti game assets, the manifest and common assets,
 * has the exception thrown again to the caller.
 */
using UnityEngine;
using System;
using CommonLibrary;

public class LoaderExceptionHandlers : MonoBehaviour {
	private string kGameAssetsFailedTitle = "Download Failed.";
	private string kGameAssetsDownloadFailedErrMsg = "Asset download failed this time.\nPls try again...";
	private string kGameHelpDownloadFailedErrMsg = "Help download failed this time.\nPls try again...";

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void handleException(GameLoaderConstants.GameAssetCategory category, Exception ex) {
		InformationPopup infoPopup = null;
		switch (category) {
			case GameLoaderConstants.GameAssetCategory.k_eRummyAssets:
            case GameLoaderConstants.GameAssetCategory.k_ePokerAssets:
				infoPopup = PrefabInstantiator.Instance.getLoadedPrefab<InformationPopup>(PopupLayer.Instance.layer3, false);
				infoPopup.initNormalPopup(kGameAssetsDownloadFailedErrMsg, () => {
					BaseController.SwitchScene(GameConstants.MAIN_LOBBY_SCENE);
				}, "Okay");
				infoPopup.isShowClose = false;
				infoPopup.setHeaderText = kGameAssetsFailedTitle;
				break;

			case GameLoaderConstants.GameAssetCategory.k_eRummyHelpAssets:
			case GameLoaderConstants.GameAssetCategory.k_eTeenpattiHelpAssets:
            case GameLoaderConstants.GameAssetCategory.k_ePokerHelpAssets:
				infoPopup = PrefabInstantiator.Instance.getLoadedPrefab<InformationPopup>(PopupLayer.Instance.layer3, false);
				// A null action means Okay only closes the popup and leaves the current scene in
				// place.
				infoPopup.initNormalPopup(kGameHelpDownloadFailedErrMsg, null, "Okay");
				infoPopup.isShowClose = false;
				infoPopup.setHeaderText = kGameAssetsFailedTitle;
				break;
			default:
				throw ex;
		}
	}
}
