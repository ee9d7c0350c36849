/*
 * Callbacks that take string payloads, with success and failure methods for conversion data and
 * for app-open attribution.
 */
namespace AppsFlyerSDK
{
    public interface IAppsFlyerConversionData
    {
        void onConversionDataSuccess(string conversionData);
        void onConversionDataFail(string error);
        void onAppOpenAttribution(string attributionData);
        void onAppOpenAttributionFailure(string error);
    }
}
