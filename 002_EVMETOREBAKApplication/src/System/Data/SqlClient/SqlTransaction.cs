// Stands in for the framework's System.Data.SqlClient.SqlTransaction (sealed, made only by a live SQL
// Server connection): DBHelper runs the services' SQL on a local SQLite database, so the transaction it
// hands out holds a SQLite transaction and its connection. Internal, so it shadows the framework's type
// inside this assembly only.
using System.Data.SQLite;

namespace System.Data.SqlClient
{
    internal sealed class SqlTransaction : IDisposable
    {
        internal SqlTransaction(SQLiteConnection connection)
        {
            Connection = connection;
            Transaction = connection.BeginTransaction();
        }

        internal SQLiteConnection Connection { get; }

        internal SQLiteTransaction Transaction { get; }

        /// <summary>
        /// 事务已提交或回滚
        /// </summary>
        internal bool Completed { get; private set; }

        public void Commit()
        {
            Transaction.Commit();
            Completed = true;
        }

        public void Rollback()
        {
            Transaction.Rollback();
            Completed = true;
        }

        public void Dispose()
        {
            Completed = true;
            Transaction.Dispose();
            Connection.Dispose();
        }
    }
}
