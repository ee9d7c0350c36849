// Stands in for the Facebook SDK (Facebook.Unity): Init calls back initialised with nobody logged in.
// Without a user named by the host (--facebook ID:NAME) a login request answers cancelled; with one
// it answers logged in as that user, with an access token for that id, the Graph API answers
// /me?fields=… with the fields it has from that id and name and /me/apprequests with an empty
// list, and LogOut logs out. Otherwise the Graph API and app requests answer an error and access
// tokens are absent; app events are dropped. Answers come on the next engine frame.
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
        public static AccessToken CurrentAccessToken => FB.IsLoggedIn ? new AccessToken { TokenString = "token-" + FB.UserId } : null;
        public string TokenString { get; private set; }
    }

    public static class FB
    {
        class Result : IGraphResult, ILoginResult, IAppRequestResult
        {
            public string Error { get; set; }
            public IDictionary<string, object> ResultDictionary { get; } = new Dictionary<string, object>();
            public bool Cancelled { get; set; }
        }

        /// <summary>The user a login answers as (the host's --facebook ID:NAME); null: login answers cancelled.</summary>
        public static string UserId, UserName;

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            Stubs.NextFrame.Run(() => { IsInitialized = true; onInitComplete?.Invoke(); });
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null) =>
            Stubs.NextFrame.Run(() => { IsLoggedIn = UserId != null; callback?.Invoke(new Result { Cancelled = !IsLoggedIn }); });

        public static void LogOut() { IsLoggedIn = false; }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null) =>
            Stubs.NextFrame.Run(() => callback?.Invoke(IsLoggedIn ? Graph(query) : new Result { Error = "Not logged in" }));

        // The two queries the client makes: its app requests, and its profile's fields.
        static Result Graph(string query)
        {
            var r = new Result();
            if (query == "/me/apprequests") { r.ResultDictionary["data"] = new List<object>(); return r; }
            string[] name = UserName.Split(' ', 2);
            var has = new Dictionary<string, string> { { "id", UserId }, { "name", UserName }, { "first_name", name[0] }, { "last_name", name.Length > 1 ? name[1] : null } };
            foreach (string field in query.Substring(query.IndexOf('=') + 1).Split(','))
                if (has.TryGetValue(field, out string value) && value != null) r.ResultDictionary[field] = value;
            return r;
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null,
            int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null) =>
            Stubs.NextFrame.Run(() => callback?.Invoke(new Result { Error = "Not logged in" }));

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null) { }
        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null) { }
    }
}
