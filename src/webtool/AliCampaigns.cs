/*
 * Declares the Newtonsoft.Json shapes for a campaign-list reply. Campaigns is the root and holds
 * Data, Info and two status fields. Data carries two arrays, one of CampaignList entries and one
 * of ExsitApplyList entries. Each CampaignList can nest a RptCpsShCampaign30d with thirty-day
 * figures. The classes hold no logic: every member is filled from the JSON key named in its
 * JsonProperty attribute, so those strings, not the C# names, must match the reply.
 */
namespace BRARITIA.webtool
{
    using System.Web;
    using Newtonsoft.Json;

    /// <summary>
    /// Serves only as a container; the type to deserialize a reply into is the nested Campaigns.
    /// </summary>
    public class AliCampaigns
    {
        public class Campaigns
        {
            [JsonProperty("data")]
            public Data Data { get; set; }

            [JsonProperty("info")]
            public Info Info { get; set; }

            /// <summary>
            /// Typed object, so whatever token arrives (a string, a number or a nested JSON value)
            /// is kept without conversion.
            /// </summary>
            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            /// <summary>
            /// Read apart from Info.Ok; the two flags come from different keys, and nothing here
            /// ties them together.
            /// </summary>
            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        public class Data
        {
            /// <summary>
            /// A public field rather than a property, which Newtonsoft still binds. It starts as an
            /// empty array, so a reply that omits the key leaves a zero-length array instead of
            /// null; an explicit null in the JSON still overwrites it with null.
            /// </summary>
            [JsonProperty("campaignList")]
            public CampaignList[] CampaignList = new CampaignList[0];

            /// <summary>
            /// The key string is matched as written, so it must stay exactly as the server sends it
            /// even if the C# name changes; the same empty-array default applies.
            /// </summary>
            [JsonProperty("exsitApplyList")]
            public ExsitApplyList[] ExsitApplyList = new ExsitApplyList[0];
        }

        /// <summary>
        /// Each element describes one campaign. Paging fields repeat on every element, as they do
        /// in AliPromotionEffect.
        /// </summary>
        public class CampaignList
        {
            [JsonProperty("auditScore")]
            public long AuditScore { get; set; }

            /// <summary>
            /// Nullable, so a JSON null is accepted here, whereas non-nullable long members such as
            /// AuditScore make Newtonsoft throw on a null value.
            /// </summary>
            [JsonProperty("avgCommission")]
            public long? AvgCommission { get; set; }

            /// <summary>
            /// A text form delivered by the server alongside AvgCommission; nothing here derives
            /// one from the other.
            /// </summary>
            [JsonProperty("avgCommissionToString")]
            public string AvgCommissionToString { get; set; }

            [JsonProperty("campaignComments")]
            public string CampaignComments { get; set; }

            [JsonProperty("campaignId")]
            public long CampaignId { get; set; }

            [JsonProperty("campaignName")]
            public string CampaignName { get; set; }

            [JsonProperty("campaignType")]
            public long CampaignType { get; set; }

            [JsonProperty("canAddGroup")]
            public long CanAddGroup { get; set; }

            [JsonProperty("cpsCommissionDOs")]
            public object CpsCommissionDOs { get; set; }

            [JsonProperty("createTime")]
            public string CreateTime { get; set; }

            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            /// <summary>
            /// EndTime and StopTime are typed object while StartTime is a string, so a caller must
            /// test the runtime type before using them; a JSON null leaves them null.
            /// </summary>
            [JsonProperty("endTime")]
            public object EndTime { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("highUserCpaCommissionDTO")]
            public object HighUserCpaCommissionDTO { get; set; }

            [JsonProperty("lastPage")]
            public bool LastPage { get; set; }

            [JsonProperty("newUserCpaCommissionDTO")]
            public object NewUserCpaCommissionDTO { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("orderStr")]
            public object OrderStr { get; set; }

            [JsonProperty("perPageSize")]
            public long PerPageSize { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            [JsonProperty("properties")]
            public long Properties { get; set; }

            /// <summary>
            /// Null when the reply omits this key or sends null, so check it before reading the
            /// thirty-day totals.
            /// </summary>
            [JsonProperty("rptCpsShCampaign30d")]
            public RptCpsShCampaign30d RptCpsShCampaign30d { get; set; }

            [JsonProperty("shopKeeperId")]
            public long ShopKeeperId { get; set; }

            [JsonProperty("shopKeeperIds")]
            public object ShopKeeperIds { get; set; }

            [JsonProperty("startRow")]
            public long StartRow { get; set; }

            [JsonProperty("startTime")]
            public string StartTime { get; set; }

            [JsonProperty("status")]
            public long Status { get; set; }

            [JsonProperty("stopTime")]
            public object StopTime { get; set; }

            [JsonProperty("toPage")]
            public long ToPage { get; set; }

            [JsonProperty("totalItem")]
            public long TotalItem { get; set; }

            [JsonProperty("totalPage")]
            public long TotalPage { get; set; }

            [JsonProperty("updateTime")]
            public string UpdateTime { get; set; }
        }

        /// <summary>
        /// Many descriptive fields here are typed object and pass through unconverted, while ids,
        /// status and paging counts are long and fail on a JSON null.
        /// </summary>
        public class ExsitApplyList
        {
            [JsonProperty("campaignId")]
            public long CampaignId { get; set; }

            [JsonProperty("campaignName")]
            public object CampaignName { get; set; }

            [JsonProperty("campaignStatus")]
            public object CampaignStatus { get; set; }

            [JsonProperty("campaignType")]
            public object CampaignType { get; set; }

            [JsonProperty("createTime")]
            public string CreateTime { get; set; }

            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("highUserCpaCommissionDTO")]
            public object HighUserCpaCommissionDTO { get; set; }

            [JsonProperty("id")]
            public long Id { get; set; }

            /// <summary>
            /// Bound by the attribute string exactly as spelled; renaming the property is harmless,
            /// but the string must stay.
            /// </summary>
            [JsonProperty("invalideCampaign")]
            public bool InvalideCampaign { get; set; }

            [JsonProperty("keeperExtName")]
            public object KeeperExtName { get; set; }

            [JsonProperty("lastPage")]
            public bool LastPage { get; set; }

            [JsonProperty("newUserCpaCommissionDTO")]
            public object NewUserCpaCommissionDTO { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("orderStr")]
            public object OrderStr { get; set; }

            [JsonProperty("oriMemberId")]
            public object OriMemberId { get; set; }

            [JsonProperty("perPageSize")]
            public long PerPageSize { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            [JsonProperty("pubId")]
            public long PubId { get; set; }

            [JsonProperty("reason")]
            public string Reason { get; set; }

            [JsonProperty("refuseComments")]
            public object RefuseComments { get; set; }

            [JsonProperty("sbegintime")]
            public object Sbegintime { get; set; }

            [JsonProperty("sendtime")]
            public object Sendtime { get; set; }

            [JsonProperty("shopKeeperId")]
            public long ShopKeeperId { get; set; }

            [JsonProperty("shopName")]
            public object ShopName { get; set; }

            [JsonProperty("startRow")]
            public long StartRow { get; set; }

            [JsonProperty("status")]
            public long Status { get; set; }

            [JsonProperty("tbknickname")]
            public object Tbknickname { get; set; }

            [JsonProperty("toPage")]
            public long ToPage { get; set; }

            [JsonProperty("totalItem")]
            public long TotalItem { get; set; }

            [JsonProperty("totalPage")]
            public long TotalPage { get; set; }

            [JsonProperty("updateTime")]
            public string UpdateTime { get; set; }
        }

        /// <summary>
        /// Message is typed object, so both text and a nested structure are accepted; Ok here is
        /// independent of Campaigns.Ok.
        /// </summary>
        public class Info
        {
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        public class RptCpsShCampaign30d
        {
            [JsonProperty("campaignId")]
            public long CampaignId { get; set; }

            [JsonProperty("ninetyPubNum")]
            public long NinetyPubNum { get; set; }

            /// <summary>
            /// The amounts are double so fractional values survive, while the counts NinetyPubNum
            /// and ThirtyCmSettleNum are long.
            /// </summary>
            [JsonProperty("thirtyCmCommisionAmt")]
            public double ThirtyCmCommisionAmt { get; set; }

            [JsonProperty("thirtyCmSettleAmt")]
            public double ThirtyCmSettleAmt { get; set; }

            [JsonProperty("thirtyCmSettleNum")]
            public long ThirtyCmSettleNum { get; set; }
        }
    }
}
