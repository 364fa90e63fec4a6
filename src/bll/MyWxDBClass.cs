using System.Collections.Generic;
using System.Data;

namespace BRARITIA.bll
{
    public class MyWxDBClass
    {
        public static bool GetOrderUsers(out List<MyInfoClass.OrderUserInfo> list, string where) { list = new List<MyInfoClass.OrderUserInfo>(); return false; }

        public static bool EditUserNum(string uin, string nic, int num, int type, out string msg) { msg = string.Empty; return false; }

        public static bool EditUserLastOrder4Nums(string uin, List<string> nums) { return false; }

        public static bool DelOrderUsers(List<string> uins) { return false; }

        public static bool DelAllOrderUsers() { return false; }

        public static bool GetGiftExchange(out List<MyInfoClass.GiftExchangeInfo> list) { list = new List<MyInfoClass.GiftExchangeInfo>(); return false; }

        public static bool EditGiftExchange(List<string> geids) { return false; }

        public static MyInfoClass.replyGroupInfo GetReplyGroupInfo(string roomID) { return new MyInfoClass.replyGroupInfo(); }

        public static bool UpDateReplyGroupInfo(string groupUserName, string content, bool open, int inNum, bool dsrAuto) { return false; }

        public static DataTable SqlDataTable(string sql) { return null; }

        public static bool AddBWInfoForUin(string uin, string nic, bool isWhite) { return false; }

        public static bool DelBWInfoForUin(string uin, bool isWhite) { return false; }

        public static bool DelAllBWInfo(bool isWhite) { return false; }
    }
}
