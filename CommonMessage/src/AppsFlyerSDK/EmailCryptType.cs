/*
 * Declares two numbered email encoding options: 0 for none and 1 for SHA256.
 */
namespace AppsFlyerSDK
{
    public enum EmailCryptType
    {
        EmailCryptTypeNone = 0,
        EmailCryptTypeSHA256 = 1
    }
}
