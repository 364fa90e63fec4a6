using BRARITIA.MyForm;
using BRARITIA.Properties;
using BRARITIA.webtool;
using System.Drawing;
using System.Threading;
using static BRARITIA.webtool.AliUnionPubContext;

namespace BRARITIA.bll
{
    /// <summary>
    /// Keeps the affiliate session of MainForm.AliCookie alive after a login.
    /// </summary>
    public class MyAliClass
    {
        private static readonly object runLock = new object();

        /// <summary>
        /// True while the upkeep loop runs; cleared when the loop ends, so the next login can
        /// start it again.
        /// </summary>
        private static bool isRun;

        /// <summary>
        /// Starts the upkeep loop unless it is already running: it checks the session at once and
        /// then every 5 minutes. When the session is gone it clears MainForm.AliIsLogin, logs
        /// msg26 and ends.
        /// </summary>
        public static void StartUpdate()
        {
            lock (runLock)
            {
                if (isRun) return;
                isRun = true;
            }

            new Thread(delegate ()
            {
                while (IsAlive())
                {
                    Thread.Sleep(5 * 60 * 1000);
                }

                MainForm.AliIsLogin = false;
                ShowLog.Show(Settings.Default.msg26, Color.Red);

                lock (runLock)
                {
                    isRun = false;
                }
            })
            {
                IsBackground = true
            }.Start();
        }

        /// <summary>
        /// The same request SettingForm.AliLogin makes; its Set-Cookie replies refresh AliCookie.
        /// </summary>
        private static bool IsAlive()
        {
            var data = new MyHttpRequest().HttpRequest("https://pub.alimama.com/common/getUnionPubContextInfo.json",
                MainForm.AliCookie);
            var jsonsucceed = false;
            var getUnionPubContextInfo = JsonFormat.Str_To_Class<GetUnionPubContextInfo>(data, out jsonsucceed);

            return jsonsucceed && getUnionPubContextInfo.Data != null && !string.IsNullOrEmpty(getUnionPubContextInfo.Data.MmNick);
        }
    }
}
