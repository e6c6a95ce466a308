using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace EVMETOR.ESHOP5.Application.Core
{
    /// <summary>
    /// ADO.NET 数据访问。生产库为 SQL Server；这里在 ConnectionString 指向的 SQLite 库上执行给定的 SQL，
    /// SqlParameter 按名称和值转为 SQLiteParameter。
    /// </summary>
    public static class DBHelper
    {
        /// <summary>
        /// SQLite 连接串，如 "Data Source=ebak.db"，由宿主设置
        /// </summary>
        public static string ConnectionString { get; set; }

        internal static SQLiteConnection Open()
        {
            SQLiteConnection conn = new SQLiteConnection(ConnectionString);
            conn.Open();
            return conn;
        }

        internal static SQLiteCommand CreateCommand(SQLiteConnection conn, string sql, object[] cmdParms)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            if (cmdParms != null)
            {
                foreach (SqlParameter p in cmdParms)
                    cmd.Parameters.Add(new SQLiteParameter(p.ParameterName, p.Value ?? DBNull.Value));
            }
            return cmd;
        }

        internal static SqlTransaction BeginSQLTrans()
        {
            return new SqlTransaction(Open());
        }

        public static object GetSingle(string sql)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = CreateCommand(conn, sql, null))
            {
                return cmd.ExecuteScalar();
            }
        }

        internal static object GetSingle(string sql, SqlParameter[] cmdParms, SqlTransaction tran)
        {
            using (SQLiteCommand cmd = CreateCommand(tran.Connection, sql, cmdParms))
            {
                return cmd.ExecuteScalar();
            }
        }

        internal static int ExecuteSql(string sql, SqlParameter[] cmdParms, SqlTransaction tran)
        {
            using (SQLiteCommand cmd = CreateCommand(tran.Connection, sql, cmdParms))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static DataTable GetData(string sql)
        {
            DataTable dt = new DataTable();
            using (SQLiteConnection conn = Open())
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, conn))
            {
                da.Fill(dt);
            }
            return dt;
        }
    }
}
