/// <summary>
/// Four verification steps numbered 1 to 4, with no member at zero.
/// </summary>
public enum MobileVerificationType {
	MOBILE_NUMBER_VALIDATION = 1,
	OTP_VALIDATION = 2,
	SEND_OTP = 3,
	RESEND_OTP = 4
}
