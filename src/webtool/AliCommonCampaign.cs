/*
 * Typed shapes for a campaign reply: the root holds an array of Datum rows, an Info block and an
 * ok flag, each bound by its JsonProperty key.
 */
using Newtonsoft.Json;
namespace BRARITIA.webtool
{
    public class AliCommonCampaign
    {
        /// <summary>
        /// Response shape for a commission-campaign lookup by item id; Newtonsoft.Json fills it by
        /// the JsonProperty names.
        /// </summary>
        public class GetCommonCampaignByItemId
        {
            /// <summary>
            /// Starts as an empty array, so a reply without "data" loops zero times; an explicit
            /// JSON null still sets it to null.
            /// </summary>
            [JsonProperty("data")]
            public Datum[] Data = new Datum[0];

            [JsonProperty("info")]
            public Info Info { get; set; }

            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        /// <summary>
        /// All keys except commissionRate are PascalCase, so each attribute string must keep that
        /// exact case to bind.
        /// </summary>
        public class Datum
        {
            /// <summary>
            /// The average commission comes in as text, while CommissionRate is parsed as a double.
            /// </summary>
            [JsonProperty("AvgCommission")]
            public string AvgCommission { get; set; }

            [JsonProperty("CampaignID")]
            public long CampaignID { get; set; }

            [JsonProperty("CampaignName")]
            public string CampaignName { get; set; }

            [JsonProperty("CampaignType")]
            public string CampaignType { get; set; }

            /// <summary>
            /// A non-numeric string under this key makes deserialization throw.
            /// </summary>
            [JsonProperty("commissionRate")]
            public double CommissionRate { get; set; }

            [JsonProperty("Exist")]
            public bool Exist { get; set; }

            /// <summary>
            /// Nullable so a missing or null "ExistStatus" reads as null instead of 0.
            /// </summary>
            [JsonProperty("ExistStatus")]
            public long? ExistStatus { get; set; }

            [JsonProperty("Properties")]
            public string Properties { get; set; }

            [JsonProperty("ShopKeeperID")]
            public long ShopKeeperID { get; set; }
        }

        /// <summary>
        /// Its ok flag is separate from the root's, and nothing here links the two.
        /// </summary>
        public class Info
        {
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }
    }
}
