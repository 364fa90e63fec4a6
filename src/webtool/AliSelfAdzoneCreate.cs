/*
 * Json.NET target for one reply: the root SelfAdzoneCreate carries an ok flag, an untyped
 * invalidKey, an Info status block and a Data block with two long ids.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    public class AliSelfAdzoneCreate
    {
        /// <summary>
        /// Data stays null when the ad space was not created.
        /// </summary>
        public class SelfAdzoneCreate
        {
            [JsonProperty("data")]
            public Data Data { get; set; }

            [JsonProperty("info")]
            public Info Info { get; set; }

            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        public class Data
        {
            /// <summary>
            /// AdzoneId and SiteId are non-nullable long, so a missing key reads as 0 and cannot be
            /// told apart from a real 0.
            /// </summary>
            [JsonProperty("adzoneId")]
            public long AdzoneId { get; set; }

            [JsonProperty("siteId")]
            public long SiteId { get; set; }
        }

        public class Info
        {
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }
    }
}
