/*
 * Callbacks for receipt validation that receive either a result string or an error string.
 */
using UnityEngine;

namespace AppsFlyerSDK
{
    public interface IAppsFlyerValidateReceipt
    {
        void didFinishValidateReceipt(string result);
        void didFinishValidateReceiptWithError(string error);
    }
}
