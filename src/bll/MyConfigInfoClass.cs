/*
 * Holds the state of one session as public fields: tokens and identifiers, a cookie holder, sync
 * keys, and lists of users and groups. Every string and list starts empty rather than null, so it
 * can be read before it is filled.
 */
using BRARITIA.webtool;
using System;
using System.Collections.Generic;
namespace BRARITIA.bll
{
    /// <summary>
    /// Under a formatter that honours this attribute, every referenced type, including the cookie
    /// and list element types, must be serializable too.
    /// </summary>
    [Serializable]
    public class MyConfigInfoClass
    {
        public string domain = string.Empty;

        /// <summary>
        /// Set to the moment the object is constructed, not to a fixed value.
        /// </summary>
        public DateTime EndTime = DateTime.Now;

        public List<MyInfoClass.wxGroupInfo> GroupList = new List<MyInfoClass.wxGroupInfo>();

        public string isgrayscale = string.Empty;

        public bool islogin;

        public int index;

        public string pass_ticket = string.Empty;

        public string Skey = string.Empty;

        public string sym = string.Empty;

        public List<BRARITIA.webtool.List_webwxsync> synckey = new List<List_webwxsync>();

        public List<MyInfoClass.wxUserInfo> UserList = new List<MyInfoClass.wxUserInfo>();

        public string uuid = string.Empty;
        public string webwx_data_ticket = string.Empty;
        public MyHttpCookie wxCookie = new MyHttpCookie();

        public string wxNicName = string.Empty;

        public string wxsid = string.Empty;

        public string wxUin = string.Empty;

        public string wxUserName = string.Empty;

        public bool groupuserCan;
    }
}
