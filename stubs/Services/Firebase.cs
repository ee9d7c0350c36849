// Stands in for push notifications (Firebase.Messaging): handlers are accepted, nothing ever arrives.
using System;

namespace Firebase.Messaging
{
    public class FirebaseMessage
    {
        public string From { get; }
        public string RawData { get; }
    }

    /// <summary>
    /// Token is always null in this stub; in Firebase it holds the registration token.
    /// </summary>
    public class TokenReceivedEventArgs : EventArgs { public string Token { get; } }
    public class MessageReceivedEventArgs : EventArgs { public FirebaseMessage Message { get; } }

    public static class FirebaseMessaging
    {
#pragma warning disable CS0067 // never raised: no push service here
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
        public static event EventHandler<MessageReceivedEventArgs> MessageReceived;
#pragma warning restore CS0067
    }
}
