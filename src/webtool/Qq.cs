/*
 * Describes the JSON answer of a paged item search for Json.NET to fill in. Qqhd is the root: its
 * Data holds the echoed filters in Condition, a Head of counters and status strings, a Paginator
 * of page positions and the PageList array with one entry per returned item, while Info and Ok
 * carry status. Each member maps to its JSON key through JsonProperty, so a C# member can be
 * renamed freely but the attribute string must stay the server's key. Members typed object accept
 * any JSON value, while long, double and bool members need a JSON value of that kind.
 */
namespace BRARITIA.webtool
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Qq has no members of its own; it only groups the nested model classes, which refer to each
    /// other by their short names inside it.
    /// </summary>
    public class Qq
    {
        /// <summary>
        /// The search filters echoed back by the server. Most are object, so a JSON null, number
        /// or string all bind without a conversion error.
        /// </summary>
        public class Condition
        {
            /// <summary>
            /// Json.NET stores a JSON number, string or boolean in an object member as the boxed
            /// value, an integer coming back as a long, and a JSON object or array as a JObject or
            /// JArray, so readers must test the runtime type before using it.
            /// </summary>
            [JsonProperty("auctionTag")]
            public object AuctionTag { get; set; }

            [JsonProperty("endPrice")]
            public object EndPrice { get; set; }

            [JsonProperty("endRatesum")]
            public object EndRatesum { get; set; }

            [JsonProperty("endTkRate")]
            public object EndTkRate { get; set; }

            [JsonProperty("freeShipment")]
            public object FreeShipment { get; set; }

            [JsonProperty("hasUmpBonus")]
            public object HasUmpBonus { get; set; }

            [JsonProperty("hGoodRate")]
            public object HGoodRate { get; set; }

            [JsonProperty("hPayRate30")]
            public object HPayRate30 { get; set; }

            [JsonProperty("hSellerGoodrat")]
            public object HSellerGoodrat { get; set; }

            [JsonProperty("hSpayRate30")]
            public object HSpayRate30 { get; set; }

            [JsonProperty("includeDxjh")]
            public object IncludeDxjh { get; set; }

            [JsonProperty("isBizActivity")]
            public object IsBizActivity { get; set; }

            [JsonProperty("jhs")]
            public object Jhs { get; set; }

            [JsonProperty("loc")]
            public object Loc { get; set; }

            [JsonProperty("lRfdRate")]
            public object LRfdRate { get; set; }

            [JsonProperty("npxType")]
            public object NpxType { get; set; }

            [JsonProperty("picQuality")]
            public object PicQuality { get; set; }

            /// <summary>
            /// QueryType and SortType are long, so unlike the object members a JSON null here makes
            /// Json.NET throw a JsonSerializationException, while a missing key just leaves 0.
            /// </summary>
            [JsonProperty("queryType")]
            public long QueryType { get; set; }

            [JsonProperty("selectedNavigator")]
            public object SelectedNavigator { get; set; }

            [JsonProperty("shopTag")]
            public object ShopTag { get; set; }

            [JsonProperty("sortType")]
            public long SortType { get; set; }

            [JsonProperty("startBiz30day")]
            public object StartBiz30day { get; set; }

            [JsonProperty("startDsr")]
            public object StartDsr { get; set; }

            [JsonProperty("startPayUv30")]
            public object StartPayUv30 { get; set; }

            [JsonProperty("startPrice")]
            public object StartPrice { get; set; }

            [JsonProperty("startQuantity")]
            public object StartQuantity { get; set; }

            [JsonProperty("startRatesum")]
            public object StartRatesum { get; set; }

            [JsonProperty("startRlRate")]
            public object StartRlRate { get; set; }

            [JsonProperty("startSpay30")]
            public object StartSpay30 { get; set; }

            [JsonProperty("startTkRate")]
            public object StartTkRate { get; set; }

            [JsonProperty("startTkTotalSales")]
            public object StartTkTotalSales { get; set; }

            [JsonProperty("subOeRule")]
            public object SubOeRule { get; set; }

            [JsonProperty("typeTagName")]
            public object TypeTagName { get; set; }

            [JsonProperty("userType")]
            public object UserType { get; set; }
        }

        /// <summary>
        /// Condition, Head and Paginator stay null when their keys are missing, while PageList
        /// starts as an empty array.
        /// </summary>
        public class Data
        {
            [JsonProperty("condition")]
            public Condition Condition { get; set; }

            [JsonProperty("extraInfo")]
            public object ExtraInfo { get; set; }

            [JsonProperty("head")]
            public Head Head { get; set; }

            [JsonProperty("navigator")]
            public object Navigator { get; set; }

            [JsonProperty("paginator")]
            public Paginator Paginator { get; set; }

            /// <summary>
            /// Starting as an empty array lets a reply without this key be iterated without a null
            /// check; an explicit JSON null still replaces it with null.
            /// </summary>
            [JsonProperty("pageList")]
            public PageList[] PageList = new PageList[0];
        }

        /// <summary>
        /// The counters are long and would reject a JSON null; free-form entries are object and the
        /// text entries string.
        /// </summary>
        public class Head
        {
            [JsonProperty("docsfound")]
            public long Docsfound { get; set; }

            [JsonProperty("docsreturn")]
            public long Docsreturn { get; set; }

            [JsonProperty("errmsg")]
            public object Errmsg { get; set; }

            [JsonProperty("fromcache")]
            public object Fromcache { get; set; }

            [JsonProperty("ha3time")]
            public long Ha3time { get; set; }

            [JsonProperty("pageNo")]
            public long PageNo { get; set; }

            [JsonProperty("pageSize")]
            public long PageSize { get; set; }

            [JsonProperty("processtime")]
            public long Processtime { get; set; }

            [JsonProperty("pvid")]
            public string Pvid { get; set; }

            [JsonProperty("responseTxt")]
            public object ResponseTxt { get; set; }

            [JsonProperty("searchUrl")]
            public object SearchUrl { get; set; }

            [JsonProperty("status")]
            public string Status { get; set; }

            [JsonProperty("version")]
            public string Version { get; set; }
        }

        /// <summary>
        /// Info carries its own Pvid, separate from Head.Pvid; Message is object, so any JSON value
        /// binds.
        /// </summary>
        public class Info
        {
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }

            [JsonProperty("pvid")]
            public string Pvid { get; set; }
        }

        /// <summary>
        /// Describes one element of the pageList array despite the name; Data.PageList is the array
        /// of these.
        /// </summary>
        public class PageList
        {
            /// <summary>
            /// Ids are long, so values above Int32.MaxValue still fit.
            /// </summary>
            [JsonProperty("auctionId")]
            public long AuctionId { get; set; }

            [JsonProperty("auctionUrl")]
            public string AuctionUrl { get; set; }

            [JsonProperty("biz30day")]
            public long Biz30day { get; set; }

            [JsonProperty("dayLeft")]
            public long DayLeft { get; set; }

            [JsonProperty("debugInfo")]
            public object DebugInfo { get; set; }

            [JsonProperty("eventCreatorId")]
            public long EventCreatorId { get; set; }

            /// <summary>
            /// Rates and prices are double: a JSON integer such as 5 binds as 5.0, and decimal text
            /// keeps binary rounding, so 0.1 is not stored exactly and sums of prices can drift in
            /// the last digits.
            /// </summary>
            [JsonProperty("eventRate")]
            public double EventRate { get; set; }

            [JsonProperty("hasRecommended")]
            public long HasRecommended { get; set; }

            [JsonProperty("hasSame")]
            public long HasSame { get; set; }

            [JsonProperty("hasUmpBonus")]
            public object HasUmpBonus { get; set; }

            [JsonProperty("includeDxjh")]
            public long IncludeDxjh { get; set; }

            [JsonProperty("isBizActivity")]
            public object IsBizActivity { get; set; }

            [JsonProperty("leafCatId")]
            public long LeafCatId { get; set; }

            [JsonProperty("nick")]
            public string Nick { get; set; }

            [JsonProperty("pictUrl")]
            public string PictUrl { get; set; }

            [JsonProperty("reservePrice")]
            public double ReservePrice { get; set; }

            [JsonProperty("rlRate")]
            public double RlRate { get; set; }

            [JsonProperty("rootCatId")]
            public long RootCatId { get; set; }

            [JsonProperty("rootCatScore")]
            public long RootCatScore { get; set; }

            [JsonProperty("sameItemPid")]
            public string SameItemPid { get; set; }

            [JsonProperty("sellerId")]
            public long SellerId { get; set; }

            [JsonProperty("shopTitle")]
            public string ShopTitle { get; set; }

            [JsonProperty("title")]
            public string Title { get; set; }

            [JsonProperty("tk3rdRate")]
            public double Tk3rdRate { get; set; }

            [JsonProperty("tkCommFee")]
            public double TkCommFee { get; set; }

            [JsonProperty("tkRate")]
            public double TkRate { get; set; }

            /// <summary>
            /// Kept as object, so a JSON map arrives as a JObject keyed by its original strings.
            /// </summary>
            [JsonProperty("tkSpecialCampaignIdRateMap")]
            public object TkSpecialCampaignIdRateMap { get; set; }

            [JsonProperty("totalFee")]
            public double TotalFee { get; set; }

            [JsonProperty("totalNum")]
            public long TotalNum { get; set; }

            [JsonProperty("umpBonus")]
            public object UmpBonus { get; set; }

            [JsonProperty("userType")]
            public long UserType { get; set; }

            [JsonProperty("zkPrice")]
            public double ZkPrice { get; set; }
        }

        /// <summary>
        /// Every pager member is long, so a JSON null in any of them fails the whole
        /// deserialization, while an absent key reads as 0.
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
            /// Same empty-array default as Data.PageList; holds the long values sent under
            /// "slider".
            /// </summary>
            [JsonProperty("slider")]
            public long[] Slider = new long[0];
        }

        /// <summary>
        /// Root of the search answer. Both this Ok and Info.Ok exist; neither one is read as the
        /// one that decides success.
        /// </summary>
        public class Qqhd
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
    }
}
