/*
 * Json.NET mapping classes: each JsonProperty attribute binds a C# member to one JSON key, so
 * deserializing a response fills these objects by key name. AliUnionPubContext nests its own Data
 * and Info for the publisher context response, while the top-level classes describe incoming
 * message entries, contact and chat-room member lists, and a guide list whose wrapper reuses
 * AliUnionPubContext.Info. A JSON key missing from a response leaves the member at its initial
 * value, which is null, 0 or the empty array given in the initialiser.
 */
using BRARITIA.bll;
using BRARITIA.webtool;
using Newtonsoft.Json;
using System.Windows.Forms;


namespace BRARITIA.webtool
{
    /// <summary>
    /// Nesting Data and Info inside this class keeps them apart from the top-level Data declared
    /// later in the same namespace.
    /// </summary>
    public class AliUnionPubContext
    {
        public class Data
        {
            [JsonProperty("avatar")]
            public string Avatar { get; set; }

            [JsonProperty("env")]
            public string Env { get; set; }

            [JsonProperty("hasPubPermission")]
            public string HasPubPermission { get; set; }

            [JsonProperty("imgUrlPrefix")]
            public string ImgUrlPrefix { get; set; }

            [JsonProperty("ip")]
            public string Ip { get; set; }

            /// <summary>
            /// The nullable longs let an absent or null JSON number come back as null instead of
            /// stopping deserialization.
            /// </summary>
            [JsonProperty("loanLimit")]
            public long? LoanLimit { get; set; }

            [JsonProperty("memberid")]
            public long? Memberid { get; set; }

            [JsonProperty("mmNick")]
            public string MmNick { get; set; }

            [JsonProperty("newVersion")]
            public long? NewVersion { get; set; }

            [JsonProperty("tkMemberRank")]
            public long? TkMemberRank { get; set; }
        }

        /// <summary>
        /// Success is reported twice, once in the top-level Ok and once in Info.Ok, so callers can
        /// check either; Data may be null when the response omits it.
        /// </summary>
        public class GetUnionPubContextInfo
        {
            [JsonProperty("data")]
            public Data Data { get; set; }

            [JsonProperty("info")]
            public Info Info { get; set; }

            /// <summary>
            /// Typed object so that any JSON shape under this key, including null, deserializes
            /// without error.
            /// </summary>
            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        public class Info
        {
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }
    }

    public class BindMobile
    {
        /// <summary>
        /// Buff is kept as a raw string; nothing here parses its contents.
        /// </summary>
        [JsonProperty("Buff")]
        public string Buff { get; set; }
    }

    public class AddMsgList
    {
        [JsonProperty("AppInfo")]
        public AppInfo AppInfo { get; set; }

        /// <summary>
        /// These members are non-nullable longs, so a missing key leaves 0, while an explicit JSON
        /// null for one of them makes Json.NET throw during deserialization.
        /// </summary>
        [JsonProperty("AppMsgType")]
        public long AppMsgType { get; set; }

        [JsonProperty("Content")]
        public string Content { get; set; }

        [JsonProperty("CreateTime")]
        public long CreateTime { get; set; }

        [JsonProperty("FileName")]
        public string FileName { get; set; }

        [JsonProperty("FileSize")]
        public string FileSize { get; set; }

        [JsonProperty("ForwardFlag")]
        public long ForwardFlag { get; set; }

        [JsonProperty("FromUserName")]
        public string FromUserName { get; set; }

        [JsonProperty("HasProductId")]
        public long HasProductId { get; set; }

        [JsonProperty("ImgHeight")]
        public long ImgHeight { get; set; }

        [JsonProperty("ImgStatus")]
        public long ImgStatus { get; set; }

        [JsonProperty("ImgWidth")]
        public long ImgWidth { get; set; }

        [JsonProperty("MediaId")]
        public string MediaId { get; set; }

        [JsonProperty("MsgId")]
        public string MsgId { get; set; }

        [JsonProperty("MsgType")]
        public long MsgType { get; set; }

        [JsonProperty("NewMsgId")]
        public long NewMsgId { get; set; }

        [JsonProperty("PlayLength")]
        public long PlayLength { get; set; }

        [JsonProperty("RecommendInfo")]
        public RecommendInfo RecommendInfo { get; set; }

        [JsonProperty("Status")]
        public long Status { get; set; }

        [JsonProperty("StatusNotifyCode")]
        public long StatusNotifyCode { get; set; }

        [JsonProperty("StatusNotifyUserName")]
        public string StatusNotifyUserName { get; set; }

        [JsonProperty("SubMsgType")]
        public long SubMsgType { get; set; }

        [JsonProperty("Ticket")]
        public string Ticket { get; set; }

        [JsonProperty("ToUserName")]
        public string ToUserName { get; set; }

        [JsonProperty("Url")]
        public string Url { get; set; }

        [JsonProperty("VoiceLength")]
        public long VoiceLength { get; set; }
    }



    /// <summary>
    /// MemberList is a public field initialised to an empty array, so a response without that key
    /// still gives a zero-length array; MemberCount is read separately and is not checked against
    /// the array length.
    /// </summary>
    public class webwxgetcontactData
    {
        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }

        [JsonProperty("MemberCount")]
        public long MemberCount { get; set; }

        [JsonProperty("MemberList")]
        public MemberInfo[] MemberList = new MemberInfo[0];

        [JsonProperty("Seq")]
        public long Seq { get; set; }
    }

    /// <summary>
    /// Same shape as webwxgetcontactData without Seq, so the same empty-array default applies to
    /// MemberList.
    /// </summary>
    public class webwxupdatechatroomData
    {
        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }

        [JsonProperty("MemberCount")]
        public long MemberCount { get; set; }

        [JsonProperty("MemberList")]
        public MemberInfo[] MemberList = new MemberInfo[0];
    }

    /// <summary>
    /// This top-level Data is a different type from AliUnionPubContext.Data; inside guideListData
    /// the unqualified name Data resolves to this one.
    /// </summary>
    public class Data
    {
        [JsonProperty("maxSiteNum")]
        public long MaxSiteNum { get; set; }

        /// <summary>
        /// GuideList starts as an empty array, so a response without that key yields zero entries
        /// instead of null.
        /// </summary>
        [JsonProperty("guideList")]
        public GuideList[] GuideList = new GuideList[0];
    }

    public class guideListData
    {
        [JsonProperty("data")]
        public Data Data { get; set; }

        /// <summary>
        /// Qualified to reuse the Info class nested in AliUnionPubContext, so both responses share
        /// the same message and ok shape.
        /// </summary>
        [JsonProperty("info")]
        public AliUnionPubContext.Info Info { get; set; }

        [JsonProperty("invalidKey")]
        public object InvalidKey { get; set; }

        [JsonProperty("ok")]
        public bool Ok { get; set; }
    }

}
