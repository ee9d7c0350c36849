/*
 * Carries no fields of its own. It is told apart only by the literal message code passed to its
 * base.
 */
using CommonLibrary;
using Newtonsoft.Json;

namespace CommonMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class URUpgradeNUJSeen : AbstractMessage
    {
        public URUpgradeNUJSeen() : base(2097396, 0L, 0L)
        {
        }
    }
}
