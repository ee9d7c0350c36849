/*
 * Popup that shows text from a LimitFBDetails record and a user's name, and loads that user's
 * profile picture from the Graph API when it opens. setData must run before opening, since
 * startPopupOpen builds the picture URL from the stored fbid.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using Facebook.Unity;
using System;
using CommonMessage;

public class NfbloginScript : BasePopup
{
    [SerializeField]
    Text text1, text2;
    [SerializeField]
    Image image;
    [SerializeField]
    Text name;

    private long fbid;

    public void setData(LimitFBDetails limitFBDetails,long fbid,string fbname)
    {
        text1.text = limitFBDetails.text;
        text2.text = limitFBDetails.imageURL;
        this.fbid = fbid;
        name.text = fbname;

    }
    protected override void startPopupOpen()
    {
        base.startPopupOpen();
        // Adds the current access token to the request only when a Facebook login token exists.
        if(AccessToken.CurrentAccessToken != null)
            downloadAndSetImage("https://graph.facebook.com/" + fbid + "/picture?height=100&width=100&access_token=" + AccessToken.CurrentAccessToken.TokenString,image);
        else
            downloadAndSetImage("https://graph.facebook.com/" + fbid + "/picture?height=100&width=100", image);

    }
    public void okbuttonclicked()
    {
        hidePopup();
    }
    public void downloadAndSetImage(string imageURL,Image image)
    {
        StartCoroutine(loadImage(imageURL, image));
    }
    public IEnumerator loadImage(string imageURL, Image image)
    {
        if(imageURL == null || imageURL.Length == 0)
        {
            Debug.Log("++++++++++++++++++++++++++++++++++++++++++++++ERR" + imageURL);
        }
        else
        {
            WWW www = new WWW(imageURL);
            // Suspends the coroutine until the download finishes or fails.
            yield return www;
            if (String.IsNullOrEmpty(www.error))
            {
                byte[] bytes = www.bytes;

                //create a sprite - needs Rect, Pivot as parameters
                Texture2D tex = www.texture;
                // Covers the whole texture, with the pivot at its bottom-left corner.
                Sprite sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));

                Debug.Log(sprite + "++++++++++++++++++++++++++++++++++++++++++++++" + imageURL);
                image.sprite = sprite;
            }
            else
            {
                // On a failed download the image keeps its previous sprite.
                Debug.Log("++++++++++++++++++++++++++++++++++++++++++++++RERR" + imageURL);
            }
        }

    }
}
