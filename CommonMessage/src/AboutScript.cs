/*
 * Shows the app version in an about popup and opens the terms or privacy link, picking one of two
 * URL sets from the running application identifier.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class AboutScript : BasePopup {

    
	public Text messageOneText;

    public void Start()
    {
        messageOneText.text = "v" + Application.version;
    }

    public void onServiceBtnclick()
    {
        // Two build identifiers get the UR_ links; every other build falls back to the general
        // ones.
        if (Application.identifier.Equals("com.evsanor.ultimaterummy.playstore") || Application.identifier.Equals("com.evsanor.ultimaterummy.ios"))
        {
            openUrl(GameConstants.UR_TERMS_AND_CONDITIONS_URL);
        } else
		{
			openUrl(GameConstants.TERMS_AND_CONDITIONS_URL);
		}
    }

    public void onPolicyClick()
    {
        if (Application.identifier.Equals("com.evsanor.ultimaterummy.playstore") || Application.identifier.Equals("com.evsanor.ultimaterummy.ios"))
        {
            openUrl(GameConstants.UR_PRIVACY_POLICY_URL);
        }
        else
        {
            openUrl(GameConstants.PRIVACY_POLICY_URL);
        }
    }

    /// <summary>
    /// Plays the click sound and hides the popup before the OS opens the URL.
    /// </summary>
    void openUrl(string url){
        GamePlayUtils.playButtonClickSound();
        this.gameObject.SetActive(false);
        Application.OpenURL(url);

    }
}
