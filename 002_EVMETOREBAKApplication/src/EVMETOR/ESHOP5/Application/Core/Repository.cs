using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using EVMETOR.ESHOP5.Entity;

namespace EVMETOR.ESHOP5.Application.Core
{
    /// <summary>
    /// 实体仓储。生产中是 SQL Server 上的 EF 上下文；这里读写 DBHelper.ConnectionString 指向的 SQLite 库：
    /// 表名即实体类名，列名即属性名，主键为 [Key] 属性，无则为 Id（为 0 时按自增列插入）。
    /// Add/Update 记下变更，Save 一次写入。
    /// </summary>
    public class Repository
    {
        private readonly List<KeyValuePair<object, bool>> _changes = new List<KeyValuePair<object, bool>>();

        public Repository()
        {
            Database = new Database(this);
        }

        public Database Database { get; }

        /// <summary>
        /// Database.BeginTransaction 开启的事务，未结束时本仓储的读写都在其中
        /// </summary>
        internal SqlTransaction Transaction { get; set; }

        public IQueryable<t_bsg_configure> t_bsg_configure => Set<t_bsg_configure>();

        /// <summary>
        /// 以脏读方式执行查询（SQL Server 的 READ UNCOMMITTED；SQLite 的读不被写阻塞，直接执行）
        /// </summary>
        public List<T> QueryReadUncommitted<T>(string sql, SqlParameter[] param) where T : new()
        {
            return Run(conn => Read<T>(conn, sql, param));
        }

        public IQueryable<T> Query<T, TKey>(List<Expression<Func<T, bool>>> predicates, Expression<Func<T, TKey>> orderBy, bool isAsc, int? pageIndex, int? pageSize, out int total) where T : new()
        {
            IQueryable<T> query = Set<T>();
            foreach (Expression<Func<T, bool>> predicate in predicates)
                query = query.Where(predicate);
            total = query.Count();
            if (orderBy != null)
                query = isAsc ? query.OrderBy(orderBy) : query.OrderByDescending(orderBy);
            if (pageIndex.HasValue && pageSize.HasValue)
                query = query.Skip((pageIndex.Value - 1) * pageSize.Value).Take(pageSize.Value);
            return query;
        }

        public void Add<T>(T entity)
        {
            _changes.Add(new KeyValuePair<object, bool>(entity, true));
        }

        public void Update<T>(T entity)
        {
            _changes.Add(new KeyValuePair<object, bool>(entity, false));
        }

        public int Save()
        {
            List<KeyValuePair<object, bool>> changes = _changes.ToList();
            _changes.Clear();
            return Run(conn =>
            {
                using (SQLiteTransaction own = InTransaction ? null : conn.BeginTransaction())
                {
                    int count = 0;
                    foreach (KeyValuePair<object, bool> change in changes)
                        count += change.Value ? Insert(conn, change.Key) : Modify(conn, change.Key);
                    own?.Commit();
                    return count;
                }
            });
        }

        private bool InTransaction => Transaction != null && !Transaction.Completed;

        internal TResult Run<TResult>(Func<SQLiteConnection, TResult> work)
        {
            if (InTransaction)
                return work(Transaction.Connection);
            using (SQLiteConnection conn = DBHelper.Open())
            {
                return work(conn);
            }
        }

        private IQueryable<T> Set<T>() where T : new()
        {
            return Run(conn => Read<T>(conn, "select * from " + typeof(T).Name, null)).AsQueryable();
        }

        private static List<T> Read<T>(SQLiteConnection conn, string sql, object[] param) where T : new()
        {
            Dictionary<string, PropertyInfo> props = typeof(T).GetProperties().Where(p => p.CanWrite).ToDictionary(p => p.Name, StringComparer.OrdinalIgnoreCase);
            List<T> list = new List<T>();
            using (SQLiteCommand cmd = DBHelper.CreateCommand(conn, sql, param))
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    T item = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        PropertyInfo prop;
                        if (!reader.IsDBNull(i) && props.TryGetValue(reader.GetName(i), out prop))
                            prop.SetValue(item, Convert.ChangeType(reader.GetValue(i), Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType, CultureInfo.InvariantCulture));
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        private static List<PropertyInfo> Keys(Type type)
        {
            List<PropertyInfo> props = type.GetProperties().Where(p => p.CanWrite).ToList();
            List<PropertyInfo> keys = props.Where(p => p.IsDefined(typeof(KeyAttribute))).ToList();
            return keys.Count > 0 ? keys : props.Where(p => string.Equals(p.Name, "Id", StringComparison.OrdinalIgnoreCase)).ToList();
        }

        private static int Insert(SQLiteConnection conn, object entity)
        {
            Type type = entity.GetType();
            List<PropertyInfo> keys = Keys(type);
            PropertyInfo identity = keys.Count == 1 && keys[0].Name.Equals("Id", StringComparison.OrdinalIgnoreCase) && Convert.ToInt64(keys[0].GetValue(entity)) == 0 ? keys[0] : null;
            List<PropertyInfo> cols = type.GetProperties().Where(p => p.CanWrite && p != identity).ToList();
            string sql = string.Format("insert into {0} ({1}) values ({2})", type.Name,
                string.Join(",", cols.Select(p => p.Name)), string.Join(",", cols.Select(p => "@" + p.Name)));
            int count = Execute(conn, sql, cols, entity);
            if (identity != null)
                identity.SetValue(entity, Convert.ChangeType(conn.LastInsertRowId, identity.PropertyType));
            return count;
        }

        private static int Modify(SQLiteConnection conn, object entity)
        {
            Type type = entity.GetType();
            List<PropertyInfo> keys = Keys(type);
            List<PropertyInfo> cols = type.GetProperties().Where(p => p.CanWrite).ToList();
            string sql = string.Format("update {0} set {1} where {2}", type.Name,
                string.Join(",", cols.Except(keys).Select(p => p.Name + "=@" + p.Name)),
                string.Join(" and ", keys.Select(p => p.Name + "=@" + p.Name)));
            return Execute(conn, sql, cols, entity);
        }

        private static int Execute(SQLiteConnection conn, string sql, List<PropertyInfo> cols, object entity)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                foreach (PropertyInfo p in cols)
                    cmd.Parameters.Add(new SQLiteParameter("@" + p.Name, p.GetValue(entity) ?? DBNull.Value));
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
