/*
 * Answers lookups about groups and contacts from the in-memory lists on MainForm.wx: group fields
 * by user name, a nickname by uin, and the names of the groups a given wxh is in. Group and member
 * lists are copied under their own locks before scanning, so the loops work on snapshots. Missing
 * data gives an empty string, 0 or an empty list, never null.
 */
using BRARITIA.MyForm;
using System.Collections.Generic;

namespace BRARITIA.bll
{
    /// <summary>
    /// 在 MainForm.wx 的群列表和好友列表里查找
    /// </summary>
    public class MyFindClass
    {
        /// <summary>
        /// The copy is taken under the list's lock, so the caller can iterate without holding it.
        /// </summary>
        private static MyInfoClass.wxGroupInfo[] Groups()
        {
            lock (MainForm.wx.GroupList)
                return MainForm.wx.GroupList.ToArray();
        }

        private static MyInfoClass.wxUserInfo[] Members(MyInfoClass.wxGroupInfo group)
        {
            lock (group.MemberList)
                return group.MemberList.ToArray();
        }

        public static string Group_UserNameToChatroomID(string groupUserName)
        {
            MyInfoClass.wxGroupInfo group = MainForm.wx.FindGroup(groupUserName);
            return group == null ? string.Empty : group.ChatRoomID;
        }

        public static int Group_UserNameToCount(string groupUserName)
        {
            MyInfoClass.wxGroupInfo group = MainForm.wx.FindGroup(groupUserName);
            // 0 for an unknown group, otherwise the member count at the time of the call.
            return group == null ? 0 : group.MemberList.Count;
        }

        /// <summary>
        /// 群成员已同步
        /// </summary>
        public static bool HaveUin(string groupUserName)
        {
            MyInfoClass.wxGroupInfo group = MainForm.wx.FindGroup(groupUserName);
            return group != null && group.IsSync;
        }

        public static string Group_UserNameToNicName(string groupUserName)
        {
            MyInfoClass.wxGroupInfo group = MainForm.wx.FindGroup(groupUserName);
            return group == null ? string.Empty : group.NickName;
        }

        /// <summary>
        /// 先找好友, 再找群成员(groupUserName 为空时找所有群), 找不到为空
        /// </summary>
        public static string User_UinToNicName(string uin, string groupUserName)
        {
            if (string.IsNullOrEmpty(uin))
                return string.Empty;
            lock (MainForm.wx.UserList)
            {
                // Friends are checked first, so a friend's nickname wins over a group nickname for
                // the same uin.
                MyInfoClass.wxUserInfo friend = MainForm.wx.UserList.Find(u => u.Uin == uin);
                if (friend != null)
                    return friend.NickName;
            }
            foreach (MyInfoClass.wxGroupInfo group in Groups())
            {
                // With a groupUserName, only that group is scanned; the first member with a
                // matching uin is returned.
                if (!string.IsNullOrEmpty(groupUserName) && group.UserName != groupUserName)
                    continue;
                foreach (MyInfoClass.wxUserInfo member in Members(group))
                {
                    if (member.Uin == uin)
                        return member.NickName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 在 wxUserInfo.Uin/Wxh 里调用: 只看好友(Isuserlist 为 true, 读它们的 Wxh 不会再回到这里)
        /// </summary>
        public static string User_UserNameToWxh(string userName)
        {
            if (string.IsNullOrEmpty(userName))
                return string.Empty;
            lock (MainForm.wx.UserList)
            {
                // Wxh is read while the UserList lock is still held.
                MyInfoClass.wxUserInfo friend = MainForm.wx.UserList.Find(u => u.Isuserlist && u.UserName == userName);
                return friend == null ? string.Empty : friend.Wxh;
            }
        }

        /// <summary>
        /// 这个微信号所在各群的群名
        /// </summary>
        public static List<string> User_WxhToGroupNicList(string wxh)
        {
            List<string> list = new List<string>();
            // An empty wxh returns at once, so members whose Wxh is empty are never matched.
            if (string.IsNullOrEmpty(wxh))
                return list;
            foreach (MyInfoClass.wxGroupInfo group in Groups())
            {
                foreach (MyInfoClass.wxUserInfo member in Members(group))
                {
                    if (member.Wxh == wxh)
                    {
                        list.Add(group.NickName);
                        // One match is enough for a group, so each group's name is added at most
                        // once.
                        break;
                    }
                }
            }
            return list;
        }
    }
}
