using BRARITIA.bll;
using BRARITIA.MyForm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static BRARITIA.bll.MyInfoClass;

namespace BRARITIA.Tests
{
    public class DataTests
    {
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        private static bool started;
        private readonly Sqlite_helper db = new Sqlite_helper();

        public DataTests()
        {
            if (!started)
                FirstStart(() => { });
        }

        [Fact]
        public void FirstStartUpgradesTheShippedDatabaseAndLoadsTheLists()
        {
            FirstStart(() =>
            {
                Assert.DoesNotContain("wu_all_integral", Columns("wx_user_tb"));
                Assert.DoesNotContain("wg_reply_innum", Columns("wx_group_tb"));
                db.Sql_Execute("insert into wx_bw_tb(wb_uin,wb_nic,wb_type) values('w1','W',1),('b1','B',2)");
            });
            Assert.Contains("wu_lxqd", Columns("wx_user_tb"));
            Assert.Contains("wu_integral", Columns("wx_user_tb"));
            Assert.Contains("wg_reply_type2", Columns("wx_group_tb"));
            Assert.Contains("wgie_state", Columns("wx_giftexchange_tb"));
            Assert.Contains("wo_wu_uin", Columns("wx_order_tb"));
            Assert.Equal("w1", string.Join(",", MainForm.WhiteList.Select(u => u.Uin)));
            Assert.Equal("b1", string.Join(",", MainForm.BlackList.Select(u => u.Uin)));
        }

        [Fact]
        public void UserManagementListsSearchesEditsShowsOrdersAndDeletes()
        {
            db.Sql_Execute("delete from wx_user_tb");
            db.Sql_Execute("delete from wx_order_tb");
            db.Sql_Execute("insert into wx_user_tb(wu_uin,wu_nic,wu_integral,wu_wqr_integral,wu_orderendnum4) values('ann01','Ann',10,2,'1234'),('bob01','Bob',0,0,'')");
            db.Sql_Execute("insert into wx_order_tb(wo_ordernum,wo_state,wo_wu_uin) values('1',3,'ann01'),('2',14,'ann01'),('3',12,'ann01'),('4',13,'ann01'),('5',12,'bob01')");
            using (var form = new OrderUserForm())
            {
                var grid = Get<DataGridView>(form, "dataGridView1");
                Assert.Equal("ann01,bob01", string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value)));
                Assert.Equal("1234", grid.Rows[0].Cells[10].Value);
                Get<TextBox>(form, "textBox6").Text = "Bo";
                Call(form, "label18_Click", null, EventArgs.Empty);
                Assert.Equal("bob01", Visible(grid, 1));

                Click(form, 5, 0, f => Type(f, "88"));
                Click(form, 6, 0, f => Type(f, "7"));
                Assert.Equal(new[] { "数字输入有误" }, Click(form, 6, 0, f => Type(f, "x")));
                Click(form, 10, 0, f => Type(f, "1111\r\n2222,"));
                Assert.Equal("88|7|1111,2222", Row("select wu_integral||'|'||wu_wqr_integral||'|'||wu_orderendnum4 from wx_user_tb where wu_uin='ann01'"));
                Assert.Equal(88, grid.Rows[0].Cells[5].Value);

                int rows = -1;
                Action<Form> count = f => { rows = Get<DataGridView>(f, "dataGridView1").Rows.Count; f.Close(); };
                Click(form, 8, 0, count);
                Assert.Equal(2, rows);
                Click(form, 9, 0, count);
                Assert.Equal(1, rows);
                Click(form, 11, 0, count);
                Assert.Equal(4, rows);

                Assert.Equal(new[] { "确定要删除用户?", "已删除" }, Click(form, 12, 1, null));
                Assert.Equal("ann01", Row("select group_concat(wu_uin) from wx_user_tb"));
                Assert.Equal(new[] { "确定要清空用户表?", "清空完成" }, Drive(() => Call(form, "label3_Click", null, EventArgs.Empty), null));
                Assert.Equal("0", Row("select count(*) from wx_user_tb"));
            }
        }

        [Fact]
        public void GiftExchangeListsFiltersSearchesAndMarksTickedRowsExchanged()
        {
            db.Sql_Execute("delete from wx_giftexchange_tb");
            db.Sql_Execute("insert into wx_giftexchange_tb(wgie_wu_uin,wgie_wu_nic,wgie_title,wgie_integral,wgie_state,wgie_time) values('ann01','Ann','杯子',100,1,1500000000),('bob01','Bob','伞',50,2,1500000000),('cat01','Cat','书',20,0,1500000000)");
            using (var form = new ExchangDetailForm())
            {
                var grid = Get<DataGridView>(form, "dataGridView1");
                Assert.Equal("cat01,bob01,ann01", Visible(grid, 3));
                Call(form, "label2_Click", null, EventArgs.Empty);
                Assert.Equal("bob01", Visible(grid, 3));
                Call(form, "label3_Click", null, EventArgs.Empty);
                Assert.Equal("ann01", Visible(grid, 3));
                Call(form, "label1_Click", null, EventArgs.Empty);
                Assert.Equal("cat01,bob01,ann01", Visible(grid, 3));
                Get<TextBox>(form, "textBox6").Text = "Cat";
                Call(form, "label18_Click", null, EventArgs.Empty);
                Assert.Equal("cat01", Visible(grid, 3));

                grid.Rows[2].Cells[0].Value = true;
                Assert.Equal(new[] { "修改成功!数据已更新!请重新打开本窗口!" }, Drive(() => Call(form, "label4_Click", null, EventArgs.Empty), null));
                Assert.Equal("2,2,0", Row("select group_concat(wgie_state) from wx_giftexchange_tb"));
            }
        }

        [Fact]
        public void WhiteListAddsRemovesMovesAndSearches()
        {
            ListJob(() => new WhiteListSetting(), true);
        }

        [Fact]
        public void BlackListAddsRemovesMovesAndSearches()
        {
            ListJob(() => new BlackListSetting(), false);
        }

        private void ListJob(Func<Form> open, bool white)
        {
            db.Sql_Execute("delete from wx_bw_tb");
            MyWxDBClass.LoadBWInfo();
            SetContacts();
            List<BW_UserInfo> own = white ? MainForm.WhiteList : MainForm.BlackList, other = white ? MainForm.BlackList : MainForm.WhiteList;
            string ownType = white ? "1" : "2", otherType = white ? "2" : "1";
            using (var form = open())
            {
                var grid = Get<DataGridView>(form, "dataGridView1");
                var box = Get<TextBox>(form, "textBox6");
                Action add = () => Call(form, "label1_Click", null, EventArgs.Empty);
                box.Text = " ann01 ";
                add();
                box.Text = "Bob|--微信号:bob01|--群:G";
                add();
                box.Text = "nobody";
                Assert.Equal(new[] { "未找到此人,添加失败" }, Drive(add, null));
                Assert.Equal("ann01,bob01", string.Join(",", own.Select(u => u.Uin + "")));
                Assert.Equal("Ann,Bob", Visible(grid, 2));
                Assert.Equal("ann01:" + ownType + ",bob01:" + ownType, Row("select group_concat(wb_uin||':'||wb_type) from wx_bw_tb"));

                box.Text = "Bo";
                Call(form, "label18_Click", null, EventArgs.Empty);
                Assert.Equal("bob01", Visible(grid, 1));

                Click(form, 5, 0, null);
                Assert.Equal("bob01", string.Join(",", own.Select(u => u.Uin)));
                Assert.Equal("ann01", string.Join(",", other.Select(u => u.Uin)));
                Assert.Equal("bob01:" + ownType + ",ann01:" + otherType, Row("select group_concat(wb_uin||':'||wb_type) from wx_bw_tb"));
                Click(form, 4, 0, null);
                Assert.Empty(own);
                Assert.Equal("ann01:" + otherType, Row("select group_concat(wb_uin||':'||wb_type) from wx_bw_tb"));

                box.Text = "bob01";
                add();
                Call(form, "label3_Click", null, EventArgs.Empty);
                Assert.Empty(own);
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal("ann01", string.Join(",", other.Select(u => u.Uin)));
                Assert.Equal("ann01:" + otherType, Row("select group_concat(wb_uin||':'||wb_type) from wx_bw_tb"));
            }
        }

        [Fact]
        public void WelcomeEditorFromGroupFormLoadsDefaultsChecksInNumAndSavesByRoomId()
        {
            db.Sql_Execute("delete from wx_group_tb");
            SetContacts();
            string loaded = null, pasted = null, byDefault = null;
            List<string> shown;
            using (var groups = new GroupForm())
            {
                GroupForm.UpdateGroup();
                shown = Click(groups, 7, 0, f =>
                {
                    TextBox text = Get<TextBox>(f, "textBox2"), num = Get<TextBox>(f, "textBox6");
                    CheckBox auto = Get<CheckBox>(f, "checkBox1"), open = Get<CheckBox>(f, "checkBox2");
                    loaded = text.Text + "|" + open.Checked + "|" + num.Text + "|" + auto.Checked;
                    text.Text = string.Empty;
                    Call(f, "label3_Click", null, EventArgs.Empty);
                    Call(f, "label4_Click", null, EventArgs.Empty);
                    pasted = text.Text;
                    Call(f, "label7_Click", null, EventArgs.Empty);
                    byDefault = text.Text;
                    auto.Checked = true;
                    text.Text = "[被邀请人]";
                    num.Text = "3";
                    Call(f, "label6_Click", null, EventArgs.Empty);
                    num.Text = "x";
                    Call(f, "label6_Click", null, EventArgs.Empty);
                    text.Text = "hi[图片,a.png]";
                    num.Text = "3";
                    open.Checked = false;
                    Call(f, "label6_Click", null, EventArgs.Empty);
                });
            }
            Assert.Equal(Properties.Settings.Default.msg12 + "|True|5|False", loaded);
            Assert.Equal("[被邀请人][邀请人]", pasted);
            Assert.Equal("欢迎新人@[被邀请人] 加入本群！\r\n----感谢@[邀请人] 的邀请", byDefault);
            Assert.Equal(2, shown.Count);
            Assert.StartsWith("2人以上进群发消息无法携带变量", shown[0]);
            Assert.Equal("输入的数字有误!", shown[1]);
            Assert.Equal("room1|G|hi[图片,a.png]|0|3|1", Row("select wg_roomid||'|'||wg_nic||'|'||wg_reply_content||'|'||wg_reply_type||'|'||wg_reply_innum||'|'||wg_reply_type2 from wx_group_tb"));
            var info = MyWxDBClass.GetReplyGroupInfo("room1");
            Assert.Equal("hi[图片,a.png]|False|3|True", info.Content + "|" + info.Open + "|" + info.InNum + "|" + info.DsrAuto);
        }

        [Fact]
        public void ExportWritesBothFilesFromSettingFormsQueries()
        {
            db.Sql_Execute("delete from wx_user_tb");
            db.Sql_Execute("delete from wx_order_tb");
            db.Sql_Execute("insert into wx_user_tb(wu_uin,wu_nic,wu_integral) values('ann01','Ann',10)");
            db.Sql_Execute("insert into wx_order_tb(wo_ordernum,wo_state,wo_wu_uin,wo_createtime) values('9001',14,'ann01',1500000000)");
            // the SQL label14_Click runs, read from its IL
            MethodInfo export = typeof(SettingForm).GetMethod("label14_Click", Any);
            byte[] il = export.GetMethodBody().GetILAsByteArray();
            var sqls = new List<string>();
            for (int i = 0; i + 4 < il.Length; i++)
            {
                if (il[i] != 0x72)
                    continue;
                try { sqls.Add(export.Module.ResolveString(BitConverter.ToInt32(il, i + 1))); }
                catch (ArgumentException) { }
            }
            sqls.RemoveAll(s => !s.StartsWith("select"));
            Assert.Equal(2, sqls.Count);
            for (int i = 0; i < 2; i++)
            {
                string path = Path.Combine(Path.GetTempPath(), "export" + i + ".xls");
                Assert.True(ToExcel.WriteExcelByStream(MyWxDBClass.SqlDataTable(sqls[i]), path, "utf-8"));
                string[] lines = File.ReadAllLines(path, Encoding.Default);
                Assert.StartsWith("编号\t", lines[0]);
                Assert.Contains(i == 0 ? "ann01\tAnn\t10\t" : "\t9001\t", lines[1]);
            }
        }

        [Fact]
        public void LookupsUseFriendsAndMembersAndNeverRecurse()
        {
            SetContacts();
            MainForm.wx.GroupList[0].MemberList.Add(new wxUserInfo { UserName = "@stranger", NickName = "S" });
            MainForm.wx.UserList.Add(new wxUserInfo { UserName = "@et", NickName = "E", RemarkName = "E_et_123", Isuserlist = true });
            var members = MainForm.wx.GroupList[0].MemberList;
            Assert.Equal("ann01", members[1].Wxh);
            Assert.Equal(string.Empty, members[2].Uin);
            Assert.Equal("et_123", MyFindClass.User_UserNameToWxh("@et"));
            Assert.Equal("Ann|Bob|E|", MyFindClass.User_UinToNicName("ann01", "") + "|" + MyFindClass.User_UinToNicName("bob01", "@@g1") + "|" + MyFindClass.User_UinToNicName("et_123", "") + "|" + MyFindClass.User_UinToNicName("bob01", "@@other"));
            Assert.Equal("room1|3|True|G", MyFindClass.Group_UserNameToChatroomID("@@g1") + "|" + MyFindClass.Group_UserNameToCount("@@g1") + "|" + MyFindClass.HaveUin("@@g1") + "|" + MyFindClass.Group_UserNameToNicName("@@g1"));
            Assert.Equal("|0|False|", MyFindClass.Group_UserNameToChatroomID("@@x") + "|" + MyFindClass.Group_UserNameToCount("@@x") + "|" + MyFindClass.HaveUin("@@x") + "|" + MyFindClass.Group_UserNameToNicName("@@x"));
            Assert.Equal(new[] { "G" }, MyFindClass.User_WxhToGroupNicList("ann01"));
            Assert.Empty(MyFindClass.User_WxhToGroupNicList("nobody"));
        }

        [Fact]
        public void StoreReportsFailuresAndKeepsQuotedValues()
        {
            db.Sql_Execute("delete from wx_user_tb");
            db.Sql_Execute("delete from wx_group_tb");
            db.Sql_Execute("insert into wx_user_tb(wu_uin,wu_nic) values(?,?)", "o'k", "O");
            string msg;
            Assert.True(MyWxDBClass.EditUserNum("o'k", "O", 5, 3, out msg));
            Assert.False(MyWxDBClass.EditUserNum("none", "Nobody", 5, 4, out msg));
            Assert.Contains("Nobody", msg);
            Assert.False(MyWxDBClass.EditUserNum("o'k", "O", 5, 7, out msg));
            Assert.NotEmpty(msg);
            Assert.True(MyWxDBClass.DelOrderUsers(new List<string> { "o'k" }));
            Assert.Equal("0", Row("select count(*) from wx_user_tb"));
            Assert.False(MyWxDBClass.EditGiftExchange(new List<string> { "999999" }));

            SetContacts();
            Assert.False(MyWxDBClass.UpDateReplyGroupInfo("@@unknown", "x", true, 5, false));
            var fresh = MyWxDBClass.GetReplyGroupInfo("room1");
            Assert.Equal(Properties.Settings.Default.msg12 + "|True|5|False", fresh.Content + "|" + fresh.Open + "|" + fresh.InNum + "|" + fresh.DsrAuto);
            Assert.True(MyWxDBClass.UpDateReplyGroupInfo("@@g1", "a", true, 2, false));
            Assert.True(MyWxDBClass.UpDateReplyGroupInfo("@@g1", "b", true, 4, false));
            Assert.Equal("1|b|4", Row("select count(*)||'|'||max(wg_reply_content)||'|'||max(wg_reply_innum) from wx_group_tb"));
            Assert.Null(db.Sql_Column("select nothing from wx_user_tb"));
        }

        [Fact]
        public void ConfigSavesAndReadsControlStatesSkippingListedNames()
        {
            string path = Path.Combine(Path.GetTempPath(), "Setting.ini");
            File.Delete(path);
            using (var form = new Form { Name = "F" })
            {
                var text = new TextBox { Name = "textBox1", Multiline = true, Text = "a\\n\r\nb" };
                var skipped = new TextBox { Name = "textBox2", Text = "keep" };
                var check = new CheckBox { Name = "checkBox1", Checked = true };
                var combo = new ComboBox { Name = "comboBox1", DropDownStyle = ComboBoxStyle.DropDownList };
                combo.Items.AddRange(new object[] { "x", "y" });
                combo.SelectedIndex = 1;
                var panel = new Panel();
                panel.Controls.AddRange(new Control[] { text, check, combo, skipped });
                form.Controls.Add(panel);
                MyConfigClass.Save(form, path, new List<string> { "textBox2" });
                text.Text = skipped.Text = "changed";
                check.Checked = false;
                combo.SelectedIndex = 0;
                MyConfigClass.Read(form, path, new List<string>());
                Assert.Equal("a\\n\r\nb|changed|True|y", text.Text + "|" + skipped.Text + "|" + check.Checked + "|" + combo.Text);
            }
        }

        // 首次启动: 发布的数据库放回 Data\, 以测试模式运行 Program.Main(更新检查指向本机), 打开的窗口随即关掉;
        // Main 在 Application.StartupPath(测试运行器的目录)下建的空 Data 目录删掉
        private void FirstStart(Action beforeMain)
        {
            started = true;
            File.Copy(Path.Combine(Path.GetDirectoryName(Sqlite_helper.DBPath), "shipped.db"), Sqlite_helper.DBPath, true);
            beforeMain();
            var settings = Properties.Settings.Default;
            var server = new Stubs.StubServer();
            server.Start();
            server.Routes["/" + settings.ProName + "/version.txt"] = r => Stubs.StubReply.Text(settings.ver);
            string serverPath = settings.ServerPath, cwd = Environment.CurrentDirectory, made = Path.Combine(Application.StartupPath, "Data");
            bool had = Directory.Exists(made);
            settings.ServerPath = server.Url;
            settings.Test = true;
            try
            {
                MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                Drive(() => main.Invoke(null, new object[] { new string[0] }), f => f.Close());
            }
            finally
            {
                settings.Test = false;
                settings.ServerPath = serverPath;
                Environment.CurrentDirectory = cwd;
                if (!had && Directory.Exists(made) && !Directory.EnumerateFileSystemEntries(made).Any())
                    Directory.Delete(made);
                server.Stop();
            }
        }

        private static void SetContacts()
        {
            MainForm.wx.UserList.Clear();
            MainForm.wx.GroupList.Clear();
            MainForm.wx.UserList.Add(new wxUserInfo { UserName = "@ann", NickName = "Ann", Wxh = "ann01", Isuserlist = true, IsFriend = true });
            var group = new wxGroupInfo { UserName = "@@g1", NickName = "G", ChatRoomID = "room1", IsSync = true };
            group.MemberList.Add(new wxUserInfo { UserName = "@bob", NickName = "Bob", Wxh = "bob01" });
            group.MemberList.Add(new wxUserInfo { UserName = "@ann", NickName = "Ann" });
            MainForm.wx.GroupList.Add(group);
        }

        /// <summary>
        /// Runs act while a timer answers each window it opens: message boxes are answered Yes and their
        /// text returned, other windows go to answer.
        /// </summary>
        private static List<string> Drive(Action act, Action<Form> answer)
        {
            var shown = new List<string>();
            var seen = new HashSet<Form>();
            Exception failure = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!f.Visible || !seen.Add(f))
                        continue;
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        shown.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                        f.DialogResult = DialogResult.Yes;
                    }
                    else if (answer != null)
                    {
                        // answered from the message queue, so the timer still ticks while the answer waits on a dialog
                        f.BeginInvoke((Action)(() =>
                        {
                            try { answer(f); }
                            catch (Exception ex) { failure = failure ?? ex; f.Close(); }
                        }));
                    }
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
            if (failure != null)
                throw failure;
            return shown;
        }

        private static List<string> Click(Form form, int column, int row, Action<Form> answer)
        {
            string handler = form.GetType().GetMethod("dataGridView1_CellContentClick", Any) != null ? "dataGridView1_CellContentClick" : "dataGridView1_CellClick";
            return Drive(() => Call(form, handler, null, new DataGridViewCellEventArgs(column, row)), answer);
        }

        // J_EditNumForm confirms with Enter, J_PublicForm with its 确定 label
        private static void Type(Form f, string text)
        {
            Get<TextBox>(f, "textBox6").Text = text;
            if (f is J_PublicForm)
                Call(f, "label6_Click", null, EventArgs.Empty);
            else
                Call(f, "textBox6_KeyDown", null, new KeyEventArgs(Keys.Return));
        }

        private static object Call(object target, string name, params object[] args)
        {
            try { return target.GetType().GetMethod(name, Any).Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        private static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        private static string Visible(DataGridView grid, int cell)
        {
            return string.Join(",", grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => r.Cells[cell].Value));
        }

        private string Row(string sql)
        {
            return db.Sql_Column(sql)[0];
        }

        private List<string> Columns(string table)
        {
            return db.Sql_Column("select name from pragma_table_info(?)", table);
        }
    }
}
