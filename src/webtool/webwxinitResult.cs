/*
 * Declares the JSON shapes read back from an init call and from a media upload, bound by Json.NET
 * through JsonProperty keys. webwxinitData is the init root, holding a User, a ContactList array
 * and a SyncKey, and webwxuploadmediaData returns the MediaId of an upload. MemberInfo nests
 * itself through MemberList, so a member list inside a member deserializes to any depth.
 */
namespace BRARITIA.webtool
{
    using Newtonsoft.Json;

    /// <summary>
    /// Text members with a string.Empty initializer read as "" when their key is absent, while the
    /// auto-properties stay null, so only the latter need null checks on that path.
    /// </summary>
    public class MemberInfo
    {
        /// <summary>
        /// Uin and Alias are public fields; Json.NET binds a field with JsonProperty the same way
        /// as a property.
        /// </summary>
        [JsonProperty("Uin")]
        public long Uin;
        [JsonProperty("Alias")]
        public string Alias = string.Empty;

        [JsonProperty("AppAccountFlag")]
        public long AppAccountFlag { get; set; }

        [JsonProperty("AttrStatus")]
        public long AttrStatus { get; set; }

        [JsonProperty("ChatRoomId")]
        public long ChatRoomId { get; set; }

        [JsonProperty("City")]
        public string City { get; set; }

        [JsonProperty("ContactFlag")]
        public long ContactFlag { get; set; }

        [JsonProperty("DisplayName")]
        public string DisplayName = string.Empty;

        [JsonProperty("EncryChatRoomId")]
        public string EncryChatRoomId { get; set; }

        [JsonProperty("HeadImgUrl")]
        public string HeadImgUrl = string.Empty;

        [JsonProperty("HideInputBarFlag")]
        public long HideInputBarFlag { get; set; }

        [JsonProperty("KeyWord")]
        public string KeyWord { get; set; }

        [JsonProperty("MemberCount")]
        public long MemberCount { get; set; }

        /// <summary>
        /// Starts empty, so a member without a MemberList key has a zero-length array; each element
        /// is again a MemberInfo with its own MemberList.
        /// </summary>
        [JsonProperty("MemberList")]
        public MemberInfo[] MemberList = new MemberInfo[0];

        [JsonProperty("MemberStatus")]
        public long MemberStatus { get; set; }

        [JsonProperty("NickName")]
        public string NickName = string.Empty;

        [JsonProperty("OwnerUin")]
        public long OwnerUin { get; set; }

        [JsonProperty("Province")]
        public string Province { get; set; }

        [JsonProperty("PYInitial")]
        public string PYInitial { get; set; }

        [JsonProperty("PYQuanPin")]
        public string PYQuanPin { get; set; }

        [JsonProperty("RemarkName")]
        public string RemarkName = string.Empty;

        [JsonProperty("RemarkPYInitial")]
        public string RemarkPYInitial { get; set; }

        [JsonProperty("RemarkPYQuanPin")]
        public string RemarkPYQuanPin { get; set; }

        [JsonProperty("Sex")]
        public long Sex { get; set; }

        [JsonProperty("Signature")]
        public string Signature { get; set; }

        [JsonProperty("SnsFlag")]
        public long SnsFlag { get; set; }

        [JsonProperty("StarFriend")]
        public long StarFriend { get; set; }

        [JsonProperty("Statues")]
        public long Statues { get; set; }

        [JsonProperty("UniFriend")]
        public long UniFriend { get; set; }

        [JsonProperty("UserName")]
        public string UserName { get; set; }

        [JsonProperty("VerifyFlag")]
        public long VerifyFlag { get; set; }
    }

    /// <summary>
    /// The account that logged in.
    /// </summary>
    public class User
    {
        [JsonProperty("Uin")]
        public long Uin { get; set; }

        [JsonProperty("UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// As in MemberInfo, NickName, HeadImgUrl and RemarkName default to "" and the other
        /// members to null or 0.
        /// </summary>
        [JsonProperty("NickName")]
        public string NickName = string.Empty;

        [JsonProperty("HeadImgUrl")]
        public string HeadImgUrl = string.Empty;

        [JsonProperty("RemarkName")]
        public string RemarkName = string.Empty;

        [JsonProperty("Sex")]
        public long Sex { get; set; }

        [JsonProperty("Signature")]
        public string Signature { get; set; }
    }

    /// <summary>
    /// The numeric members default to 0 when their keys are absent; MediaId stays null in that
    /// case.
    /// </summary>
    public class webwxuploadmediaData
    {
        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }

        [JsonProperty("CDNThumbImgHeight")]
        public long CDNThumbImgHeight { get; set; }

        [JsonProperty("CDNThumbImgWidth")]
        public long CDNThumbImgWidth { get; set; }

        [JsonProperty("MediaId")]
        public string MediaId { get; set; }

        [JsonProperty("StartPos")]
        public long StartPos { get; set; }
    }

    public class webwxinitData
    {
        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }

        [JsonProperty("ChatSet")]
        public string ChatSet { get; set; }

        [JsonProperty("ClickReportInterval")]
        public long ClickReportInterval { get; set; }

        [JsonProperty("ClientVersion")]
        public long ClientVersion { get; set; }

        /// <summary>
        /// ContactList and MPSubscribeMsgList start as empty arrays; Count is a separate key and
        /// nothing here checks it against ContactList.Length.
        /// </summary>
        [JsonProperty("ContactList")]
        public ContactInfo[] ContactList = new ContactInfo[0];

        [JsonProperty("Count")]
        public long Count { get; set; }

        [JsonProperty("GrayScale")]
        public long GrayScale { get; set; }

        [JsonProperty("InviteStartCount")]
        public long InviteStartCount { get; set; }

        [JsonProperty("MPSubscribeMsgCount")]
        public long MPSubscribeMsgCount { get; set; }

        [JsonProperty("MPSubscribeMsgList")]
        public MPSubscribeMsgList[] MPSubscribeMsgList = new MPSubscribeMsgList[0];

        [JsonProperty("SKey")]
        public string SKey { get; set; }

        [JsonProperty("SyncKey")]
        public SyncKey SyncKey { get; set; }

        [JsonProperty("SystemTime")]
        public long SystemTime { get; set; }

        [JsonProperty("User")]
        public User User { get; set; }
    }
}
