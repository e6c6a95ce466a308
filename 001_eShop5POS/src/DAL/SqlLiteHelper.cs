using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace eShop5POS.DAL
{
    /// <summary>
    /// SQLite 数据库访问帮助类：一个实例管理一个数据库连接
    /// </summary>
    public class SqlLiteHelper
    {
        private static SqlLiteHelper _instance;
        private SQLiteConnection _conn;
        private string _sqliteFile = "item.db";

        static SqlLiteHelper()
        {
            SQLiteFunction.RegisterFunction(typeof(SqlLiteGetDate));
        }

        /// <summary>
        /// 默认实例（本地商品资料库 item.db）
        /// </summary>
        public static SqlLiteHelper Instance()
        {
            if (_instance == null)
            {
                _instance = new SqlLiteHelper();
            }
            return _instance;
        }

        /// <summary>
        /// 数据库文件名（相对程序目录）
        /// </summary>
        public string SQLiteFile
        {
            get { return _sqliteFile; }
        }

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// 当前连接
        /// </summary>
        public SQLiteConnection Conn
        {
            get { return _conn; }
        }

        /// <summary>
        /// 打开数据库
        /// </summary>
        public void OpenLite()
        {
            if (_conn != null && _conn.State != ConnectionState.Closed)
            {
                _conn.Close();
            }
            _conn = new SQLiteConnection(ConnectionString);
            _conn.Open();
        }

        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void CloseLite()
        {
            if (_conn != null)
            {
                if (_conn.State != ConnectionState.Closed)
                {
                    _conn.Close();
                }
                _conn.Dispose();
                _conn = null;
            }
        }

        private SQLiteCommand CreateCommand(SQLiteTransaction trans, string sql, SQLiteParameter[] param)
        {
            // 导入完成后调用方会先 CloseLite 再读断点，连接已关时重新打开
            if (_conn == null)
            {
                OpenLite();
            }
            SQLiteCommand cmd = new SQLiteCommand(sql, _conn);
            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            if (param != null)
            {
                foreach (SQLiteParameter p in param)
                {
                    if (p.Value == null)
                    {
                        p.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public int ExecuteSql(string sql, params SQLiteParameter[] param)
        {
            return ExecuteSql(null, sql, param);
        }

        /// <summary>
        /// 在事务中执行SQL语句，返回影响的记录数
        /// </summary>
        public int ExecuteSql(SQLiteTransaction trans, string sql, params SQLiteParameter[] param)
        {
            using (SQLiteCommand cmd = CreateCommand(trans, sql, param))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 在一个事务中执行多条SQL语句，出错全部回滚
        /// </summary>
        public bool ExecuteSqlTran(List<SqlLiteTranParam> list)
        {
            using (SQLiteTransaction trans = _conn.BeginTransaction())
            {
                try
                {
                    foreach (SqlLiteTranParam p in list)
                    {
                        ExecuteSql(trans, p.sql, p.param);
                    }
                    trans.Commit();
                    return true;
                }
                catch
                {
                    trans.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// 查询，返回DataTable
        /// </summary>
        public DataTable GetData(string sql, params SQLiteParameter[] param)
        {
            DataTable dt = new DataTable();
            using (SQLiteCommand cmd = CreateCommand(null, sql, param))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// 分页查询：从第offset条记录起取pageSize条
        /// </summary>
        public DataTable FindByPaging(string sql, int offset, int pageSize)
        {
            return GetData("select * from (" + sql + ") limit @pageSize offset @offset",
                new SQLiteParameter("@pageSize", pageSize), new SQLiteParameter("@offset", offset));
        }

        /// <summary>
        /// 返回第一行第一列，无记录时返回null
        /// </summary>
        public object GetObjectSingle(string sql, params SQLiteParameter[] param)
        {
            using (SQLiteCommand cmd = CreateCommand(null, sql, param))
            {
                object obj = cmd.ExecuteScalar();
                return obj == DBNull.Value ? null : obj;
            }
        }

        /// <summary>
        /// 返回第一行第一列的整数值，无记录或空值时返回0
        /// </summary>
        public int GetSingle(string sql, params SQLiteParameter[] param)
        {
            object obj = GetObjectSingle(sql, param);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 查询是否有记录：无记录为false；select count(..)之类返回数值时，非0为true
        /// </summary>
        public bool IsExist(string sql, params SQLiteParameter[] param)
        {
            object obj = GetObjectSingle(sql, param);
            if (obj == null)
            {
                return false;
            }
            if (obj is long || obj is int || obj is decimal || obj is double)
            {
                return Convert.ToDecimal(obj) != 0;
            }
            return true;
        }

        /// <summary>
        /// 返回SQLiteDataReader，由调用方关闭
        /// </summary>
        public SQLiteDataReader QueryReader(string sql, params SQLiteParameter[] param)
        {
            SQLiteCommand cmd = CreateCommand(null, sql, param);
            return cmd.ExecuteReader();
        }
    }
}
