/*
 * Reads and writes the POS terminal's local SQLite configuration through the dbPosItem connection:
 * system and branch parameters, function-key maps, payment types, cashier discount values, base
 * codes, branch rows and item lookups, with the pay-flow number queries going to dbPosSale
 * instead. Branch prices arrive by ImportBranchItemInfo_Ts, which loads every row of a separate
 * SQLite file into a scratch table and then merges that table into t_pc_branch_price. The item
 * lookups share one sale_flag filter against t_pc_branch_price for RetailGlobal.BranchNo, so the
 * import decides what those lookups can return. Most methods catch SQLiteException and rethrow a
 * plain Exception that carries only the message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.BLL;


namespace eShop5POS.DAL
{
public partial class PosDal: DalBase
{
/// <summary>
/// Copies every row of t_pc_branch_price from the SQLite file at sqliteFile into the local table of
/// the same name. It works in two stages. First, all rows are inserted into temp_t_pc_branch_price
/// inside one transaction. Then a second transaction runs one insert-or-replace select into the
/// real table. Rows are keyed on (branch_no, item_no), so an incoming pair overwrites the existing
/// price row, and local rows absent from the file are kept. isGetAll is not read by this method.
/// </summary>
public  void ImportBranchItemInfo_Ts(string sqliteFile, bool isGetAll)
        {
            SqlLiteHelper liteHelper = new SqlLiteHelper();
            SQLiteTransaction dbTran = null;

            try
            {
                // liteHelper is a second connection that reads only the source file; all writes go
                // to dbPosItem.
                liteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                liteHelper.OpenLite();


                string strSql = "select * from t_pc_branch_price";

                // Turns off SQLite's synchronous flushing on the local connection, so the bulk
                // inserts below do not wait on a disk sync for every write. The setting stays in
                // force on dbPosItem after this method returns.
                dbPosItem.ExecuteSql("PRAGMA synchronous = OFF;");
                DataTable dt = liteHelper.GetData(strSql);

                DataRowCollection drs = dt.Rows;
                // An empty source file returns here, before the scratch table is created. The
                // local price table and the break point are then left untouched.
                if (drs.Count <= 0)
                {
                    return;
                }

                // The scratch table is dropped and rebuilt on every import, so leftovers from an
                // earlier run cannot mix into this one. Its primary key makes a repeated
                // (branch_no, item_no) inside the file collapse to the last row read.
                StringBuilder strSql2 = new StringBuilder();

                //创建临时表
                strSql2.Append(@"    drop table if exists temp_t_pc_branch_price;
                                CREATE TABLE temp_t_pc_branch_price(
                                branch_no varchar(8),
	                            item_no varchar(40),
	                            price numeric(16,4) default(0),
	                            base_price numeric(16,4) default(0),
	                            sale_price numeric(16,4) default(0),
	                            vip_price numeric(16,4) default(0),
	                            scheme_price numeric(16,4) default(0),
	                            vip_price2 numeric(16,4) default(0),
	                            vip_price3 numeric(16,4) default(0),
	                            vip_price4 numeric(16,4) default(0),
	                            vip_price5 numeric(16,4) default(0),
	                            price_list varchar(20),
	                            sale_flag varchar(1),
                                constraint pk_t_pc_branch_price primary key(branch_no,item_no)
                                )");

                dbPosItem.ExecuteSql(strSql2.ToString());

                StringBuilder inSql = new StringBuilder();
                // Column names and parameter names match the source DataTable columns one for one.
                // A source file lacking any of these columns makes the dr[...] lookups below
                // throw.
                inSql.Append("insert or replace into temp_t_pc_branch_price (branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag)");
                inSql.Append(" values(@branch_no,@item_no,@price,@base_price,@sale_price,@vip_price,@scheme_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@price_list,@sale_flag)");


                if (drs.Count > 0)
                {
                    // All scratch inserts share one transaction, which keeps the bulk load fast
                    // and lets a single failing row roll back the whole staging step.
                    dbTran = dbPosItem.Conn.BeginTransaction();
                    try
                    {
                        using (SQLiteCommand inSqlCmd = new SQLiteCommand(null, dbPosItem.Conn))
                        {
                            inSqlCmd.Transaction = dbTran;
                            inSqlCmd.CommandText = inSql.ToString();
                            // Each row binds its thirteen values and executes the same prepared
                            // insert text, so the statement is parsed once for the whole file.
                            foreach (DataRow dr in drs)
                            {
                                inSqlCmd.Parameters.Add(new SQLiteParameter("@branch_no", dr["branch_no"]));
                                inSqlCmd.Parameters.Add(new SQLiteParameter("@item_no", dr["item_no"]));
                                inSqlCmd.Parameters.Add(new SQLiteParameter("@price", dr["price"]));
                                inSqlCmd.Parameters.Add(new SQLiteParameter("@base_price", dr["base_price"]));
                                inSqlCmd.Parameters.Add(new SQLiteParameter("@sale_price", dr["sale_price"]));
                                inSqlCmd.Parameters.Add(new SQLiteParameter("@vip_price", dr["vip_price"]));
                                inSqlCmd.Parameters.Add(new SQLiteParameter("@scheme_price", dr["scheme_price"]));
                                inSqlCmd.Parameters.Add(new SQLiteParameter("@vip_price2", dr["vip_price2"]));
                                inSqlCmd.Parameters.Add(new SQLiteParameter("@vip_price3", dr["vip_price3"]));
                                inSqlCmd.Parameters.Add(new SQLiteParameter("@vip_price4", dr["vip_price4"]));
                                inSqlCmd.Parameters.Add(new SQLiteParameter("@vip_price5", dr["vip_price5"]));
                                inSqlCmd.Parameters.Add(new SQLiteParameter("@price_list", dr["price_list"]));
                                inSqlCmd.Parameters.Add(new SQLiteParameter("@sale_flag", dr["sale_flag"]));
                                inSqlCmd.ExecuteNonQuery();
                            }
                        }
                    }
                    catch (Exception ac)
                    {

                        // A failed insert rolls back the staging transaction and surfaces only the
                        // message. The finally below closes the source file before the exception
                        // leaves this block.
                        dbTran.Rollback();
                        throw new Exception(ac.Message);
                    }
                    finally
                    {
                        liteHelper.CloseLite();
                    }
                    // The commit happens only after the source file is closed, since that finally
                    // has already run. From this point on, every source value is held in dt and in
                    // the scratch table.
                    dbTran.Commit();
                }
                if (dt != null)
                {
                    dt.Dispose();
                }

                #region 保存正式表

                    // This is the merge step. Insert or replace on the real table's key updates
                    // prices that already exist and adds new (branch, item) pairs, and it deletes
                    // nothing.
                    StringBuilder strSql3 = new StringBuilder();
                    //更新数据,追加
                    strSql3.Append(" insert or replace into t_pc_branch_price (branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag)");
                   strSql3.Append("  select branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag");
                   strSql3.Append(" from temp_t_pc_branch_price ;");

                   // The merge gets its own transaction, so a failure here leaves
                   // t_pc_branch_price as it was before the merge, while the committed scratch
                   // data stays in place.
                   dbTran = dbPosItem.Conn.BeginTransaction();
                   try
                   {
                       dbPosItem.ExecuteSql(dbTran, strSql3.ToString());
                       dbTran.Commit();
                   }
                   catch (Exception ef)
                   {
                       dbTran.Rollback();
                       throw new Exception(ef.Message);
                   }

                
                // The scratch table is dropped only after a successful merge; on the exception
                // path it remains until the next import's drop-if-exists.
                dbPosItem.ExecuteSql("DROP TABLE temp_t_pc_branch_price");

                // The break point for t_pc_branch_price is updated only after the merge and the
                // drop have both succeeded.
                UpdateBreakPoint_New("t_pc_branch_price", liteHelper);

                #endregion
            }
            catch (Exception ex)
            {
                // dbTran holds whichever transaction was started last, so this rollback targets
                // that transaction.
                if (dbTran != null)
                {
                    dbTran.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                liteHelper.CloseLite();
            }
        }

/// <summary>
/// Removes every price row for every branch, not just the current branch. After this, the item
/// lookups treat every item as sale_flag '0' until prices are imported again.
/// </summary>
public  void CleanPcPriceInfo()
        {
            dbPosItem.ExecuteSql("delete from t_pc_branch_price ");    
       }
/// <summary>
/// Returns the value of one t_sys_system row found by its exact id.
/// </summary>
public  string GetSysParm(string varId)
        {
            string sysVarValue = "";
            string strSql = @"select sys_var_value from t_sys_system where sys_var_id = @varId";
            object o = null;
            try
            {
                o = dbPosItem.GetObjectSingle(strSql,
                    new SQLiteParameter("@varId", varId)
                    );
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }

            // A missing row and a NULL value both come back as an empty string, so callers cannot
            // tell the two apart from the result.
            if (object.Equals(o, null) || object.Equals(o, DBNull.Value))
                sysVarValue = "";
            else
                sysVarValue = o.ToString();

            return sysVarValue;
        }
/// <summary>
/// Builds a map from lower-cased POS key to function row, for every function in t_rm_function.
/// isAll is not read. Because rows come ordered by type, a row with a lower type wins when two rows
/// claim the same key.
/// </summary>
public  Dictionary<string, t_rm_function> GetFuncKeys(bool isAll)
        {
            Dictionary<string, t_rm_function> funcKeys = new Dictionary<string, t_rm_function>();
            t_rm_function funcKeyValue = null;
            string typeStr = null;

            string strSql = string.Empty;
            strSql = "select pos_key, func_id, func_name,type from t_rm_function order by type asc";
            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(strSql);
                while (dr.Read())
                {
                    funcKeyValue = new t_rm_function();
                    // Keys are trimmed and lower-cased, so "F1" and "f1 " land on the same entry.
                    funcKeyValue.pos_key = dr["pos_key"].ToString().Trim().ToLower();
                    funcKeyValue.func_id = dr["func_id"].ToString().Trim();
                    funcKeyValue.func_name = dr["func_name"].ToString().Trim();
                    typeStr = dr["type"].ToString().Trim();
                    if (typeStr.Length > 0)
                        funcKeyValue.type = typeStr.ToCharArray()[0];
                    // An entry is added under its pos_key only when that key is non-empty and not
                    // yet taken. For example, a second row whose key also reduces to "f1", or a
                    // row with an empty key, goes to the else branch instead.
                    if (!funcKeys.ContainsKey(funcKeyValue.pos_key) && funcKeyValue.pos_key != string.Empty)
                        funcKeys.Add(funcKeyValue.pos_key, funcKeyValue);
                    else
                    {
                        // A function without a usable key is kept under its func_id plus "&&",
                        // with pos_key set to a single space so key lookups do not match it. Two
                        // such rows with the same func_id make Add throw ArgumentException. The
                        // catch below does not handle that exception, so it reaches the caller
                        // unchanged.
                        funcKeyValue.pos_key = " ";
                        funcKeys.Add(dr["func_id"].ToString().Trim() + "&&", funcKeyValue);
                    }
                }
                dr.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }

            return funcKeys;
        }

/// <summary>
/// Same map-building rules as GetFuncKeys, including the "&amp;&amp;" fallback key, but limited to
/// rows with type '0'.
/// </summary>
public  Dictionary<string, t_rm_function> GetPayFuncKeys()
        {
            Dictionary<string, t_rm_function> funcKeys = new Dictionary<string, t_rm_function>();
            t_rm_function funcKeyValue = null;
            string typeStr = null;

            string strSql = string.Empty;
            strSql = "select pos_key, func_id, func_name,type from t_rm_function where type = '0' order by type asc";
            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(strSql);
                while (dr.Read())
                {
                    funcKeyValue = new t_rm_function();
                    funcKeyValue.pos_key = dr["pos_key"].ToString().Trim().ToLower();
                    funcKeyValue.func_id = dr["func_id"].ToString().Trim();
                    funcKeyValue.func_name = dr["func_name"].ToString().Trim();
                    typeStr = dr["type"].ToString().Trim();
                    if (typeStr.Length > 0)
                        funcKeyValue.type = typeStr.ToCharArray()[0];
                    if (!funcKeys.ContainsKey(funcKeyValue.pos_key) && funcKeyValue.pos_key != string.Empty)
                        funcKeys.Add(funcKeyValue.pos_key, funcKeyValue);
                    else
                    {
                        funcKeyValue.pos_key = " ";
                        funcKeys.Add(dr["func_id"].ToString().Trim() + "&&", funcKeyValue);
                    }
                }
                dr.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }

            return funcKeys;
        }
/// <summary>
/// Returns every column of every t_rm_function row as stored, with no trimming, lower-casing or
/// de-duplication.
/// </summary>
public  DataTable GetFuncKeysDt()
        {
            string strSql = @"select * from t_rm_function ";
            return dbPosItem.GetData(strSql);
        }
        /// <summary>
        /// 按键
        /// </summary>
        /// <returns></returns>
public  DataTable GetFuncKeysDiyDt()
        {
            // The "1=1" lets the optional filter below be appended with a plain "and".
            string strSql = @"select * from t_rm_function_diy where 1=1 ";
            //没有启用新扣要功能，不查出来
            if (!KzMemberFactory.EnableNewPayKeZhi)
            {
                // The codes kzv and kzs are left out unless KzMemberFactory.EnableNewPayKeZhi is
                // set.
                strSql += " and func_id not in ('kzv','kzs') ";
            }

            // Every column is returned, and no type filter applies here, unlike
            // GetPayFuncKeysDiyDt.
            return dbPosItem.GetData(strSql);
        }
/// <summary>
/// Returns every column of the t_rm_function_diy rows whose type is '0'.
/// </summary>
public  DataTable GetPayFuncKeysDiyDt()
        {
            string strSql = @"select * from t_rm_function_diy where type = '0' ";
            return dbPosItem.GetData(strSql);
        }
/// <summary>
/// Replaces the whole t_rm_function table with the rows of dt and returns dt's row count. Columns
/// func_id, func_name, func_udname and pos_key must exist in dt. The type column is optional and is
/// written as an empty string when absent.
/// </summary>
public  int SetFuncKeys(DataTable dt)
        {

            string delSql = "INSERT INTO t_rm_function(func_id,func_name,func_udname,pos_key,type)";

            delSql += @"VALUES(@func_id,@func_name,@func_udname,@pos_key,@type) ";

            // The delete runs on its own before the insert batch and is not part of the list
            // handed to ExecuteSqlTran.
            dbPosItem.ExecuteSql("DELETE FROM t_rm_function");
            int intcount = 0;

            List<SqlLiteTranParam> list = new List<SqlLiteTranParam>();
            try
            {
                foreach (DataRow dr in dt.Rows)
                {
                    SqlLiteTranParam model = new SqlLiteTranParam();
                    // Each row gets its own parameter array, while all rows share the same insert
                    // text. Values go through SIString.TryStr before binding.
                    SQLiteParameter[] parameters = {
					    new SQLiteParameter("@func_id",SIString.TryStr(dr["func_id"])),
					    new SQLiteParameter("@func_name",SIString.TryStr(dr["func_name"])),
					    new SQLiteParameter("@func_udname",SIString.TryStr(dr["func_udname"])),
					    new SQLiteParameter("@pos_key",SIString.TryStr(dr["pos_key"])),
					    new SQLiteParameter("@type",dt.Columns.Contains("type") ? SIString.TryStr(dr["type"]) : ""),
				    };
                    model.sql = delSql;
                    model.param = parameters;
                    list.Add(model);
                }
                dbPosItem.ExecuteSqlTran(list);
                // The count comes from dt, not from the database, once ExecuteSqlTran has
                // returned.
                intcount = dt.Rows.Count;


            }
            catch (Exception ex)
            {
                throw ex;
            }

            return intcount;

        }
/// <summary>
/// Loads every t_sys_system row into a map keyed by the upper-cased, trimmed sys_var_id, with the
/// value trimmed.
/// </summary>
public  Dictionary<string, string> GetSysParameters()
        {
            Dictionary<string, string> sysParameters = new Dictionary<string, string>();
            string strSql = @"select sys_var_id,sys_var_value from t_sys_system";

            try
            {
                string sysName = null;
                string sysValue = null;
                SQLiteDataReader dr = dbPosItem.QueryReader(strSql);
                while (dr.Read())
                {
                    sysName = dr["sys_var_id"].ToString().ToUpper().Trim();
                    sysValue = dr["sys_var_value"].ToString().Trim();
                    // Two ids that become equal after upper-casing and trimming, such as "abc" and
                    // "ABC ", make Add throw ArgumentException. That exception is not an
                    // SQLiteException, so it passes the catch unwrapped.
                    sysParameters.Add(sysName, sysValue);
                }
                dr.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return sysParameters;
        }
/// <summary>
/// Loads var_id and var_value pairs from t_sys_branch_option into a map. Keys are upper-cased and
/// trimmed, and values are trimmed.
/// </summary>
public  Dictionary<string, string> GetSaleParameters(string branchNo)
        {
            Dictionary<string, string> sysParameters = new Dictionary<string, string>();
            string strSql = @"select var_id,var_value from t_sys_branch_option where branch_no = '" + branchNo + "'";

            try
            {
                strSql = @"select var_id,var_value from t_sys_branch_option ";

                string sysName = null;
                string sysValue = null;
                SQLiteDataReader dr = dbPosItem.QueryReader(strSql);
                while (dr.Read())
                {
                    sysName = dr["var_id"].ToString().ToUpper().Trim();
                    sysValue = dr["var_value"].ToString().Trim();
                    // As with GetSysParameters, ids that collide after upper-casing make Add
                    // throw.
                    sysParameters.Add(sysName, sysValue);
                }
                dr.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return sysParameters;
        }
        /// <summary>
        /// 获取收银员折扣
        /// </summary>
        /// <param name="cashierId"></param>
        /// <returns></returns>
public  decimal GetCashierDiscountRate(string cashierId)
        {


            // Reads the operator's discount_rate by exact oper_id; only the first value
            // GetObjectSingle hands back is used.
            string strSql = @"select discount_rate from t_sys_operator where oper_id = @cashierId";
            object o = null;
            try
            {
                o = dbPosItem.GetObjectSingle(strSql,
                    new SQLiteParameter("@cashierId", cashierId));
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }

            // An unknown cashier or a NULL rate both yield 1. Any stored value, including 0, goes
            // through SIString.TryDec unchanged by this method.
            if (object.Equals(o, null) || object.Equals(o, DBNull.Value))
                return 1;
            return SIString.TryDec(o);
        }


/// <summary>
/// Reads cashier_dct_one for the operator. An unknown operator or a NULL value yields 0 rather than
/// 1, unlike the two rate lookups.
/// </summary>
public  decimal GetCashierDctAmt(string cashierId)
    {
        string strSql = @"select cashier_dct_one from t_sys_operator where oper_id = @cashierId";
        object o = null;

        try
        {
            o = dbPosItem.GetObjectSingle(strSql,
                new SQLiteParameter("@cashierId", cashierId));
        }
        catch (SQLiteException ex)
        {
            throw new Exception(ex.Message);
        }

        if (object.Equals(o, null) || object.Equals(o, DBNull.Value))
            return 0;

        return SIString.TryDec(o);
    }
/// <summary>
/// Reads cashier_dct_all for the operator. As in GetCashierDctAmt, a missing operator or a NULL
/// value gives 0.
/// </summary>
public  decimal GetCashierDctAllAmt(string cashierId)
        {
            string strSql = @"select cashier_dct_all from t_sys_operator where oper_id = @cashierId";
            object o = null;

            try
            {
                o = dbPosItem.GetObjectSingle(strSql,
                    new SQLiteParameter("@cashierId", cashierId));
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }

            if (object.Equals(o, null) || object.Equals(o, DBNull.Value))
                return 0;
            return SIString.TryDec(o);
        }
        /// <summary>
        /// 获取收银员折扣
        /// </summary>
        /// <param name="cashierId"></param>
        /// <returns></returns>
public  decimal GetCashierSaveDiscountRate(string cashierId)
        {


            // Reads save_discount for the operator, with the same fallback of 1 used by
            // GetCashierDiscountRate.
            string strSql = @"select save_discount from t_sys_operator where oper_id = @cashierId";
            object o = null;
            try
            {
                o = dbPosItem.GetObjectSingle(strSql,
                    new SQLiteParameter("@cashierId", cashierId));
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }

            if (object.Equals(o, null) || object.Equals(o, DBNull.Value))
                return 1;
            return SIString.TryDec(o);
        }
/// <summary>
/// Looks up one payment way and returns true when a matching row exists. It fills payName and rate
/// through the ref parameters. When nothing matches, payName keeps the caller's value, rate is
/// still set to 1, and the method returns false.
/// </summary>
public  bool GetPaymentInfo(string payWay, ref string payName, ref decimal rate)
        {
            // A row qualifies when its pay_flag is '0'. The way 'LEV' is the one exception: it
            // also qualifies with pay_flag '1'. Only the first qualifying row is read.
            string strSql = @"select pay_name,rate from t_bd_payment_info where (pay_way = @payWay and pay_flag = '0') or (pay_way = @payWay and pay_way='LEV' and pay_flag = '1')";
            object o = null;
            bool flag = false;

            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(strSql,
                    new SQLiteParameter("@payWay", payWay));
                if (dr.Read())
                {
                    payName = dr["pay_name"].ToString().Trim();
                    o = dr["rate"];
                    flag = true;
                }
                dr.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }

            // A missing or NULL rate becomes 1.00.
            if (object.Equals(o, null) || object.Equals(o, DBNull.Value))
                rate = (decimal)1.00;
            else
                rate = SIString.TryDec(o);

            // A rate that is zero or negative is forced to 1. For example, a stored 0 or -0.5
            // becomes 1, while 0.95 is kept as it is.
            if (rate <= 0)
                rate = 1;
            return flag;
        }

/// <summary>
/// Lists payment types whose acc_flag is not 1. In SQLite, a NULL acc_flag also fails "!= 1", so
/// those rows are left out too. The where argument is inserted into the SQL text as written, after
/// " and ", so it must be a complete condition such as "pay_flag = '0'".
/// </summary>
public  List<t_bd_payment_info> GetPaymentInfo(string where)
        {
            List<t_bd_payment_info> paymentInfos = new List<t_bd_payment_info>();
            StringBuilder strSql = new StringBuilder();


            // Rates in the result get the same normalisation as the single lookup, so a NULL, zero
            // or negative rate reads as 1.
            strSql.Append("select pay_flag,pay_way,pay_name,rate,acc_flag,pay_memo from t_bd_payment_info where 1=1 and acc_flag != 1 ");

            if (!String.IsNullOrEmpty(where))
            {
                strSql.AppendFormat(" and {0} ", where);
            }


            object o = null;
            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(strSql.ToString());
                while (dr.Read())
                {
                    t_bd_payment_info paymentInfo = new t_bd_payment_info();
                    paymentInfo.pay_way = dr["pay_way"].ToString().Trim();

                    paymentInfo.pay_name = dr["pay_name"].ToString().Trim();

                    paymentInfo.pay_flag = Convert.ToChar(dr["pay_flag"]);
                    // A NULL acc_flag is read as '0'. Convert.ToChar needs pay_flag and acc_flag
                    // each to hold exactly one character.
                    paymentInfo.acc_flag = Convert.ToChar((dr["acc_flag"] == DBNull.Value) ? "0" : dr["acc_flag"]);
                    o = dr["rate"];
                    if (object.Equals(o, null) || object.Equals(o, DBNull.Value))
                        paymentInfo.rate = 1;
                    else
                        paymentInfo.rate = SIString.TryDec(o);
                    if (paymentInfo.rate <= 0)
                        paymentInfo.rate = 1;
                    paymentInfo.PayMemo = dr["pay_memo"].ToString().Trim();
                    paymentInfos.Add(paymentInfo);
                }
                dr.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return paymentInfos;
        }
/// <summary>
/// Same as GetPaymentInfo(string) but without the acc_flag filter, so every payment type is a
/// candidate. Rows with a NULL acc_flag appear here and read as '0'.
/// </summary>
public  List<t_bd_payment_info> GetPaymentsInfo(string where)
        {
            List<t_bd_payment_info> paymentInfos = new List<t_bd_payment_info>();
            StringBuilder strSql = new StringBuilder();

            // As in GetPaymentInfo(string), the optional where text is appended after " and " and
            // executed as part of the SQL.
            strSql.Append("select pay_flag,pay_way,pay_name,rate,acc_flag,pay_memo from t_bd_payment_info where 1=1  ");

            if (!String.IsNullOrEmpty(where))
            {
                strSql.AppendFormat(" and {0} ", where);
            }


            object o = null;
            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(strSql.ToString());
                while (dr.Read())
                {
                    t_bd_payment_info paymentInfo = new t_bd_payment_info();
                    paymentInfo.pay_way = dr["pay_way"].ToString().Trim();

                    paymentInfo.pay_name = dr["pay_name"].ToString().Trim();

                    paymentInfo.pay_flag = Convert.ToChar(dr["pay_flag"]);
                    paymentInfo.acc_flag = Convert.ToChar((dr["acc_flag"] == DBNull.Value) ? "0" : dr["acc_flag"]);
                    o = dr["rate"];
                    if (object.Equals(o, null) || object.Equals(o, DBNull.Value))
                        paymentInfo.rate = 1;
                    else
                        paymentInfo.rate = SIString.TryDec(o);
                    if (paymentInfo.rate <= 0)
                        paymentInfo.rate = 1;
                    paymentInfo.PayMemo = dr["pay_memo"].ToString().Trim();
                    paymentInfos.Add(paymentInfo);
                }
                dr.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return paymentInfos;
        }


/// <summary>
/// Returns the untrimmed pay_name of the first row with this pay_way, whatever its pay_flag, or an
/// empty string when there is none. A null payWay is searched as an empty string.
/// </summary>
public  string GetPayName(string payWay)
        {
            string payName = "";
            string strSql = "select pay_name from t_bd_payment_info where pay_way=@payWay ";
            DataTable dt = dbPosItem.GetData(strSql, new SQLiteParameter("@payWay", payWay ?? ""));
            if (dt.Rows.Count > 0)
            {
                payName = dt.Rows[0]["pay_name"].ToString();
            }
            return payName;

        }

/// <summary>
/// Returns the code id and name pairs of one code type, trimmed. Every item's type_no is copied
/// from the argument, so a null typeNo yields items with a null type_no even though the query
/// itself ran with ''.
/// </summary>
public  List<t_bd_base_code> GetCodeInfo(string typeNo)
        {
            List<t_bd_base_code> codeInfos = new List<t_bd_base_code>();

            string strSql = @"select code_id,code_name from t_bd_base_code where type_no = @typeNo";

            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(strSql,
                    new SQLiteParameter("@typeNo", typeNo ?? ""));
                while (dr.Read())
                {
                    t_bd_base_code bcode = new t_bd_base_code();
                    bcode.type_no = typeNo;
                    bcode.code_id = dr["code_id"].ToString().Trim();
                    bcode.code_name = dr["code_name"].ToString().Trim();
                    codeInfos.Add(bcode);
                }
                dr.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return codeInfos;
        }
/// <summary>
/// Counts t_rm_payflow rows on the dbPosSale connection that have exactly this flow_no and a
/// branch_no starting with branchNo.
/// </summary>
public  int GetTodayFlowCount(string flowNo, string branchNo)
        {
            int todayFlowNo = 0;
            string strSql = @"select count(flow_no) from t_rm_payflow  where flow_no = @flowNo and branch_no like @branchNo";
            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
            cmd.Parameters.Add(new SQLiteParameter("@flowNo", flowNo ?? ""));
            // Appending "%" turns branchNo into a prefix. For example, "01" matches branches "01",
            // "010" and "0123". A null branchNo becomes "%" and matches every branch.
            cmd.Parameters.Add(new SQLiteParameter("@branchNo", branchNo + "%"));
            todayFlowNo = SIString.TryInt(cmd.ExecuteScalar());
            return todayFlowNo;
        }
/// <summary>
/// Returns the highest flow_no on the dbPosSale connection that starts with leftflowNo, within
/// branches whose branch_no starts with branchNo.
/// </summary>
public  string GetTodayFlowMax(string leftflowNo, string branchNo)
        {
            string flowNo = string.Empty;            
            // When flow_no is stored as text, max compares strings. For example, "A0100009" is
            // greater than "A010001", so the result is the numerically highest number only if the
            // suffixes all have the same width.
            string strSql = @"select max(flow_no)  from t_rm_payflow  where flow_no like @leftflowNo and branch_no like @branchNo";
            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
            cmd.Parameters.Add(new SQLiteParameter("@leftflowNo", leftflowNo + "%"));
            cmd.Parameters.Add(new SQLiteParameter("@branchNo", branchNo + "%"));
             // max() over no rows returns NULL, which the provider hands back as DBNull. That
             // value is converted to an empty string.
             flowNo = Convert.ToString(cmd.ExecuteScalar());
            return flowNo;
        }

/// <summary>
/// Returns branch_no and branch_name for t_bd_branch_info rows.
/// </summary>
public  DataTable GetBranchInfo(string where)
    {

        StringBuilder sql = new StringBuilder();

        sql.Append("select branch_no,branch_name from t_bd_branch_info where 1=1 ");
        // The caller's text is appended directly after "where 1=1 " with no "and" added, unlike
        // the payment list methods. It must therefore begin with its own "and ..." or another
        // clause that is valid at that point.
        if (!string.IsNullOrEmpty(where))
            sql.Append(where);

        DataTable dt = dbPosItem.GetData(sql.ToString());

        return dt;
    }
/// <summary>
/// Same as GetBranchInfo but also returns branch_header; the where text follows the same append
/// rule.
/// </summary>
public  DataTable GetBranchInfo1(string where)
        {

            StringBuilder sql = new StringBuilder();

            sql.Append("select branch_no,branch_name,branch_header from t_bd_branch_info where 1=1 ");
            if (!string.IsNullOrEmpty(where))
                sql.Append(where);

            DataTable dt = dbPosItem.GetData(sql.ToString());

            return dt;
        }


/// <summary>
/// Reports whether t_pc_branch_price holds at least one row for this exact branch. A null branch
/// number is searched as ''.
/// </summary>
public  bool GetBranchPriceCount(string branchNO)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from t_pc_branch_price where branch_no = @branchNo ");
            object count = dbPosItem.GetObjectSingle(strSql.ToString(), new SQLiteParameter("@branchNo", branchNO ?? ""));
            // count(1) comes back as an integer, so any value of 1 or more gives true.
            return Convert.ToInt32(count) > 0 ? true : false;
        }
/// <summary>
/// Returns the given class number followed by all of its descendant classes. A null or empty itemNo
/// gives an empty list without touching the database.
/// </summary>
public  ArrayList GetItemClsList(string itemNo)
        {
            ArrayList clslist = new ArrayList();

            if (!string.IsNullOrEmpty(itemNo))
                GetItemCls(itemNo, clslist);

            return clslist;
        }
/// <summary>
/// Walks t_bd_item_cls depth first, following cls_parent, and appends each class number to list.
/// For example, if "01" has children "0101" and "0102", and "0101" has child "010101", the list
/// ends up as 01, 0101, 010101, 0102, assuming the query returns children in that order.
/// </summary>
public  void GetItemCls(string itemNo, ArrayList list)
        {
            if (!string.IsNullOrEmpty(itemNo))
            {
                // The Contains check keeps a class from being listed twice when it is reached by
                // more than one path.
                if (!list.Contains(itemNo))
                {
                    list.Add(itemNo);
                }
                string sqlStr = @"select item_clsno from t_bd_item_cls where cls_parent = @itemNO";

                SQLiteParameter[] parameters = {
							new SQLiteParameter("@itemNO", itemNo) };
                SQLiteDataReader dr = dbPosItem.QueryReader(sqlStr, parameters);

                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // Each child is handled by a recursive call while this level's reader is
                        // still open, so one nested reader is open per tree level until the walk
                        // returns.
                        GetItemCls(dr["item_clsno"].ToString().Trim(), list);
                    }
                }

                dr.Close();
            }
        }
public  bool ItemNoExists(string strSQL, string itemNo)
        {

            SQLiteParameter[] parameters = { new SQLiteParameter("@itemNo", itemNo) };

            try
            {
                return dbPosItem.IsExist(strSQL, parameters);
            }
            catch (SQLiteException ex)
            {

                throw new Exception(ex.Message);
            }

        }
/// <summary>
/// Returns the item_no values that contain the given text and that the current branch may sell.
/// </summary>
public  DataTable getItemInfoByLike(string itemNo)
        {

            DataTable dt;
            string sql = string.Empty;

            try
            {
                // An item passes when its price row for this branch has sale_flag '0' or '3'. An
                // item with no price row for the branch is treated as '0' by ifnull and also
                // passes. The SQL is then passed through GetDataGrant before it runs.
                sql = @"select item_no from t_bd_item_info where item_no like @itemNo and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=t_bd_item_info.item_no and branch_no=@branchNo),'0') in('0','3') ";
                sql = GetDataGrant(sql, "");
                // The input is trimmed, upper-cased and wrapped in "%", so "ab1" searches "%AB1%"
                // and matches anywhere in item_no. A null itemNo throws in ToUpper, and the catch
                // below rethrows that as a plain Exception.
                dt = dbPosItem.GetData(sql, new SQLiteParameter("@itemNo", '%' + itemNo.ToUpper().Trim() + '%'),
                    new SQLiteParameter("@branchNo", RetailGlobal.BranchNo ?? ""));

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

/// <summary>
/// Uses the same substring match and sale_flag filter as getItemInfoByLike, but returns
/// vip_acc_flag, item_brand and item_clsno along with item_no.
/// </summary>
public  DataTable getItemVipAccFlag(string itemNo)
        {

            DataTable dt;
            string sql = string.Empty;

            try
            {
                sql = @"select item_no,vip_acc_flag,item_brand,item_clsno from t_bd_item_info where item_no like @itemNo and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=t_bd_item_info.item_no and branch_no=@branchNo),'0') in('0','3') ";
                sql = GetDataGrant(sql, "");
                dt = dbPosItem.GetData(sql, new SQLiteParameter("@itemNo", '%' + itemNo.ToUpper().Trim() + '%'),
                    new SQLiteParameter("@branchNo", RetailGlobal.BranchNo ?? ""));

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

/// <summary>
/// Returns full item rows for the given number under the same sale_flag filter.
/// </summary>
public  DataTable getItemInfoByNo(string itemNo)
        {

            DataTable dt;
            string sql = string.Empty;

            try
            {
                sql = @"select * from t_bd_item_info where item_no like @itemNo and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=t_bd_item_info.item_no and branch_no=@branchNo),'0') in('0','3') ";
                sql = GetDataGrant(sql, "");
                // No "%" is added here, so LIKE behaves as an equality test that ignores ASCII
                // case. A "%" or "_" typed by the user still acts as a wildcard.
                dt = dbPosItem.GetData(sql, new SQLiteParameter("@itemNo", itemNo.ToUpper().Trim()),
                    new SQLiteParameter("@branchNo", RetailGlobal.BranchNo ?? ""));

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }


/// <summary>
/// Returns the item_subno values that contain the given text, under the same sale_flag filter as
/// the item number lookups.
/// </summary>
public  DataTable getItemInfoBySubNoLike(string itemSubNo)
        {

            DataTable dt;
            string sql = string.Empty;

            try
            {

                sql = @"select item_subno from t_bd_item_info where item_subno like @subNo and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=t_bd_item_info.item_no and branch_no=@branchNo),'0') in('0','3') ";
                sql = GetDataGrant(sql, "");
                // The sub-number input is trimmed, upper-cased and wrapped in "%", so it matches
                // anywhere in item_subno.
                dt = dbPosItem.GetData(sql, new SQLiteParameter("@subNo", '%' + itemSubNo.ToUpper().Trim() + '%'),
                    new SQLiteParameter("@branchNo", RetailGlobal.BranchNo ?? ""));

                return dt;

            } catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

/// <summary>
/// Returns item number, name and sale price for barcodes that end with the given text. This method
/// does not pass the SQL through GetDataGrant, unlike the other item lookups.
/// </summary>
public  DataTable getItemInfoByBarcodeLike(string barcode)
        {
            DataTable dt;
            string sql = string.Empty;

            try
            {
                sql = @"select b.item_no,b.item_name,b.sale_price from t_bd_item_barcode a inner join t_bd_item_info b on a.item_no=b.item_no 
                where a.item_barcode like  @itemNo and ifnull((select sale_flag from t_pc_branch_price c where c.item_no=b.item_no and branch_no=@branchNo),'0') in('0','3') ";

                // Only a leading "%" is added, and the input is trimmed but not upper-cased. For
                // example, "1234" matches barcode "5001234" but not "1234500".
                dt = dbPosItem.GetData(sql, new SQLiteParameter("@itemNo", '%' + barcode.Trim()),
                    new SQLiteParameter("@branchNo", RetailGlobal.BranchNo ?? ""));

                return dt;


            } catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
}
}
