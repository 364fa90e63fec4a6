/*
 * Enforces the black list in monitored groups and runs the admin chat commands. OnAdminMsg routes
 * incoming messages to the join check or the command parser, and OnSyncRound scans each newly
 * monitored group once for black-listed members. Every removal goes through RemoveMember, which
 * queues a wxActionInfo on ActionList and replies from its callbacks. In every removal path, the
 * bot, the group owner, ManageList users and white-listed users are never removed.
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
    /// 黑名单踢人和手机指令(踢@昵称, 拉黑@昵称, 加白@昵称)
    /// </summary>
    public partial class wxAction
    {
        /// <summary>
        /// Matched with StartsWith; none is a prefix of another, so their order does not matter.
        /// </summary>
        private static readonly string[] AdminCommands = { "踢@", "拉黑@", "加白@" };

        /// <summary>
        /// 开启监控后已查过黑名单成员的群
        /// </summary>
        private readonly List<string> checkedMonitorGroups = new List<string>();

        partial void OnAdminMsg(AddMsgList msg)
        {
            // MsgType 10000 goes to DealBlackJoinMsg and 1 to DealCommand; any other type is
            // ignored.
            if (msg.MsgType == 10000)
                DealBlackJoinMsg(msg);
            else if (msg.MsgType == 1)
                DealCommand(msg);
        }

        partial void OnSyncRound()
        {
            // A snapshot of MonitorList, so changes made during the loop do not affect it.
            string[] monitor = MainForm.MonitorList.ToArray();
            // 停止监控的群移出, 再次开启时重新检查
            checkedMonitorGroups.RemoveAll(g => Array.IndexOf(monitor, g) < 0);
            foreach (string groupUserName in monitor)
            {
                if (checkedMonitorGroups.Contains(groupUserName))
                    continue;
                MyInfoClass.wxGroupInfo group = FindGroup(groupUserName);
                // A group that is not found yet is left unmarked, so it is tried again next round.
                if (group == null)
                    continue;
                // The group is marked before the scan, so it is scanned once per monitoring
                // period; later joiners are checked by DealBlackJoinMsg.
                checkedMonitorGroups.Add(groupUserName);
                foreach (MyInfoClass.wxUserInfo member in group.MemberList.ToArray())
                {
                    if (IsBlack(member) && MayRemove(group, member))
                        RemoveMember(group, member, false);
                }
            }
        }

        /// <summary>
        /// 进群的系统消息: 被邀请人在黑名单就踢出
        /// </summary>
        private void DealBlackJoinMsg(AddMsgList msg)
        {
            // Only monitored groups are checked.
            if (msg.FromUserName == null || !MainForm.MonitorList.Contains(msg.FromUserName))
                return;
            MyInfoClass.wxGroupInfo group = FindGroup(msg.FromUserName);
            if (group == null)
                return;
            string inviter;
            List<string> names;
            GetJoinNames(msg.Content, out inviter, out names);
            foreach (MyInfoClass.wxUserInfo member in group.MemberList.ToArray())
            {
                // Members are matched by NickName, or by a non-empty DisplayName, against the
                // names taken from the message, so any member sharing such a name is checked too.
                // Only black-listed, removable members are removed.
                bool joined = names.Contains(member.NickName) || (member.DisplayName != string.Empty && names.Contains(member.DisplayName));
                if (joined && IsBlack(member) && MayRemove(group, member))
                    RemoveMember(group, member, false);
            }
        }

        private void DealCommand(AddMsgList msg)
        {
            // Commands are off unless the DisCommand setting is true.
            if (!Settings.Default.DisCommand)
                return;
            string groupUserName, sender, content;
            // A message the bot's own account sends to a ToUserName starting with "@@" counts as a
            // command from the bot itself. Any other message needs GetGroupMsg to yield a sender
            // and content.
            if (msg.FromUserName == wxUserName && msg.ToUserName != null && msg.ToUserName.StartsWith("@@"))
            {
                // 机器人自己手机发到群里的
                groupUserName = msg.ToUserName;
                sender = wxUserName;
                content = msg.Content ?? string.Empty;
            }
            else if (GetGroupMsg(msg, out sender, out content))
                groupUserName = msg.FromUserName;
            else
                return;
            content = content.Trim();
            string cmd = Array.Find(AdminCommands, c => content.StartsWith(c));
            if (cmd == null)
                return;
            string nic = content.Substring(cmd.Length);
            // The name ends at the first U+2005, so "踢@Tom" followed by U+2005 and more text
            // targets Tom.
            if (nic.IndexOf('\u2005') >= 0)
                nic = nic.Substring(0, nic.IndexOf('\u2005'));
            nic = nic.Trim();

            MyInfoClass.wxGroupInfo group = FindGroup(groupUserName);
            if (group == null)
                return;
            // Anyone other than the bot must be a member of this group and on ManageList.
            if (sender != wxUserName)
            {
                MyInfoClass.wxUserInfo from = group.MemberList.Find(u => u.UserName == sender);
                if (from == null || !IsManager(from))
                    return;
            }
            // In an unmonitored group the command is refused with msg19.
            if (!MainForm.MonitorList.Contains(groupUserName))
            {
                Reply(groupUserName, Settings.Default.msg19, nic);
                return;
            }
            // The target is the first member whose NickName, or non-empty DisplayName, equals the
            // name; a missing target is only logged.
            MyInfoClass.wxUserInfo target = group.MemberList.Find(u => u.NickName == nic || (u.DisplayName != string.Empty && u.DisplayName == nic));
            if (target == null)
            {
                ShowLog.Show("指令" + cmd + nic + ": 群里没有此人", Color.Red, groupUserName);
                return;
            }
            // From here on, replies use the target's nickname with its emoji converted.
            nic = MyConvertClass.GetEmoji(target.NickName);
            // Nobody can target themselves.
            if (target.UserName == sender)
            {
                Reply(groupUserName, Settings.Default.msg2, nic);
                return;
            }
            // Kick and black-list commands refuse protected or white-listed targets; white-listing
            // skips these checks.
            if (cmd != "加白@")
            {
                if (IsOwnerOrBot(group, target))
                {
                    Reply(groupUserName, cmd == "踢@" ? Settings.Default.msg10 : Settings.Default.msg11, nic);
                    return;
                }
                if (IsWhite(target))
                {
                    Reply(groupUserName, Settings.Default.msg17, nic);
                    return;
                }
            }
            // Black- and white-list commands need the target's Uin. A white-list command ends
            // after its reply, while a black-list command goes on to remove the member.
            if (cmd != "踢@")
            {
                string uin = target.Uin;
                if (string.IsNullOrEmpty(uin))
                {
                    ShowLog.Show(nic + " 未取到微信号, 不能加入名单", Color.Red, groupUserName);
                    return;
                }
                bool isWhite = cmd == "加白@";
                MyWxDBClass.AddBWInfoForUin(uin, target.NickName, isWhite);
                Reply(groupUserName, Settings.Default.msg16.Replace("[黑白]", isWhite ? "白" : "黑"), nic);
                if (isWhite)
                    return;
            }
            RemoveMember(group, target, true);
        }

        /// <summary>
        /// 排队删除群成员; 成功按设置发 msg8, 指令踢人失败发 msg9
        /// </summary>
        private void RemoveMember(MyInfoClass.wxGroupInfo group, MyInfoClass.wxUserInfo member, bool byCommand)
        {
            // nic is computed once and captured by both callbacks, which run later when the queued
            // action succeeds or fails.
            string groupUserName = group.UserName;
            string nic = MyConvertClass.GetEmoji(member.NickName);
            MyInfoClass.wxActionInfo info = new MyInfoClass.wxActionInfo()
            {
                ActionType = 1,
                AddTime = DateTime.Now,
                SendType = MyInfoClass.SendType.增删成员,
                ActionData = new MyInfoClass.wxActionInfo_edituser()
                {
                    GroupUserName = groupUserName,
                    Type = 1,
                    UserNameList = new List<string> { member.UserName }
                }
            };
            info.ActionSuccess = o =>
            {
                ShowLog.Show(nic + " 已被踢出群聊", Color.Green, groupUserName);
                if (Settings.Default.deluserreply)
                    Reply(groupUserName, Settings.Default.msg8, nic);
            };
            // The failure reply is sent only for command kicks; automatic black-list removals only
            // log.
            info.ActionFail = o =>
            {
                ShowLog.Show(nic + " 踢出失败", Color.Red, groupUserName);
                if (byCommand)
                    Reply(groupUserName, Settings.Default.msg9, nic);
            };
            ActionList.Add(info);
        }

        private static void Reply(string groupUserName, string text, string nic)
        {
            // The [昵称] placeholder in the template is replaced by nic.
            MyActionClass.SendWxMsg(text.Replace("[昵称]", nic), groupUserName);
        }


        /// <summary>
        /// 群主、机器人和主人微信
        /// </summary>
        private static bool IsOwnerOrBot(MyInfoClass.wxGroupInfo group, MyInfoClass.wxUserInfo member)
        {
            return member.UserName == wxUserName || member.UserName == group.ChatRoomOwner || IsManager(member);
        }

        private static bool MayRemove(MyInfoClass.wxGroupInfo group, MyInfoClass.wxUserInfo member)
        {
            return !IsOwnerOrBot(group, member) && !IsWhite(member);
        }

        private static bool IsManager(MyInfoClass.wxUserInfo member)
        {
            string uin = member.Uin;
            // ManageList entries are trimmed before comparing; a member without a Uin never
            // matches.
            return !string.IsNullOrEmpty(uin) && MainForm.ManageList.Exists(s => s.Trim() == uin);
        }

        private static bool IsWhite(MyInfoClass.wxUserInfo member)
        {
            string uin = member.Uin;
            // An empty Uin never matches, so a member whose Uin is unknown is treated as neither
            // white- nor black-listed.
            return !string.IsNullOrEmpty(uin) && MainForm.WhiteList.Exists(b => b.Uin == uin);
        }

        private static bool IsBlack(MyInfoClass.wxUserInfo member)
        {
            string uin = member.Uin;
            return !string.IsNullOrEmpty(uin) && MainForm.BlackList.Exists(b => b.Uin == uin);
        }
    }
}
