using BRARITIA.webtool;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace BRARITIA.bll
{
    /// <summary>
    /// 微信网页版客户端
    /// </summary>
    public partial class wxAction
    {
        public static string wxUserName = string.Empty;

        public MyConfigInfoClass Config = new MyConfigInfoClass();

        public List<MyInfoClass.wxActionInfo> ActionList = new List<MyInfoClass.wxActionInfo>();

        public List<MyInfoClass.wxGroupInfo> GroupList { get { return Config.GroupList; } }

        public List<MyInfoClass.wxUserInfo> UserList { get { return Config.UserList; } }

        public string DeviceID = "e" + new Random().Next(10000000, 99999999) + new Random().Next(1000000, 9999999);

        /// <summary>
        /// 为 true 时各循环结束
        /// </summary>
        public bool Stop;

        /// <summary>
        /// 登录后的接口地址, Config.domain 形如 https://wx.qq.com
        /// </summary>
        public string BaseUrl { get { return Config.domain + "/cgi-bin/mmwebwx-bin/"; } }

        /// <summary>
        /// 填入模板里的 BaseRequest
        /// </summary>
        public string FillBase(string template)
        {
            return template.Replace("[Uin]", Config.wxUin).Replace("[Sid]", Config.wxsid).Replace("[Skey]", Config.Skey).Replace("[DeviceID]", DeviceID);
        }

        public string Get(string url)
        {
            MyHttpRequest request = new MyHttpRequest();
            request.SetDefault();
            return request.HttpRequest(url, Config.wxCookie);
        }

        public string Post(string url, string json)
        {
            MyHttpRequest request = new MyHttpRequest();
            request.SetDefault();
            request.Method = "POST";
            request.ContentType = "application/json;charset=UTF-8";
            request.PostData = Encoding.UTF8.GetBytes(json);
            return request.HttpRequest(url, Config.wxCookie);
        }

        /// <summary>
        /// 收到的每条消息都交到这里
        /// </summary>
        public void DealMsg(AddMsgList msg)
        {
            OnReplyMsg(msg);
            OnAdminMsg(msg);
        }

        partial void OnReplyMsg(AddMsgList msg);

        partial void OnAdminMsg(AddMsgList msg);

        /// <summary>
        /// 登录后启动操作队列
        /// </summary>
        partial void StartQueue();

        /// <summary>
        /// 同步循环每轮调用一次
        /// </summary>
        partial void OnSyncRound();

        /// <summary>
        /// 进群的系统消息: "邀请人"邀请"甲、乙"加入了群聊 或 "甲"通过扫描"邀请人"分享的二维码加入群聊
        /// </summary>
        public static bool GetJoinNames(string content, out string inviter, out List<string> invitees)
        {
            inviter = string.Empty;
            invitees = new List<string>();
            Match m = Regex.Match(content ?? string.Empty, "^\"(?<a>.+?)\"邀请\"(?<b>.+)\"加入了群聊");
            if (!m.Success)
                m = Regex.Match(content ?? string.Empty, "^\"(?<b>.+?)\"通过扫描\"(?<a>.+?)\"分享的二维码加入群聊");
            if (!m.Success)
                return false;
            inviter = m.Groups["a"].Value;
            invitees.AddRange(m.Groups["b"].Value.Split('、'));
            return true;
        }

        /// <summary>
        /// 群消息: 拆出发送人和内容("@发送人:&lt;br/&gt;内容")
        /// </summary>
        public static bool GetGroupMsg(AddMsgList msg, out string sender, out string content)
        {
            sender = string.Empty;
            content = msg.Content ?? string.Empty;
            if (msg.FromUserName == null || !msg.FromUserName.StartsWith("@@"))
                return false;
            int i = content.IndexOf(":<br/>");
            if (content.StartsWith("@") && i > 0)
            {
                sender = content.Substring(0, i);
                content = content.Substring(i + ":<br/>".Length);
            }
            return true;
        }
    }
}
