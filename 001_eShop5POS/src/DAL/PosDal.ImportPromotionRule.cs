/*
 * Copies promotion plans, price-adjustment sheets and branch records from a downloaded SQLite file
 * into the local POS database reached through dbPosItem. Each import method opens the source file
 * through SqlLiteHelper and starts one transaction on dbPosItem.Conn. It then clears target rows,
 * either all of them or only those whose keys appear in the file. Next it reads the source tables
 * 100 rows at a time and writes each row with INSERT OR IGNORE inside that transaction. The
 * transaction is committed before the breakpoint helper is called with the still-open source
 * helper, and the source connection is closed in finally. On failure the transaction is rolled
 * back and a new Exception carrying only the original message is thrown; the two Clean methods
 * empty the master and detail tables with calls that take no transaction.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;
using System.Windows.Forms;


using EVMETOR.Common;
using System.IO.Ports;
using System.Data.SQLite;
namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        #region  促销规则
        /// <summary>
        /// Replaces the t_rm_plan_* data in the local database with the contents of sqliteFile.
        /// When isAll is true, plan master and detail are emptied first; when false, only plans
        /// whose plan_no appears in the file are removed. Whatever isAll is, t_rm_plan_rule is
        /// emptied and fully reloaded. A non-empty breakpoint causes a second breakpoint update
        /// with that value, after the default one.
        /// </summary>
        public void ImportPromotionRule(string sqliteFile,bool isAll,string breakpoint)
        {
            SqlLiteHelper sqliteHelper = new SqlLiteHelper();
            SQLiteTransaction sqlTran = null;
            string sqlCount = string.Empty;
            string sql = string.Empty;

            try
            {
                // GetLocalConnStr turns the file path into a connection string, and OpenLite must
                // succeed before any read. If either throws, sqlTran is still null, so the catch
                // skips Rollback.
                sqliteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteHelper.OpenLite();

                // Every delete and insert below passes sqlTran, so the whole import becomes
                // visible at once on Commit or is undone on Rollback. The reads from the source
                // file do not use this transaction.
                sqlTran = dbPosItem.Conn.BeginTransaction();
                int rowTotal = 0, pageTotal = 0, pageIndex = 0;
                if (!isAll)
                {
                    DataRowCollection collect;
                    // This lists every plan_no in the source master, approved or not. So a plan
                    // that is unapproved in the file still loses its local copy and is not
                    // re-added by the approved-only import further down.
                    DataTable localDt = sqliteHelper.GetData("select plan_no from t_rm_plan_master");
                    // The temporary table lives on the target connection and lets the two deletes
                    // use one IN subquery instead of one delete per plan.
                    dbPosItem.ExecuteSql(sqlTran, "CREATE TEMPORARY TABLE temp_t_rm_plan_master(plan_no varchar(40));  ");
                    collect = localDt.Rows;
                    foreach (DataRow var in collect)
                    {
                        SQLiteParameter[] parameters = {
				                            new SQLiteParameter("@plan_no", var[0].ToString().Trim()),
                                         };
                        // Values are trimmed before insert. The temp table has no key, so a
                        // repeated plan number is simply stored twice; this is harmless because
                        // the deletes only test membership.
                        dbPosItem.ExecuteSql(sqlTran, "insert or ignore into temp_t_rm_plan_master (plan_no) values (@plan_no) ", parameters);
                    }

                    //删除促销规则条件明细
                    dbPosItem.ExecuteSql(sqlTran, "delete from t_rm_plan_detail where plan_no in (select plan_no from temp_t_rm_plan_master) ");
                    //删除促销规则条件
                    dbPosItem.ExecuteSql(sqlTran, "delete from t_rm_plan_master where plan_no in (select plan_no from temp_t_rm_plan_master) ");
                    // The temp table is dropped inside the same transaction, after detail rows and
                    // then master rows for the listed plans have been deleted.
                    dbPosItem.ExecuteSql(sqlTran, "DROP TABLE temp_t_rm_plan_master  ;  ");
                }
                else
                {
                    // Full import: every local plan master and detail row is removed, not only
                    // those present in the file.
                    dbPosItem.ExecuteSql(sqlTran, "delete from t_rm_plan_master");
                    dbPosItem.ExecuteSql(sqlTran, "delete from t_rm_plan_detail");

                }

                //删除促销规则关联明细
                dbPosItem.ExecuteSql(sqlTran, "delete from t_rm_plan_rule");
                // 3、导入促销规则关联明细【 t_rm_plan_rule
                sql = "select * from t_rm_plan_rule ";
                // The count is read from the source file and decides how many pages the loop below
                // fetches.
                sqlCount = "select count(*) from t_rm_plan_rule ";
                rowTotal = sqliteHelper.GetSingle(sqlCount);
                int pageSize = 100;
                // Ceiling division. 250 rows gives 250 % 100 = 50, so 250 / 100 + 1 = 3 pages.
                // Exactly 200 rows gives 2 pages. 0 rows gives 0 pages, the loop is skipped and
                // t_rm_plan_rule stays empty.
                pageTotal = rowTotal % pageSize == 0 ? rowTotal / pageSize : rowTotal / pageSize + 1;
                // INSERT OR IGNORE drops a row silently only when it would break a constraint on
                // the target table, such as a duplicate key; the import then carries on with the
                // next row.
                string sqlMerge = " INSERT OR IGNORE INTO t_rm_plan_rule(rule_no,range_flag,rule_describe,rule_condition,rule_result,plu_flag) VALUES (@rule_no,@range_flag,@rule_describe,@rule_condition,@rule_result,@plu_flag) ";
                for (pageIndex = 0; pageIndex < pageTotal; pageIndex++)
                {
                    // Offset of the current page: pageIndex 2 gives skip 200, and up to 100 rows
                    // are requested from there.
                    int skip = pageIndex * pageSize;
                    DataTable dt = sqliteHelper.FindByPaging(sql, skip, pageSize);
                    DataRowCollection dtCollection = dt.Rows;
                    foreach (DataRow dr in dtCollection)
                    {
                        // Each of the six columns goes through SIString.TryStr and then Trim, so
                        // all values are bound as strings with surrounding spaces removed.
                        SQLiteParameter[] parameters = {
				                            new SQLiteParameter("@rule_no",SIString.TryStr(dr["rule_no"]).Trim()),
                                            new SQLiteParameter("@range_flag",SIString.TryStr(dr["range_flag"]).Trim()),
                                            new SQLiteParameter("@rule_describe",SIString.TryStr(dr["rule_describe"]).Trim()),
                                            new SQLiteParameter("@rule_condition",SIString.TryStr(dr["rule_condition"]).Trim()),
                                            new SQLiteParameter("@rule_result",SIString.TryStr(dr["rule_result"]).Trim()),
                                            new SQLiteParameter("@plu_flag",SIString.TryStr(dr["plu_flag"]).Trim()) };
                        // sqlMerge is already a string, so ToString returns it unchanged. Each row
                        // runs as its own statement within sqlTran.
                        dbPosItem.ExecuteSql(sqlTran, sqlMerge.ToString(), parameters);
                    }
                    if (dt != null)
                    {
                        // Each page's DataTable is disposed before the next page is fetched.
                        dt.Dispose();
                    }
                }

                // 建立促销规则条件【t_rm_plan_master  】
                sql = "select * from t_rm_plan_master where approve_flag='1'";
                sqlCount = "select count(*) from t_rm_plan_master where approve_flag='1' ";
                rowTotal = sqliteHelper.GetSingle(sqlCount);
                pageSize = 100;
                // Recomputed for the approved subset; for example, 130 approved masters give 130 %
                // 100 = 30, so 1 + 1 = 2 pages.
                pageTotal = rowTotal % pageSize == 0 ? rowTotal / pageSize : rowTotal / pageSize + 1;

                // Seventeen columns are copied, and the parameter array below must supply a value
                // for each named parameter.
                string sqlMerge2 = @" INSERT OR IGNORE INTO t_rm_plan_master(plan_no,plan_name,plan_memo,begin_date,end_date,week,vip_type,oper_date,oper_man,confirm_date,confirm_man,stop_date,stop_man,approve_flag,rule_no,range_flag,other_para)
                                     VALUES (@plan_no,@plan_name,@plan_memo,@begin_date,@end_date,@week,@vip_type,@oper_date,@oper_man,@confirm_date,@confirm_man,@stop_date,@stop_man,@approve_flag,@rule_no,@range_flag,@other_para)";
                for (pageIndex = 0; pageIndex < pageTotal; pageIndex++)
                {
                    int skip = pageIndex * pageSize;
                    DataTable dt = sqliteHelper.FindByPaging(sql, skip, pageSize);
                    DataRowCollection dtCollection = dt.Rows;
                    foreach (DataRow dr in dtCollection)
                    {
                        // Text columns are trimmed. The five date columns (begin, end, oper,
                        // confirm, stop) go through SIString.TryDateTime with
                        // RetailGlobal.DefDateTime as the second argument instead of being
                        // trimmed.
                        SQLiteParameter[] parameters ={
				                            new SQLiteParameter("@plan_no",SIString.TryStr(dr["plan_no"]).Trim()),
                                            new SQLiteParameter("@plan_name",SIString.TryStr(dr["plan_name"]).Trim()),
                                            new SQLiteParameter("@plan_memo",SIString.TryStr(dr["plan_memo"]).Trim()),
                                            new SQLiteParameter("@begin_date",SIString.TryDateTime(dr["begin_date"],RetailGlobal.DefDateTime)),
                                            new SQLiteParameter("@end_date",SIString.TryDateTime(dr["end_date"],RetailGlobal.DefDateTime)),
                                            new SQLiteParameter("@week",SIString.TryStr(dr["week"]).Trim()),
                                            new SQLiteParameter("@vip_type",SIString.TryStr(dr["vip_type"]).Trim()),
				                            new SQLiteParameter("@oper_date",SIString.TryDateTime(dr["oper_date"],RetailGlobal.DefDateTime)),
                                            new SQLiteParameter("@oper_man",SIString.TryStr(dr["oper_man"]).Trim()),
                                            new SQLiteParameter("@confirm_date",SIString.TryDateTime(dr["confirm_date"],RetailGlobal.DefDateTime)),
                                            new SQLiteParameter("@confirm_man",SIString.TryStr(dr["confirm_man"]).Trim()),
                                            new SQLiteParameter("@stop_date",SIString.TryDateTime(dr["stop_date"],RetailGlobal.DefDateTime)),
                                            new SQLiteParameter("@stop_man",SIString.TryStr(dr["stop_man"]).Trim()),
                                            new SQLiteParameter("@approve_flag",SIString.TryStr(dr["approve_flag"]).Trim()),
                                            new SQLiteParameter("@rule_no",SIString.TryStr(dr["rule_no"]).Trim()),
                                            new SQLiteParameter("@range_flag",SIString.TryStr(dr["range_flag"]).Trim()),
                                            new SQLiteParameter("@other_para",SIString.TryStr(dr["other_para"]).Trim()) };
                        dbPosItem.ExecuteSql(sqlTran, sqlMerge2.ToString(), parameters);
                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }
                // 4、导入促销规则关联明细【 t_rm_plan_detail
                sql = "select * from t_rm_plan_detail";
                // Detail rows are read with no filter, so details belonging to unapproved masters,
                // or with no master in the file, are imported as well.
                sqlCount = "select count(*) from t_rm_plan_detail ";
                rowTotal = sqliteHelper.GetSingle(sqlCount);
                pageSize = 100;
                pageTotal = rowTotal % pageSize == 0 ? rowTotal / pageSize : rowTotal / pageSize + 1;
                string sqlMerge3 = " INSERT OR IGNORE INTO t_rm_plan_detail(plan_no,row_id,rule_para,rule_val) VALUES (@plan_no,@row_id,@rule_para,@rule_val) ";
                for (pageIndex = 0; pageIndex < pageTotal; pageIndex++)
                {
                    int skip = pageIndex * pageSize;
                    DataTable dt = sqliteHelper.FindByPaging(sql, skip, pageSize);
                    DataRowCollection dtCollection = dt.Rows;
                    foreach (DataRow dr in dtCollection)
                    {
                        // row_id is bound through SIString.TryInt; the other three values are
                        // trimmed strings.
                        SQLiteParameter[] parameters = {
				                            new SQLiteParameter("@plan_no",SIString.TryStr(dr["plan_no"]).Trim()),
                                            new SQLiteParameter("@row_id",SIString.TryInt(dr["row_id"])),
                                            new SQLiteParameter("@rule_para",SIString.TryStr(dr["rule_para"]).Trim()),
                                            new SQLiteParameter("@rule_val",SIString.TryStr(dr["rule_val"]).Trim())  };
                        dbPosItem.ExecuteSql(sqlTran, sqlMerge3.ToString(), parameters);
                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                // Commit happens before the breakpoint updates, so a breakpoint is recorded only
                // after the imported data has been saved.
                sqlTran.Commit();
                // This two-argument call is made on every successful import for t_rm_plan_master
                // and receives the source helper before finally closes it.
                UpdateBreakPoint_New("t_rm_plan_master", sqliteHelper);
                if (!string.IsNullOrEmpty(breakpoint))
                {
                    // Only a non-null, non-empty breakpoint reaches the three-argument overload.
                    UpdateBreakPoint_New("t_rm_plan_master", breakpoint, sqliteHelper);
                }
            }
            catch (Exception ex)
            {
                if (sqlTran != null)
                {
                    // When the failure happens before Commit, Rollback undoes every delete and
                    // insert made under sqlTran, including the emptying of t_rm_plan_rule.
                    sqlTran.Rollback();
                }
                // Only the message is carried over; the new exception holds neither the original
                // exception type nor its stack trace.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Closes the source file connection whether the import succeeded or failed.
                sqliteHelper.CloseLite();
            }
        }
        /// <summary>
        /// 导入促销规则
        /// </summary>
        /// <param name="sqliteFile">sqlite文件</param>
        /// <param name="isAll">是否全新导入</param>
        /// <remarks>导入促销规则; 需先清理促销规则；isAll参数为FALSE时，只删除与本次相同的促销规则数据后导入</remarks>
        public void ImportDMPromotionRule(string sqliteFile,bool isAll,string breakpoint)
        {
            SqlLiteHelper sqliteHelper = new SqlLiteHelper();
            SQLiteTransaction sqlTran = null;
            string sqlCount = string.Empty;
            string sql = string.Empty;

            try
            {
                sqliteHelper.ConnectionString =GetLocalConnStr(sqliteFile);
                sqliteHelper.OpenLite();

                sqlTran = dbPosItem.Conn.BeginTransaction();
                int rowTotal = 0, pageTotal = 0, pageIndex = 0;
                if (!isAll)
                {
                    DataRowCollection collect;
                    // Every sheet_no in the source master is collected, approved or not. So a
                    // sheet that is unapproved in the file is removed locally and not re-imported
                    // by the approved-only load below.
                    DataTable localDt = sqliteHelper.GetData("select sheet_no from t_dm_sheet_master");
                    // Temporary table on the target connection, holding the sheet numbers used by
                    // the two IN deletes.
                    dbPosItem.ExecuteSql(sqlTran, "CREATE TEMPORARY TABLE temp_t_dm_sheet_master(sheet_no varchar(40));  ");
                    collect = localDt.Rows;
                    foreach (DataRow var in collect)
                    {
                        SQLiteParameter[] parameters = {
				                            new SQLiteParameter("@sheet_no", var[0].ToString().Trim()),
                                         };
                        dbPosItem.ExecuteSql(sqlTran, "insert or ignore into temp_t_dm_sheet_master (sheet_no) values (@sheet_no) ", parameters);
                    }

                    //删除促销规则条件明细
                    dbPosItem.ExecuteSql(sqlTran, "delete from t_dm_sheet_detail where sheet_no in (select sheet_no from temp_t_dm_sheet_master) ");
                    //删除促销规则条件
                    dbPosItem.ExecuteSql(sqlTran, "delete from t_dm_sheet_master where sheet_no in (select sheet_no from temp_t_dm_sheet_master) ");
                    // Dropped within the transaction once detail and then master rows for the
                    // listed sheets are gone.
                    dbPosItem.ExecuteSql(sqlTran, "DROP TABLE temp_t_dm_sheet_master  ;  ");
                }
                else
                {
                    // Full import empties both DM tables before anything is loaded.
                    dbPosItem.ExecuteSql(sqlTran, "delete from t_dm_sheet_master");
                    dbPosItem.ExecuteSql(sqlTran, "delete from t_dm_sheet_detail");

                }

                rowTotal = sqliteHelper.GetSingle(sqlCount);
                int pageSize = 100;
                pageTotal = rowTotal % pageSize == 0 ? rowTotal / pageSize : rowTotal / pageSize + 1;

                // 2、导入促销调价规则【t_dm_sheet_master  】
                sql = "select * from t_dm_sheet_master where approve_flag='1'";
                sqlCount = "select count(*) from t_dm_sheet_master where approve_flag='1' ";
                rowTotal = sqliteHelper.GetSingle(sqlCount);
                pageSize = 100;
                pageTotal = rowTotal % pageSize == 0 ? rowTotal / pageSize : rowTotal / pageSize + 1;

                // Thirteen columns are written. branch_no is bound without Trim, unlike the other
                // text fields of this table.
                string sqlMerge2 = " INSERT OR IGNORE INTO t_dm_sheet_master(sheet_no,branch_no,trans_no,vip_type,start_date,end_date,memo,oper_date,oper_man,confirm_date,confirm_man,approve_flag,audit_status) VALUES (@sheet_no,@branch_no,@trans_no,@vip_type,@start_date,@end_date,@memo,@oper_date,@oper_man,@confirm_date,@confirm_man,@approve_flag,@audit_status) ";
                for (pageIndex = 0; pageIndex < pageTotal; pageIndex++)
                {
                    int skip = pageIndex * pageSize;
                    DataTable dt = sqliteHelper.FindByPaging(sql, skip, pageSize);
                    DataRowCollection dtCollection = dt.Rows;
                    foreach (DataRow dr in dtCollection)
                    {
                        // The date columns use the one-argument SIString.TryDateTime; unlike the
                        // plan import, no RetailGlobal.DefDateTime is passed.
                        SQLiteParameter[] parameters ={
				                            new SQLiteParameter("@sheet_no",SIString.TryStr(dr["sheet_no"]).Trim()),
                                            new SQLiteParameter("@branch_no",SIString.TryStr(dr["branch_no"])),
                                            new SQLiteParameter("@trans_no",SIString.TryStr(dr["trans_no"]).Trim()),
                                            new SQLiteParameter("@vip_type",SIString.TryStr(dr["vip_type"]).Trim()),
                                            new SQLiteParameter("@start_date",SIString.TryDateTime(dr["start_date"])),
                                            new SQLiteParameter("@end_date",SIString.TryDateTime(dr["end_date"])),
                                            new SQLiteParameter("@memo",SIString.TryStr(dr["memo"]).Trim()),
				                            new SQLiteParameter("@oper_date",SIString.TryDateTime(dr["oper_date"])),
                                            new SQLiteParameter("@oper_man",SIString.TryStr(dr["oper_man"]).Trim()),
                                            new SQLiteParameter("@confirm_date",SIString.TryDateTime(dr["confirm_date"])),
                                            new SQLiteParameter("@confirm_man",SIString.TryStr(dr["confirm_man"]).Trim()),
                                            new SQLiteParameter("@approve_flag",SIString.TryStr(dr["approve_flag"]).Trim()),
                                            new SQLiteParameter("@audit_status",SIString.TryStr(dr["audit_status"]).Trim())
                                                            };
                        dbPosItem.ExecuteSql(sqlTran, sqlMerge2.ToString(), parameters);
                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }
                // 1、删除促销规则关联明细【 t_dm_sheet_detail
                
                //删除促销调价规则关联明细
                if (isAll)
                {
                    // In a full import this empties t_dm_sheet_detail again, just before the
                    // reload. In a partial import it is skipped, because only the details of the
                    // listed sheets were removed above.
                    dbPosItem.ExecuteSql(sqlTran, "delete from t_dm_sheet_detail");
                }
                // All detail rows in the file are loaded, whatever the approval state of their
                // sheet.
                sql = "select * from t_dm_sheet_detail";
                sqlCount = "select count(*) from t_dm_sheet_detail ";
                rowTotal = sqliteHelper.GetSingle(sqlCount);
                pageSize = 100;
                pageTotal = rowTotal % pageSize == 0 ? rowTotal / pageSize : rowTotal / pageSize + 1;
                
                // Eleven columns are written, with flow_id copied from the file like the rest.
                string sqlMerge3 = " INSERT OR IGNORE INTO t_dm_sheet_detail(flow_id,sheet_no,item_no,spec_saleprice,limit_qty,rate_flag,sup_rate,pre_saleqty,sub_amt,real_qty,row_id) VALUES (@flow_id,@sheet_no,@item_no,@spec_saleprice,@limit_qty,@rate_flag,@sup_rate,@pre_saleqty,@sub_amt,@real_qty,@row_id) ";
                for (pageIndex = 0; pageIndex < pageTotal; pageIndex++)
                {
                    int skip = pageIndex * pageSize;
                    DataTable dt = sqliteHelper.FindByPaging(sql, skip, pageSize);
                    DataRowCollection dtCollection = dt.Rows;
                    foreach (DataRow dr in dtCollection)
                    {
                        // Numeric columns, row_id included, are converted with SIString.TryDec.
                        // The three text columns go through TryStr without Trim.
                        SQLiteParameter[] parameters = {
				                            new SQLiteParameter("@flow_id",SIString.TryDec(dr["flow_id"])),
                                            new SQLiteParameter("@sheet_no",SIString.TryStr(dr["sheet_no"])),
                                            new SQLiteParameter("@item_no",SIString.TryStr(dr["item_no"])),
                                            new SQLiteParameter("@spec_saleprice",SIString.TryDec(dr["spec_saleprice"])),
                                            new SQLiteParameter("@limit_qty",SIString.TryDec(dr["limit_qty"])),
                                            new SQLiteParameter("@rate_flag",SIString.TryStr(dr["rate_flag"])),
                                            new SQLiteParameter("@sup_rate",SIString.TryDec(dr["sup_rate"])),
                                            new SQLiteParameter("@pre_saleqty",SIString.TryDec(dr["pre_saleqty"])),
                                            new SQLiteParameter("@sub_amt",SIString.TryDec(dr["sub_amt"])),
                                            new SQLiteParameter("@real_qty",SIString.TryDec(dr["real_qty"])),
                                            new SQLiteParameter("@row_id",SIString.TryDec(dr["row_id"])) };
                        dbPosItem.ExecuteSql(sqlTran, sqlMerge3.ToString(), parameters);
                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                // Committed before the breakpoint updates, as in the plan import.
                sqlTran.Commit();
                // The default breakpoint update always runs for t_dm_sheet_master after a
                // successful commit.
                UpdateBreakPoint_New("t_dm_sheet_master", sqliteHelper);
                if (!string.IsNullOrEmpty(breakpoint))
                {
                    // The caller's breakpoint value is applied only when it is non-empty.
                    UpdateBreakPoint_New("t_dm_sheet_master", breakpoint, sqliteHelper);
                }
            }
            catch (Exception ex)
            {
                if (sqlTran != null)
                {
                    // Undoes the deletes and inserts made under sqlTran when the failure came
                    // before Commit.
                    sqlTran.Rollback();
                }
                // Only the original message survives in the rethrown exception.
                throw new Exception(ex.Message);
            }
            finally
            {
                // The source file connection is closed on every path.
                sqliteHelper.CloseLite();
            }
        }

        /// <summary>
        /// 清空促销规则
        /// </summary>
        public void CleanProMotionRule()
        {
            // No transaction argument is passed to either call, and t_rm_plan_rule is left as it
            // is.
            dbPosItem.ExecuteSql("delete from t_rm_plan_master");
            dbPosItem.ExecuteSql("delete from t_rm_plan_detail");
        }
        /// <summary>
        /// 清空促销规则
        /// </summary>
        public void CleanDMProMotionRule()
        {
            // Empties the same two tables that a full DM import clears, again through two calls
            // that take no transaction argument.
            dbPosItem.ExecuteSql("delete from t_dm_sheet_master");
            dbPosItem.ExecuteSql("delete from t_dm_sheet_detail");
        }
        #endregion
        #region 分支机构
        /// <summary>
        /// Loads t_bd_branch_info from sqliteFile. If isGetAll is true, the local table is emptied
        /// first. If false, branches listed by key1 in the source t_sys_cm_data are deleted, and
        /// during the load each incoming branch_no is also deleted before its insert, so rows from
        /// the file replace local ones. There is no breakpoint argument here.
        /// </summary>
        public void ImportBranchInfo(string sqliteFile, bool isGetAll)
        {
            SqlLiteHelper sqliteHelper = new SqlLiteHelper();
            SQLiteTransaction sqlTran = null;
            string sqlCount = string.Empty;
            string sql = string.Empty;

            try
            {
               sqliteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
               sqliteHelper.OpenLite();

                sqlTran = dbPosItem.Conn.BeginTransaction();

                #region  清理历史数据
                if (!isGetAll)
                {
                    // In partial mode the delete list comes from key1 of t_sys_cm_data, not from
                    // the branch table. It is read in pages of 100 with the same ceiling formula.
                    sqlCount = "select count(*) from t_sys_cm_data";
                    sql = "select key1 from t_sys_cm_data";

                   
                    int rowTotal = sqliteHelper.GetSingle(sqlCount);
                    int pageSize = 100;
                    int pageTotal = rowTotal % pageSize == 0 ? rowTotal / pageSize : rowTotal / pageSize + 1;
                    for (int i = 0; i < pageTotal; i++)
                    {
                        int skip = i * pageSize;
                        DataTable dt = sqliteHelper.FindByPaging(sql, skip, pageSize);
                        DataRowCollection dtCollection = dt.Rows;
                        foreach (DataRow dr in dtCollection)
                        {
                            // Each key1 value is trimmed and deleted with its own statement inside
                            // sqlTran; a key with no matching local branch deletes nothing.
                            dbPosItem.ExecuteSql(sqlTran, "delete from t_bd_branch_info where branch_no = @branch_no", new SQLiteParameter[] { new SQLiteParameter("@branch_no", dr[0].ToString().Trim()) });
                        }
                        if (dt != null) dt.Dispose();
                    }
                }
                else
                {
                    // Full mode removes every local branch row.
                    dbPosItem.ExecuteSql(sqlTran, "delete from t_bd_branch_info");
                }
                #endregion

                #region 导入
                // Every branch row in the file is read, with no approval or other filter.
                sql = "select * from t_bd_branch_info";
                sqlCount = "select count(*) from t_bd_branch_info ";
                int rowTotal1 = sqliteHelper.GetSingle(sqlCount);
                int pageSize1 = 100;
                int pageTotal1 = rowTotal1 % pageSize1 == 0 ? rowTotal1 / pageSize1 : rowTotal1 / pageSize1 + 1;
                // The statement is built once from six fragments naming 38 columns and 38
                // parameters, then reused for every row.
                StringBuilder sqlMerge = new StringBuilder();

                sqlMerge.Append(
                        "insert or ignore into t_bd_branch_info(branch_no,branch_name,branch_man,property,branch_clsno,address,zip,branch_email,branch_tel,branch_fax,area,display_flag,");
                sqlMerge.Append(
                        "trade_type,account,indep_bal,dc_no,com_date_up,com_date_down,com_oper_up,com_oper_down,pi_limited,dec_rate,price_ratio,price_option,vip_flag,vip_quota,vip_type,");
                sqlMerge.Append(
                        "acc_flag,query_local_flag,operator_flag,zbtg_flag,com_init,init_date,com_grant,sysBranch_no,branch_up,branch_header,branch_zno) ");
                sqlMerge.Append(
                        "values (@branch_no,@branch_name,@branch_man,@property,@branch_clsno,@address,@zip,@branch_email,@branch_tel,@branch_fax,@area,@display_flag,");
                sqlMerge.Append(
                        "@trade_type,@account,@indep_bal,@dc_no,@com_date_up,@com_date_down,@com_oper_up,@com_oper_down,@pi_limited,@dec_rate,@price_ratio,@price_option,@vip_flag,@vip_quota,@vip_type,");
                sqlMerge.Append(
                        "@acc_flag,@query_local_flag,@operator_flag,@zbtg_flag,@com_init,@init_date,@com_grant,@sysBranch_no,@branch_up,@branch_header,@branch_zno) ");

                for (int i = 0; i < pageTotal1; i++)
                {
                    int skip = i * pageSize1;
                    DataTable dt = sqliteHelper.FindByPaging(sql, skip, pageSize1);
                    DataRowCollection dtCollection = dt.Rows;
                    foreach (DataRow dr in dtCollection)
                    {
                        if (!isGetAll)
                        {
                            // Deleting by the trimmed branch_no just before the insert means a
                            // local row with the same branch_no cannot cause INSERT OR IGNORE to
                            // skip the row from the file.
                            dbPosItem.ExecuteSql(sqlTran, "delete from t_bd_branch_info where branch_no = @branch_no", new SQLiteParameter[] { new SQLiteParameter("@branch_no", dr["branch_no"].ToString().Trim()) });
                        }
                        // Values are bound exactly as read from the DataRow, with no TryStr, Trim
                        // or type conversion, so empty cells and the source column types pass
                        // straight through.
                        SQLiteParameter[] parameters ={
				                                new SQLiteParameter("@branch_no",dr["branch_no"]),
                                                new SQLiteParameter("@branch_name",dr["branch_name"]),
                                                new SQLiteParameter("@branch_man",dr["branch_man"]),
                                                new SQLiteParameter("@property",dr["property"]),
			                                    new SQLiteParameter("@branch_clsno",dr["branch_clsno"]),
                                                new SQLiteParameter("@address",dr["address"]),
                                                new SQLiteParameter("@zip",dr["zip"]),
                                                new SQLiteParameter("@branch_email",dr["branch_email"]),
                                                new SQLiteParameter("@branch_tel",dr["branch_tel"]),
                                                new SQLiteParameter("@branch_fax",dr["branch_fax"]),
                                                new SQLiteParameter("@area",dr["area"]),
                                                new SQLiteParameter("@display_flag",dr["display_flag"]),
                                                new SQLiteParameter("@trade_type",dr["trade_type"]),
			                                    new SQLiteParameter("@account",dr["account"]),
                                                new SQLiteParameter("@indep_bal",dr["indep_bal"]),
                                                new SQLiteParameter("@dc_no",dr["dc_no"]),
                                                new SQLiteParameter("@com_date_up",dr["com_date_up"]),
                                                new SQLiteParameter("@com_date_down",dr["com_date_down"]),
                                                new SQLiteParameter("@com_oper_up",dr["com_oper_up"]),
                                                new SQLiteParameter("@com_oper_down",dr["com_oper_down"]),
                                                new SQLiteParameter("@pi_limited",dr["pi_limited"]),
                                                new SQLiteParameter("@dec_rate",dr["dec_rate"]),
                                                new SQLiteParameter("@price_ratio",dr["price_ratio"]),
                                                new SQLiteParameter("@price_option",dr["price_option"]),
                                                new SQLiteParameter("@vip_flag",dr["vip_flag"]),
                                                new SQLiteParameter("@vip_quota",dr["vip_quota"]),
                                                new SQLiteParameter("@vip_type",dr["vip_type"]),
			                                    new SQLiteParameter("@acc_flag",dr["acc_flag"]),
                                                new SQLiteParameter("@query_local_flag",dr["query_local_flag"]),
                                                new SQLiteParameter("@operator_flag",dr["operator_flag"]),
                                                new SQLiteParameter("@zbtg_flag",dr["zbtg_flag"]),
                                                new SQLiteParameter("@com_init",dr["com_init"]),
                                                new SQLiteParameter("@init_date",dr["init_date"]),
                                                new SQLiteParameter("@com_grant",dr["com_grant"]),
                                                new SQLiteParameter("@sysBranch_no",dr["sysBranch_no"]),
                                                new SQLiteParameter("@branch_up",dr["branch_up"]),
                                                new SQLiteParameter("@branch_header",dr["branch_header"]),
                                                new SQLiteParameter("@branch_zno",dr["branch_zno"])
                                            };
                        // One insert per source row, all inside sqlTran.
                        dbPosItem.ExecuteSql(sqlTran, sqlMerge.ToString(), parameters);
                    }
                    // The page's DataTable is disposed before the next page is read.
                    if (dt != null) dt.Dispose();
                }
                #endregion
                sqlTran.Commit();
                // Clearing sqlTran after Commit means that if UpdateBreakPoint throws, the catch
                // will not try to roll back a transaction that is already committed.
                sqlTran = null;

                // Only the two-argument UpdateBreakPoint is used here, called while the source
                // helper is still open.
                UpdateBreakPoint("t_bd_branch_info", sqliteHelper);
            }
            catch (Exception ex)
            {
                if (sqlTran != null)
                {
                    // Reached with a live transaction only when the failure came before Commit; it
                    // then undoes all branch deletes and inserts.
                    sqlTran.Rollback();
                }
                // The rethrown exception keeps the message but not the original type or stack
                // trace.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Closes the source file connection on success and on failure.
                sqliteHelper.CloseLite();
            }
        }
        #endregion
    }
}
