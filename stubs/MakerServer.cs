// Stand-in for the program maker's server, not part of the program: serves the files under maker/
// by their paths (the update check's {ProName}/version.txt, log.txt and {ProName}.exe, the licence
// login page H/Index/login.aspx) and refuses every licence request (H/Api/login.aspx, H/Api/safe.aspx).
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;

namespace BRARITIA.Stubs
{
    public class MakerServer
    {
        public readonly StubServer Server = new StubServer();

        public MakerServer() : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "maker"))
        {
        }

        public MakerServer(string dir)
        {
            foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
            {
                Server.Routes["/" + file.Substring(dir.Length).TrimStart('/', '\\').Replace('\\', '/')] =
                    r => new StubReply { Body = File.ReadAllBytes(file), ContentType = TypeOf(file) };
            }
            Server.Routes["/H/Api/login.aspx"] = Login;
            Server.Routes["/H/Api/safe.aspx"] = r => Json(new { State = "非法请求" });
        }

        private static StubReply Login(StubRequest request)
        {
            string user = Field(request.BodyText, "user");
            string msg = user == string.Empty ? "用户名不能为空!" : "账号 " + user + " 未获授权,请联系软件作者!";
            return Json(new { CanUsing = false, Msg = msg });
        }

        private static StubReply Json(object answer)
        {
            return StubReply.Text(JsonConvert.SerializeObject(answer), "application/json; charset=utf-8");
        }

        private static string Field(string form, string name)
        {
            foreach (string part in form.Split('&'))
            {
                int i = part.IndexOf('=');
                if (i > 0 && part.Substring(0, i) == name)
                    return WebUtility.UrlDecode(part.Substring(i + 1));
            }
            return string.Empty;
        }

        private static string TypeOf(string path)
        {
            switch (Path.GetExtension(path))
            {
                case ".txt": return "text/plain; charset=utf-8";
                case ".aspx": return "text/html; charset=utf-8";
                default: return "application/octet-stream";
            }
        }
    }
}
