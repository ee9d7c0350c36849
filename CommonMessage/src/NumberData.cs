/*
 * Static fields hold verification state for the whole process, starting at
 * MOBILE_NUMBER_VALIDATION.
 */
using UnityEngine;

public class NumberData : MonoBehaviour
{
    public static MobileVerificationType mobileVerificationType = MobileVerificationType.MOBILE_NUMBER_VALIDATION;
    public static long phoneNumber;
    public static bool isChecked;
    public static int popupLocation;
    /// <summary>
    /// These key strings are static but not readonly, so any code can reassign them.
    /// </summary>
    public static string IS_OTP_POPUP_OPEN = "isOtpPopupOpen";
	public static string OTP_PHONE_NUMBER = "otpPhoneNumber";
	public static string OTP_IS_CHECKED = "OtpisChecked";
}
