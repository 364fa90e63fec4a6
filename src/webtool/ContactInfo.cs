/*
 * Data class that Newtonsoft.Json fills from a contact or chat-room record, with each member bound
 * by its JsonProperty key. Members written as fields start as an empty string, zero or an empty
 * MemberInfo array, so an absent key leaves those defaults in place. Auto-properties stay null or
 * zero when their key is absent. Binding depends on the attribute text, not the member name, so
 * renaming a member is harmless but editing a key string stops that value from loading.
 */
namespace BRARITIA.webtool
{
    using Newtonsoft.Json;

    public class ContactInfo
    {
        [JsonProperty("AppAccountFlag")]
        public long AppAccountFlag { get; set; }

        [JsonProperty("Alias")]
        public string Alias = string.Empty;

        [JsonProperty("AttrStatus")]
        public long AttrStatus = 0;

        [JsonProperty("ChatRoomId")]
        public long ChatRoomId { get; set; }

        [JsonProperty("ChatRoomOwner")]
        public string ChatRoomOwner = string.Empty;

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
        /// Because it defaults to an empty array rather than null, code can loop over the members
        /// when the key is absent.
        /// </summary>
        [JsonProperty("MemberList")]
        public MemberInfo[] MemberList = new MemberInfo[0];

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

        /// <summary>
        /// The key string must match the JSON exactly as spelled. Correcting it here would leave
        /// this value at zero.
        /// </summary>
        [JsonProperty("Statues")]
        public long Statues { get; set; }

        [JsonProperty("Uin")]
        public long Uin { get; set; }

        [JsonProperty("UniFriend")]
        public long UniFriend { get; set; }

        [JsonProperty("UserName")]
        public string UserName { get; set; }

        [JsonProperty("VerifyFlag")]
        public long VerifyFlag { get; set; }
    }
}
