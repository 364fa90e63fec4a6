/*
 * Sends form-encoded POSTs to the license server and maps its JSON answers to results. PostByLogin
 * fills info and returns whether the answer parsed. PostBySafe returns a SafeType. Both go through
 * Post, which prefixes Settings.Default.ServerPath and uses a 5000 ms timeout.
 */
namespace BRARITIA.bll
{
    using BRARITIA.Properties;
    using BRARITIA.webtool;
    using System;
    using System.Text;
    using System.Web;

    /// <summary>
    /// 软件授权服务的客户端: 表单 POST 到 ServerPath 下的 H/Api/, 服务端以 JSON 回答。
    /// 请求失败、连不上服务器或回答无法解析, 一律按拒绝处理。
    /// </summary>
    public class API_New
    {
        /// <summary>
        /// 登录的回答: {"CanUsing":true|false,"Msg":"..."}
        /// </summary>
        public class UserInfo
        {
            public bool CanUsing;
            public string Msg = string.Empty;
        }

        /// <summary>
        /// 在线检查的回答: {"State":"正常"} 等, 取值为下列名称之一
        /// </summary>
        public enum SafeType
        {
            非法请求,
            在别处使用登录此账号,
            正常
        }

        private class SafeInfo
        {
            public string State = string.Empty;
        }

        public bool PostByLogin(string user, string pass, string macCode, out UserInfo info)
        {
            // The password is sent as Program.md5(pass, 32); the other fields are URL-encoded.
            string res = Post("H/Api/login.aspx", "user=" + HttpUtility.UrlEncode(user) + "&pass=" + Program.md5(pass, 32)
                + "&mac=" + HttpUtility.UrlEncode(macCode) + "&soft=" + HttpUtility.UrlEncode(Settings.Default.SoftID)
                + "&ver=" + HttpUtility.UrlEncode(Settings.Default.ver));
            bool succeed;
            info = JsonFormat.Str_To_Class<UserInfo>(res, out succeed);
            if (!succeed)
            {
                info = new UserInfo { Msg = "连接授权服务器失败,请检查网络!" };
            }
            // True means only that the answer parsed; whether use is allowed is in info.CanUsing.
            // On failure, info carries a network message and CanUsing is false.
            return succeed;
        }

        /// <summary>
        /// 以 Settings 中已登录的用户名和机器码询问账号是否仍然有效
        /// </summary>
        public SafeType PostBySafe()
        {
            string res = Post("H/Api/safe.aspx", "user=" + HttpUtility.UrlEncode(Settings.Default.UserName)
                + "&mac=" + HttpUtility.UrlEncode(Settings.Default.MacCode) + "&soft=" + HttpUtility.UrlEncode(Settings.Default.SoftID));
            bool succeed;
            SafeInfo answer = JsonFormat.Str_To_Class<SafeInfo>(res, out succeed);
            SafeType state;
            // Enum.TryParse also accepts numeric strings such as "5", which give undefined values;
            // IsDefined rejects those. TryParse here is case-sensitive, so names must match
            // exactly.
            if (succeed && Enum.TryParse(answer.State, out state) && Enum.IsDefined(typeof(SafeType), state))
            {
                return state;
            }
            return SafeType.非法请求;
        }

        private static string Post(string path, string data)
        {
            MyHttpRequest http = new MyHttpRequest();
            http.SetDefault();
            http.Method = "POST";
            http.TimeOut = 5000;
            http.PostData = Encoding.UTF8.GetBytes(data);
            // ServerPath is joined directly to the path, so it must end with a slash for paths
            // such as H/Api/login.aspx.
            return http.HttpRequest(Settings.Default.ServerPath + path);
        }
    }
}
