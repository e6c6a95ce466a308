/*
 * Copies reference tables from a separate SQLite file into the local POS database and checks the
 * local database's integrity. Each import method opens the source file through its own
 * SqlLiteHelper and runs a transaction on the shared local connection dbPosItem.Conn. It clears
 * the target table, reads the source 100 rows per page and writes each row with a parameterised
 * "insert or ignore". It then commits and calls UpdateBreakPoint with the still-open source
 * helper, and closes the source in finally. CheckDB runs SQLite's quick_check on the local
 * database and, on any result other than "ok", deletes the local database file and reopens the
 * database.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using eShop5POS.Logic;

namespace eShop5POS.DAL
{
   public partial class PosDal : DalBase
    {
        /// <summary>
        /// Builds the connection string for a source file by placing the path after "Data Source="
        /// unchanged, so "pos.db" yields "Data
        /// Source=pos.db;NewDatabase=False;Emulator=True;Encoding=UTF8;". Every import method below
        /// sets this on its own helper before opening it.
        /// </summary>
        public string GetLocalConnStr(string sqliteFile)
        {
            return "Data Source=" + sqliteFile + ";NewDatabase=False;Emulator=True;Encoding=UTF8;";
        }

        /// <summary>
        /// Returns true only when quick_check reports "ok". In every other case, including a null
        /// or empty result, it closes the database, deletes the local file, reopens through
        /// RetailGlobal.Bll and returns false, so the caller learns the file was dropped.
        /// </summary>
        public bool CheckDB()
        {
            bool result = false;

            //这里应该要打开本地数据库再进行检查。
            dbPosItem.OpenLite();
            // The start and finish log lines carry the time of day to the millisecond, so the log
            // shows how long the check took.
            RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile,RetailGlobal.DefDateTime.ToString("hh:mm:ss.fff") + "开始检查本地数据库....");
            DataTable dt = dbPosItem.GetData("PRAGMA quick_check");//检查数据库

            RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile,RetailGlobal.DefDateTime.ToString("hh:mm:ss.fff") + "检查本地数据库完成....");
            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first column of the first row decides the outcome. Trimming and
                // lowercasing let " OK " pass as well.
                string val = SIString.TryStr(dt.Rows[0][0]);

                if (val.Trim().ToLower() == "ok")
                {
                    result = true;
                }
                else
                {
                    if (dt != null)
                    {
                        string jsonStr = string.Empty;
                        IsoDateTimeConverter iso = new IsoDateTimeConverter() { DateTimeFormat = "yyyy-MM-dd hh:mm:ss.fff" };
                        jsonStr = JsonConvert.SerializeObject(dt, iso);
                        RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile,RetailGlobal.DefDateTime.ToString("hh:mm:ss.fff") + "本地数据库错误...." + jsonStr); 
                    }
                    result = false;
                }
            }

            if (!result)
            {
                // The database is closed through RetailGlobal.Bll before File.Delete, so the file
                // is not held open while it is deleted.
                RetailGlobal.Bll.dbClose();
                // The path is the application's startup folder plus the file name held by the
                // SqlLiteHelper singleton. This is the local database, not the source file passed
                // to the import methods.
                string itemdbFile = System.Windows.Forms.Application.StartupPath + "\\" + SqlLiteHelper.Instance().SQLiteFile;
                // If deletion fails, for example because the file is locked, the error becomes a
                // message asking the user to exit and delete that file by hand. In that case
                // dbOpen below is not reached.
                try
                {
                    if (System.IO.File.Exists(itemdbFile))
                    {
                        System.IO.File.Delete(itemdbFile);
                    }
                }
                catch (Exception el){
                    throw new Exception("本地资料库数据库结构错误！\r\n" + el.Message + "\r\n请退出程序删除文件：" + itemdbFile + "后再试！");
                }
                // Reopens after deletion. The result stays false even when deletion succeeded.
                RetailGlobal.Bll.dbOpen();
            }

            return result;
        }
        /// <summary>
        /// Copies t_sys_pos_status from the source file into the local table in one transaction.
        /// With isAll the local table is always cleared first. Otherwise it is cleared only when
        /// the source table has at least one row, so an empty source leaves the local rows in
        /// place.
        /// </summary>
        public void ImportPosInfo(string sqliteFile, bool isAll)
        {
            // A fresh helper holds the source connection for this call only. The finally block
            // closes it, while the local connection dbPosItem stays open for later calls.
            SqlLiteHelper sqllitetool = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            try
            {
                sqllitetool.ConnectionString = GetLocalConnStr(sqliteFile);
                sqllitetool.OpenLite();
                // The transaction is on the local connection, so the delete and every insert below
                // are undone together by the Rollback in the catch if any step fails.
                trans = dbPosItem.Conn.BeginTransaction();

                if (!isAll)
                {
                    // This only tests whether the source has rows; "select 1" fetches no column
                    // data.
                    SQLiteDataReader dr = sqllitetool.QueryReader("select 1 from t_sys_pos_status");
                    if (dr != null && dr.HasRows)
                    {
                        dbPosItem.ExecuteSql(trans, "delete from t_sys_pos_status");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_sys_pos_status");
                }
               
                string queryStr = "select * from t_sys_pos_status";
                string queryCount = "select count(*) from t_sys_pos_status ";

                // The count comes from the source table. For 250 rows, 250 % 100 = 50, so pageCnt
                // = 2 + 1 = 3 and the offsets are 0, 100 and 200. For 200 rows pageCnt is exactly
                // 2. For 0 rows it is 0 and the loop never runs.
                int totalCount = sqllitetool.GetSingle(queryCount);
                int pageSie = 100;
                int pageCnt = (totalCount % pageSie == 0) ? (totalCount / pageSie) : (totalCount / pageSie) + 1;

               
                StringBuilder buff = new StringBuilder();
                // "insert or ignore" skips any row that would break a unique or primary key
                // constraint in the local table. A duplicate key therefore keeps the row already
                // stored instead of aborting the import.
                buff.Append("insert or ignore into t_sys_pos_status(flow_id,branch_no,pos_id,pos_mac,pos_desc,pos_store,host_ip,host_name,oper_date,amount,order_qty,last_time,last_cashier,status,other)");
                buff.Append(" values (@flow_id,@branch_no,@pos_id,@pos_mac,@pos_desc,@pos_store,@host_ip,@host_name,@oper_date,@amount,@order_qty,@last_time,@last_cashier,@status,@other)");

                for (int i = 0; i < pageCnt; i++)
                {
                    int beginIndex = i * pageSie;
                    // beginIndex is the zero-based row offset passed with the page size, so page i
                    // starts at row i * 100 of the source query.
                    DataTable dt = sqllitetool.FindByPaging(queryStr, beginIndex, pageSie);
                    DataRowCollection Drc = dt.Rows;
                    foreach (DataRow dr in Drc)
                    {
                        // Values go straight from the source row into parameters. If the source
                        // table lacks any named column, the DataRow indexer throws, and the catch
                        // rolls back the whole table.
                        SQLiteParameter[] para = new SQLiteParameter[] { new SQLiteParameter("@flow_id", dr["flow_id"]),
                                                        new SQLiteParameter("@branch_no", dr["branch_no"]),
                                                        new SQLiteParameter("@pos_id", dr["pos_id"]),
                                                        new SQLiteParameter("@pos_mac", dr["pos_mac"]),
                                                        new SQLiteParameter("@pos_desc", dr["pos_desc"]),
                                                        new SQLiteParameter("@pos_store", dr["pos_store"]),
                                                        new SQLiteParameter("@host_ip", dr["host_ip"]),
                                                        new SQLiteParameter("@host_name", dr["host_name"]),
                                                        new SQLiteParameter("@oper_date", dr["oper_date"]),
                                                        new SQLiteParameter("@amount", dr["amount"]),
                                                        new SQLiteParameter("@order_qty", dr["order_qty"]),
                                                        new SQLiteParameter("@last_time", dr["last_time"]),
                                                        new SQLiteParameter("@last_cashier", dr["last_cashier"]),
                                                        new SQLiteParameter("@status", dr["status"]),
                                                        new SQLiteParameter("@other", dr["other"]) };
                        dbPosItem.ExecuteSql(trans, buff.ToString(), para);
                    }
                    // Each page's table is disposed once its rows are written, before the next
                    // page is read.
                    if (dt != null) { dt.Dispose(); }
                }

                // trans is set to null right after Commit, so a failure in UpdateBreakPoint does
                // not reach Rollback on a finished transaction.
                trans.Commit();
                trans = null;
                // Runs only after the commit, while the source helper is still open; the helper is
                // closed in finally.
                UpdateBreakPoint("t_sys_pos_status", sqllitetool);
            }
            catch (Exception ex)
            {
                // Rollback happens only while a transaction is still open. The rethrow keeps just
                // the message, so callers get a plain Exception without the original type or stack
                // trace.
                if (trans != null) { trans.Rollback(); }
                throw new Exception(ex.Message);
            }
            finally
            {
                // Closes the source file on success and on failure alike.
                sqllitetool.CloseLite();
            }
        }

        /// <summary>
        /// Imports t_sys_operator, t_rm_saleman and t_sys_oper_data_grant, each under the same
        /// clear rule as ImportPosInfo and each in its own transaction committed before the next
        /// begins. A failure in a later table rolls back only that table; the tables before it stay
        /// committed.
        /// </summary>
        public void ImportCashierInfo(string sqliteFile, bool isAll)
        {
            SqlLiteHelper sqllitetool = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            try
            {
                sqllitetool.ConnectionString = GetLocalConnStr(sqliteFile);
                sqllitetool.OpenLite();
                trans = dbPosItem.Conn.BeginTransaction();
                if (!isAll)
                {
                    SQLiteDataReader dr = sqllitetool.QueryReader("select 1 from t_sys_operator");
                    if (dr != null && dr.HasRows)
                    {
                        dbPosItem.ExecuteSql(trans, "delete from t_sys_operator");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_sys_operator");
                }

                string queryStr = "select * from t_sys_operator";
                string queryCount = "select count(*) from t_sys_operator ";

                int totalCount = sqllitetool.GetSingle(queryCount);
                int pageSie = 100;
                int pageCnt = (totalCount % pageSie == 0) ? (totalCount / pageSie) : (totalCount / pageSie) + 1;

                StringBuilder buff = new StringBuilder();
                // The column list here must match the parameter names below one for one; a name
                // missing from the parameter array leaves that placeholder unbound.
                buff.Append("insert or ignore into t_sys_operator (oper_id,oper_name,oper_pw,oper_status,oper_type,last_time,output_rate,branch_no,cashier_flag,data_grant,confirm_pw,");
                buff.Append("cashier_grant,limit_discount,save_discount,contral_center,price_grant,cashier_dct_one,cashier_dct_all,area_no,discount_rate,member_salesperson) ");
                buff.Append("values (@oper_id,@oper_name,@oper_pw,@oper_status,@oper_type,@last_time,@output_rate,@branch_no,@cashier_flag,@data_grant,@confirm_pw,");
                buff.Append("@cashier_grant,@limit_discount,@save_discount,@contral_center,@price_grant,@cashier_dct_one,@cashier_dct_all,@area_no,@discount_rate,@member_salesperson) ");

                for (int i = 0; i < pageCnt; i++)
                {
                    int beginIndex = i * pageSie;
                    DataTable dt = sqllitetool.FindByPaging(queryStr, beginIndex, pageSie);
                    DataRowCollection Drc = dt.Rows;
                    foreach (DataRow dr in Drc)
                    {
                        SQLiteParameter[] para = new SQLiteParameter[] { new SQLiteParameter("@oper_id", dr["oper_id"]),
                                                        new SQLiteParameter("@oper_name", dr["oper_name"]),
                                                        new SQLiteParameter("@oper_pw", dr["oper_pw"]),
                                                        new SQLiteParameter("@oper_status", dr["oper_status"]),
                                                        new SQLiteParameter("@oper_type", dr["oper_type"]),
                                                        new SQLiteParameter("@last_time", dr["last_time"]),
                                                        new SQLiteParameter("@output_rate", dr["output_rate"]),
                                                        new SQLiteParameter("@branch_no", dr["branch_no"]),
                                                        new SQLiteParameter("@cashier_flag", dr["cashier_flag"]),
                                                        new SQLiteParameter("@data_grant", dr["data_grant"]),
                                                        new SQLiteParameter("@confirm_pw", dr["confirm_pw"]),
                                                        new SQLiteParameter("@cashier_grant", dr["cashier_grant"]),
                                                        new SQLiteParameter("@limit_discount", dr["limit_discount"]),
                                                        new SQLiteParameter("@save_discount", dr["save_discount"]),
                                                        new SQLiteParameter("@contral_center", dr["contral_center"]),
                                                        new SQLiteParameter("@price_grant", dr["price_grant"]),
                                                        new SQLiteParameter("@cashier_dct_one", dr["cashier_dct_one"]),
                                                        new SQLiteParameter("@cashier_dct_all", dr["cashier_dct_all"]),
                                                        new SQLiteParameter("@area_no", dr["area_no"]),
                                                        new SQLiteParameter("@discount_rate", dr["discount_rate"]),
                                                        new SQLiteParameter("@member_salesperson", dr["member_salesperson"])
};
                        dbPosItem.ExecuteSql(trans, buff.ToString(), para);
                    }
                    if (dt != null) { dt.Dispose(); }
                }

                // The operator table is committed, and a new transaction is opened for the
                // salesperson table.
                trans.Commit();
                trans = null;
                trans = dbPosItem.Conn.BeginTransaction();

                if (!isAll)
                {
                    // The salesperson table's clear rule depends only on its own source rows, not
                    // on the operator table's.
                    SQLiteDataReader dr = sqllitetool.QueryReader("select 1 from t_rm_saleman");
                    if (dr != null && dr.HasRows)
                    {
                        dbPosItem.ExecuteSql(trans, "delete from t_rm_saleman");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_rm_saleman");
                }

                queryStr = "select * from t_rm_saleman";
                queryCount = "select count(*) from t_rm_saleman ";

                totalCount = sqllitetool.GetSingle(queryCount);
                pageSie = 100;
                pageCnt = (totalCount % pageSie == 0) ? (totalCount / pageSie) : (totalCount / pageSie) + 1;

                // The StringBuilder is reused, so Clear is needed; without it the new insert would
                // be appended to the previous statement.
                buff.Clear();
                buff.Append("insert or ignore into t_rm_saleman (branch_no,sale_id,sale_name,sale_status,memo,return_rate,sale_duty,sale_duty_rate)");
                buff.Append(" values (@branch_no,@sale_id,@sale_name,@sale_status,@memo,@return_rate,@sale_duty,@sale_duty_rate)");

                for (int i = 0; i < pageCnt; i++)
                {
                    int beginIndex = i * pageSie;
                    DataTable dt = sqllitetool.FindByPaging(queryStr, beginIndex, pageSie);
                    DataRowCollection Drc = dt.Rows;
                    foreach (DataRow dr in Drc)
                    {
                        SQLiteParameter[] para = new SQLiteParameter[] { new SQLiteParameter("@branch_no", dr["branch_no"]),
                                                        new SQLiteParameter("@sale_id", dr["sale_id"]),
                                                        new SQLiteParameter("@sale_name", dr["sale_name"]),
                                                        new SQLiteParameter("@sale_status", dr["sale_status"]),
                                                        new SQLiteParameter("@memo", dr["memo"]),
                                                        new SQLiteParameter("@return_rate", dr["return_rate"]),
                                                        new SQLiteParameter("@sale_duty", dr["sale_duty"]),
                                                        new SQLiteParameter("@sale_duty_rate", dr["sale_duty_rate"])};
                        dbPosItem.ExecuteSql(trans, buff.ToString(), para);
                    }
                    if (dt != null) { dt.Dispose(); }
                }


                // Commits the salesperson rows before the grant table starts its own transaction.
                trans.Commit();
                trans = null;


                //授权表
                trans = dbPosItem.Conn.BeginTransaction();
                if (!isAll)
                {
                    // The grant table follows the same clear rule against its own source table.
                    SQLiteDataReader dr = sqllitetool.QueryReader("select 1 from t_sys_oper_data_grant");
                    if (dr != null && dr.HasRows)
                    {
                        dbPosItem.ExecuteSql(trans, "delete from t_sys_oper_data_grant");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_sys_oper_data_grant");
                }

                queryStr = "select * from t_sys_oper_data_grant";
                queryCount = "select count(*) from t_sys_oper_data_grant ";

                totalCount = sqllitetool.GetSingle(queryCount);
                pageSie = 100;
                pageCnt = (totalCount % pageSie == 0) ? (totalCount / pageSie) : (totalCount / pageSie) + 1;

                // Clears the previous insert text before building the grant statement.
                buff.Clear();
                buff.Append("insert or ignore into t_sys_oper_data_grant (oper_id,data_type,data_no,data_grant)");
                buff.Append(" values (@oper_id,@data_type,@data_no,@data_grant)");

                for (int i = 0; i < pageCnt; i++)
                {
                    int beginIndex = i * pageSie;
                    DataTable dt = sqllitetool.FindByPaging(queryStr, beginIndex, pageSie);
                    DataRowCollection Drc = dt.Rows;
                    foreach (DataRow dr in Drc)
                    {
                        SQLiteParameter[] para = new SQLiteParameter[] { new SQLiteParameter("@oper_id", dr["oper_id"]),
                                                        new SQLiteParameter("@data_type", dr["data_type"]),
                                                        new SQLiteParameter("@data_no", dr["data_no"]),
                                                        new SQLiteParameter("@data_grant", dr["data_grant"])};
                        dbPosItem.ExecuteSql(trans, buff.ToString(), para);
                    }
                    if (dt != null) { dt.Dispose(); }
                }

                // After this commit no transaction is open, so a failure in the lookups below
                // rethrows without a rollback.
                trans.Commit();
                trans = null;


                // One UpdateBreakPoint call, keyed on t_sys_operator, follows all three commits.
                // t_rm_saleman gets no call here, and the grant table is handled separately below.
                UpdateBreakPoint("t_sys_operator", sqllitetool);

                //授权表的断点时间单点获取
                string sqlstr = "select count(1) from t_sys_cm_ts where com_table= 't_sys_oper_data_grant';";
                // Counts entries for the grant table in the source file's t_sys_cm_ts. When there
                // are none, UpdateBreakPoint_New is not called at all.
                int count1 = SIString.TryInt(sqllitetool.GetObjectSingle(sqlstr));
                if (count1 > 0)
                {
                    //授权表以后的数据可能不是同一时间更新，需要重新定义。
                    sqlstr = string.Format("select bk_ts from t_sys_cm_ts where com_table='t_sys_oper_data_grant' ");
                    // bk_ts is read from the source as a string and passed on unchanged together
                    // with the source helper.
                    string bk_ts = SIString.TryStr(sqllitetool.GetObjectSingle(sqlstr));
                    UpdateBreakPoint_New("t_sys_oper_data_grant", bk_ts, sqllitetool);
                }
            }
            catch (Exception ex)
            {
                // Only the transaction open at the moment of failure is rolled back.
                if (trans != null) { trans.Rollback(); }
                throw new Exception(ex.Message);
            }
            finally
            {
                sqllitetool.CloseLite();
            }
        }

        /// <summary>
        /// Imports t_sys_system and then t_sys_branch_option, each in its own transaction under the
        /// same clear rule. One UpdateBreakPoint call keyed on t_sys_system follows both commits.
        /// </summary>
        public void ImportSysParm(string sqliteFile, bool isAll)
        {
            SqlLiteHelper sqllitetool = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            string queryStr = string.Empty;
            string queryCount = string.Empty;

            try
            {
                sqllitetool.ConnectionString = GetLocalConnStr(sqliteFile);
                sqllitetool.OpenLite();
                trans = dbPosItem.Conn.BeginTransaction();

                if (!isAll)
                {
                    SQLiteDataReader dr = sqllitetool.QueryReader("select 1 from t_sys_system");
                    if (dr != null && dr.HasRows)
                    {
                        dbPosItem.ExecuteSql(trans, "delete from t_sys_system");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_sys_system");
                }

                queryStr = "select * from t_sys_system";
                queryCount = "select count(*) from t_sys_system ";

                // The count and paging follow the worked example in ImportPosInfo; an empty source
                // table gives zero pages.
                int totalCount = sqllitetool.GetSingle(queryCount);
                int pageSie = 100;
                int pageCnt = (totalCount % pageSie == 0) ? (totalCount / pageSie) : (totalCount / pageSie) + 1;

                StringBuilder buff = new StringBuilder();
                // Both tables are plain id/value pairs, so a duplicate id in the source keeps the
                // first row inserted.
                buff.Append("insert or ignore into t_sys_system (sys_var_id,sys_var_value) ");
                buff.Append("values (@sys_var_id,@sys_var_value)");

                for (int i = 0; i < pageCnt; i++)
                {
                    int beginIndex = i * pageSie;
                    DataTable dt = sqllitetool.FindByPaging(queryStr, beginIndex, pageSie);
                    DataRowCollection Drc = dt.Rows;
                    foreach (DataRow dr in Drc)
                    {
                        SQLiteParameter[] para = new SQLiteParameter[] { new SQLiteParameter("@sys_var_id", dr["sys_var_id"]),
                                                        new SQLiteParameter("@sys_var_value", dr["sys_var_value"])};
                        dbPosItem.ExecuteSql(trans, buff.ToString(), para);
                    }
                    if (dt != null) { dt.Dispose(); }
                }

                trans.Commit();
                trans = null;
                // A second transaction is opened, so a failure while copying branch options leaves
                // t_sys_system committed.
                trans = dbPosItem.Conn.BeginTransaction();

                if (!isAll)
                {
                    SQLiteDataReader dr = sqllitetool.QueryReader("select 1 from t_sys_branch_option");
                    if (dr != null && dr.HasRows)
                    {
                        dbPosItem.ExecuteSql(trans, "delete from t_sys_branch_option");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_sys_branch_option");
                }

                queryStr = "select * from t_sys_branch_option";
                queryCount = "select count(*) from t_sys_branch_option ";

                // The counter and page variables are reused for the second table and recomputed
                // from its own row count.
                totalCount = sqllitetool.GetSingle(queryCount);
                pageSie = 100;
                pageCnt = (totalCount % pageSie == 0) ? (totalCount / pageSie) : (totalCount / pageSie) + 1;

                buff.Clear();
                buff.Append("insert or ignore into t_sys_branch_option (var_id,var_value) ");
                buff.Append("values (@var_id,@var_value)");

                for (int i = 0; i < pageCnt; i++)
                {
                    int beginIndex = i * pageSie;
                    DataTable dt = sqllitetool.FindByPaging(queryStr, beginIndex, pageSie);
                    DataRowCollection Drc = dt.Rows;
                    foreach (DataRow dr in Drc)
                    {
                        SQLiteParameter[] para = new SQLiteParameter[] { new SQLiteParameter("@var_id", dr["var_id"]),
                                                        new SQLiteParameter("@var_value", dr["var_value"])};
                        dbPosItem.ExecuteSql(trans, buff.ToString(), para);
                    }
                    if (dt != null) { dt.Dispose(); }
                }

                trans.Commit();
                trans = null;
                // Runs only after both commits.
                UpdateBreakPoint("t_sys_system", sqllitetool);

            }
            catch (Exception ex)
            {
                if (trans != null) { trans.Rollback(); }
                throw new Exception(ex.Message);
            }
            finally
            {
                sqllitetool.CloseLite();
            }
        }

        /// <summary>
        /// 导入支付方式
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isAll"></param>
        public void ImportPaymentInfo(string sqliteFile, bool isAll)
        {
            // Imports payment methods into t_bd_payment_info in a single transaction, under the
            // same clear and paging rules as the other imports.
            SqlLiteHelper sqllitetool = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            string queryStr = string.Empty;
            string queryCount = string.Empty;

            try
            {
                sqllitetool.ConnectionString = GetLocalConnStr(sqliteFile);
                sqllitetool.OpenLite();
                trans = dbPosItem.Conn.BeginTransaction();

                if (!isAll)
                {
                    SQLiteDataReader dr = sqllitetool.QueryReader("select 1 from t_bd_payment_info");
                    if (dr != null && dr.HasRows)
                    {
                        dbPosItem.ExecuteSql(trans, "delete from t_bd_payment_info");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_bd_payment_info ");
                }

                queryStr = "select * from t_bd_payment_info";
                queryCount = "select count(*) from t_bd_payment_info ";

                // For a source with 0 rows no page is read; with isAll the local table is still
                // cleared.
                int totalCount = sqllitetool.GetSingle(queryCount);
                int pageSie = 100;
                int pageCnt = (totalCount % pageSie == 0) ? (totalCount / pageSie) : (totalCount / pageSie) + 1;

                StringBuilder buff = new StringBuilder();
                buff.Append("insert or ignore into t_bd_payment_info (pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo,open_drawer_flag) ");
                buff.Append(" values (@pay_way,@pay_flag,@pay_name,@rate,@default_amt,@acc_flag,@jf_flag,@pay_memo,@open_drawer_flag ) ");
                for (int i = 0; i < pageCnt; i++)
                {
                    int beginIndex = i * pageSie;
                    DataTable dt = sqllitetool.FindByPaging(queryStr, beginIndex, pageSie);
                    DataRowCollection Drc = dt.Rows;
                    foreach (DataRow dr in Drc)
                    {
                        // open_drawer_flag is the only column checked for existence. If the source
                        // table lacks it, "0" is written. Otherwise the value is converted with
                        // ToString, so a database null becomes an empty string. Every other column
                        // is required.
                        SQLiteParameter[] para = new SQLiteParameter[] { new SQLiteParameter("@pay_way", dr["pay_way"]),
                                                        new SQLiteParameter("@pay_flag", dr["pay_flag"]),
                                                        new SQLiteParameter("@pay_name", dr["pay_name"]),
                                                        new SQLiteParameter("@rate", dr["rate"]),
                                                        new SQLiteParameter("@default_amt", dr["default_amt"]),
                                                        new SQLiteParameter("@acc_flag", dr["acc_flag"]),
                                                        new SQLiteParameter("@jf_flag", dr["jf_flag"]),
                                                        new SQLiteParameter("@pay_memo", dr["pay_memo"]),
                                                        new SQLiteParameter("@open_drawer_flag", dt.Columns.Contains("open_drawer_flag") ? dr["open_drawer_flag"].ToString() : "0")
                                                       };

                        dbPosItem.ExecuteSql(trans, buff.ToString(), para);
                    }
                    if (dt != null) { dt.Dispose(); }
                }

                trans.Commit();
                UpdateBreakPoint("t_bd_payment_info", sqllitetool);
            }
            catch (Exception ex)
            {
                if (trans != null) { trans.Rollback(); }
                throw new Exception(ex.Message);
            }
            finally
            {
                sqllitetool.CloseLite();
            }
        }

        /// <summary>
        /// Imports t_bd_base_code in one transaction, under the same clear and paging rules as
        /// ImportPosInfo.
        /// </summary>
        public void ImportBaseCode(string sqliteFile, bool isAll)
        {
            SqlLiteHelper sqllitetool = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            string queryCount = string.Empty;
            string queryStr = string.Empty;

            try
            {
                sqllitetool.ConnectionString = GetLocalConnStr(sqliteFile);
                sqllitetool.OpenLite();
                trans = dbPosItem.Conn.BeginTransaction();
                if (!isAll)
                {
                    SQLiteDataReader dr = sqllitetool.QueryReader("select 1 from t_bd_base_code");
                    if (dr != null && dr.HasRows)
                    {
                        dbPosItem.ExecuteSql(trans, "delete from t_bd_base_code");
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_bd_base_code ");
                }

                queryStr = "select * from t_bd_base_code";
                queryCount = "select count(*) from t_bd_base_code ";

                // For example, 130 rows give 130 % 100 = 30, so pageCnt = 1 + 1 = 2, read at
                // offsets 0 and 100.
                int totalCount = sqllitetool.GetSingle(queryCount);
                int pageSie = 100;
                int pageCnt = (totalCount % pageSie == 0) ? (totalCount / pageSie) : (totalCount / pageSie) + 1;

                StringBuilder buff = new StringBuilder();
                // Duplicate keys in the source are skipped by "insert or ignore", keeping the
                // first row.
                buff.Append("insert or ignore into t_bd_base_code (type_no,code_id,code_name,english_name,code_type,memo) ");
                buff.Append("values (@type_no,@code_id,@code_name,@english_name,@code_type,@memo)");

                for (int i = 0; i < pageCnt; i++)
                {
                    int beginIndex = i * pageSie;
                    DataTable dt = sqllitetool.FindByPaging(queryStr, beginIndex, pageSie);
                    DataRowCollection Drc = dt.Rows;
                    foreach (DataRow dr in Drc)
                    {
                        SQLiteParameter[] para = new SQLiteParameter[] { new SQLiteParameter("@type_no", dr["type_no"]),
                                  new SQLiteParameter("@code_id", dr["code_id"]),
                                  new SQLiteParameter("@code_name", dr["code_name"]),
                                  new SQLiteParameter("@english_name", dr["english_name"]),
                                  new SQLiteParameter("@code_type", dr["code_type"]),
                                  new SQLiteParameter("@memo", dr["memo"]) };

                        dbPosItem.ExecuteSql(trans, buff.ToString(), para);
                    }

                }

                // trans is cleared after Commit, so the catch does not roll back a finished
                // transaction if UpdateBreakPoint throws.
                trans.Commit();
                trans = null;
                UpdateBreakPoint("t_bd_base_code", sqllitetool);

            }
            catch (Exception ex)
            {
                if (trans != null) { trans.Rollback(); }
                throw new Exception(ex.Message);
            }
            finally
            {
                sqllitetool.CloseLite();
            }
        }
    }
}
