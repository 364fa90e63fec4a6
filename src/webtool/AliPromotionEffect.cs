/*
 * Declares the Newtonsoft.Json shapes for a per-product promotion-effect reply. The
 * GetPromotionEffectByProduct root holds Data, Info and two status fields, and Data carries
 * violation flags plus a ResultList array of figure rows. Nothing here runs logic; each member is
 * filled from the key in its JsonProperty attribute, so those strings must match the reply
 * exactly.
 */
namespace BRARITIA.webtool
{
    using System.Web;
    using Newtonsoft.Json;

    /// <summary>
    /// Holds the typed shapes of the per-product promotion-effect reply. The nested names repeat
    /// those in AliCampaigns, so they need to be qualified when both files are in use.
    /// </summary>
    public class AliPromotionEffect
    {
        /// <summary>
        /// Root type to deserialize the reply into; its Ok and Info.Ok come from different keys and
        /// are not reconciled here.
        /// </summary>
        public class GetPromotionEffectByProduct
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

        /// <summary>
        /// A missing "resultList" leaves ResultList null, because this class sets no default.
        /// AliCampaigns.Data, by contrast, starts its arrays empty.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// A missing key leaves 0 or false in these members, but a JSON null in DataType makes
            /// deserialization fail because long is not nullable.
            /// </summary>
            [JsonProperty("dataType")]
            public long DataType { get; set; }

            [JsonProperty("haveViolation")]
            public bool HaveViolation { get; set; }

            [JsonProperty("haveViolationNeedMaterial")]
            public bool HaveViolationNeedMaterial { get; set; }

            [JsonProperty("resultList")]
            public ResultList[] ResultList { get; set; }
        }

        public class ResultList
        {
            /// <summary>
            /// AlipayAmt, Id, MixPv and PubId are typed object, so a caller must check the runtime
            /// type (a boxed number, a string or a JSON token) before doing arithmetic on them.
            /// </summary>
            [JsonProperty("alipayAmt")]
            public object AlipayAmt { get; set; }

            [JsonProperty("alipayNum")]
            public long AlipayNum { get; set; }

            /// <summary>
            /// AlipayRec, MixCtr and Rec are double so fractions are kept, while counts such as
            /// AlipayNum and MixClick are long.
            /// </summary>
            [JsonProperty("alipayRec")]
            public double AlipayRec { get; set; }

            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("id")]
            public object Id { get; set; }

            [JsonProperty("lastPage")]
            public bool LastPage { get; set; }

            [JsonProperty("mixClick")]
            public long MixClick { get; set; }

            [JsonProperty("mixCtr")]
            public double MixCtr { get; set; }

            [JsonProperty("mixEcpm")]
            public long MixEcpm { get; set; }

            [JsonProperty("mixPv")]
            public object MixPv { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("orderStr")]
            public object OrderStr { get; set; }

            [JsonProperty("perPageSize")]
            public long PerPageSize { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            [JsonProperty("productName")]
            public string ProductName { get; set; }

            [JsonProperty("productType")]
            public long ProductType { get; set; }

            [JsonProperty("pubId")]
            public object PubId { get; set; }

            [JsonProperty("rec")]
            public double Rec { get; set; }

            /// <summary>
            /// Kept as plain text; nothing here checks or parses it.
            /// </summary>
            [JsonProperty("reportUrl")]
            public string ReportUrl { get; set; }

            [JsonProperty("sbeginDate")]
            public object SbeginDate { get; set; }

            [JsonProperty("sendDate")]
            public object SendDate { get; set; }

            [JsonProperty("startRow")]
            public long StartRow { get; set; }

            [JsonProperty("thedate")]
            public object Thedate { get; set; }

            [JsonProperty("toPage")]
            public long ToPage { get; set; }

            [JsonProperty("totalItem")]
            public long TotalItem { get; set; }

            [JsonProperty("totalPage")]
            public long TotalPage { get; set; }
        }

        /// <summary>
        /// Message is typed object and may hold text or a nested token; Ok is separate from the
        /// root's Ok.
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
