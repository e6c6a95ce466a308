/*
 * Copies data from a downloaded SQLite package file into the POS's local database: operator data
 * grants, VIP plus-card records and their special prices, bulletin messages, and promotion plans
 * and sheets. Most imports open a helper on the package file, begin one transaction on dbPosItem's
 * connection, and read the source table in pages sized from a row count taken up front. Each row
 * goes into a parameterized "insert or ignore", and after the commit the import calls a breakpoint
 * update (UpdateBreakPoint_New, UpdateBreakPoint or UpdateDateBreakPoint) with the table name and
 * the package helper. On any exception the open transaction is rolled back and the error is
 * rethrown, and the package connection is closed in finally. The Clean methods each empty one
 * local table outside a transaction, and ImportItemScrap only prunes local item and price rows
 * under a global flag.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        #region 操作员固定组合

        /// <summary>
        /// 导入操作员固定组合
        /// </summary>
        public void ImportOper_Data_Grant(string sqliteFile, bool isAll)
        {
            // Helper for the source package file; the local database is reached through dbPosItem
            // instead, so reads and writes use two separate connections.
            SqlLiteHelper resSqlLiteHelper = new SqlLiteHelper();
            // trans stays null until a transaction is begun, which lets the catch tell whether
            // there is anything to roll back.
            SQLiteTransaction trans = null;
            string sqlCount = string.Empty;
            string sqlImport = string.Empty;

            try
            {
                // Reads come from the package file named by sqliteFile and writes go to the local
                // database, so the transaction below covers only the local writes.
                resSqlLiteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                resSqlLiteHelper.OpenLite();
                // A single transaction spans every page, so if any row fails, all rows of this
                // table written by this call are undone.
                trans = dbPosItem.Conn.BeginTransaction();  //开始事务
                sqlImport = "select * from t_sys_oper_data_grant";
                sqlCount = "select count(*) from t_sys_oper_data_grant ";
                int rowCount = resSqlLiteHelper.GetSingle(sqlCount);
                int pageSize = 10000; //每次处理数据条数 
                // Ceiling division. 25000 rows with pageSize 10000 gives 25000/10000 = 2 plus 1
                // for the remainder of 5000, so 3 pages at offsets 0, 10000 and 20000. Exactly
                // 20000 rows gives 2 pages, and 0 rows gives 0 pages, so the loop is skipped but
                // the commit and breakpoint update still run.
                int pageCount = rowCount % pageSize == 0 ? (rowCount / pageSize) : (rowCount / pageSize + 1);

                StringBuilder sbSql = new StringBuilder();
                // With "insert or ignore", SQLite skips a row that would violate a constraint
                // instead of failing. Rows already present locally stay unchanged, and conflicting
                // source rows do not abort the import.
                sbSql.Append("insert or ignore into t_sys_oper_data_grant (oper_id,data_type,data_no,data_grant)");
                sbSql.Append(" values (@oper_id,@data_type,@data_no,@data_grant)");

                for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                {
                    int offsetVal = pageIndex * pageSize;

                    // Fetches one page of the source table by passing the offset and page size to
                    // the helper; pages are read in order from offset 0.
                    DataTable dt = resSqlLiteHelper.FindByPaging(sqlImport, offsetVal, pageSize);
                    DataRowCollection drc = dt.Rows;

                    foreach (DataRow dr in drc)
                    {
                        // data_no is converted to text and upper-cased before storing, so source
                        // values that differ only in letter case end up identical locally; the
                        // other columns pass through as read.
                        SQLiteParameter[] sqlParamsAdd = new SQLiteParameter[]{
                            new SQLiteParameter("@oper_id", dr["oper_id"]),
                            new SQLiteParameter("@data_type", dr["data_type"]),
                            new SQLiteParameter("@data_no", SIString.TryStr(dr["data_no"]).ToUpper()),
                            new SQLiteParameter("@data_grant", dr["data_grant"])};
                        dbPosItem.ExecuteSql(trans, sbSql.ToString(), sqlParamsAdd);
                    }

                    // Each page's table is released before the next page is read, so at most one
                    // page of rows is held at a time.
                    if (dt != null) dt.Dispose();

                }
                trans.Commit(); //提交事务
                // Clearing trans after the commit keeps the catch from calling Rollback on an
                // already committed transaction if the breakpoint update below throws.
                trans = null;

                // Runs only after a successful commit, while the source helper is still open; the
                // finally block closes it afterwards.
                UpdateBreakPoint_New("t_sys_oper_data_grant", resSqlLiteHelper);
            }
            catch (Exception ex)
            {
                // trans is null if the failure came before BeginTransaction or after the commit;
                // otherwise every row this call has written is undone.
                if (trans != null)
                {
                    trans.Rollback();
                }
                // The exception is rethrown, so callers still see the failure after the rollback.
                throw ex;
            }
            finally
            {
                // Closes the package connection on both success and failure; the local connection
                // held by dbPosItem is left open.
                resSqlLiteHelper.CloseLite();
            }


        }
        /// <summary>
        /// 清空固定组合
        /// </summary>
        public void CleanOperGrant()
        {
            // Removes every row of the local table as a single statement outside any transaction,
            // without looking at any package file.
            dbPosItem.ExecuteSql("delete from t_sys_oper_data_grant");
        }
        #endregion

        #region 会员优惠子卡信息

        /// <summary>
        /// 导入优惠子卡信息
        /// </summary>
        public void ImportVipPlusInfo(string sqliteFile, bool isAll)
        {
            SqlLiteHelper resSqlLiteHelper = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            string sqlCount = string.Empty;
            string sqlImport = string.Empty;

            try
            {
                resSqlLiteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                resSqlLiteHelper.OpenLite();
                // Reading, paging and transaction handling follow the same pattern as the grant
                // import; only the table, the columns and the per-row delete differ.
                trans = dbPosItem.Conn.BeginTransaction();  //开始事务
                sqlImport = " select * from t_rm_vip_plusinfo";
                sqlCount = "select count(*) from t_rm_vip_plusinfo ";
                int rowCount = resSqlLiteHelper.GetSingle(sqlCount);
                int pageSize = 10000; //每次处理数据条数 
                int pageCount = rowCount % pageSize == 0 ? (rowCount / pageSize) : (rowCount / pageSize + 1);

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("insert or ignore into t_rm_vip_plusinfo (flow_id,plus_no,card_id,start_date,end_date,stop_flag,stop_date,last_date,tip_flag,limit_consume) ");
                sbSql.Append(" values (@flow_id,@plus_no,@card_id,@start_date,@end_date,@stop_flag,@stop_date,@last_date,@tip_flag,@limit_consume) ");

                // This delete is keyed on card_id and runs before each insert with the same
                // parameter array, so the incoming row replaces whatever the local table holds for
                // that card.
                string sqlOper = "delete from t_rm_vip_plusinfo where card_id=@card_id";

                for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                {
                    int offsetVal = pageIndex * pageSize;

                    DataTable dt = resSqlLiteHelper.FindByPaging(sqlImport, offsetVal, pageSize);
                    DataRowCollection drc = dt.Rows;

                    foreach (DataRow dr in drc)
                    {
                        SQLiteParameter[] sqlParamsAdd = new SQLiteParameter[]{
                            new SQLiteParameter("@flow_id", dr["flow_id"]),
                            new SQLiteParameter("@plus_no", dr["plus_no"]),
                            new SQLiteParameter("@card_id", dr["card_id"]),
                            new SQLiteParameter("@start_date", dr["start_date"]),
                            new SQLiteParameter("@end_date", dr["end_date"]),
                            new SQLiteParameter("@stop_flag", dr["stop_flag"]),
                            new SQLiteParameter("@stop_date", dr["stop_date"]),
                            new SQLiteParameter("@last_date", dr["last_date"]),
                            new SQLiteParameter("@tip_flag", dr["tip_flag"]),
                            new SQLiteParameter("@limit_consume", dr["limit_consume"])};

                        // The delete runs for each source row in the same transaction. A later
                        // source row with the same card_id therefore also removes the row just
                        // inserted for an earlier one, leaving only the last-read row for that
                        // card.
                        dbPosItem.ExecuteSql(trans, sqlOper, sqlParamsAdd);
                        dbPosItem.ExecuteSql(trans, sbSql.ToString(), sqlParamsAdd);


                    }

                    if (dt != null) dt.Dispose();

                }
                trans.Commit(); //提交事务
                trans = null;

                // The breakpoint for this table is updated only after every page has been
                // committed.
                UpdateBreakPoint_New("t_rm_vip_plusinfo", resSqlLiteHelper);
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw ex;
            }
            finally
            {
                resSqlLiteHelper.CloseLite();
            }


        }
        /// <summary>
        /// 清空优惠子卡信息
        /// </summary>
        public void CleanVipPlusInfo()
        {
            // Empties the local plus-card table in one statement outside a transaction.
            dbPosItem.ExecuteSql("delete from t_rm_vip_plusinfo");
        }
        #endregion


        #region 会员优惠子卡特价信息

        /// <summary>
        /// 导入优惠子卡特价信息
        /// </summary>
        public void ImportVipPlusPrice(string sqliteFile, bool isAll)
        {
            SqlLiteHelper resSqlLiteHelper = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            string sqlCount = string.Empty;
            string sqlImport = string.Empty;

            try
            {
                resSqlLiteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                resSqlLiteHelper.OpenLite();
                // The transaction is begun before the expired-row delete, so that delete is part
                // of the import and a rollback restores the deleted rows too.
                trans = dbPosItem.Conn.BeginTransaction();  //开始事务
                sqlImport = " select * from t_rm_vip_plus_iteminfo";
                sqlCount = "select count(*) from t_rm_vip_plus_iteminfo ";
                int rowCount = resSqlLiteHelper.GetSingle(sqlCount);
                int pageSize = 10000; //每次处理数据条数 
                int pageCount = rowCount % pageSize == 0 ? (rowCount / pageSize) : (rowCount / pageSize + 1);

                StringBuilder sbSql = new StringBuilder();
                sbSql.Append("insert or ignore into t_rm_vip_plus_iteminfo (sheet_no,item_no,plus_price,start_date,end_date) ");
                sbSql.Append(" values (@sheet_no,@item_no,@plus_price,@start_date,@end_date) ");


                // Local price rows whose end_date is earlier than the current local time are
                // removed first. Rows still in force stay, and because of insert or ignore, a
                // source row that conflicts with one of them is skipped rather than overwriting
                // it.
                string deleSql = "  delete from    t_rm_vip_plus_iteminfo  where  end_date <datetime('now','localtime') ";
                dbPosItem.ExecuteSql(trans, deleSql, null);
                for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                {
                    int offsetVal = pageIndex * pageSize;

                    DataTable dt = resSqlLiteHelper.FindByPaging(sqlImport, offsetVal, pageSize);
                    DataRowCollection drc = dt.Rows;

                    foreach (DataRow dr in drc)
                    {
                        SQLiteParameter[] sqlParamsAdd = new SQLiteParameter[]{
                            new SQLiteParameter("@sheet_no", dr["sheet_no"]),
                            new SQLiteParameter("@item_no", dr["item_no"]),
                            new SQLiteParameter("@plus_price", dr["plus_price"]),
						    new SQLiteParameter("@start_date", dr["start_date"]),
						    new SQLiteParameter("@end_date", dr["end_date"])};

                        // Each page's rows are inserted one by one inside the shared transaction.
                        dbPosItem.ExecuteSql(trans, sbSql.ToString(), sqlParamsAdd);
                    }

                    if (dt != null) dt.Dispose();

                }
                trans.Commit(); //提交事务
                trans = null;

                // Runs only after the commit has succeeded.
                UpdateBreakPoint_New("t_rm_vip_plus_iteminfo", resSqlLiteHelper);
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw ex;
            }
            finally
            {
                resSqlLiteHelper.CloseLite();
            }


        }
        /// <summary>
        /// 清空优惠子卡特价信息
        /// </summary>
        public void CleanVipPlusPrice()
        {
            // Empties the local special-price table in one statement outside a transaction.
            dbPosItem.ExecuteSql("delete from t_rm_vip_plus_iteminfo");
        }
        #endregion

        #region 导入报损表
        /// <summary>
        /// Takes no package file and only prunes local rows. When RetailGlobal.PosNoDownNovalid is
        /// false, it commits an empty transaction.
        /// </summary>
        public void ImportItemScrap()
        {
            SQLiteTransaction trans = null;

            try
            {
                trans = dbPosItem.Conn.BeginTransaction();  //开始事务

                //在导入停售商品之前，将停售商品从商品目录和促销价格表里删除
                if (RetailGlobal.PosNoDownNovalid)
                {
                    //01停售，02缺货，主机不需要下载这些数据
                    string cleanDataSql = string.Empty;
                    // Order matters: item rows are deleted first because their subquery looks up
                    // item_no in t_pc_branch_price. Deleting the price rows first would leave
                    // nothing to match, and the items would stay. Both statements run in one call
                    // within the transaction.
                    cleanDataSql = @"	delete from t_bd_item_info where item_no in (select item_no from t_pc_branch_price as pc where (sale_flag='1' or sale_flag='2') ); 
								delete from t_pc_branch_price where (sale_flag='1' or sale_flag='2') ;
							";
                    dbPosItem.ExecuteSql(trans, cleanDataSql, null);
                }

                trans.Commit(); //提交事务
                trans = null;
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    // Undoes both deletes if either fails, so items and their price rows are
                    // removed together or not at all.
                    trans.Rollback();
                }
                throw ex;
            }
        }
        #endregion

        #region 导入公告
        /// <summary>
        /// Copies bulletin messages through a single data reader instead of paging; isAll decides
        /// when the local table is cleared first.
        /// </summary>
        public void ImportMailMsgInfo(string sqliteFile, bool isAll)
        {

            SqlLiteHelper resSqlLiteHelper = new SqlLiteHelper();
            SQLiteTransaction trans = null;

            try
            {
                resSqlLiteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                resSqlLiteHelper.OpenLite();
                trans = dbPosItem.Conn.BeginTransaction();  //开始事务

                // For a partial package, local messages are replaced only if the package holds at
                // least one message; an empty source leaves the local table as it is.
                if (!isAll)
                {
                    SQLiteDataReader res = resSqlLiteHelper.QueryReader("select 1 from t_sys_mailmsg_info");
                    if (res != null && res.HasRows)
                    {
                        dbPosItem.ExecuteSql(trans, "delete from t_sys_mailmsg_info", null);
                    }
                }
                else
                {
                    // A full package always clears the local table, so afterwards it holds only
                    // rows from the package, or none if the package has no messages.
                    dbPosItem.ExecuteSql(trans, "delete from t_sys_mailmsg_info ", null);
                }

                // The reader is disposed by the using block once all rows are copied; each row
                // becomes one parameterized insert in the transaction.
                using (SQLiteDataReader resMailInfo = resSqlLiteHelper.QueryReader("select * from t_sys_mailmsg_info"))
                {
                    StringBuilder sbSqlMailMsgInfo = new StringBuilder();
                    sbSqlMailMsgInfo.Append("insert or ignore into t_sys_mailmsg_info(flow_id,msg_from,msg_branch,msg_oper,msg_subject,msg_detail,msg_type,msg_flag,oper_id,oper_date,com_flag)");
                    sbSqlMailMsgInfo.Append("values (@flow_id,@msg_from,@msg_branch,@msg_oper,@msg_subject,@msg_detail,@msg_type,@msg_flag,@oper_id,@oper_date,@com_flag)");

                    while (resMailInfo.Read())
                    {
                        SQLiteParameter[] paramsMailInfoAdd = new SQLiteParameter[]{
                        new SQLiteParameter("@flow_id", resMailInfo["flow_id"]),
                        new SQLiteParameter("@msg_from", resMailInfo["msg_from"]),
                        new SQLiteParameter("@msg_branch", resMailInfo["msg_branch"]),
                        new SQLiteParameter("@msg_oper", resMailInfo["msg_oper"]),
                        new SQLiteParameter("@msg_subject", resMailInfo["msg_subject"]),
                        new SQLiteParameter("@msg_detail", resMailInfo["msg_detail"]),
                        new SQLiteParameter("@msg_type", resMailInfo["msg_type"]),
                        new SQLiteParameter("@msg_flag", resMailInfo["msg_flag"]),
                        new SQLiteParameter("@oper_id", resMailInfo["oper_id"]),
                        new SQLiteParameter("@oper_date", resMailInfo["oper_date"]),
                        new SQLiteParameter("@com_flag", resMailInfo["com_flag"])
                    };
                        dbPosItem.ExecuteSql(trans, sbSqlMailMsgInfo.ToString(), paramsMailInfoAdd);
                    }
                }

                trans.Commit(); //提交事务
                // Records this table's breakpoint through UpdateBreakPoint, not the _New variant
                // used by the paged imports, and only after the commit.
                UpdateBreakPoint("t_sys_mailmsg_info", resSqlLiteHelper);
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw ex;
            }
            finally
            {
                if (trans != null)
                {
                    trans = null;
                }
                // The package connection is closed whether the import succeeded or failed.
                resSqlLiteHelper.CloseLite();
            }
        }

        #endregion

        #region 促销信息
        /// <summary>
        /// Reloads local promotion data from the package in one transaction, in this order: plan
        /// rules, plan masters, plan details, promotion sheet masters and sheet details. Each table
        /// is read 100 rows per page.
        /// </summary>
        public void ImportPromotionRule(string sqliteFile, bool isAll)
        {
            SqlLiteHelper resSqlLiteHelper = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            string sqlCount = string.Empty;
            string sqlImport = string.Empty;
            try
            {
                resSqlLiteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                resSqlLiteHelper.OpenLite();
                trans = dbPosItem.Conn.BeginTransaction();  //开始事务

                // For a partial package, plan masters and details are cleared only when the
                // package has plan masters, so an update without plans keeps the local ones. A
                // full package clears both tables unconditionally.
                if (!isAll)
                {
                    SQLiteDataReader resPlan = resSqlLiteHelper.QueryReader("select 1 from t_rm_plan_master");
                    if (resPlan != null && resPlan.HasRows)
                    {
                        dbPosItem.ExecuteSql(trans, "delete from t_rm_plan_master", null);
                        dbPosItem.ExecuteSql(trans, "delete from t_rm_plan_detail", null);
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_rm_plan_master", null);
                    dbPosItem.ExecuteSql(trans, "delete from t_rm_plan_detail", null);
                }
                // Plan rules, unlike plans, are always cleared before reloading, whatever isAll
                // is.
                dbPosItem.ExecuteSql(trans, "delete from t_rm_plan_rule", null);

                //促销规则条件表
                sqlCount = "select * from t_rm_plan_rule";
                // In this method sqlImport holds the count query and sqlCount holds the row query;
                // each block below reuses both variables this way.
                sqlImport = "select count(*) from t_rm_plan_rule ";
                int rowCount = resSqlLiteHelper.GetSingle(sqlImport);
                int pageSize = 100; //每次处理数据条数 
                // With pageSize 100, 250 rule rows give 250/100 = 2 plus 1 for the remainder of
                // 50, so 3 pages at offsets 0, 100 and 200.
                int pageCount = rowCount % pageSize == 0 ? (rowCount / pageSize) : (rowCount / pageSize + 1);


                string planRuleInsertSql = " INSERT OR IGNORE INTO t_rm_plan_rule(rule_no,range_flag,rule_describe,rule_condition,rule_result,plu_flag) VALUES (@rule_no,@range_flag,@rule_describe,@rule_condition,@rule_result,@plu_flag) ";
                for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                {
                    int offsetVal = pageIndex * pageSize;

                    DataTable dt = resSqlLiteHelper.FindByPaging(sqlCount, offsetVal, pageSize);
                    DataRowCollection drc = dt.Rows;

                    foreach (DataRow dr in drc)
                    {
                        // Every rule column is converted to text and trimmed, so leading or
                        // trailing spaces from the package never reach the local table.
                        SQLiteParameter[] sqlParamsPlanRuleAdd = new SQLiteParameter[]{
                            new SQLiteParameter("@rule_no", SIString.TryStr(dr["rule_no"]).Trim()),
                            new SQLiteParameter("@range_flag", SIString.TryStr(dr["range_flag"]).Trim()),
                            new SQLiteParameter("@rule_describe", SIString.TryStr(dr["rule_describe"]).Trim()),
                            new SQLiteParameter("@rule_condition", SIString.TryStr(dr["rule_condition"]).Trim()),
                            new SQLiteParameter("@rule_result", SIString.TryStr(dr["rule_result"]).Trim()),
                            new SQLiteParameter("@plu_flag", SIString.TryStr(dr["plu_flag"]).Trim()),

                        };

                        dbPosItem.ExecuteSql(trans, planRuleInsertSql, sqlParamsPlanRuleAdd);
                    }

                    if (dt != null) dt.Dispose();
                }



                sqlCount = "select * from t_rm_plan_master";
                sqlImport = "select count(*) from t_rm_plan_master ";
                // rowCount, pageSize and pageCount are recomputed for each table, since every
                // table has its own row count.
                rowCount = resSqlLiteHelper.GetSingle(sqlImport);
                pageSize = 100; //每次处理数据条数 
                pageCount = rowCount % pageSize == 0 ? (rowCount / pageSize) : (rowCount / pageSize + 1);

                string planMasterInsertSql = @" INSERT OR IGNORE INTO t_rm_plan_master(plan_no,plan_name,plan_memo,begin_date,end_date,week,vip_type,oper_date,oper_man,confirm_date,confirm_man,stop_date,stop_man,approve_flag,rule_no,range_flag,other_para)
                                     VALUES (@plan_no,@plan_name,@plan_memo,@begin_date,@end_date,@week,@vip_type,@oper_date,@oper_man,@confirm_date,@confirm_man,@stop_date,@stop_man,@approve_flag,@rule_no,@range_flag,@other_para)";
                for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                {
                    int offsetVal = pageIndex * pageSize;

                    DataTable dt = resSqlLiteHelper.FindByPaging(sqlCount, offsetVal, pageSize);
                    DataRowCollection drc = dt.Rows;

                    foreach (DataRow dr in drc)
                    {
                        // Date columns pass RetailGlobal.DefDateTime as the second argument to
                        // TryDateTime, and all text columns are trimmed.
                        SQLiteParameter[] sqlParamsPlanMasterAdd = new SQLiteParameter[]{
                            new SQLiteParameter("@plan_no", SIString.TryStr(dr["plan_no"]).Trim()),
                            new SQLiteParameter("@plan_name", SIString.TryStr(dr["plan_name"]).Trim()),
                            new SQLiteParameter("@plan_memo", SIString.TryStr(dr["plan_memo"]).Trim()),
                            new SQLiteParameter("@begin_date", SIString.TryDateTime(dr["begin_date"], RetailGlobal.DefDateTime)),
                            new SQLiteParameter("@end_date", SIString.TryDateTime(dr["end_date"], RetailGlobal.DefDateTime)),
                            new SQLiteParameter("@week", SIString.TryStr(dr["week"]).Trim()),
                            new SQLiteParameter("@vip_type", SIString.TryStr(dr["vip_type"]).Trim()),
                            new SQLiteParameter("@oper_date", SIString.TryDateTime(dr["oper_date"], RetailGlobal.DefDateTime)),
                            new SQLiteParameter("@oper_man", SIString.TryStr(dr["oper_man"]).Trim()),
                            new SQLiteParameter("@confirm_date", SIString.TryDateTime(dr["confirm_date"], RetailGlobal.DefDateTime)),
                            new SQLiteParameter("@confirm_man", SIString.TryStr(dr["confirm_man"]).Trim()),
                            new SQLiteParameter("@stop_date", SIString.TryDateTime(dr["stop_date"], RetailGlobal.DefDateTime)),
                            new SQLiteParameter("@stop_man", SIString.TryStr(dr["stop_man"]).Trim()),
                            new SQLiteParameter("@approve_flag", SIString.TryStr(dr["approve_flag"]).Trim()),
                            new SQLiteParameter("@rule_no", SIString.TryStr(dr["rule_no"]).Trim()),
                            new SQLiteParameter("@range_flag", SIString.TryStr(dr["range_flag"]).Trim()),
                            new SQLiteParameter("@other_para", SIString.TryStr(dr["other_para"]).Trim()),
                        };

                        dbPosItem.ExecuteSql(trans, planMasterInsertSql, sqlParamsPlanMasterAdd);

                    }

                    if (dt != null) dt.Dispose();
                }



                //促销规则参数表
                sqlCount = "select * from t_rm_plan_detail";
                sqlImport = "select count(*) from t_rm_plan_detail ";
                rowCount = resSqlLiteHelper.GetSingle(sqlImport);
                pageSize = 100; //每次处理数据条数 
                pageCount = rowCount % pageSize == 0 ? (rowCount / pageSize) : (rowCount / pageSize + 1);

                string planDetailInsertSql = " INSERT OR IGNORE INTO t_rm_plan_detail(plan_no,row_id,rule_para,rule_val) VALUES (@plan_no,@row_id,@rule_para,@rule_val) ";
                for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                {
                    int offsetVal = pageIndex * pageSize;

                    DataTable dt = resSqlLiteHelper.FindByPaging(sqlCount, offsetVal, pageSize);
                    DataRowCollection drc = dt.Rows;

                    foreach (DataRow dr in drc)
                    {
                        // row_id is stored as the integer from TryInt; the other columns are
                        // trimmed text.
                        SQLiteParameter[] sqlParamsPlanDetailAdd = new SQLiteParameter[]{
                            new SQLiteParameter("@plan_no", SIString.TryStr(dr["plan_no"]).Trim()),
                            new SQLiteParameter("@row_id", SIString.TryInt(dr["row_id"])),
                            new SQLiteParameter("@rule_para", SIString.TryStr(dr["rule_para"]).Trim()),
                            new SQLiteParameter("@rule_val", SIString.TryStr(dr["rule_val"]).Trim()),

                        };

                        dbPosItem.ExecuteSql(trans, planDetailInsertSql, sqlParamsPlanDetailAdd);
                    }

                    if (dt != null) dt.Dispose();
                }


                // Sheet masters and details are always cleared regardless of isAll, and each
                // delete runs just before its own table is reloaded.
                dbPosItem.ExecuteSql(trans, "delete from t_dm_sheet_master", null);
                //促销单主表
                sqlCount = "select * from t_dm_sheet_master";
                sqlImport = "select count(*) from t_dm_sheet_master ";
                rowCount = resSqlLiteHelper.GetSingle(sqlImport);
                pageSize = 100; //每次处理数据条数 
                pageCount = rowCount % pageSize == 0 ? (rowCount / pageSize) : (rowCount / pageSize + 1);

                string dmsheetMasterInsertSql = " INSERT OR IGNORE INTO t_dm_sheet_master(sheet_no,branch_no,trans_no,vip_type,start_date,end_date,memo,oper_date,oper_man,confirm_date,confirm_man,approve_flag,audit_status) VALUES (@sheet_no,@branch_no,@trans_no,@vip_type,@start_date,@end_date,@memo,@oper_date,@oper_man,@confirm_date,@confirm_man,@approve_flag,@audit_status) ";
                for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                {
                    int offsetVal = pageIndex * pageSize;

                    DataTable dt = resSqlLiteHelper.FindByPaging(sqlCount, offsetVal, pageSize);
                    DataRowCollection drc = dt.Rows;

                    foreach (DataRow dr in drc)
                    {
                        // branch_no is converted to text without trimming, unlike the other text
                        // columns, and dates use TryDateTime with no second argument, unlike the
                        // plan master import.
                        SQLiteParameter[] sqlParamsDmsheetMasterAdd = new SQLiteParameter[]{
                            new SQLiteParameter("@sheet_no", SIString.TryStr(dr["sheet_no"]).Trim()),
                            new SQLiteParameter("@branch_no", SIString.TryStr(dr["branch_no"])),
                            new SQLiteParameter("@trans_no", SIString.TryStr(dr["trans_no"]).Trim()),
                            new SQLiteParameter("@vip_type", SIString.TryStr(dr["vip_type"]).Trim()),
                            new SQLiteParameter("@start_date", SIString.TryDateTime(dr["start_date"])),
                            new SQLiteParameter("@end_date", SIString.TryDateTime(dr["end_date"])),
                            new SQLiteParameter("@memo", SIString.TryStr(dr["memo"]).Trim()),
                            new SQLiteParameter("@oper_date", SIString.TryDateTime(dr["oper_date"])),
                            new SQLiteParameter("@oper_man", SIString.TryStr(dr["oper_man"]).Trim()),
                            new SQLiteParameter("@confirm_date", SIString.TryDateTime(dr["confirm_date"])),
                            new SQLiteParameter("@confirm_man", SIString.TryStr(dr["confirm_man"]).Trim()),
                            new SQLiteParameter("@approve_flag", SIString.TryStr(dr["approve_flag"]).Trim()),
                            new SQLiteParameter("@audit_status", SIString.TryStr(dr["audit_status"]).Trim()),
                        };

                        dbPosItem.ExecuteSql(trans, dmsheetMasterInsertSql, sqlParamsDmsheetMasterAdd);
                    }

                    if (dt != null) dt.Dispose();
                }



                dbPosItem.ExecuteSql(trans, "delete from t_dm_sheet_detail", null);
                //促销单子表
                sqlCount = "select * from t_dm_sheet_detail";
                sqlImport = "select count(*) from t_dm_sheet_detail ";
                rowCount = resSqlLiteHelper.GetSingle(sqlImport);
                pageSize = 100; //每次处理数据条数 
                pageCount = rowCount % pageSize == 0 ? (rowCount / pageSize) : (rowCount / pageSize + 1);

                string dmsheetDetailInsertSql = " INSERT OR IGNORE INTO t_dm_sheet_detail(flow_id,sheet_no,item_no,spec_saleprice,limit_qty,rate_flag,sup_rate,pre_saleqty,sub_amt,real_qty,row_id) VALUES (@flow_id,@sheet_no,@item_no,@spec_saleprice,@limit_qty,@rate_flag,@sup_rate,@pre_saleqty,@sub_amt,@real_qty,@row_id) ";
                for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                {
                    int offsetVal = pageIndex * pageSize;

                    DataTable dt = resSqlLiteHelper.FindByPaging(sqlCount, offsetVal, pageSize);
                    DataRowCollection drc = dt.Rows;

                    foreach (DataRow dr in drc)
                    {
                        // Numeric columns, including flow_id and row_id, go through TryDec, and
                        // the text columns here are converted without trimming.
                        SQLiteParameter[] sqlParamsDmsheetDetailInfo = new SQLiteParameter[]{
                            new SQLiteParameter("@flow_id", SIString.TryDec(dr["flow_id"])),
                            new SQLiteParameter("@sheet_no", SIString.TryStr(dr["sheet_no"])),
                            new SQLiteParameter("@item_no", SIString.TryStr(dr["item_no"])),
                            new SQLiteParameter("@spec_saleprice", SIString.TryDec(dr["spec_saleprice"])),
                            new SQLiteParameter("@limit_qty", SIString.TryDec(dr["limit_qty"])),
						    new SQLiteParameter("@rate_flag", SIString.TryStr(dr["rate_flag"])),
                            new SQLiteParameter("@sup_rate", SIString.TryDec(dr["sup_rate"])),
                            new SQLiteParameter("@pre_saleqty", SIString.TryDec(dr["pre_saleqty"])),
                            new SQLiteParameter("@sub_amt", SIString.TryDec(dr["sub_amt"])),
                            new SQLiteParameter("@real_qty", SIString.TryDec(dr["real_qty"])),
                            new SQLiteParameter("@row_id", SIString.TryDec(dr["row_id"])),

                        };

                        dbPosItem.ExecuteSql(trans, dmsheetDetailInsertSql, sqlParamsDmsheetDetailInfo);
                    }

                    if (dt != null) dt.Dispose();
                }


                // One commit covers all five tables, so a failure in any of them rolls back the
                // rule, plan and sheet changes together.
                trans.Commit();
                // The breakpoint is recorded once for the whole promotion import, under
                // t_rm_plan_master, through UpdateDateBreakPoint.
                UpdateDateBreakPoint("t_rm_plan_master", resSqlLiteHelper);
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                // The rethrown exception is a new plain Exception carrying only the original
                // message, so callers see neither the original exception type nor its stack trace.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Closes the package connection on every path, including after a rollback.
                resSqlLiteHelper.CloseLite();
            }

        }

        #endregion
    }
}
