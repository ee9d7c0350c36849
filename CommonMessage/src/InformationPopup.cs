/*
 * Shows a message popup with a single button whose label and optional callback the caller
 * supplies. Each init method sets the text, size and button position, then shows the popup at
 * once. Pressing the button runs the callback, if there is one, and then hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using CommonLibrary;

public class InformationPopup : BasePopup
{

    [SerializeField]
    Text txtInfo;

    [SerializeField]
    Button btnOkay;

    [SerializeField]
    private Text okayButtonText;

    CommonData.GenericCallback okayCallback;
    /// <summary>
    /// Size and button position restored by initNormalPopup. The _Nsks variant uses its own size
    /// and shifts the button instead.
    /// </summary>
    Vector2 basepos = new Vector2(900, 500);
    Vector2 btnOkay_basepos = new Vector2(0, -190);

    public void initNormalPopup(string informationText, CommonData.GenericCallback okayClickCallback = null, string okayBtnText = "Okay")
    {
        this.okayCallback = okayClickCallback;
        this.okayButtonText.text = okayBtnText;
        txtInfo.text = informationText;
        resizePopup = basepos;

        btnOkay.transform.localPosition = btnOkay_basepos;
        
        showPopup(0f);
    }

    public void initNormalPopup_Nsks(string informationText, CommonData.GenericCallback okayClickCallback = null, string okayBtnText = "Okay")
    {
        this.okayCallback = okayClickCallback;
        this.okayButtonText.text = okayBtnText;
        txtInfo.text = informationText;

        resizePopup = new Vector2(800, 400);
        // Moves the button 70 up from where it is now, so calling this twice without
        // initNormalPopup in between raises it by 140 in total.
        btnOkay.transform.localPosition = new Vector3(btnOkay.transform.localPosition.x, btnOkay.transform.localPosition.y + 70 ,0);

        showPopup(0f);
    }

    public void setContentStyle(int fontSize)
    {
        txtInfo.fontSize = fontSize;
    }

    /// <summary>
    /// The callback runs before the hide starts.
    /// </summary>
    public void onOkayButtonClick()
    {
        if (okayCallback != null)
        {
            okayCallback();
        }
        hidePopup();
    }

}
