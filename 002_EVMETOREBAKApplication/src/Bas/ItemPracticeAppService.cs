/*
 * Maintains two related code tables: practice types, and practices that each belong to a type
 * through ch_typeno. Read methods build SQL text with single quotes doubled, run it through
 * DBHelper.GetData, and return the DataTable in Data with StateCode set to true. Each write method
 * opens a transaction with DBHelper.BeginSQLTrans, runs a count query to check whether the code
 * exists, then runs one parameterised insert, update or delete on that same transaction and
 * commits. Any exception rolls the transaction back and is thrown on to the caller. A type cannot
 * be deleted while any practice still references it.
 */
namespace EVMETOR.EBAK.Application.Bas
{
    using EVMETOR.ESHOP5.Application.Core;
    using System;
    using System.Data.SqlClient;

    public class ItemPracticeAppService : BaseAppService
    {
        public ItemPracticeAppService()
        {
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
        /// O'Brien becomes O''Brien. A null input returns null, and string.Format then writes it as
        /// an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// A null value is replaced with an empty string, so a missing name or number is stored as
        /// '' rather than as a database null.
        /// </summary>
        private static SqlParameter CreateParameter(string name, object value)
        {
            return new SqlParameter(name, value ?? string.Empty);
        }

        /// <summary>
        /// Matches the filter as a substring of either the type code or the type name. An empty or
        /// null filter produces like '%%', which matches every row whose code or name is not null.
        /// </summary>
        public ResponseModel QueryPracticeType(string filter)
        {
            ResponseModel model = new ResponseModel();
            string cmdText = string.Format("select * from t_bd_item_practice_type where 1=1 and (ch_typeno like '%{0}%' or vch_typename like '%{0}%')", EscapeSql(filter));
            System.Data.DataTable data = DBHelper.GetData(cmdText);
            model.Data = data;
            model.StateCode = true;
            return model;
        }

        /// <summary>
        /// Exact match on the type code. An unknown code returns an empty table, and StateCode is
        /// still true.
        /// </summary>
        public ResponseModel QuerySinglePracticeType(string no)
        {
            ResponseModel model = new ResponseModel();
            string cmdText = "select * from t_bd_item_practice_type where ch_typeno = '" + EscapeSql(no) + "'";
            System.Data.DataTable data = DBHelper.GetData(cmdText);
            model.Data = data;
            model.StateCode = true;
            return model;
        }

        /// <summary>
        /// The isEdit flag chooses the path. Editing requires the code to exist and updates its
        /// name and state. Adding requires the code to be absent and inserts a new row.
        /// </summary>
        public ResponseModel SavePracticeType(string no, string name, bool stopflag, bool isEdit)
        {
            ResponseModel model = new ResponseModel();
            using (System.Data.SqlClient.SqlTransaction transaction = DBHelper.BeginSQLTrans())
            {
                // The state column is the inverse of stopflag: stopped stores "0" and active
                // stores "1".
                string state = stopflag ? "0" : "1";
                try
                {
                    string strSQL = "select count(1) from t_bd_item_practice_type where ch_typeno = @no";
                    // The count runs inside the transaction, so the existence check and the
                    // following write share one unit of work.
                    object count = DBHelper.GetSingle(strSQL, new SqlParameter[] { CreateParameter("@no", no) }, transaction);
                    if (isEdit)
                    {
                        // The result comes back as an object and goes through TryInt before it is
                        // compared, so the check depends on how TryInt converts that value.
                        if (EVMETOR.Common.SIString.TryInt(count) < 1)
                        {
                            throw new Exception(string.Format("编码：{0} 不存在!", no));
                        }
                        string updateSql = " update t_bd_item_practice_type set vch_typename = @name, state = @state where ch_typeno = @no";
                        DBHelper.ExecuteSql(updateSql, new SqlParameter[] { CreateParameter("@name", name), CreateParameter("@state", state), CreateParameter("@no", no) }, transaction);
                    }
                    else
                    {
                        if (EVMETOR.Common.SIString.TryInt(count) > 0)
                        {
                            throw new Exception(string.Format("编码：{0} 已经存在，请修改编码重新保存!", no));
                        }
                        string insertSql = " insert into t_bd_item_practice_type(ch_typeno,vch_typename,state) values(@no, @name ,@state)";
                        DBHelper.ExecuteSql(insertSql, new SqlParameter[] { CreateParameter("@no", no), CreateParameter("@name", name), CreateParameter("@state", state) }, transaction);
                    }
                    // The commit comes before the return. Leaving the using block without a commit
                    // disposes the transaction without saving any write.
                    transaction.Commit();
                    model.StateCode = true;
                    return model;
                }
                catch (Exception exception)
                {
                    // Any failure, including the existence checks thrown above, undoes the
                    // transaction's work before the exception reaches the caller.
                    transaction.Rollback();
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Deletion takes three steps in order: the type must exist, no practice may reference it,
        /// and only then is the row removed.
        /// </summary>
        public ResponseModel DeletePracticeType(string no)
        {
            ResponseModel model = new ResponseModel();
            using (System.Data.SqlClient.SqlTransaction transaction = DBHelper.BeginSQLTrans())
            {
                try
                {
                    string strSQL = "select count(1) from t_bd_item_practice_type where ch_typeno = @no";
                    object count = DBHelper.GetSingle(strSQL, new SqlParameter[] { CreateParameter("@no", no) }, transaction);
                    if (EVMETOR.Common.SIString.TryInt(count) < 1)
                    {
                        throw new Exception(string.Format("编码：{0} 不存在!", no));
                    }
                    // Counts practices filed under this type. Even one reference blocks the
                    // delete, so practices never point at a removed type.
                    strSQL = "select count(1) from t_bd_item_practice where ch_typeno = @no";
                    count = DBHelper.GetSingle(strSQL, new SqlParameter[] { CreateParameter("@no", no) }, transaction);
                    if (EVMETOR.Common.SIString.TryInt(count) > 0)
                    {
                        throw new Exception(string.Format("该类型下还存在做法资料，不允许删除!", no));
                    }
                    strSQL = " delete from  t_bd_item_practice_type where ch_typeno = @no";
                    DBHelper.ExecuteSql(strSQL, new SqlParameter[] { CreateParameter("@no", no) }, transaction);
                    transaction.Commit();
                    model.StateCode = true;
                    return model;
                }
                catch (Exception exception)
                {
                    transaction.Rollback();
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Unlike SavePracticeType, which maps a bool to "0" or "1", this stores the type argument
        /// in the state column exactly as given.
        /// </summary>
        public ResponseModel ChangePracticeTypeStatus(string no, string type)
        {
            ResponseModel model = new ResponseModel();
            using (System.Data.SqlClient.SqlTransaction transaction = DBHelper.BeginSQLTrans())
            {
                try
                {
                    string strSQL = "select count(1) from t_bd_item_practice_type where ch_typeno = @no";
                    object count = DBHelper.GetSingle(strSQL, new SqlParameter[] { CreateParameter("@no", no) }, transaction);
                    // The row must exist before its state is changed. An unknown code throws, and
                    // the transaction is rolled back.
                    if (EVMETOR.Common.SIString.TryInt(count) < 1)
                    {
                        throw new Exception(string.Format("类型编码：{0} 不存在!", no));
                    }
                    strSQL = " update t_bd_item_practice_type set  state = @state where ch_typeno = @no";
                    DBHelper.ExecuteSql(strSQL, new SqlParameter[] { CreateParameter("@state", type), CreateParameter("@no", no) }, transaction);
                    transaction.Commit();
                    model.StateCode = true;
                    return model;
                }
                catch (Exception exception)
                {
                    transaction.Rollback();
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Returns the types used to build a tree. A non-empty filter is compared for equality
        /// against the state column, e.g. "1" returns only active types.
        /// </summary>
        public ResponseModel GetTypeTreeData(string filter)
        {
            ResponseModel model = new ResponseModel();
            string cmdText = string.Format("select * from t_bd_item_practice_type where 1=1 and (state = '{0}')", EscapeSql(filter));
            // An empty or null filter replaces the state query with one that returns every type.
            if (string.IsNullOrEmpty(filter))
            {
                cmdText = "select * from t_bd_item_practice_type where 1=1 ";
            }
            System.Data.DataTable data = DBHelper.GetData(cmdText);
            model.Data = data;
            model.StateCode = true;
            return model;
        }

        /// <summary>
        /// Each practice is joined to its type so the result also carries vch_typename. Practices
        /// with no matching type are still returned, with a null type name.
        /// </summary>
        public ResponseModel QueryPractice(string filter, string typeno)
        {
            ResponseModel model = new ResponseModel();
            string cmdText = string.Format("select a.*,b.vch_typename from t_bd_item_practice a left join t_bd_item_practice_type b on a.ch_typeno = b.ch_typeno where 1=1 and (a.ch_no like '%{0}%' or a.vch_print_memo like '%{0}%')", EscapeSql(filter));
            // A null, empty or "**" typeno searches all types. Any other value adds an exact
            // ch_typeno condition alongside the code and memo substring match.
            if (!(string.IsNullOrEmpty(typeno) || (typeno == "**")))
            {
                cmdText = string.Format("select a.*,b.vch_typename from t_bd_item_practice a left join t_bd_item_practice_type b on a.ch_typeno = b.ch_typeno where 1=1 and a.ch_typeno= '{1}' and (a.ch_no like '%{0}%' or a.vch_print_memo like '%{0}%')", EscapeSql(filter), EscapeSql(typeno));
            }
            System.Data.DataTable data = DBHelper.GetData(cmdText);
            model.Data = data;
            model.StateCode = true;
            return model;
        }

        /// <summary>
        /// Exact match on the practice code. An unknown code returns an empty table.
        /// </summary>
        public ResponseModel QuerySinglePractice(string no)
        {
            ResponseModel model = new ResponseModel();
            string cmdText = "select * from t_bd_item_practice where ch_no = '" + EscapeSql(no) + "'";
            System.Data.DataTable data = DBHelper.GetData(cmdText);
            model.Data = data;
            model.StateCode = true;
            return model;
        }

        /// <summary>
        /// Works like SavePracticeType but keys on ch_no and also stores addprice in num_price. The
        /// name argument is written to vch_print_memo.
        /// </summary>
        public ResponseModel SavePractice(string no, string name, bool stopflag, bool isEdit, decimal addprice, string typeno)
        {
            ResponseModel model = new ResponseModel();
            using (System.Data.SqlClient.SqlTransaction transaction = DBHelper.BeginSQLTrans())
            {
                // Uses the same mapping as the type table: stopped gives "0" and active gives "1".
                string state = stopflag ? "0" : "1";
                try
                {
                    string strSQL = "select count(1) from t_bd_item_practice where ch_no = @no";
                    object count = DBHelper.GetSingle(strSQL, new SqlParameter[] { CreateParameter("@no", no) }, transaction);
                    if (isEdit)
                    {
                        if (EVMETOR.Common.SIString.TryInt(count) < 1)
                        {
                            throw new Exception(string.Format("编码：{0} 不存在!", no));
                        }
                        // Editing changes the memo, the state and the price. typeno is not written
                        // here, so an existing practice keeps its type.
                        string updateSql = " update t_bd_item_practice set vch_print_memo = @name, state = @state,num_price = @price where ch_no = @no";
                        DBHelper.ExecuteSql(updateSql, new SqlParameter[] { CreateParameter("@name", name), CreateParameter("@state", state), CreateParameter("@no", no), CreateParameter("@price", addprice) }, transaction);
                    }
                    else
                    {
                        if (EVMETOR.Common.SIString.TryInt(count) > 0)
                        {
                            throw new Exception(string.Format("编码：{0} 已经存在，请修改编码重新保存!", no));
                        }
                        // typeno is stored only when a new practice is inserted.
                        string insertSql = " insert into t_bd_item_practice(ch_no,vch_print_memo,state,num_price,ch_typeno) values(@no, @name ,@state,@price,@typeno)";
                        DBHelper.ExecuteSql(insertSql, new SqlParameter[] { CreateParameter("@no", no), CreateParameter("@name", name), CreateParameter("@state", state), CreateParameter("@price", addprice), CreateParameter("@typeno", typeno) }, transaction);
                    }
                    transaction.Commit();
                    model.StateCode = true;
                    return model;
                }
                catch (Exception exception)
                {
                    transaction.Rollback();
                    throw exception;
                }
            }
        }

        /// <summary>
        /// The practice must exist before it is deleted. No other table is checked before the row
        /// is removed.
        /// </summary>
        public ResponseModel DeletePractice(string no)
        {
            ResponseModel model = new ResponseModel();
            using (System.Data.SqlClient.SqlTransaction transaction = DBHelper.BeginSQLTrans())
            {
                try
                {
                    string strSQL = "select count(1) from t_bd_item_practice where ch_no = @no";
                    object count = DBHelper.GetSingle(strSQL, new SqlParameter[] { CreateParameter("@no", no) }, transaction);
                    if (EVMETOR.Common.SIString.TryInt(count) < 1)
                    {
                        throw new Exception(string.Format("编码：{0} 不存在!", no));
                    }
                    strSQL = " delete from  t_bd_item_practice where ch_no = @no";
                    DBHelper.ExecuteSql(strSQL, new SqlParameter[] { CreateParameter("@no", no) }, transaction);
                    transaction.Commit();
                    model.StateCode = true;
                    return model;
                }
                catch (Exception exception)
                {
                    transaction.Rollback();
                    throw exception;
                }
            }
        }

        /// <summary>
        /// Writes the type argument unchanged into the practice's state column, after confirming
        /// that the code exists.
        /// </summary>
        public ResponseModel ChangePracticeStatus(string no, string type)
        {
            ResponseModel model = new ResponseModel();
            using (System.Data.SqlClient.SqlTransaction transaction = DBHelper.BeginSQLTrans())
            {
                try
                {
                    string strSQL = "select count(1) from t_bd_item_practice where ch_no = @no";
                    object count = DBHelper.GetSingle(strSQL, new SqlParameter[] { CreateParameter("@no", no) }, transaction);
                    if (EVMETOR.Common.SIString.TryInt(count) < 1)
                    {
                        throw new Exception(string.Format("编码：{0} 不存在!", no));
                    }
                    // The update runs on the same transaction as the existence check above, so a
                    // failure here also rolls back and rethrows.
                    strSQL = " update t_bd_item_practice set  state = @state where ch_no = @no";
                    DBHelper.ExecuteSql(strSQL, new SqlParameter[] { CreateParameter("@state", type), CreateParameter("@no", no) }, transaction);
                    transaction.Commit();
                    model.StateCode = true;
                    return model;
                }
                catch (Exception exception)
                {
                    transaction.Rollback();
                    throw exception;
                }
            }
        }
    }
}
