/*
 * Defines JSON shapes for Newtonsoft.Json: several response types that each carry a shared
 * BaseResponse, and one request item. Profile wraps some strings in small objects such as NickName
 * and BindEmail, each holding a Buff value.
 */
using Newtonsoft.Json;
namespace BRARITIA.webtool
{
    #region 检查唯码
    /// <summary>
    /// Carries nothing but the shared BaseResponse.
    /// </summary>
    public class webwxoplogData
    {
        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }

    }

    /// <summary>
    /// LocalID and MsgID are read as strings, so a JSON string value is kept exactly as sent.
    /// </summary>
    public class webwxsendmsgData
    {

        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }

        [JsonProperty("LocalID")]
        public string LocalID { get; set; }

        [JsonProperty("MsgID")]
        public string MsgID { get; set; }
    }
    #endregion
    #region 群解析
    /// <summary>
    /// String properties here are null when their key is missing.
    /// </summary>
    public class RecommendInfo
    {
        [JsonProperty("AttrStatus")]
        public long AttrStatus { get; set; }

        [JsonProperty("City")]
        public string City { get; set; }

        [JsonProperty("Content")]
        public string Content { get; set; }

        [JsonProperty("OpCode")]
        public long OpCode { get; set; }

        [JsonProperty("Province")]
        public string Province { get; set; }

        [JsonProperty("QQNum")]
        public long QQNum { get; set; }

        [JsonProperty("Scene")]
        public long Scene { get; set; }

        [JsonProperty("Sex")]
        public long Sex { get; set; }

        [JsonProperty("Signature")]
        public string Signature { get; set; }

        [JsonProperty("Ticket")]
        public string Ticket { get; set; }

        [JsonProperty("UserName")]
        public string UserName { get; set; }

        [JsonProperty("VerifyFlag")]
        public long VerifyFlag { get; set; }
        /// <summary>
        /// Alias and NickName are fields that start empty, so unlike the other strings they are not
        /// null when absent.
        /// </summary>
        [JsonProperty("Alias")]
        public string Alias = string.Empty;
        [JsonProperty("NickName")]
        public string NickName = string.Empty;
    }

    public class Profile
    {
        [JsonProperty("BindEmail")]
        public BindEmail BindEmail { get; set; }

        [JsonProperty("BindMobile")]
        public BindMobile BindMobile { get; set; }

        [JsonProperty("BindUin")]
        public long BindUin { get; set; }

        [JsonProperty("BitFlag")]
        public long BitFlag { get; set; }

        [JsonProperty("HeadImgUpdateFlag")]
        public long HeadImgUpdateFlag { get; set; }

        [JsonProperty("NickName")]
        public NickName NickName { get; set; }

        [JsonProperty("PersonalCard")]
        public long PersonalCard { get; set; }

        [JsonProperty("Sex")]
        public long Sex { get; set; }

        [JsonProperty("Signature")]
        public string Signature { get; set; }

        [JsonProperty("Status")]
        public long Status { get; set; }

        [JsonProperty("UserName")]
        public UserName UserName { get; set; }
        /// <summary>
        /// As in RecommendInfo, these two fields start empty rather than null.
        /// </summary>
        [JsonProperty("Alias")]
        public string Alias = string.Empty;
        [JsonProperty("HeadImgUrl")]
        public string HeadImgUrl = string.Empty;
    }
    /// <summary>
    /// Ret is a long and stays 0 if the key is missing; ErrMsg stays null.
    /// </summary>
    public class BaseResponse
    {
        [JsonProperty("ErrMsg")]
        public string ErrMsg { get; set; }

        [JsonProperty("Ret")]
        public long Ret { get; set; }
    }

    public class NickName
    {
        [JsonProperty("Buff")]
        public string Buff { get; set; }
    }

    public class BindEmail
    {
        [JsonProperty("Buff")]
        public string Buff { get; set; }
    }
    /// <summary>
    /// No JsonProperty attributes, so Newtonsoft.Json writes the public fields under their own
    /// names, ChatRoomId and UserName.
    /// </summary>
    public class List_webwxbatchgetcontact
    {
        public string ChatRoomId = string.Empty;//群

        public string UserName = string.Empty;//群
    }
    public class webwxbatchgetcontactData
    {
        [JsonProperty("BaseResponse")]
        public BaseResponse BaseResponse { get; set; }

        /// <summary>
        /// Starts as an empty array so it is not null when the key is absent.
        /// </summary>
        [JsonProperty("ContactList")]
        public ContactInfo[] ContactList = new ContactInfo[0];

        /// <summary>
        /// Read separately from ContactList; nothing here keeps it equal to the array's length.
        /// </summary>
        [JsonProperty("Count")]
        public long Count { get; set; }

    }
    #endregion
}
