/*
 * Maps the SQLite tables for order users, gift exchanges, group join-reply settings and the black
 * and white list to MyInfoClass objects, creating a Sqlite_helper for each call. Reads return
 * false, or defaults, when the query fails. Writes rely on Sql_Execute returning -1 on error and
 * otherwise the number of rows changed. The black and white list methods keep MainForm.WhiteList
 * and MainForm.BlackList in step with wx_bw_tb, changing the in-memory lists only after the
 * database write succeeds.
 */
using BRARITIA.MyForm;
using System;
using System.Collections.Generic;
using System.Data;

namespace BRARITIA.bll
{
    /// <summary>
    /// 用户、兑换、群回复设置和黑白名单的数据库操作
    /// </summary>
    public class MyWxDBClass
    {
        /// <summary>
        /// Values stored in wb_type.
        /// </summary>
        private const int White = 1;
        private const int Black = 2;

        /// <summary>
        /// null, DBNull or text that is not a whole int gives 0; for example, "12.5" gives 0.
        /// </summary>
        private static int ToInt(object value)
        {
            int num;
            return value == null || value == DBNull.Value || !int.TryParse(value.ToString(), out num) ? 0 : num;
        }

        private static string ToStr(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : value.ToString();
        }

        /// <summary>
        /// 用户列表, where 为空时取全部
        /// </summary>
        public static bool GetOrderUsers(out List<MyInfoClass.OrderUserInfo> list, string where)
        {
            list = new List<MyInfoClass.OrderUserInfo>();
            // where is appended as raw SQL text. On a failed query the method returns false with
            // the list empty.
            DataTable table = new Sqlite_helper().Sql_Table("select * from wx_user_tb" + (string.IsNullOrEmpty(where) ? string.Empty : " where " + where) + " order by wu_id");
            if (table == null)
                return false;
            foreach (DataRow row in table.Rows)
            {
                MyInfoClass.OrderUserInfo info = new MyInfoClass.OrderUserInfo
                {
                    Uid = ToStr(row["wu_id"]),
                    Uin = ToStr(row["wu_uin"]),
                    Wxh = ToStr(row["wu_wxh"]),
                    NicName = ToStr(row["wu_nic"]),
                    Integral = ToInt(row["wu_integral"]),
                    AllIntegral = ToInt(row["wu_all_integral"]),
                    WqrIntegral = ToInt(row["wu_wqr_integral"]),
                    YsyIntegral = ToInt(row["wu_ysy_integral"]),
                    YqrOrderNum = ToInt(row["wu_yqr_ordernum"]),
                    WqrOrderNum = ToInt(row["wu_wqr_ordernum"])
                };
                // The column holds the comma-separated values EditUserLastOrder4Nums writes; empty
                // entries are dropped, so "12,,34" gives 12 and 34.
                info.OrderNum4List.AddRange(ToStr(row["wu_orderendnum4"]).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                list.Add(info);
            }
            return true;
        }

        /// <summary>
        /// type 3 可用积分, 4 未确认积分; 失败原因写进 msg
        /// </summary>
        public static bool EditUserNum(string uin, string nic, int num, int type, out string msg)
        {
            msg = string.Empty;
            // Only these two fixed column names go into the SQL text. The new value replaces the
            // stored one rather than being added to it.
            string column;
            if (type == 3)
                column = "wu_integral";
            else if (type == 4)
                column = "wu_wqr_integral";
            else
            {
                msg = "修改类型有误";
                return false;
            }
            int n = new Sqlite_helper().Sql_Execute("update wx_user_tb set " + column + "=? where wu_uin=?", num, uin);
            if (n > 0)
                return true;
            // n is -1 on a database error and 0 when no row has this uin; that choice picks the
            // message.
            msg = n < 0 ? "数据库写入失败" : "未找到用户:" + nic;
            return false;
        }

        public static bool EditUserLastOrder4Nums(string uin, List<string> nums)
        {
            // An empty list stores an empty string; returns true only if a row with this uin was
            // updated.
            return new Sqlite_helper().Sql_Execute("update wx_user_tb set wu_orderendnum4=? where wu_uin=?", string.Join(",", nums.ToArray()), uin) > 0;
        }

        public static bool DelOrderUsers(List<string> uins)
        {
            Sqlite_helper help = new Sqlite_helper();
            // Each uin is a separate statement. The loop stops at the first error, earlier deletes
            // stay, and a uin with no row still counts as success.
            foreach (string uin in uins)
            {
                if (help.Sql_Execute("delete from wx_user_tb where wu_uin=?", uin) < 0)
                    return false;
            }
            return true;
        }

        public static bool DelAllOrderUsers()
        {
            // True even when the table was already empty.
            return new Sqlite_helper().Sql_Execute("delete from wx_user_tb") >= 0;
        }

        public static bool GetGiftExchange(out List<MyInfoClass.GiftExchangeInfo> list)
        {
            list = new List<MyInfoClass.GiftExchangeInfo>();
            DataTable table = new Sqlite_helper().Sql_Table("select * from wx_giftexchange_tb order by wgie_id desc");
            if (table == null)
                return false;
            // wgie_time holds Unix seconds, the form UNIX_TIMESTAMP_10 produces, and is shown in
            // local time; an unreadable value becomes the epoch.
            foreach (DataRow row in table.Rows)
            {
                list.Add(new MyInfoClass.GiftExchangeInfo
                {
                    Geid = ToStr(row["wgie_id"]),
                    Uin = ToStr(row["wgie_wu_uin"]),
                    NicName = ToStr(row["wgie_wu_nic"]),
                    ExchangeTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(ToInt(row["wgie_time"])).ToLocalTime(),
                    GiftTitle = ToStr(row["wgie_title"]),
                    Integral = ToInt(row["wgie_integral"]),
                    State = ToInt(row["wgie_state"])
                });
            }
            return true;
        }

        /// <summary>
        /// 勾选的兑换记为完成兑换(状态 2)
        /// </summary>
        public static bool EditGiftExchange(List<string> geids)
        {
            Sqlite_helper help = new Sqlite_helper();
            foreach (string geid in geids)
            {
                // Unlike the delete loops, an id that matches no row counts as failure and stops
                // the loop; updates already made are kept.
                if (help.Sql_Execute("update wx_giftexchange_tb set wgie_state=2 where wgie_id=?", geid) <= 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 群的进群回复设置, 没有记录时为默认值
        /// </summary>
        public static MyInfoClass.replyGroupInfo GetReplyGroupInfo(string roomID)
        {
            // With no row, or if the query fails, only RoomID is set and the other fields keep
            // their initial values.
            MyInfoClass.replyGroupInfo info = new MyInfoClass.replyGroupInfo { RoomID = roomID };
            DataTable table = new Sqlite_helper().Sql_Table("select wg_reply_content,wg_reply_type,wg_reply_innum,wg_reply_type2 from wx_group_tb where wg_roomid=?", roomID);
            if (table != null && table.Rows.Count > 0)
            {
                DataRow row = table.Rows[0];
                // A NULL content leaves the initial value; each flag is on only when stored as 1.
                if (row["wg_reply_content"] != DBNull.Value)
                    info.Content = row["wg_reply_content"].ToString();
                info.Open = ToInt(row["wg_reply_type"]) == 1;
                info.InNum = ToInt(row["wg_reply_innum"]);
                info.DsrAuto = ToInt(row["wg_reply_type2"]) == 1;
            }
            return info;
        }

        /// <summary>
        /// 按群的 ChatRoomID 保存进群回复设置
        /// </summary>
        public static bool UpDateReplyGroupInfo(string groupUserName, string content, bool open, int inNum, bool dsrAuto)
        {
            // The room id comes from the in-memory group list; an unknown group returns false
            // without touching the database.
            string roomID = MyFindClass.Group_UserNameToChatroomID(groupUserName);
            if (string.IsNullOrEmpty(roomID))
                return false;
            Sqlite_helper help = new Sqlite_helper();
            int n = help.Sql_Execute("update wx_group_tb set wg_reply_content=?,wg_reply_type=?,wg_reply_innum=?,wg_reply_type2=? where wg_roomid=?",
                content, open ? 1 : 0, inNum, dsrAuto ? 1 : 0, roomID);
            // No row updated means the group has no row yet, so one is inserted with the group's
            // nickname. A database error (-1) skips the insert and returns false.
            if (n == 0)
                n = help.Sql_Execute("insert into wx_group_tb(wg_roomid,wg_nic,wg_reply_content,wg_reply_type,wg_reply_innum,wg_reply_type2) values(?,?,?,?,?,?)",
                    roomID, MyFindClass.Group_UserNameToNicName(groupUserName), content, open ? 1 : 0, inNum, dsrAuto ? 1 : 0);
            return n > 0;
        }

        public static DataTable SqlDataTable(string sql)
        {
            // Runs the query text as given; null on error.
            return new Sqlite_helper().Sql_Table(sql);
        }

        /// <summary>
        /// 把白名单和黑名单读进 MainForm.WhiteList / MainForm.BlackList
        /// </summary>
        public static void LoadBWInfo()
        {
            DataTable table = new Sqlite_helper().Sql_Table("select wb_uin,wb_nic,wb_type from wx_bw_tb order by wb_id");
            // A failed query returns before clearing, so both lists keep their previous contents.
            if (table == null)
                return;
            lock (MainForm.WhiteList)
                MainForm.WhiteList.Clear();
            lock (MainForm.BlackList)
                MainForm.BlackList.Clear();
            foreach (DataRow row in table.Rows)
            {
                // wb_type equal to White goes to the white list; every other value, including 0,
                // goes to the black list.
                List<MyInfoClass.BW_UserInfo> list = ToInt(row["wb_type"]) == White ? MainForm.WhiteList : MainForm.BlackList;
                lock (list)
                    list.Add(new MyInfoClass.BW_UserInfo { Uin = ToStr(row["wb_uin"]), NicName = ToStr(row["wb_nic"]) });
            }
        }

        /// <summary>
        /// 加入白名单(isWhite)或黑名单, 已在另一个名单里的移过来
        /// </summary>
        public static bool AddBWInfoForUin(string uin, string nic, bool isWhite)
        {
            Sqlite_helper help = new Sqlite_helper();
            // Deleting every row for the uin first keeps it in at most one list in the table. A
            // failed delete or insert returns false before the memory lists change.
            if (help.Sql_Execute("delete from wx_bw_tb where wb_uin=?", uin) < 0
                || help.Sql_Execute("insert into wx_bw_tb(wb_uin,wb_nic,wb_type) values(?,?,?)", uin, nic, isWhite ? White : Black) <= 0)
                return false;
            // The uin is removed from both lists, so a user moved from black to white leaves the
            // black list.
            lock (MainForm.WhiteList)
                MainForm.WhiteList.RemoveAll(u => u.Uin == uin);
            lock (MainForm.BlackList)
                MainForm.BlackList.RemoveAll(u => u.Uin == uin);
            List<MyInfoClass.BW_UserInfo> list = isWhite ? MainForm.WhiteList : MainForm.BlackList;
            lock (list)
                list.Add(new MyInfoClass.BW_UserInfo { Uin = uin, NicName = nic });
            return true;
        }

        public static bool DelBWInfoForUin(string uin, bool isWhite)
        {
            // Only the row of the chosen type is deleted; it still succeeds when no such row
            // existed.
            if (new Sqlite_helper().Sql_Execute("delete from wx_bw_tb where wb_uin=? and wb_type=?", uin, isWhite ? White : Black) < 0)
                return false;
            List<MyInfoClass.BW_UserInfo> list = isWhite ? MainForm.WhiteList : MainForm.BlackList;
            lock (list)
                list.RemoveAll(u => u.Uin == uin);
            return true;
        }

        public static bool DelAllBWInfo(bool isWhite)
        {
            if (new Sqlite_helper().Sql_Execute("delete from wx_bw_tb where wb_type=?", isWhite ? White : Black) < 0)
                return false;
            List<MyInfoClass.BW_UserInfo> list = isWhite ? MainForm.WhiteList : MainForm.BlackList;
            lock (list)
                list.Clear();
            return true;
        }
    }
}
