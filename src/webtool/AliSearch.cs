/*
 * Nested classes give the JSON body of a product search response a shape, so that Newtonsoft.Json
 * can read it in one call such as JsonConvert.DeserializeObject<AliSearch.Search>(text). Search is
 * the root. It holds an ok flag, an Info block and a Data block. Data in turn holds the Head
 * counts, the Condition filters, the Paginator and the PageList array of result items. Each member
 * is tied to its JSON key by its JsonProperty name. No member computes anything, so every value is
 * what the response sent or the member's own default.
 */
using System;

using Newtonsoft.Json;
using System.Windows.Forms;

namespace BRARITIA.webtool
{
    /// <summary>
    /// The outer class holds no state; it only groups the nested types, which callers name as
    /// AliSearch.Search, AliSearch.PageList and so on.
    /// </summary>
    public class AliSearch
    {
        /// <summary>
        /// Header of the result. All fields are copied as sent, so nothing here keeps Docsreturn at
        /// or below Docsfound, or PageNo within range.
        /// </summary>
        public class Head
        {
            [JsonProperty("docsfound")]
            public long Docsfound { get; set; }

            [JsonProperty("docsreturn")]
            public long Docsreturn { get; set; }

            /// <summary>
            /// Members typed object accept any JSON shape. Newtonsoft stores a primitive as its CLR
            /// value and an object or array as a JObject or JArray. Callers must check the runtime
            /// type before they use it.
            /// </summary>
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
        /// Paging numbers are bound as given. Relations such as BeginIndex not exceeding EndIndex,
        /// or Page lying between FirstPage and LastPage, are not checked here.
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
            /// Slider is a public field, which Newtonsoft binds through its attribute just as it
            /// binds properties. The empty-array initializer remains when the key is absent, so in
            /// that case code can loop over it without a null check.
            /// </summary>
            [JsonProperty("slider")]
            public long[] Slider = new long[0];
        }


        /// <summary>
        /// Every member is object, so a filter value of any JSON type reads in without a conversion
        /// error. The cost is a cast or type test at each use.
        /// </summary>
        public class Condition
        {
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

            [JsonProperty("queryType")]
            public object QueryType { get; set; }

            [JsonProperty("selectedNavigator")]
            public object SelectedNavigator { get; set; }

            [JsonProperty("shopTag")]
            public object ShopTag { get; set; }

            [JsonProperty("sortType")]
            public object SortType { get; set; }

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
        /// One result item. It mixes public fields (AuctionId, Biz30day, CouponStartFee, ZkPrice)
        /// with properties. Both bind the same way in Newtonsoft, but WinForms data binding and
        /// other property-only reflection will not show the fields.
        /// </summary>
        public class PageList
        {
            /// <summary>
            /// The public parameterless constructor lets Newtonsoft create the item before it fills
            /// members. The field initializers, such as CouponStartFee, have already run by then.
            /// </summary>
            public PageList()
            {


            }

            [JsonProperty("auctionId")]
            public long AuctionId;

            [JsonProperty("auctionTag")]
            public string AuctionTag { get; set; }

            [JsonProperty("auctionUrl")]
            public string AuctionUrl { get; set; }

            [JsonProperty("biz30day")]
            public long Biz30day;

            [JsonProperty("couponActivityId")]
            public object CouponActivityId { get; set; }

            /// <summary>
            /// Coupon counts and amounts are non-nullable longs. If an item omits a key, the value
            /// stays 0, the same as a real zero.
            /// </summary>
            [JsonProperty("couponAmount")]
            public long CouponAmount { get; set; }

            [JsonProperty("couponEffectiveEndTime")]
            public string CouponEffectiveEndTime { get; set; }

            [JsonProperty("couponEffectiveStartTime")]
            public string CouponEffectiveStartTime { get; set; }

            [JsonProperty("couponInfo")]
            public string CouponInfo { get; set; }

            [JsonProperty("couponLeftCount")]
            public long CouponLeftCount { get; set; }

            [JsonProperty("couponLink")]
            public string CouponLink { get; set; }

            [JsonProperty("couponLinkTaoToken")]
            public string CouponLinkTaoToken { get; set; }

            [JsonProperty("couponOriLink")]
            public object CouponOriLink { get; set; }

            [JsonProperty("couponTotalCount")]
            public long CouponTotalCount { get; set; }

            /// <summary>
            /// An item without a couponStartFee key keeps 999 rather than 0. For example, a
            /// response carrying only title and zkPrice yields CouponStartFee == 999, so a caller
            /// cannot tell a missing key from an actual 999.
            /// </summary>
            [JsonProperty("couponStartFee")]
            public long CouponStartFee = 999;

            /// <summary>
            /// 还有几天结束
            /// </summary>
            [JsonProperty("dayLeft")]
            public long DayLeft { get; set; }

            [JsonProperty("debugInfo")]
            public object DebugInfo { get; set; }

            [JsonProperty("eventCreatorId")]
            public long EventCreatorId { get; set; }

            [JsonProperty("eventRate")]
            public object EventRate { get; set; }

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

            /// <summary>
            /// Prices and rates use double, so they keep fractional values from the JSON but carry
            /// the usual binary floating-point rounding.
            /// </summary>
            [JsonProperty("reservePrice")]
            public double ReservePrice { get; set; }

            [JsonProperty("rootCategoryName")]
            public object RootCategoryName { get; set; }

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
            public object Tk3rdRate { get; set; }

            [JsonProperty("tkCommFee")]
            public double TkCommFee { get; set; }


            /// <summary>
            /// ZkPrice is a field, unlike the nearby price properties, so the data-binding limits
            /// noted on the class apply to it.
            /// </summary>
            [JsonProperty("zkPrice")]
            public double ZkPrice;

            [JsonProperty("tkRate")]
            public double TkRate { get; set; }

            [JsonProperty("rlRate")]
            public double RlRate { get; set; }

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

            [JsonProperty("userTypeName")]
            public object UserTypeName { get; set; }
        }

        /// <summary>
        /// Condition, Head and Paginator are properties without initializers and stay null when
        /// their keys are missing. PageList, by contrast, falls back to an empty array.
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

            /// <summary>
            /// Under the class defaults, the list of items stays a zero-length array when pageList
            /// is absent. Search.Data itself may still be null, so reaching items needs a check at
            /// that level.
            /// </summary>
            [JsonProperty("pageList")]
            public PageList[] PageList = new PageList[0];

            [JsonProperty("paginator")]
            public Paginator Paginator { get; set; }
        }

        /// <summary>
        /// Status block. Its ok and pvid keys are bound apart from Search.Ok and Head.Pvid, and no
        /// code here reconciles them.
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
        /// Root type to deserialize into. The usual path to the items is Search.Data.PageList.
        /// </summary>
        public class Search
        {
            [JsonProperty("data")]
            public Data Data { get; set; }

            [JsonProperty("info")]
            public Info Info { get; set; }

            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            /// <summary>
            /// Non-nullable bool. A response lacking the ok key leaves false, so a missing flag
            /// reads the same as a failed one.
            /// </summary>
            [JsonProperty("ok")]
            public bool Ok { get; set; }

        }

    }
}
