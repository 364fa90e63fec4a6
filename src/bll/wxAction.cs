/*
 * Drives a session with a web chat service. Run logs in by QR code, initializes, loads groups and
 * contacts, starts the action queue, then loops on synccheck and webwxsync until Stop is set or
 * the server ends the session. Session values from login (Skey, sid, uin, pass_ticket, domain,
 * cookies) are kept in Config and reused by every request through FillBase, BaseUrl and
 * Config.wxCookie. Each synced message goes through CheckGroup, which keeps group members current,
 * and then DealMsg, which passes it to the reply and admin handlers. GroupList is locked wherever
 * it is read or changed here.
 */
using BRARITIA.MyForm;
using BRARITIA.webtool;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace BRARITIA.bll
{
    /// <summary>
    /// 微信网页版客户端
    /// </summary>
    public partial class wxAction
    {
        /// <summary>
        /// Static, so it is shared across instances. Init sets it; the reply code compares senders
        /// to it, and StatusNotify uses it as the sender.
        /// </summary>
        public static string wxUserName = string.Empty;

        public MyConfigInfoClass Config = new MyConfigInfoClass();

        /// <summary>
        /// Message handlers append to it and the queue worker drains it. Code touching it locks the
        /// list itself.
        /// </summary>
        public List<MyInfoClass.wxActionInfo> ActionList = new List<MyInfoClass.wxActionInfo>();

        public List<MyInfoClass.wxGroupInfo> GroupList { get { return Config.GroupList; } }

        public List<MyInfoClass.wxUserInfo> UserList { get { return Config.UserList; } }

        /// <summary>
        /// The result is "e" followed by an 8-digit and a 7-digit random number, 16 characters in
        /// all.
        /// </summary>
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
            // Templates must contain the placeholders verbatim; a template without them is
            // returned unchanged.
            return template.Replace("[Uin]", Config.wxUin).Replace("[Sid]", Config.wxsid).Replace("[Skey]", Config.Skey).Replace("[DeviceID]", DeviceID);
        }

        public string Get(string url)
        {
            // Each call builds a new request but passes the shared cookie container, so cookies
            // set during login go with later calls.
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
            // Reply handling runs before admin handling for the same message.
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
        /// 进群的系统消息: "邀请人"邀请"甲、乙"加入了群聊, 你邀请"甲、乙"加入了群聊(邀请人为本账号) 或 "甲"通过扫描"邀请人"分享的二维码加入群聊
        /// </summary>
        public bool GetJoinNames(string content, out string inviter, out List<string> invitees)
        {
            inviter = string.Empty;
            invitees = new List<string>();
            // The first pattern takes either a quoted inviter or 你 for this account, then a greedy
            // invitee list. For example, "甲"邀请"乙、丙"加入了群聊 gives inviter 甲 and invitees 乙 and 丙. The
            // second pattern covers joins by QR code.
            Match m = Regex.Match(content ?? string.Empty, "^(\"(?<a>.+?)\"|你)邀请\"(?<b>.+)\"加入了群聊");
            if (!m.Success)
                m = Regex.Match(content ?? string.Empty, "^\"(?<b>.+?)\"通过扫描\"(?<a>.+?)\"分享的二维码加入群聊");
            if (!m.Success)
                return false;
            // In the 你 case group "a" did not capture, so the inviter is this account's own
            // nickname.
            inviter = m.Groups["a"].Success ? m.Groups["a"].Value : Config.wxNicName;
            invitees.AddRange(m.Groups["b"].Value.Split('、'));
            return true;
        }

        /// <summary>
        /// 二维码(null 时不变)和登录状态
        /// </summary>
        public MyDelegateClass.DelegateSendImg_Txt ShowLoginState;

        /// <summary>
        /// 登录后的头像和昵称
        /// </summary>
        public MyDelegateClass.DelegateSendImg_Txt ShowUserInfo;

        /// <summary>
        /// 扫码登录, 读取好友和群, 然后同步消息, 直到 Stop 或退出登录
        /// </summary>
        public void Run()
        {
            // Login fills the session values that Init and every later call depend on, so each
            // step is skipped if an earlier one fails.
            if (!Login() || !Init())
                return;
            StatusNotify(wxUserName, 3);
            List<string> groups;
            // Names are copied under the lock so the network call below does not hold it.
            lock (GroupList)
                groups = GroupList.ConvertAll(g => g.UserName);
            // Groups from Init carry only names until this fills in members and ChatRoomID.
            GetGroupInfo(groups);
            GetContact();
            // The queue starts only after groups and contacts are loaded. SyncLoop blocks this
            // thread until the session ends.
            StartQueue();
            SyncLoop();
        }

        /// <summary>
        /// 二维码登录: uuid, 二维码, 等待扫码确认, 登录页
        /// </summary>
        public bool Login()
        {
            string loginUrl = Properties.Settings.Default.wxLoginUrl.TrimEnd('/');
            // Each outer pass fetches a new uuid and QR code. It repeats when polling ends with a
            // code other than 408, 201, empty or 200.
            while (!Stop)
            {
                string js = Get(loginUrl + "/jslogin?appid=wx782c26e4c19acffb&fun=new&lang=zh_CN&_=" + Ms());
                Config.uuid = MyConvertClass.SubString(js, "window.QRLogin.uuid = \"", "\"");
                if (Config.uuid == string.Empty)
                {
                    State(null, "获取二维码失败");
                    ShowLog.Show("获取二维码失败", Color.Red);
                    return false;
                }
                MyHttpRequest request = new MyHttpRequest();
                request.SetDefault();
                State(request.HttpRequestImg(loginUrl + "/qrcode/" + Config.uuid, Config.wxCookie), "请使用手机微信扫码登录");
                ShowLog.Show("请使用手机微信扫描二维码登录", Color.DarkOrange);
                string tip = "1";
                string code = "408";
                while (!Stop && (code == "408" || code == "201" || code == string.Empty))
                {
                    // tip is 1 while waiting for the scan and 0 afterwards. r is the bitwise
                    // complement of the low 32 bits of the millisecond time.
                    string res = Get(loginUrl + "/cgi-bin/mmwebwx-bin/login?loginicon=true&uuid=" + Config.uuid + "&tip=" + tip + "&r=" + ~(int)Ms() + "&_=" + Ms());
                    code = MyConvertClass.SubString(res, "window.code=", ";");
                    if (code == "201")
                    {
                        tip = "0";
                        State(null, "扫描成功,请在手机上确认登录");
                        ShowLog.Show("扫描成功,请在手机上确认登录", Color.Green);
                    }
                    else if (code == "200")
                        return LoginPage(MyConvertClass.SubString(res, "window.redirect_uri=\"", "\""));
                    else if (code == string.Empty)
                        Thread.Sleep(1000);
                }
            }
            return false;
        }

        private bool LoginPage(string redirectUri)
        {
            // Each value is cut from its tag; a missing tag leaves it empty.
            string xml = Get(redirectUri + "&fun=new&version=v2");
            Config.Skey = MyConvertClass.SubString(xml, "<skey>", "</skey>");
            Config.wxsid = MyConvertClass.SubString(xml, "<wxsid>", "</wxsid>");
            Config.wxUin = MyConvertClass.SubString(xml, "<wxuin>", "</wxuin>");
            Config.pass_ticket = MyConvertClass.SubString(xml, "<pass_ticket>", "</pass_ticket>");
            Config.isgrayscale = MyConvertClass.SubString(xml, "<isgrayscale>", "</isgrayscale>");
            // An empty wxsid counts as failure, and the server's message tag is logged.
            if (Config.wxsid == string.Empty)
            {
                State(null, "登录失败");
                ShowLog.Show("登录失败:" + MyConvertClass.SubString(xml, "<message>", "</message>"), Color.Red);
                return false;
            }
            Uri uri = new Uri(redirectUri);
            // Later calls go to the host the redirect named, not the login host.
            Config.domain = uri.Scheme + "://" + uri.Authority;
            Config.webwx_data_ticket = Config.wxCookie.GetCookieValue("webwx_data_ticket");
            return true;
        }

        /// <summary>
        /// 初始化: 自己的账号, SyncKey, 最近联系的群
        /// </summary>
        public bool Init()
        {
            bool ok;
            webwxinitData data = JsonFormat.Str_To_Class<webwxinitData>(Post(BaseUrl + "webwxinit?r=" + ~(int)Ms() + "&lang=zh_CN&pass_ticket=" + Config.pass_ticket, FillBase(Properties.Settings.Default.webwxinit)), out ok);
            if (!ok || data.BaseResponse == null || data.BaseResponse.Ret != 0 || data.User == null)
            {
                State(null, "登录失败");
                ShowLog.Show("初始化失败", Color.Red);
                return false;
            }
            wxUserName = data.User.UserName;
            Config.wxUserName = data.User.UserName;
            Config.wxNicName = data.User.NickName;
            // A non-empty SKey from init replaces the one from the login page.
            if (!string.IsNullOrEmpty(data.SKey))
                Config.Skey = data.SKey;
            SetSyncKey(data.SyncKey);
            Config.islogin = true;
            // Only UserName values starting with "@@" are groups. They are added without members
            // and with IsSync left unset.
            foreach (ContactInfo c in data.ContactList)
                if (c.UserName != null && c.UserName.StartsWith("@@"))
                    AddGroup(c);
            MyHttpRequest request = new MyHttpRequest();
            request.SetDefault();
            // HeadImgUrl is a path, so it is joined to the domain.
            Image head = request.HttpRequestImg(Config.domain + data.User.HeadImgUrl, Config.wxCookie);
            State(null, "已登录");
            if (ShowUserInfo != null)
                ShowUserInfo(head, MyConvertClass.GetEmoji(Config.wxNicName));
            ShowLog.Show("[" + MyConvertClass.GetEmoji(Config.wxNicName) + "]登录成功", Color.Green);
            return true;
        }

        /// <summary>
        /// 通讯录: 好友进 UserList, 保存到通讯录的群进 GroupList(未同步)
        /// </summary>
        public bool GetContact()
        {
            bool ok;
            webwxgetcontactData data = JsonFormat.Str_To_Class<webwxgetcontactData>(Get(BaseUrl + "webwxgetcontact?pass_ticket=" + Config.pass_ticket + "&r=" + Ms() + "&seq=0&skey=" + Config.Skey), out ok);
            if (!ok || data.BaseResponse == null || data.BaseResponse.Ret != 0)
            {
                ShowLog.Show("获取通讯录失败", Color.Red);
                return false;
            }
            int friends = 0;
            foreach (MemberInfo m in data.MemberList)
            {
                if (m.UserName == null)
                    continue;
                if (m.UserName.StartsWith("@@"))
                {
                    AddGroup(new ContactInfo { UserName = m.UserName, NickName = m.NickName, HeadImgUrl = m.HeadImgUrl, OwnerUin = m.OwnerUin });
                }
                else if (m.UserName.StartsWith("@") && (m.VerifyFlag & 8) == 0)
                {
                    lock (UserList)
                    {
                        // Removing before adding means a repeated fetch replaces the old entry
                        // instead of duplicating it.
                        UserList.RemoveAll(u => u.UserName == m.UserName);
                        UserList.Add(new MyInfoClass.wxUserInfo { UserName = m.UserName, NickName = m.NickName, RemarkName = m.RemarkName, HeadImgUrl = m.HeadImgUrl, Sex = (int)m.Sex, AttrStatus = m.AttrStatus.ToString(), Wxh = m.Alias, Isuserlist = true, IsFriend = true });
                    }
                    friends++;
                }
            }
            // The group count includes groups added earlier by Init.
            ShowLog.Show("获取到" + friends + "个好友," + GroupList.Count + "个群", Color.Green);
            if (GroupForm.UpdateGroup != null)
                GroupForm.UpdateGroup();
            return true;
        }

        private void AddGroup(ContactInfo c)
        {
            // Only absent groups are added; an existing entry keeps its data.
            lock (GroupList)
                if (!GroupList.Exists(g => g.UserName == c.UserName))
                    GroupList.Add(new MyInfoClass.wxGroupInfo { UserName = c.UserName, NickName = c.NickName, HeadImgUrl = c.HeadImgUrl, OwnerUin = c.OwnerUin });
        }

        /// <summary>
        /// 批量获取联系人详细信息; 群的成员用 EncryChatRoomId 为群的 ChatRoomID 获取. 失败时为 null
        /// </summary>
        public webwxbatchgetcontactData BatchGetContact(List<MyInfoClass.wxActionInfo_getinfo_userinfo> list)
        {
            // Each entry comes from the item template. A null EncryChatRoomId, as for group
            // lookups, replaces its placeholder with empty text.
            List<string> items = list.ConvertAll(i => Properties.Settings.Default.List_webwxbatchgetcontact.Replace("[UserName]", i.UserName).Replace("[EncryChatRoomId]", i.EncryChatRoomId));
            string json = FillBase(Properties.Settings.Default.webwxbatchgetcontact).Replace("[Count]", list.Count.ToString()).Replace("[List]", string.Join(",", items));
            bool ok;
            webwxbatchgetcontactData data = JsonFormat.Str_To_Class<webwxbatchgetcontactData>(Post(BaseUrl + "webwxbatchgetcontact?type=ex&r=" + Ms() + "&lang=zh_CN&pass_ticket=" + Config.pass_ticket, json), out ok);
            // Failure yields null rather than partial data, so callers check only for null.
            return ok && data.BaseResponse != null && data.BaseResponse.Ret == 0 ? data : null;
        }

        /// <summary>
        /// 获取群详细信息(成员, ChatRoomID), 取到的群标记为已同步, 然后刷新群列表
        /// </summary>
        public bool GetGroupInfo(List<string> groupUserNames)
        {
            // An empty list succeeds without a request.
            if (groupUserNames.Count == 0)
                return true;
            webwxbatchgetcontactData data = BatchGetContact(groupUserNames.ConvertAll(u => new MyInfoClass.wxActionInfo_getinfo_userinfo { UserName = u }));
            if (data == null)
            {
                ShowLog.Show("获取群信息失败", Color.Red);
                return false;
            }
            foreach (ContactInfo c in data.ContactList)
            {
                // Non-group contacts in the reply are ignored.
                if (c.UserName == null || !c.UserName.StartsWith("@@"))
                    continue;
                List<MyInfoClass.wxUserInfo> members = new List<MyInfoClass.wxUserInfo>();
                foreach (MemberInfo m in c.MemberList)
                    members.Add(new MyInfoClass.wxUserInfo { UserName = m.UserName, NickName = m.NickName, DisplayName = m.DisplayName, AttrStatus = m.AttrStatus.ToString(), HeadImgUrl = m.HeadImgUrl, Sex = (int)m.Sex, Wxh = m.Alias });
                lock (GroupList)
                {
                    // A missing group is added. An existing entry is updated in place, so
                    // references held elsewhere see the new members.
                    MyInfoClass.wxGroupInfo group = GroupList.Find(g => g.UserName == c.UserName);
                    if (group == null)
                    {
                        group = new MyInfoClass.wxGroupInfo { UserName = c.UserName };
                        GroupList.Add(group);
                    }
                    group.NickName = c.NickName;
                    group.HeadImgUrl = c.HeadImgUrl;
                    group.OwnerUin = c.OwnerUin;
                    group.ChatRoomID = c.EncryChatRoomId;
                    group.ChatRoomOwner = c.ChatRoomOwner;
                    group.MemberList = members;
                    group.IsSync = true;
                }
                ShowLog.Show("群[" + MyConvertClass.GetEmoji(c.NickName) + "]同步成功,共" + members.Count + "人", Color.Green, c.UserName);
            }
            if (GroupForm.UpdateGroup != null)
                GroupForm.UpdateGroup();
            return true;
        }

        /// <summary>
        /// 状态通知: code 3 登录后通知自己, 1 已读
        /// </summary>
        public bool StatusNotify(string toUserName, int code = 1)
        {
            string json = FillBase(Properties.Settings.Default.webwxstatusnotify).Replace("[Code]", code.ToString()).Replace("[FromUserName]", wxUserName).Replace("[ToUserName]", toUserName).Replace("[ClientMsgId]", Ms().ToString());
            bool ok;
            webwxoplogData data = JsonFormat.Str_To_Class<webwxoplogData>(Post(BaseUrl + "webwxstatusnotify?lang=zh_CN&pass_ticket=" + Config.pass_ticket, json), out ok);
            return ok && data.BaseResponse != null && data.BaseResponse.Ret == 0;
        }

        /// <summary>
        /// synccheck 的地址: 主机以 wx 开头时为 webpush.主机, 否则同一主机
        /// </summary>
        public string PushUrl
        {
            get
            {
                Uri uri = new Uri(Config.domain);
                string host = uri.Host.StartsWith("wx") ? "webpush." + uri.Host : uri.Host;
                return uri.Scheme + "://" + host + (uri.IsDefaultPort ? string.Empty : ":" + uri.Port) + "/cgi-bin/mmwebwx-bin/";
            }
        }

        private void SyncLoop()
        {
            while (!Stop)
            {
                // Pairs are joined as Key_Val with "|", so keys 1→100 and 2→200 give 1_100|2_200.
                string keys = string.Join("|", Config.synckey.ConvertAll(k => k.Key + "_" + k.Val));
                string res = Get(PushUrl + "synccheck?r=" + Ms() + "&skey=" + Uri.EscapeDataString(Config.Skey) + "&sid=" + Config.wxsid + "&uin=" + Config.wxUin + "&deviceid=" + DeviceID + "&synckey=" + keys + "&_=" + Ms());
                string retcode = MyConvertClass.SubString(res, "retcode:\"", "\"");
                // An empty retcode waits a second and retries. Any non-zero retcode ends the
                // session. A non-zero selector means new data, so Sync runs.
                if (retcode == string.Empty)
                    Thread.Sleep(1000);
                else if (retcode != "0")
                {
                    Config.islogin = false;
                    State(null, "已退出登录");
                    ShowLog.Show("微信已退出登录(" + retcode + ")", Color.Red);
                    return;
                }
                else if (MyConvertClass.SubString(res, "selector:\"", "\"") != "0")
                    Sync();
                // Runs on every round, including rounds that only waited.
                OnSyncRound();
            }
        }

        private void Sync()
        {
            List<string> keys = Config.synckey.ConvertAll(k => Properties.Settings.Default.List_webwxsync.Replace("[Key]", k.Key.ToString()).Replace("[Val]", k.Val.ToString()));
            string json = FillBase(Properties.Settings.Default.webwxsync).Replace("[Count]", keys.Count.ToString()).Replace("[List]", string.Join(",", keys)).Replace("[rr]", (~(int)Ms()).ToString());
            JObject data;
            try
            {
                data = JObject.Parse(Post(BaseUrl + "webwxsync?sid=" + Config.wxsid + "&skey=" + Config.Skey + "&lang=zh_CN&pass_ticket=" + Config.pass_ticket, json));
            }
            catch (Newtonsoft.Json.JsonException)
            {
                return;
            }
            if (data["BaseResponse"] == null || (long)data["BaseResponse"]["Ret"] != 0)
                return;
            // The SyncKey is stored before messages are handled, so the next sync starts after
            // this batch.
            SetSyncKey(data["SyncKey"].ToObject<SyncKey>());
            foreach (AddMsgList msg in data["AddMsgList"].ToObject<AddMsgList[]>())
            {
                // CheckGroup runs first so handlers calling FindGroup see updated members after a
                // join notice.
                CheckGroup(msg);
                DealMsg(msg);
            }
        }

        /// <summary>
        /// 消息所在的群未同步(或初次见到)时获取群信息; 群里的系统消息(进群, 移出, 改名)时刷新群信息
        /// </summary>
        private void CheckGroup(AddMsgList msg)
        {
            // The sender is preferred. If it is not a group, the recipient is checked, which
            // covers this account's own messages to a group.
            string groupUserName = msg.FromUserName != null && msg.FromUserName.StartsWith("@@") ? msg.FromUserName
                : msg.ToUserName != null && msg.ToUserName.StartsWith("@@") ? msg.ToUserName : null;
            if (groupUserName == null)
                return;
            MyInfoClass.wxGroupInfo group = FindGroup(groupUserName);
            // A refresh runs on the sync thread when the group is unknown, not yet synced, or the
            // message is type 10000.
            if (group == null || !group.IsSync || msg.MsgType == 10000)
                GetGroupInfo(new List<string> { groupUserName });
        }

        /// <summary>
        /// 按 UserName 找群, 找不到为 null
        /// </summary>
        public MyInfoClass.wxGroupInfo FindGroup(string groupUserName)
        {
            lock (GroupList)
                return GroupList.Find(g => g.UserName == groupUserName);
        }

        private void SetSyncKey(SyncKey key)
        {
            // A null or empty key keeps the previous one.
            if (key == null || key.List.Length == 0)
                return;
            Config.synckey = new List<List_webwxsync>(Array.ConvertAll(key.List, k => new List_webwxsync { Key = k.Key, Val = k.Val }));
        }

        private void State(Image qr, string text)
        {
            if (ShowLoginState != null)
                ShowLoginState(qr, text);
        }

        private static long Ms()
        {
            // Milliseconds since the Unix epoch in UTC.
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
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
            // For example, "@abc:<br/>hi" gives sender "@abc" and content "hi". A group message
            // without this prefix keeps an empty sender and still returns true.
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
