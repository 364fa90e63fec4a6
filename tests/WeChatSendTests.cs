using BRARITIA.bll;
using BRARITIA.MyForm;
using BRARITIA.Stubs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static BRARITIA.Tests.Reach;
using static BRARITIA.bll.MyInfoClass;

namespace BRARITIA.Tests
{
    public class WeChatSendTests : IDisposable
    {
        private readonly WeChatServer server = new WeChatServer();

        public WeChatSendTests()
        {
            Properties.Settings.Default.wxLoginUrl = server.Start();
            MainForm.wx = new wxAction();
            // Login blocks until the scan is confirmed, so it runs on its own thread while this
            // one confirms.
            Thread login = new Thread(() => { MainForm.wx.Login(); MainForm.wx.Init(); });
            login.Start();
            WaitFor(() => server.Uuid != string.Empty);
            server.ConfirmScan();
            // Joining after Init means the group list is filled before any test starts.
            login.Join();
            Properties.Settings.Default.FailSleep = 10;
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "ImageDir"));
            File.WriteAllBytes(Path.Combine(Application.StartupPath, "ImageDir", "a.png"), new byte[] { 1, 2, 3 });
            // The bytes include 0, CR, LF and 255, so the upload check can show the file is sent
            // byte for byte.
            File.WriteAllBytes(Path.Combine(Application.StartupPath, "ImageDir", "b.jpg"), new byte[] { 0, 13, 10, 255 });
        }

        public void Dispose()
        {
            MainForm.wx.Stop = true;
            server.Server.Stop();
        }

        [Fact]
        public void GroupFormSendsTextThenTextWithTwoPicturesToAGroup()
        {
            // 登录后的群列表里只有 webwxinit 给的一个群
            string g = MainForm.wx.GroupList[0].UserName;
            StartQueue();
            using (GroupForm form = new GroupForm())
            {
                GroupForm.UpdateGroup();
                DataGridView grid = Field<DataGridView>(form, "dataGridView1");
                // 双击: Enter 发送
                Modal<ReplyForm>(() => Call(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(3, 0)), f =>
                {
                    Field<TextBox>(f, "textBox1").Text = "你好 \"群\"";
                    Call(f, "textBox1_KeyDown", null, new KeyEventArgs(Keys.Return));
                });
                // 右键菜单 发送消息: 发送按钮
                Call(grid, "OnCellMouseDown", new DataGridViewCellMouseEventArgs(3, 0, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)));
                Modal<ReplyForm>(() => Call(form, "toolStripMenuItem1_Click", null, EventArgs.Empty), f =>
                {
                    // One text with two markers becomes the text "看" and then an upload and a
                    // picture send for each file, which gives six actions in all.
                    Field<TextBox>(f, "textBox1").Text = "看[图片,a.png]\r\n[图片,b.jpg]";
                    Call(f, "label6_Click", null, EventArgs.Empty);
                });
            }
            WaitFor(() => server.Done.Count == 6);
            Assert.Equal(new[] { "text " + g + " 你好 \"群\"", "text " + g + " 看", "upload a.png", "picture " + g + " a.png", "upload b.jpg", "picture " + g + " b.jpg" }, server.Done);
            StubRequest upload = server.Server.ReceivedOn(WeChatServer.Cgi + "webwxuploadmedia")[1];
            // Code page 28591, ISO-8859-1, maps each byte to one character, so the raw jpg bytes
            // can be found after the part header.
            Assert.Contains("Content-Type: image/jpeg\r\n\r\n\0\r\n\u00ff", System.Text.Encoding.GetEncoding(28591).GetString(upload.Body));
            // The upload request carries the session's pass_ticket in its query.
            Assert.Equal(MainForm.wx.Config.pass_ticket, upload.QueryValue("pass_ticket"));
        }

        [Fact]
        public void AnEmptyMessageIsNotSent()
        {
            StartQueue();
            using (ReplyForm f = new ReplyForm("@@g1", " \r\n "))
            {
                // Text that is only spaces and line breaks is not queued, whether sent by button
                // or by Enter.
                Call(f, "label6_Click", null, EventArgs.Empty);
                Call(f, "textBox1_KeyDown", null, new KeyEventArgs(Keys.Return));
                Assert.Empty(MainForm.wx.ActionList);
                // Ctrl+Enter 换行, 不发送
                Field<TextBox>(f, "textBox1").Text = "a";
                Field<TextBox>(f, "textBox1").SelectionStart = 1;
                // Ctrl+Enter inserts a line break at the caret instead of sending.
                Call(f, "textBox1_KeyDown", null, new KeyEventArgs(Keys.Return | Keys.Control));
                Assert.Equal("a\r\n", Field<TextBox>(f, "textBox1").Text);
                Assert.Empty(MainForm.wx.ActionList);
            }
            Thread.Sleep(300);
            Assert.Empty(server.Server.ReceivedOn(WeChatServer.Cgi + "webwxsendmsg"));
        }

        [Fact]
        public void GroupSettingRenamesAndPinsTheGroupAndTheGridFollows()
        {
            string g = MainForm.wx.GroupList[0].UserName;
            StartQueue();
            using (GroupForm groups = new GroupForm())
            {
                DataGridView grid = Field<DataGridView>(groups, "dataGridView1");
                // Fetching the group's details fills the grid's name cell.
                MainForm.wx.GetGroupInfo(new List<string> { g });
                Assert.Equal("优惠券福利群", grid.Rows[0].Cells[3].Value);
                // GroupForm 的 设置 列以这些参数打开 GroupSetting
                using (GroupSetting f = new GroupSetting("测试群", g, "100", 3))
                {
                    Assert.Equal("测试群", Field<TextBox>(f, "textBox1").Text);
                    Assert.Contains("3 人", Field<Label>(f, "label2").Text);
                    Field<TextBox>(f, "textBox1").Text = "新 \"群\"";
                    // label6 applies the new name and label7 pins the group to the top.
                    Call(f, "label6_Click", null, EventArgs.Empty);
                    Call(f, "label7_Click", null, EventArgs.Empty);
                }
                WaitFor(() => server.Done.Count == 2);
                Assert.Equal(new[] { "rename " + g + " 新 \"群\"", "top " + g + " 1" }, server.Done);
                // 服务器在群里发的改名系统消息同步到后, 群列表显示新名
                Call(MainForm.wx, "Sync");
                Assert.Equal("新 \"群\"", grid.Rows[0].Cells[3].Value);
            }
        }

        [Fact]
        public void SendWxMsgSplitsTextAndPicturesInOrder()
        {
            // Expected split: "a", a.png, then missing.png is dropped, and "b[图片,bad" stays text
            // because its marker is never closed.
            MyActionClass.SendWxMsg("a[图片,a.png]\r\n[图片,missing.png]b[图片,bad", "@@g1");
            // A marker broken by a line break is not a marker, so the whole string is one text
            // piece.
            MyActionClass.SendWxMsg("x[图片\r\ny", "@@g1");
            List<string> pieces = MainForm.wx.ActionList.ConvertAll(a =>
            {
                wxActionInfo_send s = (wxActionInfo_send)a.ActionData;
                Assert.Equal(SendType.发送内容, a.SendType);
                Assert.Equal("@@g1", s.ToUserName);
                // Type 0 is text; for pictures backslashes are turned into '/' so GetFileName
                // gives the name on either separator.
                return s.Type == 0 ? s.Content : Path.GetFileName(s.ImagePath.Replace('\\', '/'));
            });
            Assert.Equal(new[] { "a", "a.png", "b[图片,bad", "x[图片\r\ny" }, pieces);

            // 图片按钮: 两个文件夹里的同名图和改过再插入的图各存一张, 各标记发各自的图
            MainForm.wx.ActionList.Clear();
            // Removes saved copies from earlier runs, so only this run's pictures are named like
            // same.png.
            foreach (string old in Directory.GetFiles(Path.Combine(Application.StartupPath, "ImageDir"), "same*"))
                File.Delete(old);
            // Three pictures with different contents, the last two written to the same path in
            // turn.
            var pictures = new List<byte[]> { new byte[] { 1 }, new byte[] { 2 }, new byte[] { 3 } };
            string[] folders = { "one", "two", "two" };
            using (ReplyForm f = new ReplyForm("@@g1", string.Empty))
            {
                for (int i = 0; i < 3; i++)
                {
                    string file = Path.Combine(Path.GetTempPath(), folders[i], "same.png");
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.WriteAllBytes(file, pictures[i]);
                    Modal<Form>(() => Call(f, "label1_Click", null, EventArgs.Empty), d =>
                    {
                        // The editable file-name box of the open dialog is the ComboBox whose
                        // exact type is ComboBox with DropDown style.
                        d.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        ((Button)d.AcceptButton).PerformClick();
                    });
                }
                Call(f, "label6_Click", null, EventArgs.Empty);
            }
            // Each queued picture must hold the bytes that were in its file when it was inserted,
            // even where the path was reused.
            Assert.Equal(pictures, MainForm.wx.ActionList.ConvertAll(a => File.ReadAllBytes(((wxActionInfo_send)a.ActionData).ImagePath.Replace('\\', '/'))));
        }

        [Fact]
        public void AFailedRequestIsTriedThenGivenUpAndTheQueueGoesOn()
        {
            List<object> failed = new List<object>(), succeeded = new List<object>();
            wxActionInfo bad = Text("nobody"), good = Text("@@g1");
            bad.ActionFail = failed.Add;
            bad.ActionSuccess = succeeded.Add;
            good.ActionSuccess = succeeded.Add;
            MainForm.wx.ActionList.AddRange(new[] { bad, good });
            StartQueue();
            // Waits until the good action succeeds, which comes after the bad one is given up.
            WaitFor(() => succeeded.Count == 1);
            Assert.Equal(new object[] { bad }, failed);
            Assert.Equal(new object[] { good }, succeeded);
            // bad gets Result -1 after MaxTries attempts, while good succeeds on its first try.
            Assert.Equal(new[] { -1, wxAction.MaxTries, 1, 1 }, new[] { bad.Result, bad.Num, good.Result, good.Num });
            // MaxTries sends for bad plus one for good.
            Assert.Equal(wxAction.MaxTries + 1, server.Server.ReceivedOn(WeChatServer.Cgi + "webwxsendmsg").Count);

            // 错误的 Sid: Ret 1101; 服务器无应答: -2
            MainForm.wx.Config.wxsid = "old";
            wxActionInfo wrongSid = Text("@@g1");
            MainForm.wx.ActionList.Add(wrongSid);
            WaitFor(() => wrongSid.Num == wxAction.MaxTries && MainForm.wx.ActionList.Count == 0);
            Assert.Equal(-1, wrongSid.Result);
            server.Server.Stop();
            wxActionInfo noAnswer = Text("@@g1");
            MainForm.wx.ActionList.Add(noAnswer);
            WaitFor(() => MainForm.wx.ActionList.Count == 0);
            // With no server, the action ends with -2.
            Assert.Equal(-2, noAnswer.Result);
            // Only the good send was ever carried out.
            Assert.Single(server.Done);
        }

        [Fact]
        public void RemarkMembersAndVerifyFillTheirTemplates()
        {
            string g = MainForm.wx.GroupList[0].UserName, u1 = server.People[2].UserName, u2 = server.People[4].UserName;
            MainForm.wx.ActionList.AddRange(new[]
            {
                new wxActionInfo { SendType = SendType.修改备注, ActionData = new wxActionInfo_editremark { UserName = "@u1", RemarkName = "备注\"1\"" } },
                new wxActionInfo { SendType = SendType.增删成员, ActionData = new wxActionInfo_edituser { GroupUserName = g, Type = 0, UserNameList = { u1, u2 } } },
                new wxActionInfo { SendType = SendType.增删成员, ActionData = new wxActionInfo_edituser { GroupUserName = g, Type = 1, UserNameList = { u2 } } },
                new wxActionInfo { SendType = SendType.通过好友验证, ActionData = new wxActionInfo_verifymsg { UserName = "@u3", Ticket = "v3" } },
            });
            StartQueue();
            WaitFor(() => server.Done.Count == 4);
            // Type 0 adds and Type 1 removes, and several members are joined with commas in one
            // request.
            Assert.Equal(new[] { "remark @u1 备注\"1\"", "add " + g + " " + u1 + "," + u2, "del " + g + " " + u2, "verify @u3" }, server.Done);
        }

        private static wxActionInfo Text(string to)
        {
            return new wxActionInfo { SendType = SendType.发送内容, ActionData = new wxActionInfo_send { Content = "hi", FromUserName = "@me", ToUserName = to } };
        }

        private static void StartQueue()
        {
            Call(MainForm.wx, "StartQueue");
        }

        private static void WaitFor(Func<bool> done)
        {
            // Polls for up to 400 × 50 ms = 20 s and returns without failing; the assertions after
            // it report a timeout.
            for (int i = 0; i < 400 && !done(); i++)
                Thread.Sleep(50);
        }

        /// <summary>
        /// Runs open (which shows a T modally), drives the T once it is open, then closes it if still open.
        /// </summary>
        private static void Modal<T>(Action open, Action<T> drive) where T : Form
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f is T && f.Modal)
                        {
                            // Stopped before drive, so each call handles only one form.
                            timer.Stop();
                            drive((T)f);
                            f.Close();
                            return;
                        }
                };
                timer.Start();
                // open blocks in the dialog's modal loop until the dialog closes, and the timer is
                // disposed after that.
                open();
            }
        }
    }
}
