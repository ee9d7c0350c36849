/*
 * Plays the jackpot winner banner each time its object is enabled. It fills the name, amount and
 * picture from the last jackpot winner message held in GameData. The picture comes from the
 * winner's avatar image when one is set. Otherwise non-guests get their Facebook profile picture
 * and guests get the default sprite, with downloads running as coroutines. Four seconds after
 * enabling, the animator is paused, and three seconds later it resumes.
 */
using Facebook.Unity;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NLJackpotAnim : MonoBehaviour
{
    [SerializeField]
    private Text nameOfWinner = null;
    [SerializeField]
    private Text jackpotWinAmount = null;

    [SerializeField]
    private long fbIdOfJPWinner = 0;
    [SerializeField]
    private bool isWinnerGuest = false;
    [SerializeField]
    private string avatarNameOfWinner = null;
    [SerializeField]
    private string avatarImageOfWinner = null;

    [SerializeField]
    private Animator jackpotAnimAnimator;
    [SerializeField]
    private Image profilePic = null;
    [SerializeField]
    private Sprite defaultpic = null;

    private bool _hasDownloadedMyPic = false;
    private const string MY_PROFILE_PIC = "myProfile";
    

    public void OnEnable()
    {
        // If no message is held the labels keep their old text, but the animator pause below is
        // still scheduled.
        CommonMessage.JackpotWinnerDetails jackpotwinMsg = GameData.Instance.getSocketMessage<CommonMessage.JackpotWinnerDetails>();
        
        if (jackpotwinMsg != null)
        {
            isWinnerGuest = jackpotwinMsg.isGuest;

            nameOfWinner.text = jackpotwinMsg.name + " WON";
            // Amounts above 99,999,999 use the short normalized form; smaller ones, such as
            // 5000000, are shown as full localized digits.
            jackpotWinAmount.text = jackpotwinMsg.jackpotAmtWon > 99999999 ? ConversionUtility.getNormalizedNumber(jackpotwinMsg.jackpotAmtWon, 2, 4) : ConversionUtility.getLocalizedNumber(jackpotwinMsg.jackpotAmtWon, true);

            isWinnerGuest = jackpotwinMsg.isGuest;
            avatarNameOfWinner = jackpotwinMsg.avatarName;
            avatarImageOfWinner = jackpotwinMsg.avatarImage;
            fbIdOfJPWinner = jackpotwinMsg.facebookID;

            jackpotAnimAnimator.Play("Jackpot_anim", 0, 0);
            jackpotAnimAnimator.enabled = true;

            string imagePath = string.Empty;
            if (!isWinnerGuest)
            {
                // An empty avatar image or the value "na" counts as no avatar.
                if (!string.IsNullOrEmpty(avatarImageOfWinner) && avatarImageOfWinner != "na")
                {
                    imagePath = "https://cdn.example/images/avatar/" + avatarImageOfWinner + ".png";
                }
                else
                {
                    // A non-guest without an avatar gets the Facebook picture for the stored ID,
                    // and a download error falls back to the default sprite.
                    imagePath = getURL(fbIdOfJPWinner);
                }
                setWinnerImage(profilePic, imagePath);
            }
            else
            {
                if (!string.IsNullOrEmpty(avatarImageOfWinner) && avatarImageOfWinner != "na")
                {
                    imagePath = "https://cdn.example/images/avatar/" + avatarImageOfWinner + ".png";
                    setWinnerImage(profilePic, imagePath);
                }
                else
                {
                    // A guest without an avatar gets the default sprite directly, with no
                    // download.
                    profilePic.sprite = defaultpic;
                }
            }
        }
        // Scheduled whether or not a message was found.
        Invoke("HandleAnimator", 4.0f);
    }

    /// <summary>
    /// Loads an avatar into the profile image; a null, empty or "na" name leaves the current sprite
    /// untouched.
    /// </summary>
    public void setAvatar(string avatarImg, string avatarName)
    {
        if (avatarImg != null && avatarImg.Length > 0 && !avatarImg.Equals("na" ))
        {
            ImageDownloader.Instance.loadImage("https://cdn.example/images/avatar/" + avatarImg + ".png", ((sprite, picURL) =>
            {
                profilePic.sprite = sprite;
            }), string.Empty, false);
        }
    }

    private string getURL(long fbUID)
    {
        // Requests a 70 by 70 pixel picture and appends the current access token only when a
        // Facebook login is present.
        int cPicSize = 70;
        if (AccessToken.CurrentAccessToken != null)
        {
            return "https://graph.facebook.com/" + fbUID + "/picture?height=" + cPicSize + "&width=" + cPicSize + "&access_token=" + AccessToken.CurrentAccessToken.TokenString;
        }
        else
        {
            return "https://graph.facebook.com/" + fbUID + "/picture?height=" + cPicSize + "&width=" + cPicSize;
        }
    }

    public void setWinnerImage(Image view, string url)
    {
        StartCoroutine(pictureDownload(view, url));
    }

    IEnumerator pictureDownload(Image view, string url)
    {
        // A null or empty URL shows the default sprite without any request.
        if (url == null || url.Length == 0)
        {

            view.sprite = defaultpic;
        }
        else
        {
            WWW www = new WWW(url);
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                byte[] picBytes = www.bytes;
                Texture2D tex = www.texture;
                // The pivot at (0,0) is the sprite's bottom-left corner.
                Sprite picSprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0, 0));

                view.sprite = picSprite;
            }
            else
            {
                view.sprite = defaultpic;
            }
        }
        // The image is enabled on every path, including failures.
        view.enabled = true;
      
    }

    public void HandleAnimator()
    {
        // If the banner was deactivated during the four-second wait, nothing is paused and no fade
        // is scheduled.
        if (!jackpotAnimAnimator.gameObject.activeInHierarchy)
        {
            return;
        }
        // Disabling the animator freezes it on its current frame; StartFadeOut re-enables it three
        // seconds later, and it continues from there.
        jackpotAnimAnimator.enabled = false;
        Invoke("StartFadeOut", 3.0f);
    }

    public void StartFadeOut()
    {
        jackpotAnimAnimator.enabled = true;
    }


    /// <summary>
    /// Freezes the animator like HandleAnimator does, then after four seconds restarts the
    /// animation from its first frame.
    /// </summary>
    public void StopFadeOut()
    {
        jackpotAnimAnimator.enabled = false;
        Invoke("StartFadeIn", 4.0f);

    }

    public void StartFadeIn()
    {
        jackpotAnimAnimator.Play("Jackpot_anim", 0, 0);
        jackpotAnimAnimator.enabled = true;
    }

    public void PlayAnimSound()
    {
        AudioPlayer.instance.playSound(AudioPlayer.instance.JACKPOT_ANIMATION, 0);
    }
}
