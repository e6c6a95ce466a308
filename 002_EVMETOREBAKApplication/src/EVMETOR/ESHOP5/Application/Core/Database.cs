using System.Data.SQLite;
using System.Data.SqlClient;

namespace EVMETOR.ESHOP5.Application.Core
{
    /// <summary>
    /// 仓储的数据库入口：直接执行 SQL 与开启事务
    /// </summary>
    public class Database
    {
        private readonly Repository _repository;

        internal Database(Repository repository)
        {
            _repository = repository;
        }

        public int ExecuteSqlCommand(string sql, params object[] parameters)
        {
            return _repository.Run(conn =>
            {
                using (SQLiteCommand cmd = DBHelper.CreateCommand(conn, sql, parameters))
                {
                    return cmd.ExecuteNonQuery();
                }
            });
        }

        /// <summary>
        /// 开启事务，提交前仓储的 Save 都在其中
        /// </summary>
        internal SqlTransaction BeginTransaction()
        {
            return _repository.Transaction = DBHelper.BeginSQLTrans();
        }
    }
}
