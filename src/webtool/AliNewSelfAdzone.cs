/*
 * Describes the JSON reply that lists a member's channels, sites and ad zones, as nested binding
 * classes for Newtonsoft.Json, so one deserialize call builds the whole tree. Data flows from
 * NewSelfAdzone into Data, which holds arrays of Channelslist, OtherAdzone, OtherList, WebAdzone
 * and WebList entries. OtherAdzone and WebAdzone hold Sub and Sub2 children, and the two list
 * entry types each carry a props map. No member has logic or shared state. Values are set by the
 * serializer or keep their defaults, and members typed object accept any JSON shape.
 */
using Newtonsoft.Json;

namespace BRARITIA.webtool
{
    using System;




    /// <summary>
    /// Root shapes for the member's ad zone reply. NewSelfAdzone is the entry type to deserialize;
    /// the other nested classes are only reached through it. Each JsonProperty name must match the
    /// reply key exactly. Renaming a C# member is harmless, but changing the attribute text breaks
    /// binding silently: the member keeps its default, 0, false or null, and no error is raised.
    /// </summary>
    public class AliNewSelfAdzone
    {
        /// <summary>
        /// One entry of Data.Channelslist. Besides channel fields, each entry repeats paging
        /// counters and page flags typed long or bool. Json.NET raises an error if any of those
        /// arrives as JSON null, while the object-typed members simply hold null.
        /// </summary>
        public class Channelslist
        {
            [JsonProperty("channelId")]
            public long ChannelId { get; set; }

            /// <summary>
            /// Typed object, so Json.NET stores a JSON array here as a JArray, an object as a
            /// JObject and a scalar as a boxed primitive. Callers must test the runtime type before
            /// casting.
            /// </summary>
            [JsonProperty("channelidList")]
            public object ChannelidList { get; set; }

            [JsonProperty("channelName")]
            public string ChannelName { get; set; }

            [JsonProperty("channelType")]
            public long ChannelType { get; set; }

            /// <summary>
            /// Typed string, while updateTime at the end of this class is object, so the two time
            /// members must be read differently.
            /// </summary>
            [JsonProperty("createTime")]
            public string CreateTime { get; set; }

            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("lastPage")]
            public bool LastPage { get; set; }

            [JsonProperty("memberId")]
            public object MemberId { get; set; }

            /// <summary>
            /// Click and page-view counts are long and can be used directly in arithmetic. The ctr
            /// member between them is object and needs a type check first.
            /// </summary>
            [JsonProperty("mixClick30day")]
            public long MixClick30day { get; set; }

            [JsonProperty("mixCtr30day")]
            public object MixCtr30day { get; set; }

            [JsonProperty("mixPv30day")]
            public long MixPv30day { get; set; }

            /// <summary>
            /// The paging members bind whatever the server sends and nothing here computes or
            /// checks them. For example, nextPage is not derived from toPage.
            /// </summary>
            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("orderStr")]
            public object OrderStr { get; set; }

            [JsonProperty("perPageSize")]
            public long PerPageSize { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            [JsonProperty("rec30day")]
            public object Rec30day { get; set; }

            [JsonProperty("startRow")]
            public long StartRow { get; set; }

            [JsonProperty("status")]
            public long Status { get; set; }

            [JsonProperty("toPage")]
            public long ToPage { get; set; }

            [JsonProperty("totalItem")]
            public long TotalItem { get; set; }

            [JsonProperty("totalPage")]
            public long TotalPage { get; set; }

            [JsonProperty("updateTime")]
            public object UpdateTime { get; set; }
        }

        /// <summary>
        /// Array members here are public fields initialised to empty arrays, so a key missing from
        /// the reply leaves an empty array and a loop needs no null check. A key present with JSON
        /// null still replaces the default with null. The adzone members typed object have no
        /// default and stay null when absent.
        /// </summary>
        public class Data
        {
            [JsonProperty("appAdzones")]
            public object AppAdzones { get; set; }

            /// <summary>
            /// Elements are object, so each item arrives as whatever Json.NET builds for its JSON
            /// shape, for example a JObject for an object.
            /// </summary>
            [JsonProperty("appList")]
            public object[] AppList = new object[] { };

            /// <summary>
            /// The field shares its name with its element type, which C# allows; the array type
            /// still resolves to the nested Channelslist class.
            /// </summary>
            [JsonProperty("channelslist")]
            public Channelslist[] Channelslist = new Channelslist[] { };

            [JsonProperty("otherAdzones")]
            public OtherAdzone[] OtherAdzones = new OtherAdzone[] { };

            /// <summary>
            /// Binds to OtherList entries, which differ from WebList entries in a few member types.
            /// </summary>
            [JsonProperty("otherList")]
            public OtherList[] OtherList = new OtherList[] { };

            [JsonProperty("softAdzones")]
            public object SoftAdzones { get; set; }

            [JsonProperty("softList")]
            public object[] SoftList = new object[] { };

            /// <summary>
            /// OtherAdzone and WebAdzone have the same keys, but their sub arrays use Sub and Sub2
            /// respectively. Code handling both must accept either child type.
            /// </summary>
            [JsonProperty("webAdzones")]
            public WebAdzone[] WebAdzones = new WebAdzone[] { };

            /// <summary>
            /// WebList entries carry PropsMap2 rather than PropsMap, so a props map cannot be read
            /// the same way for both site lists.
            /// </summary>
            [JsonProperty("webList")]
            public WebList[] WebList = new WebList[] { };
        }

        /// <summary>
        /// Status block for the request. Its ok flag is separate from the top-level ok on
        /// NewSelfAdzone, and the two are read independently.
        /// </summary>
        public class Info
        {
            [JsonProperty("message")]
            public object Message { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        /// <summary>
        /// The outer AliNewSelfAdzone declares no members of its own, so callers name this nested
        /// type as the target. If the reply lacks data or info, those properties stay null and must
        /// be checked before reaching into Data's arrays.
        /// </summary>
        public class NewSelfAdzone
        {
            [JsonProperty("data")]
            public Data Data { get; set; }

            [JsonProperty("info")]
            public Info Info { get; set; }

            /// <summary>
            /// Typed object, so it keeps whatever value the key holds and is null when the key is
            /// absent.
            /// </summary>
            [JsonProperty("invalidKey")]
            public object InvalidKey { get; set; }

            [JsonProperty("ok")]
            public bool Ok { get; set; }
        }

        /// <summary>
        /// A group whose id is a string, while its children in sub carry long ids. Comparing a
        /// group id with a child id needs a conversion.
        /// </summary>
        public class OtherAdzone
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            /// <summary>
            /// Defaults to an empty array, so a group without a sub key still iterates as having no
            /// children.
            /// </summary>
            [JsonProperty("sub")]
            public Sub[] Sub = new Sub[] { };
        }

        /// <summary>
        /// One site entry in otherList. Its keys match those of WebList, but description and
        /// recordno are object here and string there. Also, propsMap binds to PropsMap here instead
        /// of PropsMap2.
        /// </summary>
        public class OtherList
        {
            [JsonProperty("alexarank")]
            public object Alexarank { get; set; }

            [JsonProperty("appPlatform")]
            public object AppPlatform { get; set; }

            [JsonProperty("auditnum")]
            public long Auditnum { get; set; }

            [JsonProperty("autoGeneratedSite")]
            public bool AutoGeneratedSite { get; set; }

            [JsonProperty("channelCount")]
            public long ChannelCount { get; set; }

            [JsonProperty("clickperday")]
            public object Clickperday { get; set; }

            [JsonProperty("comments")]
            public object Comments { get; set; }

            [JsonProperty("commentsString")]
            public object CommentsString { get; set; }

            [JsonProperty("createtime")]
            public string Createtime { get; set; }

            [JsonProperty("createtimefrom")]
            public object Createtimefrom { get; set; }

            [JsonProperty("createtimeto")]
            public object Createtimeto { get; set; }

            [JsonProperty("description")]
            public object Description { get; set; }

            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("flag")]
            public object Flag { get; set; }

            [JsonProperty("fromwhere")]
            public object Fromwhere { get; set; }

            [JsonProperty("gcid")]
            public long Gcid { get; set; }

            [JsonProperty("lastPage")]
            public bool LastPage { get; set; }

            /// <summary>
            /// A number here, while Channelslist declares memberId as object; the same key name has
            /// a different type in each class.
            /// </summary>
            [JsonProperty("memberid")]
            public long Memberid { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("needRemind")]
            public bool NeedRemind { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("orderStr")]
            public object OrderStr { get; set; }

            [JsonProperty("perPageSize")]
            public long PerPageSize { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            [JsonProperty("properties")]
            public object Properties { get; set; }

            /// <summary>
            /// Binds the account1 and account2 arrays. Any other key inside this map, such as
            /// recordno, is dropped because Json.NET ignores JSON members that have no matching C#
            /// member.
            /// </summary>
            [JsonProperty("propsMap")]
            public PropsMap PropsMap { get; set; }

            [JsonProperty("pvperday")]
            public object Pvperday { get; set; }

            [JsonProperty("reason")]
            public object Reason { get; set; }

            /// <summary>
            /// Object here but string on WebList, so code shared by both list types cannot read it
            /// the same way.
            /// </summary>
            [JsonProperty("recordno")]
            public object Recordno { get; set; }

            [JsonProperty("refusereason")]
            public object Refusereason { get; set; }

            [JsonProperty("siteid")]
            public long Siteid { get; set; }

            [JsonProperty("sitestat")]
            public long Sitestat { get; set; }

            [JsonProperty("siteType")]
            public long SiteType { get; set; }

            [JsonProperty("startRow")]
            public long StartRow { get; set; }

            /// <summary>
            /// Typed string, unlike the long status on Channelslist, so the two cannot be compared
            /// without a conversion.
            /// </summary>
            [JsonProperty("status")]
            public string Status { get; set; }

            [JsonProperty("timefrom")]
            public object Timefrom { get; set; }

            [JsonProperty("timeto")]
            public object Timeto { get; set; }

            [JsonProperty("toPage")]
            public long ToPage { get; set; }

            [JsonProperty("totalclick")]
            public object Totalclick { get; set; }

            [JsonProperty("totalItem")]
            public long TotalItem { get; set; }

            [JsonProperty("totalPage")]
            public long TotalPage { get; set; }

            [JsonProperty("totalpv")]
            public object Totalpv { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonProperty("typename")]
            public string Typename { get; set; }

            [JsonProperty("unactivecount")]
            public object Unactivecount { get; set; }

            [JsonProperty("updatetime")]
            public string Updatetime { get; set; }

            [JsonProperty("updatetimeDateStr")]
            public string UpdatetimeDateStr { get; set; }

            [JsonProperty("updatetimeTimeStr")]
            public string UpdatetimeTimeStr { get; set; }

            [JsonProperty("url")]
            public string Url { get; set; }

            [JsonProperty("wirelessadzoneCount")]
            public long WirelessadzoneCount { get; set; }
        }

        /// <summary>
        /// Both arrays default to empty. A propsMap that lacks one account key therefore still
        /// yields an empty array rather than null.
        /// </summary>
        public class PropsMap
        {
            [JsonProperty("account1")]
            public string[] Account1 = new string[] { };

            [JsonProperty("account2")]
            public string[] Account2 = new string[] { };
        }

        /// <summary>
        /// Holds only recordno and is used by WebList. Account arrays sent under this map are not
        /// bound here.
        /// </summary>
        public class PropsMap2
        {
            [JsonProperty("recordno")]
            public string Recordno { get; set; }
        }

        /// <summary>
        /// Id is a public field, not a property, and Json.NET fills public fields from their keys
        /// just as it fills properties. Sub2 has the same keys with Id as a property, so code that
        /// reflects over properties alone would miss this Id.
        /// </summary>
        public class Sub
        {
            [JsonProperty("id")]
            public long Id;

            [JsonProperty("name")]
            public string Name { get; set; }
        }

        /// <summary>
        /// Same keys and types as Sub. This class is the child type used by WebAdzone.
        /// </summary>
        public class Sub2
        {
            [JsonProperty("id")]
            public long Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }
        }

        public class WebAdzone
        {
            [JsonProperty("id")]
            public string Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            /// <summary>
            /// The field is named Sub but its elements are Sub2. Changing the element type to Sub
            /// would still bind the same keys, but it would change the Id member from a property to
            /// a field.
            /// </summary>
            [JsonProperty("sub")]
            public Sub2[] Sub = new Sub2[] { };
        }

        /// <summary>
        /// One site entry in webList. It carries the same paging counters as Channelslist and
        /// OtherList, each set per entry from the reply.
        /// </summary>
        public class WebList
        {
            [JsonProperty("alexarank")]
            public object Alexarank { get; set; }

            [JsonProperty("appPlatform")]
            public object AppPlatform { get; set; }

            [JsonProperty("auditnum")]
            public long Auditnum { get; set; }

            [JsonProperty("autoGeneratedSite")]
            public bool AutoGeneratedSite { get; set; }

            [JsonProperty("channelCount")]
            public long ChannelCount { get; set; }

            [JsonProperty("clickperday")]
            public object Clickperday { get; set; }

            [JsonProperty("comments")]
            public object Comments { get; set; }

            [JsonProperty("commentsString")]
            public object CommentsString { get; set; }

            [JsonProperty("createtime")]
            public string Createtime { get; set; }

            [JsonProperty("createtimefrom")]
            public object Createtimefrom { get; set; }

            [JsonProperty("createtimeto")]
            public object Createtimeto { get; set; }

            /// <summary>
            /// A string here, so a JSON object or array sent under this key would not bind the way
            /// it does into the object-typed description of OtherList.
            /// </summary>
            [JsonProperty("description")]
            public string Description { get; set; }

            [JsonProperty("endRow")]
            public long EndRow { get; set; }

            [JsonProperty("firstPage")]
            public bool FirstPage { get; set; }

            [JsonProperty("flag")]
            public object Flag { get; set; }

            [JsonProperty("fromwhere")]
            public object Fromwhere { get; set; }

            [JsonProperty("gcid")]
            public long Gcid { get; set; }

            [JsonProperty("lastPage")]
            public bool LastPage { get; set; }

            [JsonProperty("memberid")]
            public long Memberid { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }

            [JsonProperty("needRemind")]
            public bool NeedRemind { get; set; }

            [JsonProperty("nextPage")]
            public long NextPage { get; set; }

            [JsonProperty("orderStr")]
            public object OrderStr { get; set; }

            [JsonProperty("perPageSize")]
            public long PerPageSize { get; set; }

            [JsonProperty("previousPage")]
            public long PreviousPage { get; set; }

            [JsonProperty("properties")]
            public object Properties { get; set; }

            /// <summary>
            /// Binds to PropsMap2, which reads only recordno. Account arrays inside this map are
            /// dropped.
            /// </summary>
            [JsonProperty("propsMap")]
            public PropsMap2 PropsMap { get; set; }

            [JsonProperty("pvperday")]
            public object Pvperday { get; set; }

            [JsonProperty("reason")]
            public object Reason { get; set; }

            /// <summary>
            /// recordno appears both here and inside propsMap, and the two bind independently; one
            /// can be set while the other is null.
            /// </summary>
            [JsonProperty("recordno")]
            public string Recordno { get; set; }

            [JsonProperty("refusereason")]
            public object Refusereason { get; set; }

            [JsonProperty("siteid")]
            public long Siteid { get; set; }

            [JsonProperty("sitestat")]
            public long Sitestat { get; set; }

            [JsonProperty("siteType")]
            public long SiteType { get; set; }

            [JsonProperty("startRow")]
            public long StartRow { get; set; }

            [JsonProperty("status")]
            public string Status { get; set; }

            [JsonProperty("timefrom")]
            public object Timefrom { get; set; }

            [JsonProperty("timeto")]
            public object Timeto { get; set; }

            [JsonProperty("toPage")]
            public long ToPage { get; set; }

            [JsonProperty("totalclick")]
            public object Totalclick { get; set; }

            [JsonProperty("totalItem")]
            public long TotalItem { get; set; }

            [JsonProperty("totalPage")]
            public long TotalPage { get; set; }

            [JsonProperty("totalpv")]
            public object Totalpv { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonProperty("typename")]
            public string Typename { get; set; }

            [JsonProperty("unactivecount")]
            public object Unactivecount { get; set; }

            [JsonProperty("updatetime")]
            public string Updatetime { get; set; }

            [JsonProperty("updatetimeDateStr")]
            public string UpdatetimeDateStr { get; set; }

            [JsonProperty("updatetimeTimeStr")]
            public string UpdatetimeTimeStr { get; set; }

            [JsonProperty("url")]
            public string Url { get; set; }

            /// <summary>
            /// Typed long, so a JSON null for this key raises an error during deserialization,
            /// while a missing key leaves it at 0.
            /// </summary>
            [JsonProperty("wirelessadzoneCount")]
            public long WirelessadzoneCount { get; set; }
        }
    }
}
