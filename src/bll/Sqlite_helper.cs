/*
 * Runs SQL against one SQLite file under the program directory. Each call opens its own connection
 * inside a static lock, so statements from all instances and threads run one at a time, and the
 * connection closes before the call returns. Exceptions are caught, passed to ShowLog.Show in red,
 * and reported as -1 or null instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;

namespace BRARITIA.bll
{
    /// <summary>
    /// 程序目录下 Data\wxdata.db 的读写; 带 args 的重载按顺序绑定 SQL 里的 ? 参数
    /// </summary>
    public class Sqlite_helper
    {
        /// <summary>
        /// BaseDirectory\Data\wxdata.db, the same path for every instance.
        /// </summary>
        public static readonly string DBPath = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"), "wxdata.db");

        /// <summary>
        /// Static, so every Sqlite_helper instance shares one lock.
        /// </summary>
        private static readonly object DBLock = new object();

        private readonly string connStr;

        public Sqlite_helper()
        {
            connStr = "Data Source=" + DBPath + ";Version=3;";
        }

        /// <summary>
        /// 第一列的所有值, 出错时为 null
        /// </summary>
        public List<string> Sql_Column(string sql)
        {
            return Sql_Column(sql, new object[0]);
        }

        public List<string> Sql_Column(string sql, params object[] args)
        {
            DataTable table = Sql_Table(sql, args);
            if (table == null)
                return null;
            List<string> list = new List<string>();
            // Each first-column value becomes a string; a DBNull becomes an empty string through
            // ToString.
            foreach (DataRow row in table.Rows)
                list.Add(row[0].ToString());
            return list;
        }

        /// <summary>
        /// 受影响的行数, 出错时为 -1
        /// </summary>
        public int Sql_Execute(string sql)
        {
            // Passes an empty array, so the statement runs with no parameters.
            return Sql_Execute(sql, new object[0]);
        }

        public int Sql_Execute(string sql, params object[] args)
        {
            try
            {
                lock (DBLock)
                {
                    using (SQLiteConnection conn = new SQLiteConnection(connStr))
                    {
                        conn.Open();
                        // ExecuteNonQuery returns the number of rows changed, which callers use to
                        // tell "no row matched" (0) from success.
                        using (SQLiteCommand cmd = Command(conn, sql, args))
                            return cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowLog.Show("数据库操作失败:" + ex.Message, Color.Red);
                return -1;
            }
        }

        /// <summary>
        /// 查询结果, 出错时为 null
        /// </summary>
        public DataTable Sql_Table(string sql, params object[] args)
        {
            try
            {
                lock (DBLock)
                {
                    using (SQLiteConnection conn = new SQLiteConnection(connStr))
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = Command(conn, sql, args))
                        using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                        {
                            DataTable table = new DataTable();
                            // Fill reads the whole result before the connection closes, so the
                            // table stays usable afterwards.
                            adapter.Fill(table);
                            return table;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ShowLog.Show("数据库查询失败:" + ex.Message, Color.Red);
                return null;
            }
        }

        /// <summary>
        /// Parameters are unnamed and bind to the ? marks in the order of args; a null arg is bound
        /// as DBNull, so it stores NULL.
        /// </summary>
        private static SQLiteCommand Command(SQLiteConnection conn, string sql, object[] args)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            foreach (object arg in args)
                cmd.Parameters.Add(new SQLiteParameter { Value = arg ?? DBNull.Value });
            return cmd;
        }
    }
}
