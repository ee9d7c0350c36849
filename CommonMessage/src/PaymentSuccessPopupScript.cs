/*
 * Popup confirming a successful payment, showing the purchased chip amount and any offer chips
 * with game-specific chip icons. Start sets the icons for the selected game and wires the OK
 * button to close the popup. setChipValue fills in the amounts and sets the icons again, so they
 * match whichever game is selected at that moment.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class PaymentSuccessPopupScript : BasePopup {

    [SerializeField]
    private GameObject okBut;
    [SerializeField]
    private Text chipValueTxt;
    [SerializeField]
    private Text offerChipsTxt;
    [SerializeField]
    private GameObject offerChipsGroup;
    [SerializeField]
    private GameObject plusSymbol;

    [SerializeField]
    private Image chipImg1;
    [SerializeField]
    private Image chipImg2;

    readonly string CLASSNAME = "PaymentSuccessPopupScript";

    public void Start() {
        chipImg1.sprite = UtilLayer.Instance.getPaymentChip(GameData.Instance.selectedGameId);
        chipImg2.sprite = UtilLayer.Instance.getPaymentChip(GameData.Instance.selectedGameId);
        // OK only plays the click sound and closes the popup; no other action follows.
        if (okBut != null) {
            Button rebuyButton = okBut.GetComponent<Button>();
            if (rebuyButton != null) {
                rebuyButton.onClick.AddListener(() => { onUserAction(okBut.name); });
            }
        }
    }

    private void onUserAction(string buttonId) {
        showLog("onUserAction : buttonId = " + buttonId);
        GamePlayUtils.playButtonClickSound();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Both amounts use the same 9,999,999 cut-off between normalized and localized formatting.
    /// Offer chips and the plus sign are shown only when offerChips is positive; with zero or less
    /// both are hidden. That visibility change happens only when offerChipsTxt is assigned, and
    /// then offerChipsGroup and plusSymbol must be assigned too.
    /// </summary>
    public void setChipValue(long chipVal, long offerChips) {
        showLog("setChipValue : chipVal = " + chipVal + " : chipValueTxt = " + chipValueTxt + " : offerChips = " + offerChips);
        if (chipValueTxt != null) {
            string value = ((chipVal > 9999999) ? ConversionUtility.getNormalizedNumber(chipVal) : ConversionUtility.getLocalizedNumber(chipVal));
            chipValueTxt.text = value; 
        }
        if (offerChipsTxt != null) {
            bool showOfferChips = false;
            if (offerChips > 0) {
                string offerChipsStr = ((offerChips > 9999999) ? ConversionUtility.getNormalizedNumber(offerChips) : ConversionUtility.getLocalizedNumber(offerChips));
                offerChipsTxt.text = offerChipsStr;
                showOfferChips = true;
            } else {
                showOfferChips = false;
            }
            offerChipsGroup.SetActive(showOfferChips);
            plusSymbol.SetActive(showOfferChips);
            
        }
        chipImg1.sprite = UtilLayer.Instance.getPaymentChip(GameData.Instance.selectedGameId);
        chipImg2.sprite = UtilLayer.Instance.getPaymentChip(GameData.Instance.selectedGameId);

    }

    private void showLog(string msg) {
        ParentController.showLog(DateTime.Now.ToString("h:mm:ss:fff tt") + " : " + CLASSNAME + " : " + msg);
    }
    
}
