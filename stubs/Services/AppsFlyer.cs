// Stands in for the attribution SDK's AppsFlyer and AppsFlyerAndroid classes (AppsFlyerSDK; its
// callback interfaces are in the client tree): calls are accepted and nothing is sent.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace AppsFlyerSDK
{
    public static class AppsFlyer
    {
        public static void initSDK(string devKey, string appID, MonoBehaviour gameObject) { }
        public static void startSDK() { }
        public static void setIsDebug(bool shouldEnable) { }
        public static void setCurrencyCode(string currencyCode) { }
        public static void setCustomerUserId(string id) { }
        public static void sendEvent(string eventName, Dictionary<string, string> eventValues) { }
        public static void AFLog(string methodName, string str) { }

        /// <summary>A JSON object's top-level values (strings, numbers as double, bools, null, else raw JSON); empty if not an object.</summary>
        public static Dictionary<string, object> CallbackStringToDictionary(string str)
        {
            var d = new Dictionary<string, object>();
            try
            {
                using var doc = JsonDocument.Parse(str);
                if (doc.RootElement.ValueKind != JsonValueKind.Object) return d;
                foreach (var p in doc.RootElement.EnumerateObject())
                    d[p.Name] = p.Value.ValueKind switch
                    {
                        JsonValueKind.String => p.Value.GetString(),
                        JsonValueKind.Number => p.Value.GetDouble(),
                        JsonValueKind.True => true,
                        JsonValueKind.False => false,
                        JsonValueKind.Null => null,
                        _ => p.Value.GetRawText(),
                    };
            }
            catch (System.Exception) { d.Clear(); }
            return d;
        }
    }

    public static class AppsFlyerAndroid
    {
        public static void validateAndSendInAppPurchase(string publicKey, string signature, string purchaseData, string price,
            string currency, Dictionary<string, string> additionalParameters, MonoBehaviour gameObject) { }
    }
}
