/*
 * Runs one background worker that drains ActionList from the front, executing each queued action
 * as an HTTP call and retrying it up to MaxTries before dropping it. DoAction maps each SendType
 * to a request body built from settings templates through FillBase, and Check and Result reduce
 * the reply to 1, -1 or -2. Image sends call Upload first and then send a message referencing the
 * returned MediaId. An item stays at the head of the list while it is retried, so a failing action
 * holds up every later one until it is dropped.
 */
using BRARITIA.Properties;
using BRARITIA.webtool;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace BRARITIA.bll
{
    /// <summary>
    /// 操作队列: 按顺序执行 ActionList 里的每个操作
    /// </summary>
    public partial class wxAction
    {
        /// <summary>
        /// 一个操作最多尝试的次数, 之后放弃并调用 ActionFail
        /// </summary>
        public const int MaxTries = 3;

        /// <summary>
        /// Shared by all instances. LocalId locks it because Random is not thread-safe.
        /// </summary>
        private static readonly Random random = new Random();

        partial void StartQueue()
        {
            // A background thread does not keep the process alive. Each call starts another worker
            // on the same list.
            new Thread(QueueLoop) { IsBackground = true }.Start();
        }

        private void QueueLoop()
        {
            while (!Stop)
            {
                MyInfoClass.wxActionInfo item = null;
                // Only the head is read under the lock. The item stays in the list while it runs,
                // and producers append to the end.
                lock (ActionList)
                {
                    if (ActionList.Count > 0)
                        item = ActionList[0];
                }
                if (item == null)
                {
                    Thread.Sleep(100);
                    continue;
                }
                item.ProcesssingTime = DateTime.Now;
                // Num counts attempts. With MaxTries 3, an item that keeps failing runs three
                // times, then ActionFail is called.
                item.Num++;
                try
                {
                    // Any exception is recorded as -2 and retried like any other failure. Examples
                    // are a cast of ActionData that does not match SendType, or an unreadable
                    // image file.
                    item.Result = DoAction(item);
                }
                catch
                {
                    item.Result = -2;
                }
                if (item.Result == 1 || item.Num >= MaxTries)
                {
                    lock (ActionList)
                        ActionList.Remove(item);
                    if (item.Result == 1)
                    {
                        if (item.ActionSuccess != null)
                            item.ActionSuccess(item);
                    }
                    else
                    {
                        ShowLog.Show(item.SendType + "失败(" + item.Result + ")", Color.Red);
                        if (item.ActionFail != null)
                            item.ActionFail(item);
                    }
                }
                // After each failure, including the final one, the worker waits FailSleep
                // milliseconds. After a success it moves straight on.
                if (item.Result != 1)
                    Thread.Sleep(Settings.Default.FailSleep);
            }
        }

        /// <summary>
        /// 执行一个操作: 1 成功, -1 访问错误, -2 无应答
        /// </summary>
        private int DoAction(MyInfoClass.wxActionInfo item)
        {
            string pt = "pass_ticket=" + Config.pass_ticket;
            switch (item.SendType)
            {
                case MyInfoClass.SendType.发送内容:
                    MyInfoClass.wxActionInfo_send send = (MyInfoClass.wxActionInfo_send)item.ActionData;
                    // One id fills both LocalID and ClientMsgId.
                    string id = LocalId();
                    // Type 0 sends text. Any other Type is treated as an image at send.ImagePath.
                    if (send.Type == 0)
                    {
                        return Check<webwxsendmsgData>(Post(BaseUrl + "webwxsendmsg?lang=zh_CN&" + pt, FillBase(Settings.Default.webwxsendmsg)
                            .Replace("[Type]", "1").Replace("[FromUserName]", send.FromUserName).Replace("[ToUserName]", send.ToUserName)
                            .Replace("[LocalID]", id).Replace("[ClientMsgId]", id).Replace("[Scene]", "0").Replace("[Content]", Esc(send.Content))), d => d.BaseResponse);
                    }
                    string reply = Upload(send, pt);
                    bool ok;
                    webwxuploadmediaData media = JsonFormat.Str_To_Class<webwxuploadmediaData>(reply, out ok);
                    int result = Result(reply, media.BaseResponse);
                    // An upload answered with Ret 0 but no MediaId is reported as -1. An empty
                    // reply keeps its -2.
                    if (result != 1 || string.IsNullOrEmpty(media.MediaId))
                        return result == 1 ? -1 : result;
                    return Check<webwxsendmsgData>(Post(BaseUrl + "webwxsendmsgimg?fun=async&f=json&lang=zh_CN&" + pt, FillBase(Settings.Default.webwxsendmsgimg)
                        .Replace("[Type]", "3").Replace("[MediaId]", media.MediaId).Replace("[FromUserName]", send.FromUserName)
                        .Replace("[ToUserName]", send.ToUserName).Replace("[LocalID]", id).Replace("[ClientMsgId]", id).Replace("[Scene]", "0")), d => d.BaseResponse);
                case MyInfoClass.SendType.置顶操作:
                    MyInfoClass.wxActionInfo_zd zd = (MyInfoClass.wxActionInfo_zd)item.ActionData;
                    return Check<webwxoplogData>(Post(BaseUrl + "webwxoplog?lang=zh_CN&" + pt, FillBase(Settings.Default.webwxoplog)
                        .Replace("[UserName]", zd.UserName).Replace("[CmdId]", "3").Replace("[OP]", zd.OP)), d => d.BaseResponse);
                case MyInfoClass.SendType.修改备注:
                    MyInfoClass.wxActionInfo_editremark remark = (MyInfoClass.wxActionInfo_editremark)item.ActionData;
                    return Check<webwxoplogData>(Post(BaseUrl + "webwxoplog?lang=zh_CN&" + pt, FillBase(Settings.Default.remark)
                        .Replace("[UserName]", remark.UserName).Replace("[CmdId]", "2").Replace("[RemarkName]", Esc(remark.RemarkName))), d => d.BaseResponse);
                case MyInfoClass.SendType.修改群名:
                    MyInfoClass.wxActionInfo_editgroupname name = (MyInfoClass.wxActionInfo_editgroupname)item.ActionData;
                    return Check<webwxupdatechatroomData>(Post(BaseUrl + "webwxupdatechatroom?fun=modtopic&lang=zh_CN&" + pt, FillBase(Settings.Default.webwxupdatechatroom)
                        .Replace("[ChatRoomName]", name.UserName).Replace("[NewTopic]", Esc(name.NickName))), d => d.BaseResponse);
                case MyInfoClass.SendType.增删成员:
                    MyInfoClass.wxActionInfo_edituser user = (MyInfoClass.wxActionInfo_edituser)item.ActionData;
                    string members = string.Join(",", user.UserNameList);
                    // Type 0 adds members and any other value removes them; the same test picks
                    // both the template and the fun parameter. Member names are comma-separated.
                    string body = user.Type == 0
                        ? Settings.Default.webwxupdatechatroom_A.Replace("[AddMemberList]", members)
                        : Settings.Default.webwxupdatechatroom_D.Replace("[DelMemberList]", members);
                    return Check<webwxupdatechatroomData>(Post(BaseUrl + "webwxupdatechatroom?fun=" + (user.Type == 0 ? "addmember" : "delmember") + "&lang=zh_CN&" + pt,
                        FillBase(body).Replace("[ChatRoomName]", user.GroupUserName)), d => d.BaseResponse);
                case MyInfoClass.SendType.获取详细信息:
                    MyInfoClass.wxActionInfo_getinfo info = (MyInfoClass.wxActionInfo_getinfo)item.ActionData;
                    // Type 0 refreshes one group through GetGroupInfo. Otherwise the contact
                    // details are fetched, but only success or failure is kept.
                    if (info.Type == 0)
                        return GetGroupInfo(new List<string> { info.GroupUserName }) ? 1 : -1;
                    return BatchGetContact(info.UserInfoList) != null ? 1 : -1;
                case MyInfoClass.SendType.发送状态通知:
                    MyInfoClass.wxActionInfo_statusnotify notify = (MyInfoClass.wxActionInfo_statusnotify)item.ActionData;
                    // Code 3 is used when the target is the account itself, 1 otherwise.
                    return StatusNotify(notify.UserName, notify.UserName == Config.wxUserName ? 3 : 1) ? 1 : -1;
                case MyInfoClass.SendType.通过好友验证:
                    MyInfoClass.wxActionInfo_verifymsg verify = (MyInfoClass.wxActionInfo_verifymsg)item.ActionData;
                    return Check<verifymsgData>(Post(BaseUrl + "webwxverifyuser?r=" + LocalId() + "&lang=zh_CN&" + pt, FillBase(Settings.Default.verifymsg)
                        .Replace("[Opcode]", "3").Replace("[VerifyUserListSize]", "1")
                        .Replace("[VerifyUserList]", Settings.Default.VerifyUserStr.Replace("[Value]", verify.UserName).Replace("[VerifyUserTicket]", verify.Ticket))
                        .Replace("[VerifyContent]", string.Empty).Replace("[SceneListCount]", "1").Replace("[SceneList]", "33").Replace("[skey]", Config.Skey)), d => d.BaseResponse);
            }
            // An unmatched SendType returns -1, so it is retried until MaxTries and then dropped.
            return -1;
        }

        /// <summary>
        /// 上传图片(multipart), 返回 webwxuploadmedia 的应答
        /// </summary>
        private string Upload(MyInfoClass.wxActionInfo_send send, string pt)
        {
            // The whole file is read into memory. A missing file throws, and QueueLoop records
            // that as -2.
            byte[] file = File.ReadAllBytes(send.ImagePath);
            // Both separators are handled; with neither, LastIndexOfAny returns -1 and the full
            // path is used.
            string fileName = send.ImagePath.Substring(send.ImagePath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            string ext = Path.GetExtension(fileName).ToLower();
            // Only .png, .gif and .bmp get their own type. Everything else, including .jpg or no
            // extension, is sent as image/jpeg.
            string mime = ext == ".png" ? "image/png" : ext == ".gif" ? "image/gif" : ext == ".bmp" ? "image/bmp" : "image/jpeg";
            // FileMd5 is the lowercase hex MD5 of the file with the dashes removed.
            string md5 = BitConverter.ToString(MD5.Create().ComputeHash(file)).Replace("-", string.Empty).ToLower();
            // The cookie value is preferred. If it is empty, the value captured at login is used.
            string ticket = Config.wxCookie.GetCookieValue("webwx_data_ticket");
            if (ticket == string.Empty)
                ticket = Config.webwx_data_ticket;
            // StartPos 0 with TotalLen and DataLen both equal to the file length sends the file as
            // a single chunk.
            string request = FillBase("{\"UploadType\":2,\"BaseRequest\":{\"Uin\":[Uin],\"Sid\":\"[Sid]\",\"Skey\":\"[Skey]\",\"DeviceID\":\"[DeviceID]\"},\"ClientMediaId\":"
                + LocalId() + ",\"TotalLen\":" + file.Length + ",\"StartPos\":0,\"DataLen\":" + file.Length + ",\"MediaType\":4,\"FromUserName\":\"" + send.FromUserName
                + "\",\"ToUserName\":\"" + send.ToUserName + "\",\"FileMd5\":\"" + md5 + "\"}");
            // The boundary must not appear in the body; a hex tick count makes each call's
            // boundary distinct.
            string boundary = "----WebKitFormBoundary" + DateTime.Now.Ticks.ToString("x");
            StringBuilder head = new StringBuilder();
            string[,] fields =
            {
                { "id", "WU_FILE_0" }, { "name", fileName }, { "type", mime },
                { "lastModifiedDate", File.GetLastWriteTime(send.ImagePath).ToString("ddd MMM dd yyyy HH:mm:ss") + " GMT+0800" },
                { "size", file.Length.ToString() }, { "mediatype", "pic" }, { "uploadmediarequest", request },
                { "webwx_data_ticket", ticket }, { "pass_ticket", Config.pass_ticket }
            };
            // Each text field becomes its own part. The file part comes last: its header ends with
            // a blank line, then the raw bytes, then the closing boundary with its trailing "--".
            for (int i = 0; i < fields.GetLength(0); i++)
                head.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fields[i, 0] + "\"\r\n\r\n" + fields[i, 1] + "\r\n");
            head.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"filename\"; filename=\"" + fileName + "\"\r\nContent-Type: " + mime + "\r\n\r\n");
            MemoryStream body = new MemoryStream();
            byte[] b = Encoding.UTF8.GetBytes(head.ToString());
            body.Write(b, 0, b.Length);
            body.Write(file, 0, file.Length);
            b = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            body.Write(b, 0, b.Length);

            MyHttpRequest http = new MyHttpRequest();
            http.SetDefault();
            http.Method = "POST";
            http.ContentType = "multipart/form-data; boundary=" + boundary;
            http.PostData = body.ToArray();
            return http.HttpRequest(BaseUrl + "webwxuploadmedia?f=json&" + pt, Config.wxCookie);
        }

        private static int Check<T>(string reply, Func<T, BaseResponse> baseResponse) where T : new()
        {
            bool ok;
            // The parsed reply goes through the given selector to reach its BaseResponse, and
            // Result judges it.
            return Result(reply, baseResponse(JsonFormat.Str_To_Class<T>(reply, out ok)));
        }

        private static int Result(string reply, BaseResponse baseResponse)
        {
            // An empty reply means no answer (-2). Ret 0 means success (1). Anything else,
            // including a missing BaseResponse, is -1.
            if (string.IsNullOrEmpty(reply))
                return -2;
            return baseResponse != null && baseResponse.Ret == 0 ? 1 : -1;
        }

        /// <summary>
        /// JSON 字符串内容(不含引号)
        /// </summary>
        private static string Esc(string text)
        {
            // Example: a"b becomes "a\"b" from JsonConvert, and stripping the outer quotes leaves
            // a\"b, ready to place between quotes in a template. null becomes empty.
            string s = JsonConvert.ToString(text ?? string.Empty);
            return s.Substring(1, s.Length - 2);
        }

        private static string LocalId()
        {
            // The result is the millisecond time followed by a four-digit random number, for
            // example 12345 ms and 4321 give 123454321.
            lock (random)
                return (Ms() * 10000 + random.Next(1000, 10000)).ToString();
        }
    }
}
