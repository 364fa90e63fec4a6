/*
 * Checks welcome messages, keyword auto-replies and friend-request handling by passing messages to
 * MainForm.wx.DealMsg and reading the resulting actions. The constructor swaps in new list
 * instances, and the fields keep the old references so Dispose can put them back. Dispose also
 * restores seven settings by name through the Settings indexer. Queued empties the action list, so
 * each assertion sees only what was queued since the previous one. Tests that drive setting forms
 * back up the files those forms write and restore them in finally blocks.
 */
using BRARITIA.bll;
using BRARITIA.MyForm;
using BRARITIA.Properties;
using BRARITIA.webtool;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static BRARITIA.bll.MyInfoClass;

namespace BRARITIA.Tests
{
    /// <summary>
    /// Welcome, keyword replies and friend requests, through MainForm.wx.DealMsg as the client calls it.
    /// Each test gets fresh client lists and settings; all are put back afterwards.
    /// </summary>
    public class BotRepliesTests : IDisposable
    {
        /// <summary>
        /// References, not copies: the constructor replaces these objects rather than clearing
        /// them, so keeping the old instances is enough to restore them.
        /// </summary>
        private readonly MyConfigInfoClass config = MainForm.wx.Config;
        private readonly List<wxActionInfo> actions = MainForm.wx.ActionList;
        private readonly List<string> monitor = MainForm.MonitorList;
        private readonly List<BW_UserInfo> white = MainForm.WhiteList;
        private readonly List<ReplyContentInfo> friendsReply = MainForm.ReplyContentFriendsList, groupReply = MainForm.ReplyContentGroupList;
        private readonly string me = wxAction.wxUserName;
        /// <summary>
        /// The first five are on/off switches that the constructor turns off. msg12 and msg13 are
        /// texts that tests set, so all seven are saved and restored.
        /// </summary>
        private static readonly string[] Switches = { "groupAutoReply", "friendsAutoReply", "WithoutReplyWhitList", "user_autoaddme", "autoyqjq", "msg12", "msg13" };
        /// <summary>
        /// Reads each value in the same order as Switches, so Dispose can match values to names by
        /// index.
        /// </summary>
        private readonly object[] settings = Switches.Select(s => Settings.Default[s]).ToArray();
        private readonly wxGroupInfo group = new wxGroupInfo { UserName = "@@g1", NickName = "测试群", ChatRoomID = "room-test-1" };

        public BotRepliesTests()
        {
            MainForm.wx.Config = new MyConfigInfoClass();
            MainForm.wx.ActionList = new List<wxActionInfo>();
            MainForm.MonitorList = new List<string>();
            MainForm.WhiteList = new List<BW_UserInfo>();
            MainForm.ReplyContentFriendsList = new List<ReplyContentInfo> { new ReplyContentInfo { Key = "你好", ReplyContent = "在的" } };
            MainForm.ReplyContentGroupList = new List<ReplyContentInfo> { new ReplyContentInfo { Key = "价格", ReplyContent = "十元" } };
            wxAction.wxUserName = "@me";
            // @u1 has Wxh xm01, which the white-list test adds as a Uin so that group messages
            // from @u1 count as white-listed.
            group.MemberList = new List<wxUserInfo> { new wxUserInfo { UserName = "@u1", NickName = "小明", Wxh = "xm01" } };
            MainForm.wx.GroupList.Add(group);
            // @@g2 is never added to MonitorList and serves as the unmonitored group.
            MainForm.wx.GroupList.Add(new wxGroupInfo { UserName = "@@g2", NickName = "别的群" });
            // The friend @f1 likewise has Wxh aq01.
            MainForm.wx.UserList.Add(new wxUserInfo { UserName = "@f1", NickName = "阿强", Wxh = "aq01" });
            // Take(5) skips msg12 and msg13, which keep their current text until a test sets them.
            foreach (string s in Switches.Take(5))
                Settings.Default[s] = false;
        }

        public void Dispose()
        {
            MainForm.wx.Config = config;
            MainForm.wx.ActionList = actions;
            MainForm.MonitorList = monitor;
            MainForm.WhiteList = white;
            MainForm.ReplyContentFriendsList = friendsReply;
            MainForm.ReplyContentGroupList = groupReply;
            wxAction.wxUserName = me;
            for (int i = 0; i < Switches.Length; i++)
                Settings.Default[Switches[i]] = settings[i];
        }

        private static AddMsgList Msg(long type, string from, string content)
        {
            return new AddMsgList { MsgType = type, FromUserName = from, ToUserName = "@me", Content = content };
        }

        /// <summary>
        /// What landed on the queue, one line per action.
        /// </summary>
        private static List<string> Queued()
        {
            var list = new List<string>();
            foreach (wxActionInfo a in MainForm.wx.ActionList)
            {
                // A send shows its target and text. Verify and member-edit actions show their
                // SendType, then either the user name and ticket, or the edit type, group and user
                // names.
                if (a.ActionData is wxActionInfo_send s)
                    list.Add("send " + s.ToUserName + " " + s.Content);
                else if (a.ActionData is wxActionInfo_verifymsg v)
                    list.Add(a.SendType + " " + v.UserName + " " + v.Ticket);
                else if (a.ActionData is wxActionInfo_edituser u)
                    list.Add(a.SendType + " " + u.Type + " " + u.GroupUserName + " " + string.Join(",", u.UserNameList));
            }
            // Clearing here means each call returns only the actions queued since the previous
            // call.
            MainForm.wx.ActionList.Clear();
            return list;
        }

        /// <summary>
        /// With the group unmonitored, the join message queues nothing. Once monitored, [被邀请人]
        /// becomes the invitees as written in the message and [邀请人] becomes the inviter. In a
        /// QR-code join the scanner is the invitee and the sharer is the inviter.
        /// </summary>
        [Fact]
        public void WelcomeGoesToMonitoredGroupWithNamesFilled()
        {
            Settings.Default.msg12 = "欢迎@[被邀请人]，感谢@[邀请人]";
            AddMsgList join = Msg(10000, "@@g1", "\"小红\"邀请\"小明、小刚\"加入了群聊");
            MainForm.wx.DealMsg(join);
            Assert.Empty(Queued());

            MainForm.MonitorList.Add("@@g1");
            MainForm.wx.DealMsg(join);
            Assert.Equal(new[] { "send @@g1 欢迎@小明、小刚，感谢@小红" }, Queued());
            MainForm.wx.DealMsg(Msg(10000, "@@g1", "\"小刚\"通过扫描\"小红\"分享的二维码加入群聊"));
            Assert.Equal(new[] { "send @@g1 欢迎@小刚，感谢@小红" }, Queued());
        }

        [Fact]
        public void WelcomeRulesOpenAndDsrAutoCounting()
        {
            // Welcome is private, so it is invoked by reflection with the group, the rule, the
            // inviter's name and the list of newcomers.
            MethodInfo welcome = typeof(wxAction).GetMethod("Welcome", BindingFlags.NonPublic | BindingFlags.Instance);
            // A fresh user name per run keeps any count stored for an earlier group name out of
            // the sums below.
            var counted = new wxGroupInfo { UserName = "@@dsr" + Guid.NewGuid().ToString("N") };
            // With DsrAuto on and InNum 3, newcomers are counted and a welcome goes out once the
            // count reaches 3. The placeholders are then left empty, as the expected 欢迎新朋友 shows.
            var reply = new replyGroupInfo { Content = "欢迎[被邀请人]新朋友[邀请人]", DsrAuto = true, InNum = 3 };
            Action<int> join = n => welcome.Invoke(MainForm.wx, new object[] { counted, reply, "小红", Enumerable.Repeat("x", n).ToList() });

            // Traced from the expected results: 2 is silent, and 2 more makes 4 and sends. The
            // next 1 is silent and the following 1 sends, so one newcomer carries over after the
            // send at 4: 1+1+1 = 3.
            join(2);
            Assert.Empty(Queued());
            join(2);
            Assert.Equal(new[] { "send " + counted.UserName + " 欢迎新朋友" }, Queued());
            join(1);
            Assert.Empty(Queued());
            join(1);
            Assert.Single(Queued());

            // Open was left at its default above, and that default let welcomes through. With Open
            // false, even 5 newcomers get nothing.
            reply.Open = false;
            join(5);
            Assert.Empty(Queued());
        }

        [Fact]
        public void GroupKeywordGetsItsReply()
        {
            Settings.Default.groupAutoReply = true;
            MainForm.MonitorList.Add("@@g1");
            // The key matches anywhere in the text: 请问价格多少 contains 价格.
            MainForm.wx.DealMsg(Msg(1, "@@g1", "@u1:<br/>请问价格多少"));
            Assert.Equal(new[] { "send @@g1 十元" }, Queued());
        }

        [Fact]
        public void FriendKeywordGetsItsReply()
        {
            Settings.Default.friendsAutoReply = true;
            // 你好啊 contains the friend key 你好.
            MainForm.wx.DealMsg(Msg(1, "@f1", "你好啊"));
            Assert.Equal(new[] { "send @f1 在的" }, Queued());
        }

        [Fact]
        public void KeywordRepliesStaySilent()
        {
            MainForm.MonitorList.Add("@@g1");
            // switches off
            MainForm.wx.DealMsg(Msg(1, "@@g1", "@u1:<br/>价格"));
            MainForm.wx.DealMsg(Msg(1, "@f1", "你好"));
            Assert.Empty(Queued());

            Settings.Default.groupAutoReply = true;
            Settings.Default.friendsAutoReply = true;
            // a group that isn't monitored, no keyword, the bot's own phone
            MainForm.wx.DealMsg(Msg(1, "@@g2", "@u1:<br/>价格"));
            MainForm.wx.DealMsg(Msg(1, "@f1", "在吗"));
            MainForm.wx.DealMsg(Msg(1, "@me", "你好"));
            Assert.Empty(Queued());

            // white-listed senders, only while WithoutReplyWhitList is on, as the settings page restores it from Setting.ini
            MainForm.WhiteList.Add(new BW_UserInfo { Uin = "xm01" });
            MainForm.WhiteList.Add(new BW_UserInfo { Uin = "aq01" });
            // The current text of Setting.ini is kept so that the finally block can restore it, or
            // delete the file if there was none.
            string ini = Path.Combine(Application.StartupPath, "Data", "Setting.ini");
            string kept = File.Exists(ini) ? File.ReadAllText(ini) : null;
            try
            {
                File.WriteAllText(ini, "[SettingForm]\r\ncheckBox2=True\r\ncheckBox3=True\r\ncheckBox4=True\r\n");
                // Only the constructor is needed; the form is never shown.
                new SettingForm().Dispose();
            }
            finally
            {
                if (kept == null) File.Delete(ini);
                else File.WriteAllText(ini, kept);
            }
            // Both senders are white-listed by Wxh, so neither message gets a reply while
            // WithoutReplyWhitList is on.
            MainForm.wx.DealMsg(Msg(1, "@@g1", "@u1:<br/>价格"));
            MainForm.wx.DealMsg(Msg(1, "@f1", "你好"));
            Assert.Empty(Queued());
            Settings.Default.WithoutReplyWhitList = false;
            MainForm.wx.DealMsg(Msg(1, "@@g1", "@u1:<br/>价格"));
            // With the switch off, the same group message gets its reply again.
            Assert.Single(Queued());
        }

        [Fact]
        public void FriendRequestIsAcceptedGreetedAndInvitedIntoPickedGroups()
        {
            // SelectGroup saves its picked groups to GroupsPath, so that file is backed up first.
            string saved = File.Exists(SelectGroup.GroupsPath) ? File.ReadAllText(SelectGroup.GroupsPath) : null;
            try
            {
                using (var form = new SelectGroup())
                {
                    var box = (CheckedListBox)form.Controls.Find("checkedListBox1", true)[0];
                    // Ticking 测试群 and calling the save handler makes @@g1 the group that new
                    // friends are invited into.
                    box.SetItemChecked(box.Items.IndexOf("测试群"), true);
                    Reach.Call(form, "label6_Click", null, EventArgs.Empty);
                }
                // Type 37 from fmessage carries the request in RecommendInfo, and its Ticket is
                // passed on to the verify action.
                AddMsgList request = Msg(37, "fmessage", "");
                request.RecommendInfo = new RecommendInfo { UserName = "@new", NickName = "新人", Ticket = "t1" };
                Settings.Default.msg13 = "@[昵称] 您好";

                MainForm.wx.DealMsg(request);
                // user_autoaddme was turned off by the constructor, so nothing is queued.
                Assert.Empty(Queued());

                Settings.Default.user_autoaddme = true;
                MainForm.wx.DealMsg(request);
                // Acceptance and then the greeting, with [昵称] replaced by the requester's
                // nickname.
                Assert.Equal(new[] { "通过好友验证 @new t1", "send @new @新人 您好" }, Queued());

                Settings.Default.autoyqjq = true;
                MainForm.wx.DealMsg(request);
                // autoyqjq adds an edit of Type 0 that puts @new into @@g1. The removals in the
                // admin tests use Type 1.
                Assert.Equal(new[] { "通过好友验证 @new t1", "send @new @新人 您好", "增删成员 0 @@g1 @new" }, Queued());
            }
            finally
            {
                if (saved == null) File.Delete(SelectGroup.GroupsPath);
                else File.WriteAllText(SelectGroup.GroupsPath, saved);
            }
        }

        [Fact]
        public void AutoReplyFormEditsTheLiveListAndKeepsItInData()
        {
            string saved = File.Exists(AutoReplyForm.GroupPath) ? File.ReadAllText(AutoReplyForm.GroupPath) : null;
            try
            {
                // The form receives the live list by ref, so its edits appear in
                // MainForm.ReplyContentGroupList itself.
                using (var form = new AutoReplyForm(ref MainForm.ReplyContentGroupList))
                {
                    Func<string, Control> find = n => form.Controls.Find(n, true)[0];
                    Action<string> click = n => Reach.Call(form, n, null, EventArgs.Empty);
                    find("textBox1").Text = "地址";
                    find("textBox2").Text = "北京[图片,a.png]";
                    // label3 adds the key and reply as a new entry after the constructor's 价格
                    // entry, keeping the image marker text as written.
                    click("label3_Click");
                    Assert.Equal("北京[图片,a.png]", MainForm.ReplyContentGroupList[1].ReplyContent);

                    // Selecting row 0, the 价格 entry, and then clicking label5 deletes it. That
                    // leaves only 地址, both in the saved file and in the live list.
                    Reach.Call(form, "dataGridView1_CellClick", null, new DataGridViewCellEventArgs(1, 0));
                    click("label5_Click");
                }
                Assert.Equal(new[] { "地址" }, AutoReplyForm.ReadList(AutoReplyForm.GroupPath).Select(r => r.Key));
                Assert.Equal(new[] { "地址" }, MainForm.ReplyContentGroupList.Select(r => r.Key));
            }
            finally
            {
                if (saved == null) File.Delete(AutoReplyForm.GroupPath);
                else File.WriteAllText(AutoReplyForm.GroupPath, saved);
            }
        }
    }
}
