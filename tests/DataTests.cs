/*
 * Tests the SQLite-backed parts of the program: the schema upgrade of the shipped database, the
 * user, gift, black/white and welcome-editor forms, export, contact lookups and the store methods.
 * The first instance copies shipped.db over the working database, runs the upgrade statements
 * found in Program.Main, then builds a MainForm to load the lists. Each test then deletes and
 * seeds the tables it uses. Form handlers are called by name through Call, and Drive answers the
 * modal windows they open from a timer.
 */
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
using static BRARITIA.Tests.Reach;
using static BRARITIA.bll.MyInfoClass;

namespace BRARITIA.Tests
{
    public class DataTests
    {
        /// <summary>
        /// Lets reflection reach private members such as msgbox_text and label14_Click.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Static because xUnit builds a new instance for each test, so only the first DataTests
        /// instance in the run performs FirstStart.
        /// </summary>
        private static bool started;
        private readonly Sqlite_helper db = new Sqlite_helper();

        public DataTests()
        {
            // Whichever test runs first triggers this.
            // FirstStartUpgradesTheShippedDatabaseAndLoadsTheLists also calls FirstStart itself.
            if (!started)
                FirstStart(() => { });
        }

        [Fact]
        public void FirstStartUpgradesTheShippedDatabaseAndLoadsTheLists()
        {
            // The callback runs after the copy and before the upgrade, so the columns are checked
            // absent there and the list rows go into the old schema.
            FirstStart(() =>
            {
                Assert.DoesNotContain("wu_all_integral", Columns("wx_user_tb"));
                Assert.DoesNotContain("wg_reply_innum", Columns("wx_group_tb"));
                db.Sql_Execute("insert into wx_bw_tb(wb_uin,wb_nic,wb_type) values('w1','W',1),('b1','B',2)");
            });
            Assert.Contains("wu_lxqd", Columns("wx_user_tb"));
            Assert.Contains("wg_reply_type2", Columns("wx_group_tb"));
            Assert.Contains("wgie_state", Columns("wx_giftexchange_tb"));
            // The rows with wb_type 1 load into WhiteList and those with 2 into BlackList, through
            // the MainForm built in FirstStart.
            Assert.Equal("w1|b1", string.Join(",", MainForm.WhiteList.Select(u => u.Uin)) + "|" + string.Join(",", MainForm.BlackList.Select(u => u.Uin)));
        }

        [Fact]
        public void UserManagementListsSearchesEditsShowsOrdersAndDeletes()
        {
            db.Sql_Execute("delete from wx_user_tb");
            db.Sql_Execute("delete from wx_order_tb");
            // Ann has points and order tail 1234, Bob has none. Ann has four orders with states 3,
            // 14, 12 and 13, Bob has one.
            db.Sql_Execute("insert into wx_user_tb(wu_uin,wu_nic,wu_integral,wu_wqr_integral,wu_orderendnum4) values('ann01','Ann',10,2,'1234'),('bob01','Bob',0,0,'')");
            db.Sql_Execute("insert into wx_order_tb(wo_ordernum,wo_state,wo_wu_uin) values('1',3,'ann01'),('2',14,'ann01'),('3',12,'ann01'),('4',13,'ann01'),('5',12,'bob01')");
            using (var form = new OrderUserForm())
            {
                var grid = Field<DataGridView>(form, "dataGridView1");
                // Column 1 holds the Uin and column 10 holds the order tail numbers.
                Assert.Equal("ann01,bob01", Visible(grid, 1));
                Assert.Equal("1234", grid.Rows[0].Cells[10].Value);
                Field<TextBox>(form, "textBox6").Text = "Bo";
                // label18 searches on textBox6. A row that doesn't match is hidden, not removed,
                // so row 0 is still Ann in the clicks below.
                Tap(form, "label18");
                Assert.Equal("bob01", Visible(grid, 1));

                // Columns 5, 6 and 10 each open an edit form that Type fills in and confirms.
                Click(form, 5, 0, f => Type(f, "88"));
                Click(form, 6, 0, f => Type(f, "7"));
                // A non-number is refused with an error box, and the stored value stays 7.
                Assert.Equal(new[] { "数字输入有误" }, Click(form, 6, 0, f => Type(f, "x")));
                // The line break becomes a comma and the trailing comma is dropped, giving
                // 1111,2222.
                Click(form, 10, 0, f => Type(f, "1111\r\n2222,"));
                Assert.Equal("88|7|1111,2222", Row("select wu_integral||'|'||wu_wqr_integral||'|'||wu_orderendnum4 from wx_user_tb where wu_uin='ann01'"));

                var rows = new List<int>();
                // Columns 8, 9 and 11 open order lists for Ann. Each list's row count is recorded
                // before the form is closed, giving 2, 1 and 4.
                foreach (int column in new[] { 8, 9, 11 })
                    Click(form, column, 0, f => { rows.Add(Field<DataGridView>(f, "dataGridView1").Rows.Count); f.Close(); });
                Assert.Equal(new[] { 2, 1, 4 }, rows);

                // Row 1 is Bob, and column 12 deletes him after the Yes that Drive gives.
                Assert.Equal(new[] { "确定要删除用户?", "已删除" }, Click(form, 12, 1, null));
                Assert.Equal("ann01", Row("select group_concat(wu_uin) from wx_user_tb"));
                // label3 empties the whole user table after its own confirmation.
                Assert.Equal(new[] { "确定要清空用户表?", "清空完成" }, Drive(() => Tap(form, "label3"), null));
                Assert.Equal("0", Row("select count(*) from wx_user_tb"));
            }
        }

        [Fact]
        public void GiftExchangeListsFiltersSearchesAndMarksTickedRowsExchanged()
        {
            db.Sql_Execute("delete from wx_giftexchange_tb");
            // The states are Ann 1, Bob 2 and Cat 0.
            db.Sql_Execute("insert into wx_giftexchange_tb(wgie_wu_uin,wgie_wu_nic,wgie_title,wgie_state,wgie_time) values('ann01','Ann','杯子',1,1500000000),('bob01','Bob','伞',2,1500000000),('cat01','Cat','书',0,1500000000)");
            using (var form = new ExchangDetailForm())
            {
                var grid = Field<DataGridView>(form, "dataGridView1");
                var seen = new List<string>();
                // label2 shows only state 2, label3 only state 1, and label1 every row,
                // last-inserted first.
                foreach (string filter in new[] { "label2", "label3", "label1" })
                {
                    Tap(form, filter);
                    seen.Add(Visible(grid, 3));
                }
                Assert.Equal(new[] { "bob01", "ann01", "cat01,bob01,ann01" }, seen);
                // The search matches either the nickname or the gift title.
                Field<TextBox>(form, "textBox6").Text = "Cat";
                Tap(form, "label18");
                Assert.Equal("cat01", Visible(grid, 3));
                Field<TextBox>(form, "textBox6").Text = "伞";
                Tap(form, "label18");
                Assert.Equal("bob01", Visible(grid, 3));

                // Row 2 in the unfiltered order is Ann. Ticking her and saving with label4 moves
                // her state from 1 to 2, so the states in table order read 2,2,0.
                grid.Rows[2].Cells[0].Value = true;
                Assert.Equal(new[] { "修改成功!数据已更新!请重新打开本窗口!" }, Drive(() => Tap(form, "label4"), null));
                Assert.Equal("2,2,0", Row("select group_concat(wgie_state) from wx_giftexchange_tb"));
            }
        }

        [Fact]
        public void WhiteListAddsRemovesMovesAndSearches()
        {
            ListJob(new WhiteListSetting(), true);
        }

        [Fact]
        public void BlackListAddsRemovesMovesAndSearches()
        {
            ListJob(new BlackListSetting(), false);
        }

        /// <summary>
        /// Shared by both list forms. o is the type stored for the form's own list and t is the
        /// other list's type. lists() prints the own list, the other list and the table, each in
        /// stored order.
        /// </summary>
        private void ListJob(Form form, bool white)
        {
            // Empties the table and reloads, so both in-memory lists start empty.
            db.Sql_Execute("delete from wx_bw_tb");
            MyWxDBClass.LoadBWInfo();
            SetContacts();
            List<BW_UserInfo> own = white ? MainForm.WhiteList : MainForm.BlackList, other = white ? MainForm.BlackList : MainForm.WhiteList;
            string o = white ? ":1" : ":2", t = white ? ":2" : ":1";
            Func<string> lists = () => string.Join(",", own.Select(u => u.Uin)) + "|" + string.Join(",", other.Select(u => u.Uin)) + "|" + Row("select group_concat(wb_uin||':'||wb_type) from wx_bw_tb");
            using (form)
            {
                var grid = Field<DataGridView>(form, "dataGridView1");
                var box = Field<TextBox>(form, "textBox6");
                // Surrounding spaces are trimmed, and ann01 is found as a friend.
                box.Text = " ann01 ";
                Tap(form, "label1");
                // The search-result line, with nickname, Wxh and group, finds Bob as a member of
                // G.
                box.Text = "Bob|--微信号:bob01|--群:G";
                Tap(form, "label1");
                box.Text = "nobody";
                Assert.Equal(new[] { "未找到此人,添加失败" }, Drive(() => Tap(form, "label1"), null));
                // Both are added to the form's own list and stored with its type; nobody is added
                // for nobody.
                Assert.Equal("ann01,bob01||ann01" + o + ",bob01" + o, lists());

                box.Text = "Bo";
                Tap(form, "label18");
                Assert.Equal("bob01", Visible(grid, 1));

                // Column 5 on row 0, still Ann while hidden, moves her to the other list and
                // changes her stored type.
                Click(form, 5, 0, null);
                Assert.Equal("bob01|ann01|bob01" + o + ",ann01" + t, lists());
                // Row 0 is now Bob, and column 4 removes him from the list and from the table.
                Click(form, 4, 0, null);
                Assert.Equal("|ann01|ann01" + t, lists());

                box.Text = "bob01";
                Tap(form, "label1");
                // label3 clears only the own list. Ann, in the other list, keeps her row.
                Tap(form, "label3");
                Assert.Equal("|ann01|ann01" + t, lists());
                Assert.Equal(0, grid.Rows.Count);
            }
        }

        [Fact]
        public void WelcomeEditorFromGroupFormLoadsDefaultsChecksInNumAndSavesByRoomId()
        {
            db.Sql_Execute("delete from wx_group_tb");
            SetContacts();
            var seen = new List<string>();
            List<string> shown;
            using (var groups = new GroupForm())
            {
                // UpdateGroup fills the grid from GroupList, so row 0 is G and column 7 opens its
                // welcome editor.
                GroupForm.UpdateGroup();
                shown = Click(groups, 7, 0, f =>
                {
                    TextBox text = Field<TextBox>(f, "textBox2"), num = Field<TextBox>(f, "textBox6");
                    CheckBox auto = Field<CheckBox>(f, "checkBox1"), open = Field<CheckBox>(f, "checkBox2");
                    // Records the values first shown for a group with no stored row: the msg12
                    // text, Open on, a count of 5 and DsrAuto off.
                    seen.Add(text.Text + "|" + open.Checked + "|" + num.Text + "|" + auto.Checked);
                    text.Text = string.Empty;
                    // label3 and label4 insert the invitee and inviter placeholders into the
                    // emptied text.
                    Tap(f, "label3");
                    Tap(f, "label4");
                    seen.Add(text.Text);
                    // label7 puts back the built-in welcome text.
                    Tap(f, "label7");
                    seen.Add(text.Text);
                    auto.Checked = true;
                    text.Text = "[被邀请人]";
                    num.Text = "3";
                    // With DsrAuto on, a text containing placeholders is refused with the first
                    // message.
                    Tap(f, "label6");
                    num.Text = "x";
                    // A count that is not a number is refused with the second message.
                    Tap(f, "label6");
                    text.Text = "hi[图片,a.png]";
                    num.Text = "3";
                    open.Checked = false;
                    // This save succeeds: the text has no placeholders, the count is 3 and Open is
                    // off.
                    Tap(f, "label6");
                });
            }
            Assert.Equal(new[] { Properties.Settings.Default.msg12 + "|True|5|False", "[被邀请人][邀请人]", "欢迎新人@[被邀请人] 加入本群！\r\n----感谢@[邀请人] 的邀请" }, seen);
            // Only the first line of each message is compared.
            Assert.Equal(new[] { "2人以上进群发消息无法携带变量", "输入的数字有误!" }, shown.Select(m => m.Split('\r')[0]));
            // The saved row is keyed by the room id room1 and also stores the group nickname.
            Assert.Equal("room1|G", Row("select wg_roomid||'|'||wg_nic from wx_group_tb"));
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
            // label14_Click's SQL, read from its IL (its save dialogs can't be answered here)
            List<string> sqls = Literals(typeof(SettingForm).GetMethod("label14_Click", Any));
            sqls.RemoveAll(s => !s.StartsWith("select"));
            Assert.Equal(2, sqls.Count);
            for (int i = 0; i < 2; i++)
            {
                string path = Path.Combine(Path.GetTempPath(), "export" + i + ".xls");
                Assert.True(ToExcel.WriteExcelByStream(MyWxDBClass.SqlDataTable(sqls[i]), path, "utf-8"));
                string[] lines = File.ReadAllLines(path, Encoding.Default);
                // Columns are separated by tabs. The header begins with 编号, and the first data row
                // holds ann01's user row or order 9001.
                Assert.StartsWith("编号\t", lines[0]);
                Assert.Contains(i == 0 ? "ann01\tAnn\t10\t" : "\t9001\t", lines[1]);
            }
        }

        [Fact]
        public void LookupsUseFriendsAndMembersAndNeverRecurse()
        {
            SetContacts();
            MainForm.wx.GroupList[0].MemberList.Add(new wxUserInfo { UserName = "@stranger", NickName = "S" });
            var members = MainForm.wx.GroupList[0].MemberList;
            // Ann's member entry has no Wxh of its own and gets ann01 from the friend with the
            // same UserName. The stranger gets an empty Uin.
            Assert.Equal("ann01|", members[1].Wxh + "|" + members[2].Uin);
            // An empty group argument finds Ann among friends. bob01 is found in @@g1 but not in a
            // group that isn't loaded, which gives an empty string.
            Assert.Equal("Ann|Bob|", MyFindClass.User_UinToNicName("ann01", "") + "|" + MyFindClass.User_UinToNicName("bob01", "@@g1") + "|" + MyFindClass.User_UinToNicName("bob01", "@@other"));
            Func<string, string> group = u => MyFindClass.Group_UserNameToChatroomID(u) + "|" + MyFindClass.Group_UserNameToCount(u) + "|" + MyFindClass.HaveUin(u) + "|" + MyFindClass.Group_UserNameToNicName(u);
            // @@g1 gives room1, 3 members (Bob, Ann and the stranger), True and G. An unknown
            // group gives empty strings, 0 and False.
            Assert.Equal("room1|3|True|G/|0|False|", group("@@g1") + "/" + group("@@x"));
            Assert.Equal(new[] { "G" }, MyFindClass.User_WxhToGroupNicList("ann01"));
            // 备注里 _et_ 之后是微信号
            members.Add(new wxUserInfo { UserName = "@cat", NickName = "Cat", RemarkName = "Cat_et_cat01" });
            members.Add(new wxUserInfo { UserName = "@dan", NickName = "Dan", RemarkName = "Dan_et_dan01" });
            // After Bob, Ann and the stranger, the two new members sit at indexes 3 and 4.
            Assert.Equal("cat01|dan01", members[3].Wxh + "|" + members[4].Uin);
        }

        [Fact]
        public void StoreReportsFailuresKeepsQuotesAndSavesOneRowPerRoom()
        {
            db.Sql_Execute("delete from wx_user_tb");
            db.Sql_Execute("delete from wx_group_tb");
            // The quote is passed as a parameter, and EditUserNum still finds the row by it.
            db.Sql_Execute("insert into wx_user_tb(wu_uin,wu_nic) values(?,?)", "o'k", "O");
            string msg;
            Assert.True(MyWxDBClass.EditUserNum("o'k", "O", 5, 3, out msg));
            // An unknown user fails with a message naming the nickname, and the argument 7 fails
            // with some message.
            Assert.False(MyWxDBClass.EditUserNum("none", "Nobody", 5, 4, out msg));
            Assert.Contains("Nobody", msg);
            Assert.False(MyWxDBClass.EditUserNum("o'k", "O", 5, 7, out msg));
            Assert.NotEmpty(msg);
            // No gift row has this id, so the edit reports false.
            Assert.False(MyWxDBClass.EditGiftExchange(new List<string> { "999999" }));

            SetContacts();
            // A group that is not in GroupList can't be saved.
            Assert.False(MyWxDBClass.UpDateReplyGroupInfo("@@unknown", "x", true, 5, false));
            Assert.True(MyWxDBClass.UpDateReplyGroupInfo("@@g1", "a", true, 2, false));
            Assert.True(MyWxDBClass.UpDateReplyGroupInfo("@@g1", "b", true, 4, false));
            // Two saves for @@g1 leave one row, holding the second content and count.
            Assert.Equal("1|b|4", Row("select count(*)||'|'||max(wg_reply_content)||'|'||max(wg_reply_innum) from wx_group_tb"));
        }

        // 首次启动: 发布的数据库放回 Data\, 执行 Program.Main 的升级语句(在授权登录之后, 测试不越过授权),
        // 再像程序那样建 MainForm 读入黑白名单
        private void FirstStart(Action beforeUpgrade)
        {
            // Set first, so later constructors skip FirstStart even if an assertion below fails.
            started = true;
            // shipped.db sits in the same folder as the working database and overwrites it.
            File.Copy(Path.Combine(Path.GetDirectoryName(Sqlite_helper.DBPath), "shipped.db"), Sqlite_helper.DBPath, true);
            beforeUpgrade();
            // The table that the upgrade creates is still absent, which confirms the copy has the
            // old schema.
            Assert.Equal("0", db.Sql_Column("SELECT COUNT(*) FROM sqlite_master where type='table' and name='wx_ordergroup_tb'")[0]);
            List<string> upgrade = Literals(typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static));
            upgrade.RemoveAll(sql => !sql.StartsWith("ALTER TABLE") && !sql.StartsWith("CREATE TABLE"));
            // Exactly 16 statements are expected, so a missed or extra literal fails here. Each
            // statement must return a non-negative result.
            Assert.Equal(16, upgrade.Count);
            foreach (string sql in upgrade)
                Assert.True(db.Sql_Execute(sql) >= 0, sql);
            // Building MainForm loads the black and white lists from the database.
            new MainForm().Dispose();
        }

        /// <summary>
        /// The string literals a method loads, in order.
        /// </summary>
        private static List<string> Literals(MethodInfo method)
        {
            // Scans the method body bytes for 0x72, the ldstr opcode, and resolves the four bytes
            // after it as a string token through the module.
            byte[] il = method.GetMethodBody().GetILAsByteArray();
            var literals = new List<string>();
            for (int i = 0; i + 4 < il.Length; i++)
            {
                // Bytes that only look like the opcode give tokens that ResolveString rejects with
                // ArgumentException; those are skipped.
                try { if (il[i] == 0x72) literals.Add(method.Module.ResolveString(BitConverter.ToInt32(il, i + 1))); }
                catch (ArgumentException) { }
            }
            return literals;
        }

        private static void SetContacts()
        {
            // Replaces the contacts with one friend, Ann with Wxh ann01, and one synced group G
            // (@@g1, room1). G holds Bob with a Wxh and Ann without one.
            MainForm.wx.UserList.Clear();
            MainForm.wx.GroupList.Clear();
            MainForm.wx.UserList.Add(new wxUserInfo { UserName = "@ann", NickName = "Ann", Wxh = "ann01", Isuserlist = true, IsFriend = true });
            var group = new wxGroupInfo { UserName = "@@g1", NickName = "G", ChatRoomID = "room1", IsSync = true };
            group.MemberList.Add(new wxUserInfo { UserName = "@bob", NickName = "Bob", Wxh = "bob01" });
            group.MemberList.Add(new wxUserInfo { UserName = "@ann", NickName = "Ann" });
            MainForm.wx.GroupList.Add(group);
        }

        /// <summary>
        /// Runs act while a timer answers each window it opens: message boxes are answered Yes and
        /// their text returned, other windows go to answer.
        /// </summary>
        private static List<string> Drive(Action act, Action<Form> answer)
        {
            var shown = new List<string>();
            var seen = new HashSet<Form>();
            Exception failure = null;
            // act blocks inside the modal loop of any dialog it opens. That loop keeps pumping
            // messages, so this timer still ticks and can answer the dialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // seen makes sure each window is handled once, even though it stays open over
                    // several ticks.
                    if (!f.Visible || !seen.Add(f))
                        continue;
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // Reads the text from the box's private msgbox_text field. Setting
                        // DialogResult then ends its modal loop.
                        shown.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                        f.DialogResult = DialogResult.Yes;
                    }
                    else if (answer != null)
                    {
                        // from the message queue, so the timer still ticks while the answer waits on a dialog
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
            // OrderUserForm handles grid clicks in CellContentClick, and the other forms handle
            // them in CellClick.
            string handler = form is OrderUserForm ? "dataGridView1_CellContentClick" : "dataGridView1_CellClick";
            return Drive(() => Call(form, handler, null, new DataGridViewCellEventArgs(column, row)), answer);
        }

        // J_EditNumForm confirms with Enter, J_PublicForm with its 确定 label
        private static void Type(Form f, string text)
        {
            Field<TextBox>(f, "textBox6").Text = text;
            if (f is J_PublicForm)
                Tap(f, "label6");
            else
                Call(f, "textBox6_KeyDown", null, new KeyEventArgs(Keys.Return));
        }

        private static void Tap(Form form, string label)
        {
            Call(form, label + "_Click", null, EventArgs.Empty);
        }

        /// <summary>
        /// Joins the given cell's values from the rows that no search or filter has hidden.
        /// </summary>
        private static string Visible(DataGridView grid, int cell)
        {
            return string.Join(",", grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => r.Cells[cell].Value));
        }

        private string Row(string sql)
        {
            // Returns the first value of the query's first column.
            return db.Sql_Column(sql)[0];
        }

        private List<string> Columns(string table)
        {
            return db.Sql_Column("select name from pragma_table_info(?)", table);
        }
    }
}
