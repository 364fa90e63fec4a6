/*
 * Gives a mass-sent account message a shape for Newtonsoft. It holds the sender names, a time
 * value and an article count, alongside an array of MPArticleList entries with cover, digest,
 * title and URL strings.
 */
namespace BRARITIA.webtool
{
    /// <summary>
    /// 公众号群发消息体
    /// </summary>
    public class MPSubscribeMsgList
    {
        public MPSubscribeMsgList()
        {

        }

        [Newtonsoft.Json.JsonProperty("MPArticleCount")]
        public long MPArticleCount { get; set; }

        /// <summary>
        /// When their keys are absent, the empty-array and empty-string initializers remain.
        /// MPArticleCount is a separate key and is not checked against this array's length.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("MPArticleList")]
        public MPArticleList[] MPArticleList = new MPArticleList[0];

        [Newtonsoft.Json.JsonProperty("NickName")]
        public string NickName = string.Empty;

        [Newtonsoft.Json.JsonProperty("Time")]
        public long Time { get; set; }

        [Newtonsoft.Json.JsonProperty("UserName")]
        public string UserName { get; set; }
    }

    public class MPArticleList
    {
        [Newtonsoft.Json.JsonProperty("Cover")]
        public string Cover { get; set; }

        [Newtonsoft.Json.JsonProperty("Digest")]
        public string Digest { get; set; }

        [Newtonsoft.Json.JsonProperty("Title")]
        public string Title { get; set; }

        [Newtonsoft.Json.JsonProperty("Url")]
        public string Url { get; set; }
    }
}
