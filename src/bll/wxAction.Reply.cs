/*
 * Handles incoming messages for three automatic behaviours: greeting people who join a monitored
 * group, answering keyword matches in groups or private chats, and accepting friend requests.
 * OnReplyMsg routes each message by MsgType. Accepting a request and inviting the new friend into
 * groups are not done here; they are appended to ActionList, and the queue worker performs them in
 * order. Welcome keeps a running per-group join count in joinCount, which lasts only as long as
 * this instance.
 */
using BRARITIA.MyForm;
using BRARITIA.Properties;
using BRARITIA.webtool;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BRARITIA.bll
{
    /// <summary>
    /// 进群欢迎、关键词回复、好友验证
    /// </summary>
    public partial class wxAction
    {
        /// <summary>
        /// 按群累计的进群人数(进N人自动发送消息)
        /// </summary>
        private Dictionary<string, int> joinCount = new Dictionary<string, int>();

        partial void OnReplyMsg(AddMsgList msg)
        {
            if (msg == null || string.IsNullOrEmpty(msg.FromUserName))
                return;
            // Type 10000 carries the join text parsed by GetJoinNames, 37 carries RecommendInfo,
            // and 1 is text. Text sent by this account is skipped so it never answers its own
            // messages.
            if (msg.MsgType == 10000)
                DealWelcomeMsg(msg);
            else if (msg.MsgType == 37)
                DealVerifyMsg(msg);
            else if (msg.MsgType == 1 && msg.FromUserName != wxUserName)
                DealKeyMsg(msg);
        }

        private void DealWelcomeMsg(AddMsgList msg)
        {
            // Only groups in the monitor list are greeted. A group not yet in GroupList is skipped
            // here rather than fetched.
            if (!MainForm.MonitorList.Contains(msg.FromUserName))
                return;
            MyInfoClass.wxGroupInfo group = FindGroup(msg.FromUserName);
            if (group == null)
                return;
            string inviter;
            List<string> invitees;
            // Reply settings are looked up by the group's ChatRoomID, so a group whose ChatRoomID
            // is not yet filled by GetGroupInfo may not find its settings.
            if (GetJoinNames(msg.Content, out inviter, out invitees))
                Welcome(group, MyWxDBClass.GetReplyGroupInfo(group.ChatRoomID), inviter, invitees);
        }

        private void Welcome(MyInfoClass.wxGroupInfo group, MyInfoClass.replyGroupInfo reply, string inviter, List<string> invitees)
        {
            if (!reply.Open || string.IsNullOrEmpty(reply.Content))
                return;
            // Without DsrAuto every join is greeted at once with the names filled in. Several
            // invitees are joined with "、".
            if (!reply.DsrAuto)
            {
                MyActionClass.SendWxMsg(reply.Content.Replace("[被邀请人]", MyConvertClass.GetEmoji(string.Join("、", invitees))).Replace("[邀请人]", MyConvertClass.GetEmoji(inviter)), group.UserName);
                return;
            }
            // In batch mode, for example with InNum 5, a stored 3 and four new joins, count
            // becomes 7, 7 % 5 = 2 is stored and one message is sent because 7 ≥ 5. Math.Max keeps
            // the modulo away from zero or negative InNum. The name placeholders are blanked
            // because a batch spans several joins.
            int inNum = Math.Max(1, reply.InNum);
            int count;
            joinCount.TryGetValue(group.UserName, out count);
            count += invitees.Count;
            joinCount[group.UserName] = count % inNum;
            if (count >= inNum)
                MyActionClass.SendWxMsg(reply.Content.Replace("[被邀请人]", string.Empty).Replace("[邀请人]", string.Empty), group.UserName);
        }

        private void DealKeyMsg(AddMsgList msg)
        {
            string sender;
            string content;
            List<MyInfoClass.ReplyContentInfo> list;
            MyInfoClass.wxGroupInfo group = null;
            // GetGroupMsg sets content for private messages too. The "@sender:<br/>" prefix is
            // stripped only for group messages.
            if (GetGroupMsg(msg, out sender, out content))
            {
                if (!Settings.Default.groupAutoReply || !MainForm.MonitorList.Contains(msg.FromUserName))
                    return;
                group = FindGroup(msg.FromUserName);
                list = MainForm.ReplyContentGroupList;
            }
            else
            {
                // Private replies go only to senders whose UserName starts with "@". The sender is
                // the chat itself.
                if (!Settings.Default.friendsAutoReply || !msg.FromUserName.StartsWith("@"))
                    return;
                sender = msg.FromUserName;
                list = MainForm.ReplyContentFriendsList;
            }
            // group stays null for private chats, so IsWhiteSender then searches only UserList.
            if (Settings.Default.WithoutReplyWhitList && IsWhiteSender(group, sender))
                return;
            // The snapshot keeps enumeration valid if the list changes meanwhile. The first item
            // whose non-empty Key is a substring of the content wins, so list order sets priority.
            foreach (MyInfoClass.ReplyContentInfo item in list.ToArray())
            {
                if (!string.IsNullOrEmpty(item.Key) && content.Contains(item.Key))
                {
                    MyActionClass.SendWxMsg(item.ReplyContent, msg.FromUserName);
                    return;
                }
            }
        }

        /// <summary>
        /// 发送人的微信号在白名单中
        /// </summary>
        private bool IsWhiteSender(MyInfoClass.wxGroupInfo group, string userName)
        {
            // The group's member list is searched first because members need not be friends;
            // UserList is the fallback.
            MyInfoClass.wxUserInfo user = null;
            if (group != null)
                user = group.MemberList.Find(u => u.UserName == userName);
            if (user == null)
                user = UserList.Find(u => u.UserName == userName);
            return user != null && IsWhite(user);
        }

        private void DealVerifyMsg(AddMsgList msg)
        {
            RecommendInfo info = msg.RecommendInfo;
            // Nothing is queued when auto-accept is off or the request lacks a UserName.
            if (!Settings.Default.user_autoaddme || info == null || string.IsNullOrEmpty(info.UserName))
                return;
            ActionList.Add(new MyInfoClass.wxActionInfo
            {
                SendType = MyInfoClass.SendType.通过好友验证,
                ActionData = new MyInfoClass.wxActionInfo_verifymsg { UserName = info.UserName, Ticket = info.Ticket }
            });
            ShowLog.Show("通过好友验证:" + MyConvertClass.GetEmoji(info.NickName), Color.Green);
            MyActionClass.SendWxMsg(Settings.Default.msg13.Replace("[昵称]", MyConvertClass.GetEmoji(info.NickName)), info.UserName);
            if (!Settings.Default.autoyqjq)
                return;
            // Groups are matched by NickName, so a renamed group no longer matches its saved pick.
            // Each invite is queued after the accept action; Type 0 makes DoAction use addmember.
            List<string> picks = SelectGroup.ReadGroups();
            foreach (MyInfoClass.wxGroupInfo group in GroupList.ToArray())
            {
                if (!picks.Contains(group.NickName))
                    continue;
                MyInfoClass.wxActionInfo_edituser edit = new MyInfoClass.wxActionInfo_edituser { GroupUserName = group.UserName, Type = 0 };
                edit.UserNameList.Add(info.UserName);
                ActionList.Add(new MyInfoClass.wxActionInfo { SendType = MyInfoClass.SendType.增删成员, ActionData = edit });
            }
        }
    }
}
