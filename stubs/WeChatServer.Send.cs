// Stand-in for WeChat's web server, not part of the program: the sending requests (messages,
// picture upload, pin, remark, group name and members, friend verification). Each accepted
// request adds one line to Done; a request outside the session answers Ret 1101, one that isn't to
// a user or room Ret 1. A group's rename and member changes are made and posted in the group as
// its system message, as WeChat does.
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;

namespace BRARITIA.Stubs
{
    public partial class WeChatServer
    {
        /// <summary>
        /// What was done, in order: "text to content", "picture to file", "top user op",
        /// "remark user name", "rename room name", "add room a,b", "del room a", "verify user".
        /// </summary>
        public readonly List<string> Done = new List<string>();

        private readonly Dictionary<string, string> media = new Dictionary<string, string>();
        private long msgId = 1000;

        partial void AddSendRoutes()
        {
            Route("webwxsendmsg", (r, b, reply) =>
            {
                reply["MsgID"] = (++msgId).ToString();
                reply["LocalID"] = b["Msg"]["LocalID"];
                return IsUser((string)b["Msg"]["ToUserName"]) ? "text " + b["Msg"]["ToUserName"] + " " + b["Msg"]["Content"] : null;
            });
            Route("webwxsendmsgimg", (r, b, reply) =>
            {
                reply["MsgID"] = (++msgId).ToString();
                reply["LocalID"] = b["Msg"]["LocalID"];
                string file;
                lock (media)
                    media.TryGetValue((string)b["Msg"]["MediaId"] ?? string.Empty, out file);
                return IsUser((string)b["Msg"]["ToUserName"]) && file != null ? "picture " + b["Msg"]["ToUserName"] + " " + file : null;
            });
            Route("webwxoplog", (r, b, reply) =>
            {
                if (!IsUser((string)b["UserName"]))
                    return null;
                if ((int)b["CmdId"] == 3)
                    return "top " + b["UserName"] + " " + b["OP"];
                return (int)b["CmdId"] == 2 ? "remark " + b["UserName"] + " " + b["RemarkName"] : null;
            });
            Route("webwxupdatechatroom", (r, b, reply) =>
            {
                Group group = FindGroup((string)b["ChatRoomName"]);
                if (group == null)
                    return null;
                switch (r.QueryValue("fun"))
                {
                    case "modtopic":
                        lock (gate)
                            group.NickName = (string)b["NewTopic"];
                        Push(group.UserName, Account.UserName, 10000, "你修改群名为“" + b["NewTopic"] + "”");
                        return "rename " + group.UserName + " " + b["NewTopic"];
                    case "addmember": return EditMembers(group, (string)b["AddMemberList"], true);
                    case "delmember": return EditMembers(group, (string)b["DelMemberList"], false);
                }
                return null;
            });
            Route("webwxverifyuser", (r, b, reply) =>
            {
                JToken user = b["VerifyUserList"][0];
                return (int)b["Opcode"] == 3 && IsUser((string)user["Value"]) && (string)user["VerifyUserTicket"] != string.Empty ? "verify " + user["Value"] : null;
            });
            Route("webwxuploadmedia", (r, b, reply) =>
            {
                string ticket = Form(r, "webwx_data_ticket");
                if (ticket == string.Empty || !r.Cookie.Contains("webwx_data_ticket=" + ticket) || Form(r, "filename") == string.Empty)
                    return null;
                string id = "@crypt_" + Guid.NewGuid().ToString("N");
                lock (media)
                    media[id] = Form(r, "name");
                reply["MediaId"] = id;
                reply["StartPos"] = (long)b["TotalLen"];
                return "upload " + Form(r, "name");
            });
        }

        /// <summary>
        /// Adds or removes the members (user names split by ',') and posts the group's system message;
        /// null when one of them isn't a person or already is (or isn't) a member.
        /// </summary>
        private string EditMembers(Group group, string userNames, bool add)
        {
            List<string> names = new List<string>();
            string[] list = userNames.Split(',');
            lock (gate)
            {
                foreach (string userName in list)
                {
                    Person p = People.Find(x => x.UserName == userName);
                    if (p == null || group.Members.Contains(userName) == add)
                        return null;
                    names.Add(p.NickName);
                }
                foreach (string userName in list)
                    if (add)
                        group.Members.Add(userName);
                    else
                        group.Members.Remove(userName);
            }
            string who = "\"" + string.Join("、", names) + "\"";
            Push(group.UserName, Account.UserName, 10000, add ? "你邀请" + who + "加入了群聊" : "你将" + who + "移出了群聊");
            return (add ? "add " : "del ") + group.UserName + " " + userNames;
        }

        private static bool IsUser(string userName)
        {
            return userName != null && (userName.StartsWith("@") || userName == "filehelper");
        }

        private void Route(string name, Func<StubRequest, JObject, JObject, string> act)
        {
            Server.Routes[Cgi + name] = r =>
            {
                JObject body = JObject.Parse(name == "webwxuploadmedia" ? Form(r, "uploadmediarequest") : r.BodyText);
                JObject reply = new JObject();
                long ret = 1101;
                if (SessionOk(body["BaseRequest"]))
                {
                    string done = act(r, body, reply);
                    ret = done == null ? 1 : 0;
                    if (done != null)
                        lock (Done)
                            Done.Add(done);
                }
                reply["BaseResponse"] = new JObject { ["Ret"] = ret, ["ErrMsg"] = string.Empty };
                return StubReply.Text(reply.ToString(), "application/json; charset=utf-8");
            };
        }

        /// <summary>
        /// One field of a multipart/form-data body; the file part gives its length.
        /// </summary>
        private static string Form(StubRequest r, string field)
        {
            Encoding latin1 = Encoding.GetEncoding(28591);
            string boundary = "--" + r.ContentType.Substring(r.ContentType.IndexOf("boundary=") + "boundary=".Length);
            foreach (string part in latin1.GetString(r.Body).Split(new string[] { boundary }, StringSplitOptions.None))
            {
                int i = part.IndexOf("\r\n\r\n");
                if (i < 0 || !part.Substring(0, i).Contains("name=\"" + field + "\""))
                    continue;
                string value = part.Substring(i + 4, part.Length - i - 6);
                return part.Substring(0, i).Contains("filename=") ? value.Length.ToString() : Encoding.UTF8.GetString(latin1.GetBytes(value));
            }
            return string.Empty;
        }
    }
}
