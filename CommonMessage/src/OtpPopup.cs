/*
 * Collects the one-time password that follows the number step. Its texts come from an OTP config
 * message, and it reuses the phone number and consent flag that the number step left in
 * NumberData. Verify sends a request of type 2 and resend one of type 4. Showing the popup saves
 * the number, the consent flag and an open flag in PlayerPrefs, and only the close button clears
 * that flag. After any close, a cached MobileVerificationPopup message, if there is one, reopens
 * the number-change popup.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class OtpPopup: BasePopup {

	[SerializeField]
	Text txtTitle;
    [SerializeField]
    Text txtSendOtp;
    [SerializeField]
    Text txtResend;
    [SerializeField]
    InputField inputOTP;

	/// <summary>
	/// Mirrored in PlayerPrefs as 1 or 0. Set it through setIsPopupOpen so that both stay the same.
	/// </summary>
	public bool isPopupOpen;

	public void setData(CommonMessage.MobileVerificationOTPConfig mobileVerificationOTPConfig) {
		txtTitle.text = mobileVerificationOTPConfig.label;
        txtSendOtp.text = mobileVerificationOTPConfig.ctaText;
        txtResend.text = mobileVerificationOTPConfig.resendText;
        this.setHeaderText = mobileVerificationOTPConfig.title;
        inputOTP.text = string.Empty;
        inputOTP.keyboardType = TouchScreenKeyboardType.PhonePad;
        TrackingData.Instance.setSt1(NumberData.popupLocation + "");
        TrackingData.Instance.setSt2("");
        TrackingData.Instance.setSt3("");
        TrackingData.Instance.setName("OtpPopupSeen");
        TrackingData.Instance.setValue("");
        TrackingUtility.getInstance().trackAction(TrackingData.Instance);
    }

	/// <summary>
	/// NumberData must already hold the number and consent flag, as the number step leaves them,
	/// because they are saved here.
	/// </summary>
	public override void showPopup(float autoCloseInSeconds=0f) {
		base.showPopup (autoCloseInSeconds);
		this.setIsPopupOpen(true);
        PlayerPrefs.SetString(NumberData.OTP_PHONE_NUMBER, "" + NumberData.phoneNumber);
        PlayerPrefs.SetInt(NumberData.OTP_IS_CHECKED, NumberData.isChecked?1:0);
	}

	public void setIsPopupOpen(bool value){
		isPopupOpen = value;
		PlayerPrefs.SetInt(NumberData.IS_OTP_POPUP_OPEN, value?1:0);
	}

    public void verifyButtonClick() {
        // Input that is only whitespace counts as empty and shows a toast without sending
        // anything.
        if (inputOTP.text.Trim().Length == 0) {
            NativeCall.Instance.showToast("Please enter OTP");
        } else {
            CommonMessage.MobileVerificationRequest request = new CommonMessage.MobileVerificationRequest();
            request.oneTimePassword = int.Parse(inputOTP.text);
            request.phoneNumber = NumberData.phoneNumber;
            request.checkBoxStatus = NumberData.isChecked;
            request.verificationType = 2;
            MessageHandler.Instance.sendMessage(request);
        }
        // Logged whether or not a request was sent.
        TrackingData.Instance.setSt1(NumberData.popupLocation + "");
        TrackingData.Instance.setSt2("");
        TrackingData.Instance.setSt3("");
        TrackingData.Instance.setName("OtpCtaTapped");
        TrackingData.Instance.setValue("");
        TrackingUtility.getInstance().trackAction(TrackingData.Instance);
        AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK, 0);
    }

    /// <summary>
    /// Sends only the stored phone number with type 4. The toast appears right after sending,
    /// without waiting for a reply.
    /// </summary>
    public void resendButtonClick() {
        CommonMessage.MobileVerificationRequest request = new CommonMessage.MobileVerificationRequest();
        request.verificationType = 4;
        request.phoneNumber = NumberData.phoneNumber;
        MessageHandler.Instance.sendMessage(request);
        NativeCall.Instance.showToast("OTP Resent");
        TrackingData.Instance.setSt1(NumberData.popupLocation + "");
        TrackingData.Instance.setSt2("");
        TrackingData.Instance.setSt3("");
        TrackingData.Instance.setName("OtpResendTapped");
        TrackingData.Instance.setValue("");
        TrackingUtility.getInstance().trackAction(TrackingData.Instance);
        AudioPlayer.instance.playSound(AudioPlayer.instance.BUTTON_CLICK, 0);
    }

    protected override void popupClosed(CloseType closeType) {
        base.popupClosed (closeType);

        // An outside press or the back key leaves the open flag set to 1 in PlayerPrefs.
        if(closeType == CloseType.CloseButton){
		    setIsPopupOpen(false);
        }
        TrackingData.Instance.setSt1(NumberData.popupLocation + "");
        TrackingData.Instance.setSt2("");
        TrackingData.Instance.setSt3("");
        TrackingData.Instance.setName("OtpPopupClosed");
        TrackingData.Instance.setValue("");
        TrackingUtility.getInstance().trackAction(TrackingData.Instance);
        // The cached message is passed on, so the number-change popup is set up from the same
        // server data.
        if (GameData.Instance.getSocketMessage<CommonMessage.MobileVerificationPopup>() != null){
            LobbyParentController.Instance.showNumberChangePopUp(GameData.Instance.getSocketMessage<CommonMessage.MobileVerificationPopup>());
        }
    }
}
