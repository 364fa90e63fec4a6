using BRARITIA.bll;
using BRARITIA.MyForm;
using BRARITIA.Stubs;
using BRARITIA.webtool;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static BRARITIA.Tests.Reach;

namespace BRARITIA.Tests
{
    /// <summary>
    /// The WeChat client and MainForm against the WeChat stand-in.
    /// </summary>
    public class WeChatLoginTests : IDisposable
    {
        private readonly WeChatServer server = new WeChatServer();
        private MainForm form;
        /// <summary>
        /// Group UserNames start with "@@" and a single user's with "@"; Init and Saved are the two
        /// groups listed after login, and Unknown first appears in a pushed message.
        /// </summary>
        private const string Init = "@@0f1e2d3c4b5a69788796a5b4c3d2e1f00f1e2d3c4b5a69788796a5b4c3d2e1f0";
        private const string Saved = "@@a1b2c3d4e5f6a7b8c9d0e1f2a3b4c5d6e7f8a9b0c1d2e3f4a5b6c7d8e9f0a1b2";
        private const string Unknown = "@@f0e9d8c7b6a5f4e3d2c1b0a9f8e7d6c5b4a3f2e1d0c9b8a7f6e5d4c3b2a1f0e9";
        private const string ZhangSan = "@8a3f1c2e4b5d6f708192a3b4c5d6e7f8";

        public WeChatLoginTests()
        {
            server.Start();
            Properties.Settings.Default.wxLoginUrl = server.Url;
            // MainForm.wx is static, so each test starts with a fresh client instead of one left
            // logged in by the previous test.
            MainForm.wx = new wxAction();
            MainForm.IsMonitoring = false;
            MainForm.MonitorList.Clear();
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed)
                form.Close();
            MainForm.wx.Stop = true;
            server.Stop();
        }

        [Fact]
        public void QrLoginShowsTheCodeThenTheAccountAndClosingStopsTheLoops()
        {
            form = new MainForm();
            PictureBox picture = Field<PictureBox>(form, "pictureBox1");
            // The image shown before the QR code arrives, kept so the wait can tell when it is
            // replaced.
            var placeholder = picture.Image;
            form.Show();
            Until(() => picture.Image != placeholder && Field<Label>(form, "label1").Text == "请使用手机微信扫码登录");
            // Exactly one QR image request: the code is fetched once per uuid.
            Assert.Single(server.Server.ReceivedOn("/qrcode/" + server.Uuid));

            server.ConfirmScan();
            Until(() => Field<Label>(form, "label2").Text == "群管家小助手");
            // After the scan the picture is replaced with a transparent image, so its first pixel
            // has alpha 0.
            Assert.Equal(0, ((System.Drawing.Bitmap)picture.Image).GetPixel(0, 0).A);
            Assert.Contains("扫描成功", Log());
            Assert.Contains("[群管家小助手]登录成功", Log());
            Assert.Equal(server.Url, MainForm.wx.Config.domain);
            Assert.Equal(server.Account.UserName, wxAction.wxUserName);
            Assert.Equal(server.Wxsid, MainForm.wx.Config.wxCookie.GetCookieValue("wxsid"));
            // a cookie first seen after a comma in a joined header, then at the start of one, stays one cookie
            MyHttpCookie jar = new MyHttpCookie();
            // UpDate must split a comma-joined Set-Cookie header into wxuin and wxsid; the second
            // call replaces wxsid instead of adding it, and CookieStr keeps the first-seen order
            // with a ';' after each pair.
            jar.UpDate("wxuin=1; Path=/, wxsid=old; Path=/");
            jar.UpDate("wxsid=new; Path=/");
            Assert.Equal("wxuin=1;wxsid=new;", jar.CookieStr);

            bool saved = false;
            // The flag turns true only if closing MainForm also closes its settings form.
            Field<SettingForm>(form, "settingForm").FormClosing += delegate { saved = true; };
            // Closing waits until the sync loop has sent at least one check, so the test shows
            // that a running loop stops.
            Until(() => server.Server.ReceivedOn(WeChatServer.Cgi + "synccheck").Count > 0);
            form.Close();
            Assert.True(saved);
            // The first pause lets a check already in flight finish; the count must then stay the
            // same over the second pause.
            Thread.Sleep(2500);
            int checks = server.Server.ReceivedOn(WeChatServer.Cgi + "synccheck").Count;
            Thread.Sleep(2500);
            Assert.Equal(checks, server.Server.ReceivedOn(WeChatServer.Cgi + "synccheck").Count);
        }

        [Fact]
        public void ClosingKeepsTheSettingsButNotTheLicenceLogin()
        {
            var settings = Properties.Settings.Default;
            // msg9 is restored in finally, because this test saves settings to disk.
            string msg9 = settings.msg9;
            try
            {
                settings.IsLogin = true;
                settings.msg9 = "本次改过的提示";
                // the login thread's first request is answered only after the window has closed
                var held = new ManualResetEventSlim();
                var jslogin = server.Server.Routes["/jslogin"];
                // The first jslogin answer is held until released, so the login thread is still
                // running when the window closes.
                server.Server.Routes["/jslogin"] = r => { held.Wait(); return jslogin(r); };
                form = new MainForm();
                form.Show();
                Until(() => server.Server.ReceivedOn("/jslogin").Count > 0);
                form.Close();
                held.Set();
                // Once released, the login thread goes on to fetch the QR code; the short sleep
                // gives it time after that.
                Until(() => server.Server.ReceivedOn("/qrcode/" + server.Uuid).Count > 0);
                Thread.Sleep(500);
                // a second instance reads the saved file, and the shared one keeps its cache for the other threads
                var saved = new Properties.Settings();
                Assert.False(saved.IsLogin);
                Assert.Equal("本次改过的提示", saved.msg9);
            }
            finally
            {
                settings.msg9 = msg9;
                settings.Save();
            }
        }

        [Fact]
        public void GroupFormListsGroupsAndSyncsThoseSeenInAMessage()
        {
            DataGridView grid = Login();
            // After login, Init shows 4 members and is in sync, while Saved shows 0 members and
            // needs syncing.
            Assert.Equal(new object[] { 4, "正常" }, Row(grid, Init));
            Assert.Equal(new object[] { 0, "需要同步" }, Row(grid, Saved));

            // A message from a group not yet listed adds a row for it, with its 3 members.
            server.PushText(Unknown, ZhangSan, "大家好");
            Until(() => Row(grid, Unknown) != null);
            Assert.Equal(new object[] { 3, "正常" }, Row(grid, Unknown));

            // msg20: the account writes in the group from the phone
            server.PushText(Saved, server.Account.UserName, "同步");
            // The account's own message in Saved makes the client sync that group, so its status
            // and member count change.
            Until(() => "正常".Equals(Row(grid, Saved)[1]));
            Assert.Equal(3, Row(grid, Saved)[0]);
            Assert.Equal("zhangsan_88", MainForm.wx.GroupList.Find(g => g.UserName == Unknown).MemberList.Find(m => m.UserName == ZhangSan).Wxh);
            Assert.Equal(server.Account.UserName, MainForm.wx.GroupList.Find(g => g.UserName == Unknown).ChatRoomOwner);
        }

        [Fact]
        public void MonitoringRefusesAGroupThatIsNotSynced()
        {
            DataGridView grid = Login();
            // Ticks the check cell of the unsynced group directly, without going through the
            // grid's click handling.
            grid.Rows[RowIndex(grid, Saved)].Cells[0].Value = true;
            // label1 is the start-monitoring button; the refusal arrives in a modal dialog whose
            // texts are captured.
            string refused = CloseDialog(() => Call(Field<GroupForm>(form, "groupForm"), "label1_Click", null, EventArgs.Empty));
            Assert.Contains("宝妈交流群--群未同步,不能开启监控!", refused);
            Assert.False(MainForm.IsMonitoring);
        }

        [Fact]
        public void MonitoringStartsAndStopsForSyncedGroupsAndTheStatusLinkShowsMsg20()
        {
            DataGridView grid = Login();
            GroupForm groups = Field<GroupForm>(form, "groupForm");
            // a real click on the check cell: the grid's own edit must not undo the handler's toggle
            var cell = grid.GetCellDisplayRectangle(0, RowIndex(grid, Init), false);
            // A left click at the centre of Init's check cell.
            var click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            // Calls the grid's protected mouse handlers in the same order a real click raises
            // them.
            foreach (string step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                Call(grid, step, click);
            Call(groups, "label1_Click", null, EventArgs.Empty);
            Assert.True(MainForm.IsMonitoring);
            Assert.Equal(new[] { Init }, MainForm.MonitorList);
            Assert.Contains("优惠券福利群监控中...", Log());
            // a group that lost its sync doesn't keep monitoring from stopping
            MainForm.wx.FindGroup(Init).IsSync = false;
            // Stopping shows no dialog, so CloseDialog returns null, and it clears MonitorList
            // even though the group is no longer synced.
            Assert.Null(CloseDialog(() => Call(groups, "label1_Click", null, EventArgs.Empty)));
            Assert.False(MainForm.IsMonitoring);
            Assert.Empty(MainForm.MonitorList);

            // Clicking the status cell, column 8, of Saved's row opens a dialog showing msg20.
            string shown = CloseDialog(() => Call(groups, "dataGridView1_CellClick", null, new DataGridViewCellEventArgs(8, RowIndex(grid, Saved))));
            Assert.Contains(Properties.Settings.Default.msg20, shown);
        }

        [Fact]
        public void SyncRefreshesMembersOnJoinAndTakesEachMessageOnce()
        {
            Login();
            // Counts contact batch requests, to show that a join triggers exactly one refresh.
            Func<int> batches = () => server.Server.ReceivedOn(WeChatServer.Cgi + "webwxbatchgetcontact").Count;
            int before = batches();
            server.PushText(Init, ZhangSan, "早上好");
            server.PushInvite(Init, ZhangSan, new WeChatServer.Person { UserName = "@6c5b4a392817f6e5d4c3b2a190807060", NickName = "周八", Alias = "zhouba8" });
            // The invite adds the invited person as the fifth member of Init.
            Until(() => MainForm.wx.GroupList.Find(g => g.UserName == Init).MemberList.Count == 5);
            Assert.Equal("zhouba8", MainForm.wx.GroupList.Find(g => g.UserName == Init).MemberList[4].Wxh);

            int checks = server.Server.ReceivedOn(WeChatServer.Cgi + "synccheck").Count;
            // Two more checks give a repeated message time to be handled again if the sync key
            // were not advanced.
            Until(() => server.Server.ReceivedOn(WeChatServer.Cgi + "synccheck").Count >= checks + 2);
            // Only one batch request was added, so the invite was processed once.
            Assert.Equal(before + 1, batches());
            // The latest check carries the sync key that the pushed messages advanced.
            Assert.Contains("synckey=1_1002", server.Server.ReceivedOn(WeChatServer.Cgi + "synccheck").Last().Query);
        }

        [Fact]
        public void SyncCheckGoesToThePushHostAndEndsOnLogout()
        {
            wxAction wx = new wxAction();
            wx.Config.domain = "https://wx2.qq.com";
            // A wx2.qq.com domain gets a "webpush." host prefix for sync checks; other domains are
            // used unchanged.
            Assert.Equal("https://webpush.wx2.qq.com/cgi-bin/mmwebwx-bin/", wx.PushUrl);
            wx.Config.domain = "https://web.wechat.com";
            Assert.Equal("https://web.wechat.com/cgi-bin/mmwebwx-bin/", wx.PushUrl);

            Login();
            Assert.Equal(server.Url + "/cgi-bin/mmwebwx-bin/", MainForm.wx.PushUrl);
            server.Logout();
            Until(() => Field<Label>(form, "label1").Text == "已退出登录");
            Assert.False(MainForm.wx.Config.islogin);
            // The logout retcode 1101 is written to the log and islogin is cleared.
            Assert.Contains("微信已退出登录(1101)", Log());
        }

        /// <summary>
        /// Shows MainForm, confirms the scan, waits for the groups; returns GroupForm's grid.
        /// </summary>
        private DataGridView Login()
        {
            form = new MainForm();
            form.Show();
            // The scan can only be confirmed after the login thread has obtained a uuid.
            Until(() => server.Uuid != string.Empty);
            server.ConfirmScan();
            DataGridView grid = Field<DataGridView>(Field<GroupForm>(form, "groupForm"), "dataGridView1");
            // Two rows and one sync check mean the group list is loaded and the sync loop is
            // running.
            Until(() => grid.Rows.Count == 2 && server.Server.ReceivedOn(WeChatServer.Cgi + "synccheck").Count > 0);
            return grid;
        }

        private string Log()
        {
            return Field<RichTextBox>(form, "richTextBox1").Text;
        }

        private static int RowIndex(DataGridView grid, string userName)
        {
            for (int i = 0; i < grid.Rows.Count; i++)
                if ((string)grid.Rows[i].Cells[2].Value == userName)
                    return i;
            // -1 when no row holds that UserName, which Row turns into null.
            return -1;
        }

        /// <summary>
        /// Member count and status of a group's row, null while it has none.
        /// </summary>
        private static object[] Row(DataGridView grid, string userName)
        {
            int i = RowIndex(grid, userName);
            return i < 0 ? null : new[] { grid.Rows[i].Cells[4].Value, grid.Rows[i].Cells[8].Value };
        }

        /// <summary>
        /// Runs an action that opens a modal dialog, closes the dialog and returns the texts it showed.
        /// </summary>
        private static string CloseDialog(Action action)
        {
            string seen = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The first modal form open, usually the dialog the action raised.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog != null)
                {
                    seen = Texts(dialog);
                    dialog.Close();
                }
            };
            timer.Start();
            // action blocks inside the dialog's modal loop, where the timer ticks; seen stays null
            // if no dialog appeared.
            action();
            timer.Stop();
            return seen;
        }

        private static string Texts(Control control)
        {
            string text = control.Text;
            // Also appends every private string field of the control's type, so text kept in
            // fields and not in a child control is captured.
            foreach (FieldInfo f in control.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                if (f.FieldType == typeof(string))
                    text += "|" + f.GetValue(control);
            // Recurses into child controls, joining all texts with '|'.
            foreach (Control c in control.Controls)
                text += "|" + Texts(c);
            return text;
        }

        [Fact]
        public void MessagesFromTheServerAreAnsweredThroughTheQueue()
        {
            var settings = Properties.Settings.Default;
            // Settings and the group-picks file are saved first and restored in finally, because
            // the test changes them.
            bool autoAdd = settings.user_autoaddme, autoInvite = settings.autoyqjq;
            string picks = File.Exists(SelectGroup.GroupsPath) ? File.ReadAllText(SelectGroup.GroupsPath) : null;
            WeChatServer.Person sunQi = server.People.Find(p => p.NickName == "孙七");
            Login();
            MainForm.MonitorList.Add(Init);
            // Puts the person on the blacklist before they are invited.
            MyWxDBClass.AddBWInfoForUin(sunQi.Alias, sunQi.NickName, false);
            // 开启监控后的黑名单检查先做完, 孙七只因进群被踢一次
            int checks = server.Server.ReceivedOn(WeChatServer.Cgi + "synccheck").Count;
            // Waits for one more check, so the blacklist pass that follows monitoring is done
            // before the invite.
            Until(() => server.Server.ReceivedOn(WeChatServer.Cgi + "synccheck").Count > checks);
            try
            {
                // 被拉进监控群的黑名单成员: 欢迎语和踢人都到了服务器, 移出后不在群成员里
                server.PushInvite(Init, ZhangSan, sunQi);
                Until(() => Done().Contains("del " + Init + " " + sunQi.UserName));
                Assert.Contains(Done(), d => d.StartsWith("text " + Init + " 欢迎新人@孙七"));
                // After the kick, the member is gone from the client's member list.
                Until(() => !MainForm.wx.FindGroup(Init).MemberList.Exists(m => m.UserName == sunQi.UserName));

                // 通过好友验证, 自动邀请进监控群的新朋友也收到欢迎语
                settings.user_autoaddme = true;
                settings.autoyqjq = true;
                // The picks file names the monitored group, so a new friend is invited into it.
                File.WriteAllText(SelectGroup.GroupsPath, "[\"优惠券福利群\"]");
                server.PushFriendRequest("@newfriend", "新朋友", "ticket1", "你好");
                // The greeting is msg13 with [昵称] replaced by the new friend's nickname.
                Until(() => Done().Contains("text @newfriend " + settings.msg13.Replace("[昵称]", "新朋友")));
                Assert.Contains("verify @newfriend", Done());
                // The welcome in the group also thanks the account, which did the inviting.
                Until(() => Done().Exists(d => d.StartsWith("text " + Init + " 欢迎新人@新朋友") && d.Contains("感谢@" + server.Account.NickName)));
                Assert.Contains("add " + Init + " @newfriend", Done());
            }
            finally
            {
                settings.user_autoaddme = autoAdd;
                settings.autoyqjq = autoInvite;
                if (picks == null) File.Delete(SelectGroup.GroupsPath);
                else File.WriteAllText(SelectGroup.GroupsPath, picks);
                MyWxDBClass.DelBWInfoForUin(sunQi.Alias, false);
            }
        }

        /// <summary>
        /// What the stand-in has done so far, copied under the lock its request threads add with.
        /// </summary>
        private List<string> Done()
        {
            lock (server.Done)
                return new List<string>(server.Done);
        }

        private static void Until(Func<bool> condition)
        {
            // Fails the test after 15 s instead of waiting forever.
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                // Pumps messages so that updates marshalled onto the UI thread can make the
                // condition true.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
