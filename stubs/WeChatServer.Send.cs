// Stand-in for WeChat's web server, not part of the program: the sending requests (messages,
// picture upload, pin, remark, group name and members, friend verification). Each accepted
// request adds one line to Done; a request outside the session answers Ret 1101, one that isn't to
// a user or room Ret 1.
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
                if (!((string)b["ChatRoomName"] ?? string.Empty).StartsWith("@@"))
                    return null;
                switch (r.QueryValue("fun"))
                {
                    case "modtopic": return "rename " + b["ChatRoomName"] + " " + b["NewTopic"];
                    case "addmember": return "add " + b["ChatRoomName"] + " " + b["AddMemberList"];
                    case "delmember": return "del " + b["ChatRoomName"] + " " + b["DelMemberList"];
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

        private static bool IsUser(string userName)
        {
            return userName != null && (userName.StartsWith("@") || userName == "filehelper");
        }

        private void Route(string name, Func<StubRequest, JObject, JObject, string> act)
        {
            Server.Routes["/cgi-bin/mmwebwx-bin/" + name] = r =>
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
            Encoding bytes = Encoding.GetEncoding(28591);
            string boundary = "--" + r.ContentType.Substring(r.ContentType.IndexOf("boundary=") + "boundary=".Length);
            foreach (string part in bytes.GetString(r.Body).Split(new string[] { boundary }, StringSplitOptions.None))
            {
                int i = part.IndexOf("\r\n\r\n");
                if (i < 0 || !part.Substring(0, i).Contains("name=\"" + field + "\""))
                    continue;
                string value = part.Substring(i + 4, part.Length - i - 6);
                return part.Substring(0, i).Contains("filename=") ? value.Length.ToString() : Encoding.UTF8.GetString(bytes.GetBytes(value));
            }
            return string.Empty;
        }
    }
}
