// Stand-in for WeChat's web server, not part of the program: one account, its friends and groups
// read from a data file (wechat-data.json), answering the web protocol's requests on 127.0.0.1:
// login (jslogin, QR picture, login poll, login page), init, status notify, contact list, batch
// contact, sync check and sync, handing over the messages pushed to it.
// Control requests (GET, also as methods): /stub/scan confirms the QR scan; /stub/text?chat=&sender=&text=,
// /stub/invite?group=&inviter=&username=&nickname=&alias=, /stub/friend?username=&nickname=&ticket=&content=
// push incoming messages; /stub/logout ends the session; /stub/received lists what clients sent.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;

namespace BRARITIA.Stubs
{
    public partial class WeChatServer
    {
        public class Person
        {
            public long Uin;
            public string UserName = string.Empty;
            public string NickName = string.Empty;
            public string Alias = string.Empty;
            public string RemarkName = string.Empty;
            public int Sex;
            public bool Friend;
        }

        public class Group
        {
            public string UserName = string.Empty;
            public string NickName = string.Empty;
            public string EncryChatRoomId = string.Empty;
            /// <summary>
            /// "init": in webwxinit's ContactList; "contact": in webwxgetcontact; "": seen only in messages
            /// </summary>
            public string Listed = string.Empty;
            public string Owner = string.Empty;
            public List<string> Members = new List<string>();
        }

        private class Data
        {
            public Person Account = new Person();
            public List<Person> People = new List<Person>();
            public List<Group> Groups = new List<Group>();
        }

        public const string Cgi = "/cgi-bin/mmwebwx-bin/";

        public readonly StubServer Server = new StubServer();

        public readonly Person Account;
        public readonly List<Person> People;
        public readonly List<Group> Groups;

        public string Uuid = string.Empty;
        public string Skey = string.Empty;
        public string Wxsid = string.Empty;
        public string PassTicket = string.Empty;
        private string ticket = string.Empty;
        private bool loggedIn;
        // 0 waiting for the scan, 1 scanned and confirmed on the phone, 2 told 201, 3 told 200
        private int scan;
        // Messages in push order; message i has sync key value KeyBase + i + 1.
        private readonly List<JObject> messages = new List<JObject>();
        private const long KeyBase = 1000;
        private readonly object gate = new object();
        private readonly Random random = new Random();

        public WeChatServer()
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(WeChatServer).Assembly.Location), "wechat-data.json");
            Data data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(file));
            Account = data.Account;
            People = data.People;
            Groups = data.Groups;
            Server.Routes["/jslogin"] = JsLogin;
            Server.Routes[Cgi + "login"] = LoginPoll;
            Server.Routes[Cgi + "webwxnewloginpage"] = LoginPage;
            Server.Routes[Cgi + "webwxinit"] = Init;
            Server.Routes[Cgi + "webwxstatusnotify"] = r => SessionOk(r) ? Json(new JObject { ["BaseResponse"] = Ret(0), ["MsgID"] = Token(8) }) : Json(new JObject { ["BaseResponse"] = Ret(1100) });
            Server.Routes[Cgi + "webwxgetcontact"] = GetContact;
            Server.Routes[Cgi + "webwxbatchgetcontact"] = BatchGetContact;
            Server.Routes[Cgi + "webwxgeticon"] = r => Png(Avatar(r.QueryValue("username")));
            Server.Routes[Cgi + "synccheck"] = SyncCheck;
            Server.Routes[Cgi + "webwxsync"] = Sync;
            Server.Routes["/stub/scan"] = r => { ConfirmScan(); return StubReply.Text("ok"); };
            Server.Routes["/stub/text"] = r => { PushText(r.QueryValue("chat"), r.QueryValue("sender"), r.QueryValue("text")); return StubReply.Text("ok"); };
            Server.Routes["/stub/invite"] = r =>
            {
                PushInvite(r.QueryValue("group"), r.QueryValue("inviter"), new Person { UserName = r.QueryValue("username"), NickName = r.QueryValue("nickname"), Alias = r.QueryValue("alias") });
                return StubReply.Text("ok");
            };
            Server.Routes["/stub/friend"] = r => { PushFriendRequest(r.QueryValue("username"), r.QueryValue("nickname"), r.QueryValue("ticket"), r.QueryValue("content")); return StubReply.Text("ok"); };
            Server.Routes["/stub/logout"] = r => { Logout(); return StubReply.Text("ok"); };
            Server.Routes["/stub/received"] = r =>
            {
                JArray list = new JArray();
                lock (Server.Received)
                    foreach (StubRequest q in Server.Received)
                        list.Add(new JObject { ["Path"] = q.Path, ["Query"] = q.Query, ["Body"] = q.BodyText });
                return Json(list);
            };
            AddSendRoutes();
        }

        /// <summary>
        /// The routes of the sending requests (WeChatServer.Send.cs).
        /// </summary>
        partial void AddSendRoutes();

        /// <summary>
        /// http://127.0.0.1:port, the value for the login address setting
        /// </summary>
        public string Url { get { return Server.Url.TrimEnd('/'); } }

        /// <summary>
        /// Starts listening and gives Url.
        /// </summary>
        public string Start()
        {
            Server.Start();
            Console.WriteLine("WeChat stand-in on " + Url + " (scan: " + Url + "/stub/scan)");
            return Url;
        }

        public void Stop()
        {
            Server.Stop();
        }

        public Person FindPerson(string userName)
        {
            lock (gate)
                return userName == Account.UserName ? Account : People.Find(p => p.UserName == userName);
        }

        public Group FindGroup(string userName)
        {
            lock (gate)
                return Groups.Find(g => g.UserName == userName);
        }

        // ---- control ----

        public void ConfirmScan()
        {
            lock (gate)
            {
                if (scan == 0)
                    scan = 1;
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>
        /// A text in a chat: in a group from a member ("@member:&lt;br/&gt;text"), from a friend, or sent by
        /// the account itself from the phone (sender = the account).
        /// </summary>
        public JObject PushText(string chat, string sender, string text)
        {
            if (sender == Account.UserName)
                return Push(Account.UserName, chat, 1, text);
            return Push(chat, Account.UserName, 1, chat.StartsWith("@@") ? sender + ":<br/>" + text : text);
        }

        /// <summary>
        /// System message 10000 '"inviter"邀请"invitee"加入了群聊'; the invitee becomes a member of the group.
        /// </summary>
        public JObject PushInvite(string groupUserName, string inviterUserName, Person invitee)
        {
            Group group = FindGroup(groupUserName);
            Person inviter = FindPerson(inviterUserName);
            lock (gate)
            {
                if (!People.Exists(p => p.UserName == invitee.UserName))
                    People.Add(invitee);
                if (!group.Members.Contains(invitee.UserName))
                    group.Members.Add(invitee.UserName);
            }
            string who = inviter == Account ? "你" : "\"" + inviter.NickName + "\"";
            return Push(group.UserName, Account.UserName, 10000, who + "邀请\"" + invitee.NickName + "\"加入了群聊");
        }

        /// <summary>
        /// Friend request, MsgType 37 with RecommendInfo {UserName, NickName, Ticket, Content}.
        /// </summary>
        public JObject PushFriendRequest(string userName, string nickName, string verifyTicket, string content)
        {
            lock (gate)
                if (!People.Exists(p => p.UserName == userName))
                    People.Add(new Person { UserName = userName, NickName = nickName });
            JObject msg = Message("fmessage", Account.UserName, 37, "<msg fromusername=\"" + userName + "\" fromnickname=\"" + nickName + "\" content=\"" + content + "\" ticket=\"" + verifyTicket + "\" />");
            msg["RecommendInfo"] = new JObject { ["UserName"] = userName, ["NickName"] = nickName, ["Ticket"] = verifyTicket, ["Content"] = content, ["Scene"] = 30, ["OpCode"] = 2, ["Alias"] = string.Empty, ["Sex"] = 0, ["VerifyFlag"] = 0 };
            return Add(msg);
        }

        public JObject Push(string from, string to, int msgType, string content)
        {
            return Add(Message(from, to, msgType, content));
        }

        /// <summary>
        /// Ends the session: sync check answers retcode 1101 from now on.
        /// </summary>
        public void Logout()
        {
            lock (gate)
            {
                loggedIn = false;
                Monitor.PulseAll(gate);
            }
        }

        private JObject Message(string from, string to, int msgType, string content)
        {
            long id = DateTime.Now.Ticks;
            return new JObject
            {
                ["MsgId"] = id.ToString(), ["NewMsgId"] = id, ["FromUserName"] = from, ["ToUserName"] = to, ["MsgType"] = msgType,
                ["Content"] = content, ["Status"] = 3, ["ImgStatus"] = 1, ["CreateTime"] = Unix(), ["StatusNotifyCode"] = 0, ["StatusNotifyUserName"] = string.Empty,
                ["RecommendInfo"] = new JObject { ["UserName"] = string.Empty, ["NickName"] = string.Empty, ["Ticket"] = string.Empty, ["Content"] = string.Empty },
                ["AppInfo"] = new JObject { ["AppID"] = string.Empty, ["Type"] = 0 }, ["FileName"] = string.Empty, ["FileSize"] = string.Empty, ["MediaId"] = string.Empty, ["Url"] = string.Empty
            };
        }

        private JObject Add(JObject msg)
        {
            lock (gate)
            {
                messages.Add(msg);
                Monitor.PulseAll(gate);
            }
            return msg;
        }

        // ---- login ----

        private StubReply JsLogin(StubRequest r)
        {
            lock (gate)
            {
                Uuid = Token(6) + "==";
                scan = 0;
            }
            lock (Server.Routes)
                Server.Routes["/qrcode/" + Uuid] = q => Png(new PngByteQRCode(new QRCodeGenerator().CreateQrCode(Url + "/l/" + Uuid, QRCodeGenerator.ECCLevel.M)).GetGraphic(6));
            return Js("window.QRLogin.code = 200; window.QRLogin.uuid = \"" + Uuid + "\";");
        }

        private StubReply LoginPoll(StubRequest r)
        {
            lock (gate)
            {
                if (r.QueryValue("uuid") != Uuid)
                    return Js("window.code=400;");
                // Waits at most one second for the scan before answering 408, a much shorter hold
                // than WeChat's own login poll, so a client waiting for the scan polls again
                // quickly here.
                if (scan == 0)
                    Monitor.Wait(gate, 1000);
                if (scan == 1)
                {
                    scan = 2;
                    return Js("window.code=201;");
                }
                if (scan == 2)
                {
                    scan = 3;
                    ticket = Token(12);
                    return Js("window.code=200;\nwindow.redirect_uri=\"" + Url + Cgi + "webwxnewloginpage?ticket=" + ticket + "&uuid=" + Uuid + "&lang=zh_CN&scan=" + Unix() + "\";");
                }
                return Js("window.code=408;");
            }
        }

        private StubReply LoginPage(StubRequest r)
        {
            StubReply reply;
            lock (gate)
            {
                if (ticket == string.Empty || r.QueryValue("ticket") != ticket)
                    return StubReply.Text("<error><ret>1203</ret><message>当前登录环境异常</message></error>", "text/plain");
                ticket = string.Empty;
                Skey = "@crypt_" + Token(4) + "_" + Token(16);
                Wxsid = Token(8);
                PassTicket = Token(16);
                loggedIn = true;
                reply = StubReply.Text("<error><ret>0</ret><message></message><skey>" + Skey + "</skey><wxsid>" + Wxsid + "</wxsid><wxuin>" + Account.Uin
                    + "</wxuin><pass_ticket>" + PassTicket + "</pass_ticket><isgrayscale>1</isgrayscale></error>", "text/plain");
            }
            reply.Cookies.Add("wxuin=" + Account.Uin + "; Path=/");
            reply.Cookies.Add("wxsid=" + Wxsid + "; Path=/");
            reply.Cookies.Add("webwx_data_ticket=" + Token(16) + "; Path=/");
            return reply;
        }

        /// <summary>
        /// True when the request's BaseRequest (JSON body) carries the session's Uin, Sid and Skey.
        /// </summary>
        public bool SessionOk(StubRequest r)
        {
            JToken b;
            try
            {
                b = JObject.Parse(r.BodyText)["BaseRequest"];
            }
            catch (JsonException)
            {
                return false;
            }
            return SessionOk(b);
        }

        public bool SessionOk(JToken b)
        {
            lock (gate)
                return loggedIn && b != null && (string)b["Uin"] == Account.Uin.ToString() && (string)b["Sid"] == Wxsid && (string)b["Skey"] == Skey;
        }

        // ---- contacts ----

        private StubReply Init(StubRequest r)
        {
            if (!SessionOk(r))
                return Json(new JObject { ["BaseResponse"] = Ret(1100) });
            JArray contacts = new JArray();
            lock (gate)
                foreach (Group g in Groups.FindAll(g => g.Listed == "init"))
                    contacts.Add(GroupContact(g, false));
            JObject user = new JObject
            {
                ["Uin"] = Account.Uin, ["UserName"] = Account.UserName, ["NickName"] = Account.NickName, ["RemarkName"] = string.Empty, ["Sex"] = Account.Sex, ["Signature"] = string.Empty,
                ["HeadImgUrl"] = Cgi + "webwxgeticon?seq=1&username=" + Account.UserName + "&skey=" + Skey
            };
            return Json(new JObject
            {
                ["BaseResponse"] = Ret(0), ["Count"] = contacts.Count, ["ContactList"] = contacts, ["SyncKey"] = SyncKey(),
                ["User"] = user, ["SKey"] = Skey, ["ChatSet"] = string.Empty, ["SystemTime"] = Unix()
            });
        }

        private StubReply GetContact(StubRequest r)
        {
            if (!loggedIn || r.QueryValue("skey") != Skey)
                return Json(new JObject { ["BaseResponse"] = Ret(1100) });
            JArray list = new JArray();
            lock (gate)
            {
                foreach (Person p in People.FindAll(p => p.Friend))
                    list.Add(PersonContact(p));
                foreach (Group g in Groups.FindAll(g => g.Listed == "contact"))
                    list.Add(GroupContact(g, false));
            }
            return Json(new JObject { ["BaseResponse"] = Ret(0), ["MemberCount"] = list.Count, ["MemberList"] = list, ["Seq"] = 0 });
        }

        private StubReply BatchGetContact(StubRequest r)
        {
            if (!SessionOk(r))
                return Json(new JObject { ["BaseResponse"] = Ret(1100) });
            JArray list = new JArray();
            foreach (JToken item in JObject.Parse(r.BodyText)["List"])
            {
                string userName = (string)item["UserName"];
                Group g = FindGroup(userName);
                Person p = FindPerson(userName);
                lock (gate)
                {
                    if (g != null)
                        list.Add(GroupContact(g, true));
                    else if (p != null)
                        list.Add(PersonContact(p));
                }
            }
            return Json(new JObject { ["BaseResponse"] = Ret(0), ["Count"] = list.Count, ["ContactList"] = list });
        }

        private JObject PersonContact(Person p)
        {
            return new JObject
            {
                ["Uin"] = 0, ["UserName"] = p.UserName, ["NickName"] = p.NickName, ["Alias"] = p.Alias, ["RemarkName"] = p.RemarkName, ["Sex"] = p.Sex,
                ["HeadImgUrl"] = Cgi + "webwxgeticon?username=" + p.UserName, ["ContactFlag"] = p.Friend ? 3 : 0, ["VerifyFlag"] = 0, ["MemberCount"] = 0, ["MemberList"] = new JArray()
            };
        }

        /// <summary>
        /// A group as a contact; its members and EncryChatRoomId only when asked in detail (batch contact).
        /// </summary>
        private JObject GroupContact(Group g, bool detail)
        {
            JArray members = new JArray();
            if (detail)
                foreach (string userName in g.Members)
                {
                    Person p = userName == Account.UserName ? Account : People.Find(x => x.UserName == userName);
                    members.Add(new JObject { ["Uin"] = 0, ["UserName"] = p.UserName, ["NickName"] = p.NickName, ["Alias"] = p.Alias, ["DisplayName"] = string.Empty, ["AttrStatus"] = 0, ["MemberStatus"] = 0 });
                }
            return new JObject
            {
                ["Uin"] = 0, ["UserName"] = g.UserName, ["NickName"] = g.NickName, ["HeadImgUrl"] = Cgi + "webwxgetheadimg?username=" + g.UserName,
                ["ContactFlag"] = 3, ["VerifyFlag"] = 0, ["OwnerUin"] = 0, ["MemberCount"] = g.Members.Count, ["MemberList"] = members,
                ["EncryChatRoomId"] = detail ? g.EncryChatRoomId : string.Empty, ["ChatRoomOwner"] = detail ? g.Owner : string.Empty
            };
        }

        // ---- sync ----

        private StubReply SyncCheck(StubRequest r)
        {
            long from = 0;
            foreach (string pair in r.QueryValue("synckey").Split('|'))
                if (pair.StartsWith("1_"))
                    long.TryParse(pair.Substring(2), out from);
            Func<bool> ok = () => loggedIn && r.QueryValue("sid") == Wxsid && r.QueryValue("skey") == Skey && r.QueryValue("uin") == Account.Uin.ToString();
            lock (gate)
            {
                if (ok() && KeyBase + messages.Count <= from)
                    Monitor.Wait(gate, 2000);
                if (!ok())
                    return Js("window.synccheck={retcode:\"1101\",selector:\"0\"}");
                return Js("window.synccheck={retcode:\"0\",selector:\"" + (KeyBase + messages.Count > from ? "2" : "0") + "\"}");
            }
        }

        private StubReply Sync(StubRequest r)
        {
            if (!SessionOk(r))
                return Json(new JObject { ["BaseResponse"] = Ret(1100) });
            long from = 0;
            foreach (JToken key in JObject.Parse(r.BodyText)["SyncKey"]["List"])
                if ((long)key["Key"] == 1)
                    from = (long)key["Val"];
            JArray list = new JArray();
            lock (gate)
            {
                for (long i = Math.Max(0, from - KeyBase); i < messages.Count; i++)
                    list.Add(messages[(int)i]);
                return Json(new JObject
                {
                    ["BaseResponse"] = Ret(0), ["AddMsgCount"] = list.Count, ["AddMsgList"] = list, ["ModContactCount"] = 0, ["ModContactList"] = new JArray(),
                    ["DelContactCount"] = 0, ["DelContactList"] = new JArray(), ["ContinueFlag"] = 0, ["SyncKey"] = SyncKey(), ["SyncCheckKey"] = SyncKey(), ["SKey"] = string.Empty
                });
            }
        }

        private JObject SyncKey()
        {
            JArray list = new JArray();
            foreach (int key in new[] { 1, 2, 3, 1000 })
                list.Add(new JObject { ["Key"] = key, ["Val"] = KeyBase + messages.Count });
            return new JObject { ["Count"] = list.Count, ["List"] = list };
        }

        // ---- helpers ----

        private static JObject Ret(int ret)
        {
            return new JObject { ["Ret"] = ret, ["ErrMsg"] = string.Empty };
        }

        private static StubReply Json(JToken json)
        {
            return StubReply.Text(json.ToString(Formatting.None), "text/plain; charset=utf-8");
        }

        private static StubReply Js(string text)
        {
            return StubReply.Text(text, "text/javascript");
        }

        private static StubReply Png(byte[] png)
        {
            return new StubReply { Body = png, ContentType = "image/png" };
        }

        /// <summary>
        /// A plain picture for a head image: a coloured square with the nickname's first letter.
        /// </summary>
        private byte[] Avatar(string userName)
        {
            Person p = FindPerson(userName);
            string name = p == null || p.NickName == string.Empty ? "?" : p.NickName.Substring(0, 1);
            using (Bitmap bitmap = new Bitmap(96, 96))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (MemoryStream stream = new MemoryStream())
            {
                g.Clear(Color.FromArgb(0x19, 0x7e, 0xc8));
                g.DrawString(name, new Font(FontFamily.GenericSansSerif, 36F), Brushes.White, 18, 18);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        private string Token(int bytes)
        {
            byte[] b = new byte[bytes];
            lock (random)
                random.NextBytes(b);
            return BitConverter.ToString(b).Replace("-", string.Empty).ToLower();
        }

        private static long Unix()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }
    }
}
