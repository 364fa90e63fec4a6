using System.Collections.Generic;

namespace BRARITIA.bll
{
    public class MyFindClass
    {
        public static string Group_UserNameToChatroomID(string groupUserName) { return string.Empty; }

        public static int Group_UserNameToCount(string groupUserName) { return 0; }

        public static bool HaveUin(string groupUserName) { return false; }

        public static string Group_UserNameToNicName(string groupUserName) { return string.Empty; }

        public static string User_UinToNicName(string uin, string groupUserName) { return string.Empty; }

        public static string User_UserNameToWxh(string userName) { return string.Empty; }

        public static List<string> User_WxhToGroupNicList(string wxh) { return new List<string>(); }
    }
}
