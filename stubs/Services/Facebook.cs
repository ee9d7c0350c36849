// Stands in for the Facebook SDK (Facebook.Unity): Init calls back initialised, nobody is logged in,
// a login request answers cancelled, Graph API and app requests answer an error, access tokens are
// absent, app events are dropped. Answers come on the next engine frame.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET }

    public static class AppEventName { public const string ActivatedApp = "fb_mobile_activate_app"; }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        bool Cancelled { get; }
    }
    public interface IGraphResult : IResult { }
    public interface ILoginResult : IResult { }
    public interface IAppRequestResult : IResult { }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken => null;
        public string TokenString { get; }
    }

    public static class FB
    {
        class Result : IGraphResult, ILoginResult, IAppRequestResult
        {
            public string Error { get; set; }
            public IDictionary<string, object> ResultDictionary { get; } = new Dictionary<string, object>();
            public bool Cancelled { get; set; }
        }

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => false;

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            Stubs.NextFrame.Run(() => { IsInitialized = true; onInitComplete?.Invoke(); });
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null) =>
            Stubs.NextFrame.Run(() => callback?.Invoke(new Result { Cancelled = true }));

        public static void LogOut() { }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null) =>
            Stubs.NextFrame.Run(() => callback?.Invoke(new Result { Error = "Not logged in" }));

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null,
            int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null) =>
            Stubs.NextFrame.Run(() => callback?.Invoke(new Result { Error = "Not logged in" }));

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) { }
        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null) { }
    }
}
