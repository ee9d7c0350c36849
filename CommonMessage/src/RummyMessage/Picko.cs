/*
 * Has the same single groupCards field as PickC but is built with MessageConstants.PICKO, so it
 * differs from PickC only in class name and code.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RummyMessage
{
    [JsonConverter(typeof(JavaWrapper))]
    public class Picko : AbstractMessage
    {
        public Picko() : base(MessageConstants.PICKO, 0, 0)
        {
        }

        [JsonProperty(PropertyName = "groupCards", Required = Required.Default)]
        public List<List<string>> groupCards { get; set; }
    }
}
