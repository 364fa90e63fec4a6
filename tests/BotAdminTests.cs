/*
 * Drives the group-administration behaviour of the shared MainForm.wx client by feeding it
 * messages through DealMsg and reading back what it puts on ActionList. Every test uses one group,
 * @@g1, whose members are the bot, the owner, a manager, an ordinary member, a white-listed member
 * and a black-listed member. The field initializers copy the global lists, the bot user name and
 * the settings before the constructor overwrites them, and Dispose copies them back, so each test
 * starts from the same state and leaves none behind.
 */
using BRARITIA.bll;
using BRARITIA.MyForm;
using BRARITIA.Properties;
using BRARITIA.webtool;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static BRARITIA.bll.MyInfoClass;

namespace BRARITIA.Tests
{
    public class BotAdminTests : IDisposable
    {
        const string G = "@@g1";
        /// <summary>
        /// Field initializers run before the constructor body, so these copies hold the lists as
        /// they were before the constructor clears them. Copies, not references, are needed because
        /// the tests change these lists in place.
        /// </summary>
        readonly List<wxGroupInfo> groups = new List<wxGroupInfo>(MainForm.wx.GroupList);
        readonly List<string> monitor = new List<string>(MainForm.MonitorList), manage = new List<string>(MainForm.ManageList);
        readonly List<BW_UserInfo> white = new List<BW_UserInfo>(MainForm.WhiteList), black = new List<BW_UserInfo>(MainForm.BlackList);
        readonly string bot = wxAction.wxUserName;
        readonly bool disCommand = Settings.Default.DisCommand, delReply = Settings.Default.deluserreply;
        readonly string msg8 = Settings.Default.msg8;

        public BotAdminTests()
        {
            // Makes @bot the bot's own account. Tests send messages from @bot to G to stand for
            // commands typed on the bot's phone.
            wxAction.wxUserName = "@bot";
            // DisCommand must be true for commands to be acted on, as
            // CommandsNeedTheSwitchAndAMonitoredGroup shows by turning it off. deluserreply makes
            // a successful kick queue an announcement.
            Settings.Default.DisCommand = true;
            Settings.Default.deluserreply = true;
            var g = new wxGroupInfo { UserName = G, NickName = "测试群", ChatRoomOwner = "@own" };
            g.MemberList = new List<wxUserInfo> { M("@bot", "机器人", "botwx"), M("@own", "群主", "ownwx"), M("@mgr", "主人", "boss"),
                M("@m1", "张三", "zs"), M("@w1", "白白", "ww"), M("@b1", "黑黑", "bb") };
            MainForm.wx.GroupList.Clear();
            MainForm.wx.GroupList.Add(g);
            MainForm.MonitorList.Clear();
            // Running it with an empty monitor list lets
            // MonitoringStartRemovesBlackListedMembersOnce see @@g1 as newly monitored on its
            // first sync.
            OnSyncRound(); // 忘掉前一个测试查过的群
            Set(MainForm.MonitorList, G);
            // The entry keeps its leading space, yet the tests still expect @mgr, whose Wxh is
            // boss, to be obeyed as a manager.
            Set(MainForm.ManageList, " boss");
            // White and black entries are matched by Uin against a member's Wxh: ww is @w1 and bb
            // is @b1.
            Set(MainForm.WhiteList, new BW_UserInfo { Uin = "ww", NicName = "白白" });
            Set(MainForm.BlackList, new BW_UserInfo { Uin = "bb", NicName = "黑黑" });
            MainForm.wx.ActionList.Clear();
        }

        /// <summary>
        /// Puts back every captured value, including msg8, and empties the action queue.
        /// </summary>
        public void Dispose()
        {
            wxAction.wxUserName = bot;
            Settings.Default.DisCommand = disCommand;
            Settings.Default.deluserreply = delReply;
            Settings.Default.msg8 = msg8;
            Set(MainForm.wx.GroupList, groups.ToArray());
            Set(MainForm.MonitorList, monitor.ToArray());
            Set(MainForm.ManageList, manage.ToArray());
            Set(MainForm.WhiteList, white.ToArray());
            Set(MainForm.BlackList, black.ToArray());
            MainForm.wx.ActionList.Clear();
        }

        /// <summary>
        /// Wxh is the value that the manager, white and black lists are compared with in these
        /// tests.
        /// </summary>
        static wxUserInfo M(string user, string nic, string wxh) { return new wxUserInfo { UserName = user, NickName = nic, Wxh = wxh, Isuserlist = true }; }

        static void Set<T>(List<T> list, params T[] items) { list.Clear(); list.AddRange(items); }

        /// <summary>
        /// Group messages carry the sender's user name before ":&lt;br/&gt;" in Content, so Say
        /// builds that form for a message from G to the bot.
        /// </summary>
        static void Say(string from, string text) { MainForm.wx.DealMsg(new AddMsgList { MsgType = 1, FromUserName = G, ToUserName = "@bot", Content = from + ":<br/>" + text }); }

        static List<wxActionInfo> Actions { get { return MainForm.wx.ActionList; } }

        /// <summary>What landed on the queue: "send:text" or "del:userName".</summary>
        // 进群欢迎也在同一消息上排队, 这里只看踢人
        static void DropWelcome()
        {
            // Welcome sends are recognised only by their leading text. Announcements and other
            // replies stay in the queue.
            Actions.RemoveAll(a => a.ActionData is wxActionInfo_send && ((wxActionInfo_send)a.ActionData).Content.StartsWith("欢迎新人"));
        }

        /// <summary>
        /// Renders each action as "send:text" or "del:userNames". It asserts that every send goes
        /// to G and that every other action is a remove-member edit (Type 1) on G. The queue is not
        /// cleared, so later calls list earlier actions again.
        /// </summary>
        static List<string> Queued()
        {
            var r = new List<string>();
            foreach (var a in Actions)
            {
                var s = a.ActionData as wxActionInfo_send;
                var e = a.ActionData as wxActionInfo_edituser;
                if (s != null) { Assert.Equal(G, s.ToUserName); r.Add("send:" + s.Content); }
                else { Assert.Equal(SendType.增删成员, a.SendType); Assert.Equal(1, e.Type); Assert.Equal(G, e.GroupUserName); r.Add("del:" + string.Join(",", e.UserNameList)); }
            }
            return r;
        }

        /// <summary>
        /// Calls the client's non-public OnSyncRound by name through Reach.
        /// </summary>
        static void OnSyncRound() { Reach.Call(MainForm.wx, "OnSyncRound"); }

        [Fact]
        public void KickCommandFromOwnerRemovesAndAnnouncesOthersAreIgnored()
        {
            Say("@m1", "踢@黑黑\u2005");
            Assert.Empty(Actions);
            Say("@mgr", "踢@张三\u2005");
            Assert.Equal(new[] { "del:@m1" }, Queued());
            // Calling both callbacks on the same action shows two things. Success queues the
            // announcement with the member's nickname, and failure queues the msg9 text.
            Actions[0].ActionSuccess(Actions[0]);
            Actions[0].ActionFail(Actions[0]);
            Assert.Equal(new[] { "del:@m1", "send:张三因违反群规已被请出群聊", "send:" + Settings.Default.msg9 }, Queued());
        }

        /// <summary>
        /// A command from a white-listed member is ignored, while the same command typed on the
        /// bot's phone is obeyed. Black queues its announcement before the removal, unlike kick,
        /// where the announcement follows success.
        /// </summary>
        [Fact]
        public void BlackCommandFromBotsPhoneListsAndRemovesOthersAreIgnored()
        {
            Say("@w1", "拉黑@张三 ");
            Assert.Empty(Actions);
            MainForm.wx.DealMsg(new AddMsgList { MsgType = 1, FromUserName = "@bot", ToUserName = G, Content = "拉黑@张三 " });
            Assert.Equal(new[] { "send:张三 已加入黑名单", "del:@m1" }, Queued());
        }

        /// <summary>
        /// The group owner is not accepted as a commander; only a member whose Wxh is in ManageList
        /// is.
        /// </summary>
        [Fact]
        public void WhiteCommandFromOwnerListsOthersAreIgnored()
        {
            Say("@own", "加白@张三");
            Assert.Empty(Actions);
            Say("@mgr", "加白@张三");
            Assert.Equal(new[] { "send:张三 已加入白名单" }, Queued());
        }

        /// <summary>
        /// The removal text is saved through RemoveUserSettingForm's handler. [昵称] is replaced by
        /// the removed member's nickname once the removal succeeds. Of the two invitees only the
        /// black-listed one is removed, and a QR-code join is handled the same way.
        /// </summary>
        [Fact]
        public void BlackListedMemberJoiningMonitoredGroupIsRemovedWithTheSetText()
        {
            using (var form = new RemoveUserSettingForm())
            {
                Control box = form.Controls.Find("textBox2", true)[0];
                box.Text = "[昵称]被请出";
                Reach.Call(form, "label6_Click", null, EventArgs.Empty);
            }
            MainForm.wx.DealMsg(new AddMsgList { MsgType = 10000, FromUserName = G, Content = "\"主人\"邀请\"张三、黑黑\"加入了群聊" });
            DropWelcome();
            Assert.Equal(new[] { "del:@b1" }, Queued());
            Actions[0].ActionSuccess(Actions[0]);
            Assert.Equal(new[] { "del:@b1", "send:黑黑被请出" }, Queued());

            Actions.Clear();
            MainForm.wx.DealMsg(new AddMsgList { MsgType = 10000, FromUserName = G, Content = "\"黑黑\"通过扫描\"主人\"分享的二维码加入群聊" });
            DropWelcome();
            Assert.Equal(new[] { "del:@b1" }, Queued());
        }

        [Fact]
        public void MonitoringStartRemovesBlackListedMembersOnce()
        {
            OnSyncRound();
            Assert.Equal(new[] { "del:@b1" }, Queued());
            OnSyncRound();
            Assert.Single(Actions);
            MainForm.MonitorList.Clear();
            OnSyncRound();
            MainForm.MonitorList.Add(G);
            OnSyncRound();
            Assert.Equal(new[] { "del:@b1", "del:@b1" }, Queued());
        }

        [Fact]
        public void WhiteListedTargetIsNeitherKickedNorBlackListed()
        {
            Say("@mgr", "踢@白白");
            Say("@mgr", "拉黑@白白");
            Assert.Equal(new[] { "send:白白 在白名单,不踢", "send:白白 在白名单,不踢" }, Queued());
        }

        /// <summary>
        /// Black-list entries for the owner, the bot, a manager and a white-listed member remove
        /// nobody, either at sync or on joining. Commands aimed at them get a refusal, and a
        /// manager aiming a command at their own account is told it has no effect.
        /// </summary>
        [Fact]
        public void OwnerBotAndManagersAreNeverRemoved()
        {
            // 黑名单里的群主、机器人、主人微信和白名单成员
            Set(MainForm.BlackList, new BW_UserInfo { Uin = "ownwx" }, new BW_UserInfo { Uin = "botwx" }, new BW_UserInfo { Uin = "boss" }, new BW_UserInfo { Uin = "ww" });
            OnSyncRound();
            MainForm.wx.DealMsg(new AddMsgList { MsgType = 10000, FromUserName = G, Content = "\"张三\"邀请\"群主、机器人、主人、白白\"加入了群聊" });
            DropWelcome();
            Assert.Empty(Actions);

            Say("@mgr", "踢@群主");
            Say("@mgr", "拉黑@机器人");
            MainForm.wx.DealMsg(new AddMsgList { MsgType = 1, FromUserName = "@bot", ToUserName = G, Content = "踢@主人" });
            Say("@mgr", "踢@主人");
            Assert.Equal(new[] { "send:目标是管理员或机器人,不踢除", "send:管理员和机器人不能拉黑", "send:目标是管理员或机器人,不踢除", "send:此命令对自己无效" }, Queued());
        }

        /// <summary>
        /// With deluserreply off, a kick queues no announcement. In an unmonitored group a command
        /// gets only the monitor-only reply, and the join queues nothing. Unchecking checkBox1 in
        /// CommandSetting writes DisCommand false at once, after which commands are ignored.
        /// </summary>
        [Fact]
        public void CommandsNeedTheSwitchAndAMonitoredGroup()
        {
            Settings.Default.deluserreply = false;
            Say("@mgr", "踢@张三");
            Actions[0].ActionSuccess(Actions[0]);
            Assert.Equal(new[] { "del:@m1" }, Queued());

            Actions.Clear();
            MainForm.MonitorList.Clear();
            Say("@mgr", "踢@张三");
            MainForm.wx.DealMsg(new AddMsgList { MsgType = 10000, FromUserName = G, Content = "\"主人\"邀请\"黑黑\"加入了群聊" });
            Assert.Equal(new[] { "send:该功能只对开启监控中的群有效!" }, Queued());

            Actions.Clear();
            using (var form = new CommandSetting())
                ((CheckBox)form.Controls.Find("checkBox1", true)[0]).Checked = false;
            Assert.False(Settings.Default.DisCommand);
            MainForm.MonitorList.Add(G);
            Say("@mgr", "踢@张三");
            Assert.Empty(Actions);
        }
    }
}
