/*
 * Starts the desktop application and guards it with crash logging, an update check and a database
 * schema check. Main runs them in order: it reads the last command-line argument, can verify a
 * user over HTTP when that argument holds a loopback address, and fetches the server's version and
 * log files through GetPage (which falls back to GetPage2). It then may show the update form, then
 * the login form, and finally checks and upgrades the SQLite schema before running the main form.
 * Shared state goes through Settings.Default, which later steps read to pick their branch. Both
 * exception handlers write through writeLog, whose relative file path depends on the working
 * directory Main sets first.
 */
namespace BRARITIA
{
    using BRARITIA.bll;
    using BRARITIA.MyForm;
    using BRARITIA.Properties;
    using BRARITIA.webtool;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Web;
    using System.Web.Security;

    internal static class Program
    {
        /// <summary>
        /// Handles exceptions thrown on the Windows Forms UI thread. It logs the exception's type
        /// name, message and stack trace with a timestamp, then shows an error box. Because this
        /// event is subscribed, Windows Forms does not end the process after the handler returns,
        /// so the user can keep working after the message.
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            string message = "";
            string header = "出现应用程序未处理的异常：" + DateTime.Now.ToString() + "\r\n";
            Exception exception = e.Exception;
            if (exception != null)
            {
                message = string.Format(header + "异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", exception.GetType().Name, exception.Message, exception.StackTrace);
            }
            else
            {
                // A null exception still produces a log line, built from the event args object
                // itself.
                message = string.Format("应用程序线程错误:{0}", e);
            }
            writeLog(message);
            MessageBox.Show("软件发生未知错误,需要重启软件再操作！", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Handles exceptions that reach the AppDomain from any thread, including non-UI threads.
        /// The runtime still ends the process after this event, so the log entry and message box
        /// are the last chance to report the failure.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string message = "";
            // ExceptionObject can be a non-Exception object; the as-cast then yields null and the
            // else branch logs the args instead.
            Exception exceptionObject = e.ExceptionObject as Exception;
            string header = "出现应用程序未处理的异常：" + DateTime.Now.ToString() + "\r\n";
            if (exceptionObject != null)
            {
                message = string.Format(header + "Application UnhandledException:{0};\n\r堆栈信息:{1}", exceptionObject.Message, exceptionObject.StackTrace);
            }
            else
            {
                message = string.Format("Application UnhandledError:{0}", e);
            }
            writeLog(message);
            MessageBox.Show("软件发生未知错误,需要重启软件再操作！", "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Returns the file's MD5 digest as lowercase hex, two characters per byte, so a 16-byte
        /// hash gives a 32-character string. Any failure, such as a missing or locked file, returns
        /// an empty string instead of throwing, so callers must treat "" as an error.
        /// </summary>
        public static string GetMD5HashFromFile(string fileName)
        {
            try
            {
                FileStream inputStream = System.IO.File.OpenRead(fileName);
                byte[] buffer = new MD5CryptoServiceProvider().ComputeHash(inputStream);
                inputStream.Close();
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < buffer.Length; i++)
                {
                    builder.Append(buffer[i].ToString("x2"));
                }
                return builder.ToString();
            }
            catch (System.Exception exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Downloads a page as text in the given encoding with a 5-second timeout and a fixed
        /// browser user agent. Any exception, including a timeout or a non-success status that
        /// GetResponse throws on, causes one retry through GetPage2. Exceptions from that retry are
        /// not caught here and reach the caller.
        /// </summary>
        public static string GetPage(string url, System.Text.Encoding encoding)
        {
            try
            {

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.ServicePoint.Expect100Continue = true;
                request.Method = "GET";
                request.Timeout = 5000;
                request.KeepAlive = true;
                request.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.1; Trident/4.0; SLCC2; .NET CLR 2.0.50727; .NET CLR 3.5.30729; .NET CLR 3.0.30729; Media Center PC 6.0)";
                request.ContentType = "application/x-www-form-urlencoded";
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream(), encoding);
                string str = reader.ReadToEnd();
                reader.Close();
                return str;
            }
            catch (System.Exception ex)
            {
                return GetPage2(url, encoding);
            }
        }
        /// <summary>
        /// Second attempt with plain request settings and automatic redirects. It returns the body
        /// only for status 200 and a declared length under 0x100000 (1,048,576 bytes, 1 MiB).
        /// Otherwise it returns "". A response with no declared length reports -1, which passes the
        /// check. The finally block closes the response and reader on every path.
        /// </summary>
        private static string GetPage2(string url, System.Text.Encoding encoding)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            StreamReader reader = null;
            try
            {
                request = (HttpWebRequest)WebRequest.Create(url);
                request.AllowAutoRedirect = true;
                request.AllowWriteStreamBuffering = true;
                request.Timeout = 5000;
                response = (HttpWebResponse)request.GetResponse();
                // Example: ContentLength 2,000,000 fails the size test and yields "", while
                // ContentLength -1 or 500,000 is read in full.
                if ((response.StatusCode == HttpStatusCode.OK) && (response.ContentLength < 0x100000L))
                {
                    reader = new StreamReader(response.GetResponseStream(), encoding);
                    return reader.ReadToEnd();
                }
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
                if (reader != null)
                {
                    reader.Close();
                }
                if (request != null)
                {
                    request = null;
                }
            }
            return "";
        }

        [STAThread]
        private static void Main(string[] args)
        {
            // Makes relative paths such as ErrLog.txt in writeLog resolve to the executable's
            // folder, whatever folder the program was started from.
            Directory.SetCurrentDirectory(Application.StartupPath);
            string argstr = string.Empty;
            // Only the last argument is kept. With no arguments argstr stays empty, so ISldtui
            // becomes false below.
            if (args != null)
            {
                foreach (string arg in args)
                    argstr = arg;
            }

            Settings.Default.args = argstr;
            // A loopback address anywhere in the argument switches on the mode that verifies the
            // user remotely and later skips the login form.
            Settings.Default.ISldtui = argstr.Contains("127.0.0.1");

            if (Settings.Default.ISldtui)
            {
                // Replaces argstr with the text between the "url" key's opening quote and the next
                // quote, and uses that as the request address.
                argstr = bll.MyConvertClass.SubString(argstr, "\"url\":\"", "\"");


                MyHttpRequest httpreq = new MyHttpRequest();
                httpreq.SetDefault();
                MyParameInfo parame = new MyParameInfo();
                parame.Name = "appid";
                parame.Value = "YOUR_APP_ID";
                httpreq.ParameInfoList.Add(parame);
                MyParameInfo parame2 = new MyParameInfo();
                parame2.Name = "key";
                parame2.Value = "YOUR_API_KEY";
                httpreq.ParameInfoList.Add(parame2);


                string showhtml = httpreq.HttpRequest(argstr, null);
                // A reply without "nickname" is treated as a failed check, and Main returns before
                // any form is shown.
                if (showhtml.Contains("nickname"))
                {
                    Settings.Default.UserName = bll.MyConvertClass.SubString(showhtml, "\"nickname\":\"", "\"");
                }
                else
                    return;
            }
            UpdateForm.ProName = Settings.Default.ProName;

            if (!Directory.Exists(Application.StartupPath + "\\ImageDir"))
                Directory.CreateDirectory(Application.StartupPath + "\\ImageDir");




            Settings.Default.ShowLog = File.Exists(Application.StartupPath + "\\ShowLog.ini");
            bool isupdate = false;
            string Updatetxt = string.Empty;
            try
            {
                // Both files are fetched before any exception handler is registered. An exception
                // that escapes GetPage2 lands in the catch below, which shows the network timeout
                // message and exits.
                string ver = GetPage(Settings.Default.ServerPath + UpdateForm.ProName + "/version.txt", System.Text.Encoding.Default);
                Updatetxt = GetPage(Settings.Default.ServerPath + UpdateForm.ProName + "/log.txt", System.Text.Encoding.Default);
                // Versions are compared trimmed and case-insensitively, so "1.2 " and "1.2" match.
                // An empty reply from GetPage2 differs from any non-empty stored version and so
                // counts as an update.
                if (ver.Trim().ToLower() != Settings.Default.ver.Trim().ToLower())
                    isupdate = true;
                else
                    isupdate = false;
            }
            catch
            {
                MessageBox.Show("网络超时");
                return;
            }
            // The handlers are attached here, so only failures after this point reach writeLog
            // through them.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Test mode skips the update form even when the versions differ.
            if (isupdate && !Settings.Default.Test)
            {
                UpdateForm upform = new UpdateForm(Updatetxt, BRARITIA.Properties.Settings.Default.ServerPath + UpdateForm.ProName + "/" + UpdateForm.ProName + ".exe", Settings.Default.ver);
                Application.Run(upform);
                // When the update form reports that it started an update, the application exits so
                // the new executable can take over.
                if (upform.updatepro)
                {
                    return;

                }
            }
            if (!Directory.Exists(Application.StartupPath + "\\Data"))
                Directory.CreateDirectory(Application.StartupPath + "\\Data");
            // A new 32-hex-digit identifier without hyphens is made on every launch, so it is not
            // stable across runs.
            Settings.Default.MacCode = Guid.NewGuid().ToString("N");



            // The login dialog is modal. Execution continues here only after it closes, and the
            // condition below decides whether the main form opens.
            if (!Settings.Default.Test && !Settings.Default.ISldtui)//测试模式
            {
                LoginFormNew loginform = new LoginFormNew();
                loginform.StartPosition = FormStartPosition.CenterScreen;
                loginform.ShowDialog();
            }


            // The main form opens only when IsLogin is set, or in Test or remote-verified mode.
            // Otherwise Main returns and the process ends.
            if (Settings.Default.IsLogin || Settings.Default.Test || Settings.Default.ISldtui)
            {
                Sqlite_helper help = new Sqlite_helper();
                // A count of "0" means the base table is missing, so the database is treated as
                // unusable. A null result skips this check and goes on to the upgrade test.
                List<string> dbstate = help.Sql_Column("SELECT COUNT(*) FROM sqlite_master where type='table' and name='wx_group_tb'");
                if (dbstate != null && dbstate[0] == "0")
                {
                    MessageBox.Show("软件数据库格式有误!请重新在官网上下载本程序!");
                    try
                    {
                        // Opens the server address with the system's default handler. A failure to
                        // launch is swallowed, and the main form is not started on this path.
                        Process.Start(Settings.Default.ServerPath);
                    }
                    catch
                    {

                    }
                }
                else
                {
                    // The presence of wx_ordergroup_tb marks the upgrade as done. The batch below
                    // creates that table, so the ALTER and CREATE statements run once and later
                    // launches skip them.
                    dbstate = help.Sql_Column("SELECT COUNT(*) FROM sqlite_master where type='table' and name='wx_ordergroup_tb'");
                    if (dbstate != null && dbstate[0] == "0")
                    {
                        //整个模块升级
                        help.Sql_Execute("ALTER TABLE wx_user_tb ADD COLUMN wu_all_integral int(11) default 0;");
                        help.Sql_Execute("ALTER TABLE wx_user_tb ADD COLUMN wu_wqr_integral int(11) default 0;");
                        help.Sql_Execute("ALTER TABLE wx_user_tb ADD COLUMN wu_ysy_integral int(11) default 0;");
                        help.Sql_Execute("ALTER TABLE wx_user_tb ADD COLUMN wu_yqr_ordernum int(11) default 0;");
                        help.Sql_Execute("ALTER TABLE wx_user_tb ADD COLUMN wu_wqr_ordernum int(11) default 0;");
                        help.Sql_Execute("ALTER TABLE wx_user_tb ADD COLUMN wu_sx_ordernum int(11) default 0;");
                        help.Sql_Execute("ALTER TABLE wx_user_tb ADD COLUMN wu_orderendnum4 varchar(1000);");
                        help.Sql_Execute("ALTER TABLE wx_user_tb ADD COLUMN wu_wxh varchar(500);");
                        help.Sql_Execute("ALTER TABLE wx_user_tb ADD COLUMN wu_scqd_time int(11) default 0;");
                        help.Sql_Execute("ALTER TABLE wx_user_tb ADD COLUMN wu_lxqd int(11) default 0;");
                        // Added columns take their DEFAULT values on existing rows, so old group
                        // rows get 0 and 5 for the two new reply columns.
                        help.Sql_Execute("ALTER TABLE wx_group_tb ADD COLUMN wg_reply_type2 int(11) default 0;");
                        help.Sql_Execute("ALTER TABLE wx_group_tb ADD COLUMN wg_reply_innum int(11) default 5;");
                        help.Sql_Execute("CREATE TABLE \"wx_order_tb\"(" +
                                            "[wo_id] INTEGER PRIMARY KEY AUTOINCREMENT," +
                                            "[wo_createtime] int(11) DEFAULT 0," +
                                            "[wo_ordernum] varchar(20) UNIQUE," +
                                            "[wo_title] varchar(1000)," +
                                            "[wo_state] int(11) DEFAULT 0," +
                                            "[wo_price] decimal(11,2) DEFAULT 0," +
                                            "[wo_discount_and_subsidy] float(11,2) DEFAULT 0," +
                                            "[wo_yj] decimal(11,2) DEFAULT 0," +
                                            "[wo_integral] int(11) DEFAULT 0," +
                                            "[wo_wu_id] int(11)," +
                                            "[wo_wg_id] int(11)," +
                                            "[wo_temp1] varchar(1000)," +
                                            "[wo_temp2] varchar(1000)," +
                                            "[wo_temp3] varchar(1000)," +
                                            "[wo_wg_nic] varchar(500)," +
                                            "[wo_wu_nic] varchar(500)," +
                                            "[wo_goodsid] varchar(20)," +
                                            "[wo_wg_roomid] varchar(50)," +
                                            "[wo_wu_uin] varchar(50));");
                        help.Sql_Execute("CREATE TABLE \"wx_ordergroup_tb\"(" +
                                            "[wog_id] INTEGER PRIMARY KEY AUTOINCREMENT," +
                                            "[wog_wu_id] int(11)," +
                                            "[wog_wg_id] int(11)," +
                                            "[wog_temp1] varchar(1000)," +
                                            "[wog_temp2] varchar(1000)," +
                                            "[wog_temp3] varchar(1000));");
                        help.Sql_Execute("CREATE TABLE \"wx_gift_tb\"(" +
                                            "[wgi_id] INTEGER PRIMARY KEY AUTOINCREMENT," +
                                            "[wgi_title] varchar(1000)," +
                                            "[wgi_num] int(11) default 0," +
                                            "[wgi_integral] int(11) default 0," +
                                            "[wgi_detail] varchar(2000)," +
                                            "[wgi_temp1] varchar(1000)," +
                                            "[wgi_temp2] varchar(1000)," +
                                            "[wgi_temp3] varchar(1000));");
                        help.Sql_Execute("CREATE TABLE \"wx_giftexchange_tb\"(" +
                                           "[wgie_id] INTEGER PRIMARY KEY AUTOINCREMENT," +
                                           "[wgie_wu_id] int(11)," +
                                           "[wgie_wu_uin] varchar(50)," +
                                           "[wgie_wu_wxh] varchar(500)," +
                                           "[wgie_wu_nic] varchar(500)," +
                                           "[wgie_time] int(11) default 0," +
                                           "[wgie_title] varchar(1000)," +
                                           "[wgie_integral] int(11) default 0," +
                                           "[wgie_state] int(11) default 0," +
                                           "[wgie_temp1] varchar(1000)," +
                                           "[wgie_temp2] varchar(1000)," +
                                           "[wgie_temp3] varchar(1000));");
                    }
                    // Runs the main form's message loop. Main returns, ending the process, when
                    // that form closes.
                    Application.Run(new BRARITIA.MyForm.MainForm());
                }
            }
        }

        /// <summary>
        /// Returns the MD5 of str as lowercase hex. With code 16 it returns 16 characters starting
        /// at index 8 of the 32-character digest. Any other code value gives the full 32
        /// characters.
        /// </summary>
        public static string md5(string str, int code)
        {
            if (code == 16) //16位MD5加密（取32位加密的9~24字符）
            {
                return FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5").ToLower().Substring(8, 16);
            }
            //32位MD5加密
            return FormsAuthentication.HashPasswordForStoringInConfigFile(str, "MD5").ToLower();
        }


        /// <summary>
        /// Counts whole seconds between dateTime and the parsed reference 1970-01-01 08:00:00.
        /// Integer division drops the remainder. Example: 1970-01-01 08:01:30.9 gives 90.
        /// </summary>
        private static long UNIX_TIMESTAMP(DateTime dateTime)
        {
            return (dateTime.Ticks - DateTime.Parse("1970-01-01 08:00:00").Ticks) / TimeSpan.TicksPerSecond;
        }

        private static void writeLog(string str)
        {
            // Opens in append mode, creating the file if needed, so entries build up across runs.
            // The using block closes the file after each entry.
            using (StreamWriter writer = new StreamWriter("ErrLog.txt", true))
            {
                writer.WriteLine(str);
                // The separator line keeps multi-line entries with stack traces apart in the log.
                writer.WriteLine("---------------------------------------------------------");
            }
        }


    }
}
