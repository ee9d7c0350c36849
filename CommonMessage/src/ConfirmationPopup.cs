/*
 * Asks the player a yes/no question in one of two layouts: a plain text message, or a group
 * showing a hammer count. Each init stores the Yes and No callbacks and switches the layout. Yes
 * and No play a click sound, run their callback, then hide the popup. A separate close callback
 * runs only when the back key closes it. initNormalPopup also shows the popup;
 * initForceSideShowPopup only prepares the content.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CommonLibrary;
using CommonMessage;

public class ConfirmationPopup : BasePopup
{

    [SerializeField]
    GameObject forceShowGrp;

    [SerializeField]
    Text txtInfo;

    [SerializeField]
    Text txtHammerCount;

    [SerializeField]
    Button btnNo, btnYes;

    [SerializeField]
    private Text yesbuttonText;

    [SerializeField]
    private Text noButtonText;

    /// <summary>
    /// These stay set until the next init. A null callback is skipped, so that button only hides
    /// the popup.
    /// </summary>
    CommonData.GenericCallback yesCallback, noCallback, closeCallback;

    /// <summary>
    /// Close callback runs only on back-button close, not after Yes or No, which invoke their own
    /// callbacks before hiding.
    /// </summary>
    public void initNormalPopup(string informationText, CommonData.GenericCallback yesClickCallback, CommonData.GenericCallback noClickCallback,
        CommonData.GenericCallback closeClickCallback = null, string yesBtnText = "Yes", string noBtnText = "No")
    {
        this.yesCallback = yesClickCallback;
        this.noCallback = noClickCallback;
        this.closeCallback = closeClickCallback;
        this.yesbuttonText.text = yesBtnText;
        this.noButtonText.text = noBtnText;

        txtInfo.text = informationText;

        // The two layouts exclude each other, and each init sets both objects, so a reused popup
        // never keeps the other layout visible.
        forceShowGrp.SetActive(false);
        txtInfo.gameObject.SetActive(true);
        showPopup(0f);
    }

    /// <summary>
    /// Does not call showPopup and leaves closeCallback and button labels from any earlier init in
    /// place.
    /// </summary>
    public void initForceSideShowPopup(string headerText, int hammers, CommonData.GenericCallback yesClickCallback, CommonData.GenericCallback noClickCallback)
    {
        this.yesCallback = yesClickCallback;
        this.noCallback = noClickCallback;

        // The count is shown as a bare integer, with no number formatting.
        txtHammerCount.text = "" + hammers;

        forceShowGrp.SetActive(true);
        txtInfo.gameObject.SetActive(false);
    }

    public void onYesButtonClick()
    {
       
        GamePlayUtils.playButtonClickSound();
        if (yesCallback != null)
        {
            yesCallback();
        }
        hidePopup();
    }

    public void onNoButtonClick()
    {
       
        GamePlayUtils.playButtonClickSound();
        if (noCallback != null)
        {
            noCallback();
        }
        hidePopup();
    }

    protected override void popupClosed(CloseType closeType)
    {
        base.popupClosed(closeType);
        if (closeCallback != null && closeType == CloseType.BackKey)
        {
            closeCallback();
        }
    }
}
