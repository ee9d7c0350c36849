/*
 * Asks for a mobile number in a popup set up from a server MobileVerificationPopup message, and
 * downloads that message's background image. On send it checks the typed number, sends a
 * MobileVerificationRequest and stores the number, the consent toggle and the action type in
 * NumberData, where the OTP step reads them. Showing the popup, tapping send, entering an invalid
 * number and closing each log a tracking event.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class NumberFetchingPopupScript: BasePopup {

    public PlayerImageDataMono playerData;
    [SerializeField]
    Text txtSendOtp;
    [SerializeField]
    Text txtCheckBox;
    [SerializeField]
    InputField inputMobileNumber;
    [SerializeField]
    Toggle toggleSpecialOffer;

    /// <summary>
    /// Set by setData. The tracking calls in the send and close handlers check it for null first.
    /// </summary>
    CommonMessage.MobileVerificationPopup mobileVerificationPopup;

    public void setData(CommonMessage.MobileVerificationPopup mobileVerificationPopup) {
        this.mobileVerificationPopup = mobileVerificationPopup;
        txtSendOtp.text = mobileVerificationPopup.buttonText;
        txtCheckBox.text = mobileVerificationPopup.consentCheckboxText;
        inputMobileNumber.text = string.Empty;
        inputMobileNumber.keyboardType = TouchScreenKeyboardType.PhonePad;
        toggleSpecialOffer.isOn = true;
        // The URL is the base path, a slash, the image name from the message and ".png".
        string imageURL = GamePlayConstants.ADHOC_IMAGE_URL + "/" + mobileVerificationPopup.image + ".png";        
        // The busy cursor stays on until the download callback runs, and that callback also swaps
        // in the background sprite.
        PopupLayer.Instance.enableBusyCursor = true;
        ImageDownloader.Instance.loadImage(imageURL, delegate (Sprite sprite, string picURL) {
            PopupLayer.Instance.enableBusyCursor = false;
            this.getPopupBG().sprite = sprite;
        });
        TrackingData.Instance.setSt1(NumberData.popupLocation + "");
        TrackingData.Instance.setSt2(mobileVerificationPopup.buttonText + "_" + mobileVerificationPopup.image);
        TrackingData.Instance.setSt3(mobileVerificationPopup.actionType + "_" + mobileVerificationPopup.bonusAmt);
        TrackingData.Instance.setName("MobilePopupSeen");
        TrackingUtility.getInstance().trackAction(TrackingData.Instance);
        this.setGreyBGAlpha = 0.95f;
    }

    public void sendButtonClick() {
        // Parse errors, such as empty text, letters or overflow, show a toast and return before
        // any tracking or sound.
        long phoneNumber=0;
        int firstDigit=0;
        CommonMessage.MobileVerificationRequest request = new CommonMessage.MobileVerificationRequest();
        try {
            request.phoneNumber = long.Parse(inputMobileNumber.text);
            phoneNumber = request.phoneNumber;
            // Integer division by 10^9 gives the leading digit of a 10-digit number; e.g.
            // 9876543210 / 1000000000 = 9.
            firstDigit = (int) (phoneNumber / 1000000000);
        } catch (System.Exception) {
            NativeCall.Instance.showToast("Number is not valid!");
            return;
        }
        // The length is checked on the raw text. "0987654321" has 10 characters but parses to
        // 987654321, so its first digit comes out as 0 and it is rejected. Only numbers starting
        // with 6 to 9 pass.
        if (inputMobileNumber.text.Length == 10 && firstDigit > 5) {
            request.checkBoxStatus = toggleSpecialOffer.isOn;
            // Action type 1 maps to verification type 1, and any other action type maps to 3.
            if (mobileVerificationPopup.actionType == 1) {
                request.verificationType = 1;
            } else {
                request.verificationType = 3;
            }
            MessageHandler.Instance.sendMessage(request);
            // OtpPopup later reads the number and the consent flag from here.
            NumberData.phoneNumber = phoneNumber;
            NumberData.isChecked = toggleSpecialOffer.isOn;
            NumberData.mobileVerificationType = (MobileVerificationType)mobileVerificationPopup.actionType;
        } else {
            NativeCall.Instance.showToast("Enter a valid mobile number");
            if (mobileVerificationPopup != null) {
                TrackingData.Instance.setSt1(NumberData.popupLocation + "");
                TrackingData.Instance.setSt2("");
                TrackingData.Instance.setSt3("");
                TrackingData.Instance.setName("InvalidMobileSeen");
                TrackingData.Instance.setValue("" + inputMobileNumber.text);
                TrackingUtility.getInstance().trackAction(TrackingData.Instance);
            }
        }
        // Runs after both valid and invalid numbers. St2 ends in 0 when the offers toggle is on
        // and in 1 when it is off.
        if (mobileVerificationPopup != null) {
            TrackingData.Instance.setSt1(NumberData.popupLocation + "");
            TrackingData.Instance.setSt2(mobileVerificationPopup.buttonText + "_" + mobileVerificationPopup.image + "_" + ((toggleSpecialOffer.isOn)?0:1));
            TrackingData.Instance.setSt3(mobileVerificationPopup.actionType + "_" + mobileVerificationPopup.bonusAmt);
            TrackingData.Instance.setName("MobileCtaTapped");
            TrackingData.Instance.setValue("" + inputMobileNumber.text);
            TrackingUtility.getInstance().trackAction(TrackingData.Instance);
        }
        AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK, 0);
    }

    protected override void popupClosed(CloseType closeType) {
        base.popupClosed (closeType);
        if (mobileVerificationPopup != null) {
            TrackingData.Instance.setSt1(NumberData.popupLocation + "");
            TrackingData.Instance.setSt2(mobileVerificationPopup.buttonText + "_" + mobileVerificationPopup.image);
            TrackingData.Instance.setSt3(mobileVerificationPopup.actionType + "_" + mobileVerificationPopup.bonusAmt);
            TrackingData.Instance.setName("MobilePopupClosed");
            TrackingUtility.getInstance().trackAction(TrackingData.Instance);
        }
    }
}
