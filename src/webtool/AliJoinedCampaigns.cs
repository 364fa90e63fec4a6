/*
 * Holds data-transfer classes that Newtonsoft.Json fills from JSON and can write back out, with
 * each JsonProperty attribute binding one JSON key to one property. JoinedCampaigns is the
 * outermost of the largest shape: it carries an ok flag and an Info block beside a Data block, and
 * Data holds the Pagelist rows, one Paginator and the StatusList entries. The other classes are
 * small separate shapes; GuideList reuses PropsMap and verifymsgData wraps a BaseResponse. None of
 * them has logic or shared state, and a key missing from the JSON leaves its property at the value
 * it had when the object was built.
 */
namespace BRARITIA.webtool
{
    using Newtonsoft.Json;

    /// <summary>
    /// Serves only as a container that scopes the nested response classes, so callers name them as
    /// AliJoinedCampaigns.Data, AliJoinedCampaigns.Pagelist and so on; it has no members of its
    /// own.
    /// </summary>
    public class AliJoinedCampaigns
    {
        /// <summary>
        /// When "pagelist" or "statusList" is missing or null, the arrays stay null rather than
        /// empty, so code that loops over them has to check first.
        /// </summary>
        public class Data
        {
            [JsonProperty("pagelist")]
            public AliJoinedCampaigns.Pagelist[] Pagelist { get; set; }

            [JsonProperty("paginator")]
            public AliJoinedCampaigns.Paginator Paginator { get; set; }

            [JsonProperty("statusList")]
            public AliJoinedCampaigns.StatusList[] StatusList { get; set; }
        }

        /// <summary>
        /// Its Ok is read from the "ok" key inside "info" and is independent of JoinedCampaigns.Ok,
        /// so the two flags can disagree.
        /// </summary>
        public class Info
        {
            /// <summary>
            /// Typed object, so Newtonsoft gives null for a JSON null, a plain value such as a
            /// string or long for a scalar, or a JObject or JArray for a structured value; callers
            /// must check the runtime type before using it.
            /// </summary>
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        /// <summary>
        /// A body such as {"ok":true,"data":{...},"info":{...}} gives Ok = true with Data and Info
        /// filled, while a body lacking "data" leaves Data null.
        /// </summary>
        public class JoinedCampaigns
        {
            [JsonProperty("data")]
            public AliJoinedCampaigns.Data Data { get; set; }

            [JsonProperty("info")]
            public AliJoinedCampaigns.Info Info { get; set; }

            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        /// <summary>
        /// Besides the campaign fields, each row carries its own paging values (startRow, endRow,
        /// perPageSize, totalItem and the page fields), read from that row's JSON and separate from
        /// the Paginator figures.
        /// </summary>
        public class Pagelist
        {
            /// <summary>
            /// Both campaignId and id are mapped; they are not known to hold the same value, so
            /// neither one should be swapped for the other.
            /// </summary>
            [JsonProperty("campaignId")]
            public long CampaignId { get; set; }

            [JsonProperty("campaignName")]
            public string CampaignName { get; set; }

            [JsonProperty("campaignStatus")]
            public long CampaignStatus { get; set; }

            [JsonProperty("campaignType")]
            public long CampaignType { get; set; }

            [JsonProperty("createTime")]
            public string CreateTime { get; set; }

            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            /// <summary>
            /// This key and several others here are typed object, so they hold null or whatever
            /// value Newtonsoft builds for the JSON token and need a runtime type check before use.
            /// </summary>
            [JsonProperty("highUserCpaCommissionDTO")]
            public object HighUserCpaCommissionDTO { get; set; }

            [JsonProperty("id")]
            public long Id { get; set; }

            [JsonProperty("invalideCampaign")]
            public bool InvalideCampaign { get; set; }

            [JsonProperty("keeperExtName")]
            public string KeeperExtName { get; set; }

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
        /// Paging figures for the whole Data block; here firstPage and lastPage are long page
        /// numbers, whereas Pagelist and StatusList read the same key names as bool flags.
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
            /// An absent key leaves Slider null, and an empty JSON array gives a zero-length array.
            /// </summary>
            [JsonProperty("slider")]
            public long[] Slider { get; set; }
        }

        /// <summary>
        /// Entry of Data.StatusList: string key, keycode, keydesc and keyname fields next to the
        /// same set of paging values found on each Pagelist row.
        /// </summary>
        public class StatusList
        {
            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("key")]
            public string Key { get; set; }

            [JsonProperty("keycode")]
            public string Keycode { get; set; }

            [JsonProperty("keydesc")]
            public string Keydesc { get; set; }

            [JsonProperty("keyname")]
            public string Keyname { get; set; }

            [JsonProperty("lastPage")]
            public bool LastPage { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("orderStr")]
            public object OrderStr { get; set; }

            [JsonProperty("perPageSize")]
            public long PerPageSize { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            [JsonProperty("reftables")]
            public string Reftables { get; set; }

            [JsonProperty("startRow")]
            public long StartRow { get; set; }

            [JsonProperty("toPage")]
            public long ToPage { get; set; }

            [JsonProperty("totalItem")]
            public long TotalItem { get; set; }

            [JsonProperty("totalPage")]
            public long TotalPage { get; set; }
        }
    }

    /// <summary>
    /// Three string keys, "code", "src" and "url"; each stays null when its key is absent.
    /// </summary>
    public class ShortInfo
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("src")]
        public string Src { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
    }

    /// <summary>
    /// Its JSON keys start with capitals and match the property names, unlike the lower-camel keys
    /// used by the other classes here.
    /// </summary>
    public class DelContactInfo
    {
        [JsonProperty("ContactFlag")]
        public long ContactFlag { get; set; }

        [JsonProperty("UserName")]
        public string UserName { get; set; }
    }

    /// <summary>
    /// Its only content is the "BaseResponse" object, which stays null when that key is absent.
    /// </summary>
    public class verifymsgData
    {
        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }
    }

    /// <summary>
    /// Many keys here, including the three account slots, are typed object and so hold null or a
    /// raw JSON value; GuideID, MemberID and AuditNum are longs and become 0 when missing.
    /// </summary>
    public class GuideList
    {
        [JsonProperty("account1")]
        public object Account1 { get; set; }

        [JsonProperty("account2")]
        public object Account2 { get; set; }

        [JsonProperty("account3")]
        public object Account3 { get; set; }

        [JsonProperty("auditNum")]
        public long AuditNum { get; set; }

        [JsonProperty("auditorId")]
        public object AuditorId { get; set; }

        [JsonProperty("autoGeneratedSite")]
        public bool AutoGeneratedSite { get; set; }

        [JsonProperty("category2")]
        public string Category2 { get; set; }

        [JsonProperty("category3")]
        public string Category3 { get; set; }

        [JsonProperty("comments")]
        public object Comments { get; set; }

        [JsonProperty("description")]
        public object Description { get; set; }

        [JsonProperty("guideID")]
        public long GuideID { get; set; }

        [JsonProperty("memberID")]
        public long MemberID { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// PropsMap is declared in AliNewSelfAdzone.
        /// </summary>
        [JsonProperty("propsMap")]
        public AliNewSelfAdzone.PropsMap PropsMap { get; set; }

        [JsonProperty("sitestat")]
        public object Sitestat { get; set; }

        [JsonProperty("siteStatus")]
        public string SiteStatus { get; set; }

        [JsonProperty("siteType")]
        public string SiteType { get; set; }

        [JsonProperty("sysid")]
        public object Sysid { get; set; }

        [JsonProperty("url")]
        public object Url { get; set; }

        [JsonProperty("usedAccountIndexs")]
        public object UsedAccountIndexs { get; set; }
    }

    /// <summary>
    /// Unlike the other classes, it uses public fields with no JsonProperty attributes; Newtonsoft
    /// still serializes public fields, under the names ResData and Url.
    /// </summary>
    public class RefererInfo
    {
        /// <summary>
        /// Both fields start as string.Empty rather than null, so a fresh instance reads as empty
        /// strings; they become null only if null is assigned or deserialized into them.
        /// </summary>
        public string ResData = string.Empty;

        public string Url = string.Empty;
    }
}
