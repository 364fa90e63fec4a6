/*
 * Models a paged JSON response for Newtonsoft.Json to deserialize. MerchandiseDetail is the root:
 * its Data carries the paging numbers in a Paginator and the items in a Pagelist array, and its
 * Info carries a status. Each JsonProperty gives the exact JSON key, so the C# names may differ in
 * casing from the payload.
 */
using Newtonsoft.Json;
namespace BRARITIA.webtool
{
    /// <summary>
    /// Only a container for the nested types; it has no members of its own.
    /// </summary>
    public class AliMerchandiseDetail
    {
        public class MerchandiseDetail
        {
            [JsonProperty("data")]
            public Data Data { get; set; }

            [JsonProperty("info")]
            public Info Info { get; set; }

            /// <summary>
            /// Typed as object so any JSON value fits; Newtonsoft.Json yields a JToken for objects
            /// and arrays and a primitive for plain values.
            /// </summary>
            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            /// <summary>
            /// Left false when the key is missing from the JSON.
            /// </summary>
            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        public class Data
        {
            [JsonProperty("campaignID")]
            public long CampaignID { get; set; }

            [JsonProperty("joined")]
            public bool Joined { get; set; }

            [JsonProperty("oriMemberid")]
            public long OriMemberid { get; set; }

            [JsonProperty("paginator")]
            public Paginator Paginator { get; set; }

            /// <summary>
            /// A field, not a property, set to an empty array so it is not null when the key is
            /// absent; an explicit JSON null would still overwrite it with null.
            /// </summary>
            [JsonProperty("pagelist")]
            public Pagelist[] Pagelist = new Pagelist[0];

            [JsonProperty("searchUrl")]
            public string SearchUrl { get; set; }
        }

        /// <summary>
        /// Every paging value is a long, and a key missing from the JSON leaves it at 0.
        /// </summary>
        public class Paginator
        {
            [JsonProperty("beginIndex")]
            public long BeginIndex { get; set; }

            [JsonProperty("endIndex")]
            public long EndIndex { get; set; }

            [JsonProperty("firstPage")]
            public long FirstPage { get; set; }

            [JsonProperty("items")]
            public long Items { get; set; }

            [JsonProperty("itemsPerPage")]
            public long ItemsPerPage { get; set; }

            [JsonProperty("lastPage")]
            public long LastPage { get; set; }

            [JsonProperty("length")]
            public long Length { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("offset")]
            public long Offset { get; set; }

            [JsonProperty("page")]
            public long Page { get; set; }

            [JsonProperty("pages")]
            public long Pages { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            /// <summary>
            /// Same as Pagelist: starts as an empty array so a missing key does not leave it null.
            /// </summary>
            [JsonProperty("slider")]
            public long[] Slider = new long[0];
        }

        public class Pagelist
        {
            /// <summary>
            /// Typed as object so either a JSON number or a string deserializes without error.
            /// </summary>
            [JsonProperty("auctionId")]
            public object AuctionId { get; set; }

            [JsonProperty("auctionUrl")]
            public string AuctionUrl { get; set; }

            [JsonProperty("biz30day")]
            public long Biz30day { get; set; }

            /// <summary>
            /// JSON numbers map to double here and in the other double fields, so integer values in
            /// the payload also deserialize.
            /// </summary>
            [JsonProperty("calCommission")]
            public double CalCommission { get; set; }

            [JsonProperty("commentCount")]
            public string CommentCount { get; set; }

            [JsonProperty("commissionRate")]
            public double CommissionRate { get; set; }

            [JsonProperty("commissionRatePercent")]
            public double CommissionRatePercent { get; set; }

            [JsonProperty("groupCommission")]
            public double GroupCommission { get; set; }

            [JsonProperty("groupId")]
            public long GroupId { get; set; }

            [JsonProperty("groupRate")]
            public double GroupRate { get; set; }

            [JsonProperty("hasCommonCampaign")]
            public bool HasCommonCampaign { get; set; }

            [JsonProperty("nick")]
            public string Nick { get; set; }

            [JsonProperty("pictUrl")]
            public string PictUrl { get; set; }

            [JsonProperty("reservePrice")]
            public double ReservePrice { get; set; }

            [JsonProperty("rootCat")]
            public long RootCat { get; set; }

            [JsonProperty("specialAuctionCommission")]
            public bool SpecialAuctionCommission { get; set; }

            [JsonProperty("title")]
            public string Title { get; set; }

            [JsonProperty("totalFee")]
            public double TotalFee { get; set; }

            [JsonProperty("totalNum")]
            public long TotalNum { get; set; }

            /// <summary>
            /// Typed as object like AuctionId, so the JSON type of this value is not fixed.
            /// </summary>
            [JsonProperty("userNumberId")]
            public object UserNumberId { get; set; }

            [JsonProperty("userType")]
            public long UserType { get; set; }

            [JsonProperty("useSpecialCampaignCommission")]
            public bool UseSpecialCampaignCommission { get; set; }

            [JsonProperty("zkPrice")]
            public double ZkPrice { get; set; }

            [JsonProperty("zkRate")]
            public double ZkRate { get; set; }

            [JsonProperty("zkType")]
            public string ZkType { get; set; }
        }

        /// <summary>
        /// Message is typed as object, so a string, null or nested object is accepted; Ok stays
        /// false if absent.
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
