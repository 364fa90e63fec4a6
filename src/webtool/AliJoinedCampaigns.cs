namespace BRARITIA.webtool
{
    /// <summary>
    /// Container for the shapes of a joined-campaigns reply; JoinedCampaigns is the root type to
    /// deserialize, and the other nested classes hang off it.
    /// </summary>
    public class AliJoinedCampaigns
    {
        /// <summary>
        /// Any of these three members stays null when the reply omits the key, so a caller must
        /// guard before walking the arrays.
        /// </summary>
        public class Data
        {
            [Newtonsoft.Json.JsonPropertyAttribute("pagelist")]
            public AliJoinedCampaigns.Pagelist[] Pagelist { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("paginator")]
            public AliJoinedCampaigns.Paginator Paginator { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("statusList")]
            public AliJoinedCampaigns.StatusList[] StatusList { get; set; }
        }

        public class Info
        {
            /// <summary>
            /// Typed as object, so a string, a number or a nested structure all deserialize here
            /// without error.
            /// </summary>
            [Newtonsoft.Json.JsonPropertyAttribute("message")]
            public object Message { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("ok")]
            public bool Ok { get; set; }
        }

        /// <summary>
        /// Root of the reply. Both this object and Info carry an "ok" flag, and nothing here ties
        /// them together, so a caller has to decide which one it trusts.
        /// </summary>
        public class JoinedCampaigns
        {
            [Newtonsoft.Json.JsonPropertyAttribute("data")]
            public AliJoinedCampaigns.Data Data { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("info")]
            public AliJoinedCampaigns.Info Info { get; set; }

            /// <summary>
            /// Declared as object because the key may be absent or of any JSON type; Json.NET
            /// leaves it null when missing and otherwise hands back whatever token it read.
            /// </summary>
            [Newtonsoft.Json.JsonPropertyAttribute("invalidKey")]
            public object InvalidKey { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("ok")]
            public bool Ok { get; set; }
        }

        /// <summary>
        /// One campaign row. Its paging fields (startRow, totalPage and the rest) are repeated on
        /// every row, apart from the Paginator that sits beside them in Data.
        /// </summary>
        public class Pagelist
        {
            /// <summary>
            /// Both campaignId and id are mapped; the code never shows they hold the same value, so
            /// neither one should be swapped for the other.
            /// </summary>
            [Newtonsoft.Json.JsonPropertyAttribute("campaignId")]
            public long CampaignId { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("campaignName")]
            public string CampaignName { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("campaignStatus")]
            public long CampaignStatus { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("campaignType")]
            public long CampaignType { get; set; }

            /// <summary>
            /// The timestamps stay as raw strings. Any parsing is left to the caller, so a change
            /// of format in the reply cannot break deserialization here.
            /// </summary>
            [Newtonsoft.Json.JsonPropertyAttribute("createTime")]
            public string CreateTime { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("endRow")]
            public long EndRow { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("firstPage")]
            public bool FirstPage { get; set; }

            /// <summary>
            /// The fields typed as object take whatever JSON arrives, including null, so a change
            /// of shape on these keys will not throw.
            /// </summary>
            [Newtonsoft.Json.JsonPropertyAttribute("highUserCpaCommissionDTO")]
            public object HighUserCpaCommissionDTO { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("id")]
            public long Id { get; set; }

            /// <summary>
            /// The property name copies the JSON key "invalideCampaign" exactly; renaming the
            /// attribute string would leave it unbound and always false.
            /// </summary>
            [Newtonsoft.Json.JsonPropertyAttribute("invalideCampaign")]
            public bool InvalideCampaign { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("keeperExtName")]
            public string KeeperExtName { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("lastPage")]
            public bool LastPage { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("newUserCpaCommissionDTO")]
            public object NewUserCpaCommissionDTO { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("nextPage")]
            public long NextPage { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("orderStr")]
            public object OrderStr { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("oriMemberId")]
            public object OriMemberId { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("perPageSize")]
            public long PerPageSize { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("previousPage")]
            public long PreviousPage { get; set; }

            /// <summary>
            /// long is used for numeric ids so that values above Int32.MaxValue still fit.
            /// </summary>
            [Newtonsoft.Json.JsonPropertyAttribute("pubId")]
            public long PubId { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("reason")]
            public string Reason { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("refuseComments")]
            public object RefuseComments { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("sbegintime")]
            public object Sbegintime { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("sendtime")]
            public object Sendtime { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("shopKeeperId")]
            public long ShopKeeperId { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("shopName")]
            public object ShopName { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("startRow")]
            public long StartRow { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("status")]
            public long Status { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("tbknickname")]
            public object Tbknickname { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("toPage")]
            public long ToPage { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("totalItem")]
            public long TotalItem { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("totalPage")]
            public long TotalPage { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("updateTime")]
            public string UpdateTime { get; set; }
        }

        /// <summary>
        /// Paging figures for the whole result set, kept apart from the per-row copies in Pagelist.
        /// </summary>
        public class Paginator
        {
            [Newtonsoft.Json.JsonPropertyAttribute("beginIndex")]
            public long BeginIndex { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("endIndex")]
            public long EndIndex { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("firstPage")]
            public long FirstPage { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("items")]
            public long Items { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("itemsPerPage")]
            public long ItemsPerPage { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("lastPage")]
            public long LastPage { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("length")]
            public long Length { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("nextPage")]
            public long NextPage { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("offset")]
            public long Offset { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("page")]
            public long Page { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("pages")]
            public long Pages { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("previousPage")]
            public long PreviousPage { get; set; }

            /// <summary>
            /// Holds page numbers as a JSON array; it stays null when the key is absent.
            /// </summary>
            [Newtonsoft.Json.JsonPropertyAttribute("slider")]
            public long[] Slider { get; set; }
        }

        /// <summary>
        /// One status option, with its key, code, name and description. It carries the same per-row
        /// paging fields as Pagelist.
        /// </summary>
        public class StatusList
        {
            [Newtonsoft.Json.JsonPropertyAttribute("endRow")]
            public long EndRow { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("firstPage")]
            public bool FirstPage { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("key")]
            public string Key { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("keycode")]
            public string Keycode { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("keydesc")]
            public string Keydesc { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("keyname")]
            public string Keyname { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("lastPage")]
            public bool LastPage { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("nextPage")]
            public long NextPage { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("orderStr")]
            public object OrderStr { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("perPageSize")]
            public long PerPageSize { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("previousPage")]
            public long PreviousPage { get; set; }

            /// <summary>
            /// Kept as a string exactly as received.
            /// </summary>
            [Newtonsoft.Json.JsonPropertyAttribute("reftables")]
            public string Reftables { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("startRow")]
            public long StartRow { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("toPage")]
            public long ToPage { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("totalItem")]
            public long TotalItem { get; set; }

            [Newtonsoft.Json.JsonPropertyAttribute("totalPage")]
            public long TotalPage { get; set; }
        }
    }

    /// <summary>
    /// Reply for a shortened link; all three fields are strings and stay null when their key is
    /// missing.
    /// </summary>
    public class ShortInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("code")]
        public string Code { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("src")]
        public string Src { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("url")]
        public string Url { get; set; }
    }

    /// <summary>
    /// Result of removing a contact. The JSON keys are PascalCase here, unlike the camelCase keys
    /// in the other types, so the attribute strings must keep that case.
    /// </summary>
    public class DelContactInfo
    {
        [Newtonsoft.Json.JsonPropertyAttribute("ContactFlag")]
        public long ContactFlag { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("UserName")]
        public string UserName { get; set; }
    }

    /// <summary>
    /// The lowercase class name has to stay as it is for existing callers; only the attribute
    /// decides the JSON key.
    /// </summary>
    public class verifymsgData
    {
        /// <summary>
        /// BaseResponse is declared in another file within this namespace.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }
    }

    /// <summary>
    /// One promoter site guide entry. Most of its unmodelled fields are typed as object, so they
    /// accept any JSON type.
    /// </summary>
    public class GuideList
    {
        [Newtonsoft.Json.JsonPropertyAttribute("account1")]
        public object Account1 { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("account2")]
        public object Account2 { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("account3")]
        public object Account3 { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("auditNum")]
        public long AuditNum { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("auditorId")]
        public object AuditorId { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("autoGeneratedSite")]
        public bool AutoGeneratedSite { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("category2")]
        public string Category2 { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("category3")]
        public string Category3 { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("comments")]
        public object Comments { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("description")]
        public object Description { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("guideID")]
        public long GuideID { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("memberID")]
        public long MemberID { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// PropsMap is declared in AliNewSelfAdzone.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("propsMap")]
        public AliNewSelfAdzone.PropsMap PropsMap { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("sitestat")]
        public object Sitestat { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("siteStatus")]
        public string SiteStatus { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("siteType")]
        public string SiteType { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("sysid")]
        public object Sysid { get; set; }

        /// <summary>
        /// Here the site address is typed as object, unlike the string Url in ShortInfo, so a
        /// caller has to convert it before using it as text.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("url")]
        public object Url { get; set; }

        /// <summary>
        /// The property name copies the key "usedAccountIndexs" exactly, and the attribute string
        /// must match it.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("usedAccountIndexs")]
        public object UsedAccountIndexs { get; set; }
    }

    /// <summary>
    /// Not a JSON shape: it has no attributes and uses plain fields. It pairs a page address with
    /// the content fetched from it.
    /// </summary>
    public class RefererInfo
    {
        /// <summary>
        /// Both fields start as empty strings rather than null, so they can be read before
        /// assignment without a null check.
        /// </summary>
        public string ResData = string.Empty;

        public string Url = string.Empty;
    }
}
