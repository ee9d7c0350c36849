/*
 * Shows a popup pointing at a pulsing home button and sends a tracking event. Closing the popup
 * hides this object and stops the pulse, and the home button returns the player to the lobby.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class URtoUCNuj : MonoBehaviour {

	public BasePopup URtoUCNujpopup;
	public Button homeButton;
    Tween homeButtonTween;
    
    public void onHomeButtonClick() {
        LobbyPlayerProfile.Instance.backToLobbyClicked();
        gameObject.SetActive(false);
    }
    
    public void showAll() {
        gameObject.SetActive(true);
        try {
            Vector2 vec2 = homeButton.transform.position;
            // Pins the button at (-570,120) and centers the popup before they open.
            homeButton.GetComponent<RectTransform>().anchoredPosition = new Vector3(-570, 120, 0);
            URtoUCNujpopup.GetComponent<RectTransform>().anchoredPosition = new Vector3(0,0, 0);
        } catch(Exception e) {
        }
        URtoUCNujpopup.openClosePoint = homeButton.gameObject;
        URtoUCNujpopup.showPopup(10f);
         // Loops the scale to 1.1 and back every 0.35s until killHomeButtonTween stops it.
         homeButtonTween =  homeButton.transform.DOScale (new Vector3 (1.1f, 1.1f), 0.35f).SetLoops (-1, LoopType.Yoyo);
        
        TrackingData td = TrackingData.Instance;
        td.setSt1 ("NewLookUR");
        td.setName ("MoreGamesShown");
        TrackingUtility.getInstance ().trackAction (td);
    }
    
    public void killHomeButtonTween(){
        if(homeButtonTween!=null){
            homeButtonTween.Kill();
        }
    }
}
