/*
 * Copies item, branch-price and VIP birthday plan tables from a downloaded SQLite file into the
 * local POS database, and saves an in-memory table of branch prices after backing it up. Each
 * import method reads the source file through its own SqlLiteHelper (sqlH), pulls rows in
 * fixed-size pages, and writes them into dbPosItem inside one transaction. That transaction is
 * committed after the last page, or rolled back in the catch, which rethrows only the message.
 * isGetAll chooses between emptying the local table first and deleting only the keys found in the
 * incoming rows. After a commit, breakpoint methods are called with the source connection, and the
 * source connection is closed in finally. BranchPriceValidateVerify takes its rows in memory,
 * writes a zipped JSON backup, then upserts the rows in a separate transaction per page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {

        /// <summary>
        /// Refreshes local t_bd_item_info from the same table in sqliteFile. With isGetAll the
        /// local table is emptied; otherwise only local rows whose item_no appears in the file are
        /// removed. Every source row is then inserted, all under one transaction on dbPosItem, so
        /// an exception before the commit leaves the local table as it was.
        /// </summary>
        public void ImportItemUpdateFlow_New(string sqliteFile, bool isGetAll)
        {
            //保证连续操作同一个数据库
            SqlLiteHelper sqlH = new SqlLiteHelper();

            // Declared outside the try so the catch can reach it. It stays null if the failure
            // happens before BeginTransaction, and in that case no rollback is attempted.
            SQLiteTransaction tran = null;

            // Two connections are in play: sqlH only reads the downloaded file, and dbPosItem
            // receives every write, so none of the reads are part of tran.
            try
            {
                // The connection string is built from the file path passed in; the file is opened
                // before any count or page is requested.
                sqlH.ConnectionString = GetLocalConnStr(sqliteFile);
                sqlH.OpenLite();

                string sqlBb = string.Empty;
                string sqlCount = string.Empty;

                // One transaction covers the delete pass, the temp tables and every page of
                // inserts, so the refresh lands whole or not at all.
                tran = dbPosItem.Conn.BeginTransaction();

                #region 商品信息表
                {
                    // Partial mode first walks the whole source table and deletes the matching
                    // local rows, one page of item numbers at a time.
                    if (!isGetAll)  // 局部更新
                    {
                        // 删除本地对应数据

                        sqlBb = "select * from t_bd_item_info";
                        // The count of source rows decides how many pages both passes make.
                        sqlCount = "select count(*) from t_bd_item_info";
                        int delCount = sqlH.GetSingle(sqlCount);
                        int delPageSize = 10000;
                        // Ceiling division, e.g. 25000 rows: 25000 % 10000 = 5000, so 2 + 1 = 3
                        // pages starting at 0, 10000 and 20000. An empty source gives 0 pages and
                        // deletes nothing.
                        int delPageCount = (delCount % delPageSize == 0) ? delCount / delPageSize : delCount / delPageSize + 1;
                        for (int pageIndex = 0; pageIndex < delPageCount; pageIndex++)
                        {
                            int start = pageIndex * delPageSize;
                            // Fetches up to delPageSize rows beginning at offset start; the last
                            // page may hold fewer.
                            DataTable dtTable = sqlH.FindByPaging(sqlBb, start, delPageSize);
                            DataRowCollection drc = dtTable.Rows;
                            //开启存储临时商品编码的表
                            dbPosItem.ExecuteSql(tran, "CREATE TEMPORARY TABLE temp_t_bd_item_info(item_no varchar(40));  ");
                            // The page's item numbers are staged in a temporary table so that a
                            // single set-based delete can remove every matching local row, instead
                            // of one delete statement per code.
                            foreach (DataRow dr in drc)
                            {
                                SQLiteParameter[] pars = {
                                    new SQLiteParameter("@item_no", dr["item_no"])
                                };
                                dbPosItem.ExecuteSql(tran, "insert or ignore into temp_t_bd_item_info (item_no) values (@item_no) ", pars);
                            }
                            // Removes each local row whose item_no appears in this page, whatever
                            // its other columns hold.
                            dbPosItem.ExecuteSql(tran, "delete from t_bd_item_info where item_no in (select item_no from temp_t_bd_item_info) ");
                            // The temp table has to be dropped before the next page, because the
                            // CREATE at the start of the next iteration would fail if it already
                            // existed.
                            dbPosItem.ExecuteSql(tran, "DROP TABLE temp_t_bd_item_info  ;  ");
                            // Each page's DataTable is released before the next one is fetched, so
                            // only one page of rows is held in memory at a time.
                            if (dtTable != null)
                            {
                                dtTable.Dispose();
                            }
                        }
                    }
                    else  // 删除全部重新更新
                    {
                        // Full mode empties the local table inside the transaction; if a later
                        // step throws, the rollback restores the old rows.
                        dbPosItem.ExecuteSql(tran, "delete from t_bd_item_info");
                    }
                    // The insert pass re-reads the source from its first row using the same
                    // paging.
                    sqlBb = "select * from t_bd_item_info";
                    sqlCount = "select count(*) from t_bd_item_info ";

                    int count = sqlH.GetSingle(sqlCount);
                    int pageSize = 10000;
                    // Same ceiling division as the delete pass, e.g. 9999 rows give 1 page and
                    // exactly 10000 rows also give 1 page.
                    int pageCount = (count % pageSize == 0) ? count / pageSize : count / pageSize + 1;
                    // The column list and the values list must stay in the same order, and each
                    // @name must match a parameter built below. The statement text is built once
                    // and reused for every row.
                    StringBuilder SbSql = new StringBuilder();
                    SbSql.Append("insert or ignore into t_bd_item_info (item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,");
                    SbSql.Append("vip_price,combine_sta,measure_flag,status,sale_flag,display_flag,po_cycle,so_cycle,automin_flag,en_gift,change_price,en_dis,branch_price,item_com,");
                    SbSql.Append("purchase_tax,sale_tax,purchase_spec,shipment_spec,item_supcust,main_supcust,item_sup_flag,sup_rate,item_stock,build_date,abc,item_rem,sale_min_price,");
                    SbSql.Append("vip_acc_flag,vip_acc_num,dpfm_type,return_rate,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,valid_days,");
                    SbSql.Append("product_area,memo,base_price1,base_price2,base_price3,base_price4,base_price5,base_price6,base_price7,base_price8,base_sn_flag,stock_type,pro_code1,pro_code2,pro_code3,pro_code4,pro_code5,pro_code6,item_englishname,day_clean,cm_flag) ");
                    SbSql.Append(" values(@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@price,@base_price,@sale_price,");
                    SbSql.Append("@vip_price,@combine_sta,@measure_flag,@status,@sale_flag,@display_flag,@po_cycle,@so_cycle,@automin_flag,@en_gift,@change_price,@en_dis,@branch_price,@item_com,");
                    SbSql.Append("@purchase_tax,@sale_tax,@purchase_spec,@shipment_spec,@item_supcust,@main_supcust,@item_sup_flag,@sup_rate,@item_stock,@build_date,@abc,@item_rem,@sale_min_price,");
                    SbSql.Append("@vip_acc_flag,@vip_acc_num,@dpfm_type,@return_rate,@scheme_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@valid_days,");
                    SbSql.Append("@product_area,@memo,@base_price1,@base_price2,@base_price3,@base_price4,@base_price5,@base_price6,@base_price7,@base_price8,@base_sn_flag,@stock_type,@pro_code1,@pro_code2,@pro_code3,@pro_code4,@pro_code5,@pro_code6,@item_englishname,@day_clean,@cm_flag) ");
                    for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                    {
                        int start = pageIndex * pageSize;
                        DataTable dtTable = sqlH.FindByPaging(sqlBb, start, pageSize);

                        DataRowCollection drc = dtTable.Rows;

                        // The log line reports the total, the page start and the page size, so the
                        // last page still shows 10000 even when fewer rows remain.
                        RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + string.Format("：下载商品信息表 总量({0})当前下载({1}=>{2})\r\n", count, start, pageSize));
                        // 删除本地对应数据
                        //开启存储临时商品编码的表
                        if (!isGetAll)
                        {
                            // Partial mode runs the same temp-table delete for this page once
                            // more, just before the page's rows are inserted.
                            dbPosItem.ExecuteSql(tran, "CREATE TEMPORARY TABLE temp_t_bd_item_info(item_no varchar(40));  ");
                            foreach (DataRow dr in drc)
                            {
                                SQLiteParameter[] pars = {
                                         new SQLiteParameter("@item_no", dr["item_no"])
                              };
                                dbPosItem.ExecuteSql(tran, "insert or ignore into temp_t_bd_item_info (item_no) values (@item_no) ", pars);
                            }
                            dbPosItem.ExecuteSql(tran, "delete from t_bd_item_info where item_no in (select item_no from temp_t_bd_item_info) ");
                            dbPosItem.ExecuteSql(tran, "DROP TABLE temp_t_bd_item_info  ;  ");
                        }
                        // insert or ignore skips any row that would violate a uniqueness
                        // constraint on the local table. The delete steps above are what let an
                        // incoming row replace an existing local one rather than be dropped.
                        foreach (DataRow dr in drc)
                        {
                            // Each parameter takes the same-named source column. item_clsno and
                            // item_brand pass through TryStr and are upper-cased. cm_flag falls
                            // back to an empty string when the source table lacks that column; any
                            // other missing column throws and rolls back the whole import.
                            SQLiteParameter[] pars = {
                                new SQLiteParameter("@item_no", dr["item_no"]),
                                new SQLiteParameter("@item_subno", dr["item_subno"]),
                                new SQLiteParameter("@item_name", dr["item_name"]),
                                new SQLiteParameter("@item_subname", dr["item_subname"]),
                                new SQLiteParameter("@item_clsno", dr["item_clsno"].TryStr().ToUpper()),
                                new SQLiteParameter("@item_brand", dr["item_brand"].TryStr().ToUpper()),
                                new SQLiteParameter("@item_brandname", dr["item_brandname"]),
                                new SQLiteParameter("@unit_no", dr["unit_no"]),
                                new SQLiteParameter("@item_size", dr["item_size"]),
                                new SQLiteParameter("@price", dr["price"]),
                                new SQLiteParameter("@base_price", dr["base_price"]),
                                new SQLiteParameter("@sale_price", dr["sale_price"]),
                                new SQLiteParameter("@vip_price", dr["vip_price"]),
                                new SQLiteParameter("@combine_sta", dr["combine_sta"]),
                                new SQLiteParameter("@measure_flag", dr["measure_flag"]),
                                new SQLiteParameter("@status", dr["status"]),
                                new SQLiteParameter("@sale_flag", dr["sale_flag"]),
                                new SQLiteParameter("@display_flag", dr["display_flag"]),
                                new SQLiteParameter("@po_cycle", dr["po_cycle"]),
                                new SQLiteParameter("@so_cycle", dr["so_cycle"]),
                                new SQLiteParameter("@automin_flag", dr["automin_flag"]),
                                new SQLiteParameter("@en_gift", dr["en_gift"]),
                                new SQLiteParameter("@change_price", dr["change_price"]),
                                new SQLiteParameter("@en_dis", dr["en_dis"]),
                                new SQLiteParameter("@branch_price", dr["branch_price"]),
                                new SQLiteParameter("@item_com", dr["item_com"]),
                                new SQLiteParameter("@purchase_tax", dr["purchase_tax"]),
                                new SQLiteParameter("@sale_tax", dr["sale_tax"]),
                                new SQLiteParameter("@purchase_spec", dr["purchase_spec"]),
                                new SQLiteParameter("@shipment_spec", dr["shipment_spec"]),
                                new SQLiteParameter("@item_supcust", dr["item_supcust"]),
                                new SQLiteParameter("@main_supcust", dr["main_supcust"]),
                                new SQLiteParameter("@item_sup_flag", dr["item_sup_flag"]),
                                new SQLiteParameter("@sup_rate", dr["sup_rate"]),
                                new SQLiteParameter("@item_stock", dr["item_stock"]),
                                new SQLiteParameter("@build_date", dr["build_date"]),
                                new SQLiteParameter("@abc", dr["abc"]),
                                new SQLiteParameter("@item_rem", dr["item_rem"]),
                                new SQLiteParameter("@sale_min_price", dr["sale_min_price"]),
                                new SQLiteParameter("@vip_acc_flag", dr["vip_acc_flag"]),
                                new SQLiteParameter("@vip_acc_num", dr["vip_acc_num"]),
                                new SQLiteParameter("@dpfm_type", dr["dpfm_type"]),
                                new SQLiteParameter("@return_rate", dr["return_rate"]),
                                new SQLiteParameter("@scheme_price", dr["scheme_price"]),
                                new SQLiteParameter("@vip_price2", dr["vip_price2"]),
                                new SQLiteParameter("@vip_price3", dr["vip_price3"]),
                                new SQLiteParameter("@vip_price4", dr["vip_price4"]),
                                new SQLiteParameter("@vip_price5", dr["vip_price5"]),
                                new SQLiteParameter("@valid_days", dr["valid_days"]),
                                new SQLiteParameter("@product_area", dr["product_area"]),
                                new SQLiteParameter("@memo", dr["memo"]),
                                new SQLiteParameter("@base_price1", dr["base_price1"]),
                                new SQLiteParameter("@base_price2", dr["base_price2"]),
                                new SQLiteParameter("@base_price3", dr["base_price3"]),
                                new SQLiteParameter("@base_price4", dr["base_price4"]),
                                new SQLiteParameter("@base_price5", dr["base_price5"]),
                                new SQLiteParameter("@base_price6", dr["base_price6"]),
                                new SQLiteParameter("@base_price7", dr["base_price7"]),
                                new SQLiteParameter("@base_price8", dr["base_price8"]),
                                new SQLiteParameter("@base_sn_flag", dr["base_sn_flag"]),
                                new SQLiteParameter("@stock_type", dr["stock_type"]),
                                new SQLiteParameter("@pro_code1", dr["pro_code1"]),
                                new SQLiteParameter("@pro_code2", dr["pro_code2"]),
                                new SQLiteParameter("@pro_code3", dr["pro_code3"]),
                                new SQLiteParameter("@pro_code4", dr["pro_code4"]),
                                new SQLiteParameter("@pro_code5", dr["pro_code5"]),
                                new SQLiteParameter("@pro_code6", dr["pro_code6"]),
                                new SQLiteParameter("@item_englishname", dr["item_englishname"]),
                                new SQLiteParameter("@day_clean",  dr["day_clean"]),
                                 new SQLiteParameter("@cm_flag", dtTable.Columns.Contains("cm_flag") ? dr["cm_flag"] : "")
                                 
                            };
                            // Runs the shared insert text with this row's parameters inside tran.
                            dbPosItem.ExecuteSql(tran, SbSql.ToString(),pars);
                        }

                        if (dtTable != null)
                        {
                            dtTable.Dispose();
                        }
                    }
                    // Committed after the last page. With an empty source no page runs but the
                    // commit still happens, which in full mode leaves the local table empty.
                    tran.Commit();


                    // Both breakpoint calls come after the commit and are given the source
                    // connection. They are reached even when the source had no rows, and are
                    // skipped if any earlier step throws.
                    UpdateBreakPoint_New("t_bd_item_info", sqlH);
                    UpdateBreakPoint_New("t_bd_item_update_flow", sqlH);

                }


                #endregion



            }
            catch (Exception ex)
            {
                // Undoes every delete and insert made under tran. The new Exception carries only
                // the original message, not its type or stack trace.
                if (tran != null)
                {
                    tran.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                // Closes only the source file's connection, on success and failure alike;
                // dbPosItem is not closed here.
                sqlH.CloseLite();
            }
        }

        /// <summary>
        /// 机构价格下载
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isGetAll"></param>
        public void ImportBranchItemInfo(string sqliteFile, bool isGetAll)
        {
            //保证连续操作同一个数据库
            SqlLiteHelper sqlH = new SqlLiteHelper();

            // Uses the same pattern as the item import: one transaction over all writes to
            // dbPosItem, rolled back in the catch.
            SQLiteTransaction tran = null;
            // Set on the first processed page, so the date breakpoint is advanced only when the
            // source held at least one row.
            bool isDown = false;
            string sqlBb = string.Empty;
            string sqlCount = string.Empty;
            try
            {
                sqlH.ConnectionString = GetLocalConnStr(sqliteFile);
                sqlH.OpenLite();

                tran = dbPosItem.Conn.BeginTransaction();


                if (!isGetAll)  // 局部更新
                {
                    // The subquery lists item numbers present both here and in local
                    // t_bd_item_info, so this drops branch prices whose item is missing from the
                    // local item table. Which rows survive depends on that table's contents at
                    // this moment, for example after ImportItemUpdateFlow_New has committed.
                    string sql = "delete from t_pc_branch_price where item_no not in (select a.item_no from t_bd_item_info a inner join t_pc_branch_price b on a.item_no=b.item_no )";
                    dbPosItem.ExecuteSql(tran, sql);
                }
                else
                {
                    // Full mode clears the prices of every branch before reloading them.
                    dbPosItem.ExecuteSql(tran, "delete from t_pc_branch_price");
                }

                sqlBb = "select * from t_pc_branch_price";
                sqlCount = "select count(*) from t_pc_branch_price";
                int count = sqlH.GetSingle(sqlCount);
                int pageSize = 10000;
                // Ceiling division, e.g. 15000 rows give 1 + 1 = 2 pages starting at 0 and 10000;
                // 0 rows give no pages and leave isDown false.
                int pageCount = (count % pageSize == 0) ? count / pageSize : count / pageSize + 1;
                StringBuilder SbSql = new StringBuilder();
                SbSql.Append("insert or ignore into t_pc_branch_price (branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag) ");
                SbSql.Append("values (@branch_no,@item_no,@price,@base_price,@sale_price,@vip_price,@scheme_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@price_list,@sale_flag)");
                for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                {
                    // Only the first pass through the loop changes isDown; later pages find it
                    // already true.
                    if (!isDown)
                    {
                        isDown = true;
                    }

                    int start = pageIndex * pageSize;
                    // Fetches up to pageSize source rows from offset start.
                    DataTable dtTable = sqlH.FindByPaging(sqlBb, start, pageSize);


                    DataRowCollection drc = dtTable.Rows;

                    // Logs the total, page start and page size for each page.
                    RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + string.Format("：下载机构价格信息表 总量({0})当前下载({1}=>{2})", count, start, pageSize));

                    // Partial mode deletes, for this page only, every local price whose item_no it
                    // contains. This covers all branch_no values for that item, not just the
                    // incoming branch. There is no separate pass over the whole source before the
                    // inserts, unlike the item import.
                    if (!isGetAll)  // 局部更新
                    {
                        // 删除本地对应数据

                        //开启存储临时商品编码的表
                        dbPosItem.ExecuteSql(tran, "CREATE TEMPORARY TABLE temp_t_pc_branch_price(item_no varchar(40));  ");
                        foreach (DataRow dr in drc)
                        {
                            SQLiteParameter[] pars = {
                       new SQLiteParameter("@item_no", dr["item_no"])
                   };
                            // Writes one error-log line per incoming row with its item code and
                            // sale_price; this happens only in partial mode.
                            Gfunc.WriteErrorLog("更新机构价格表，编码:" + dr["item_no"].ToString() + ";价格:" + dr["sale_price"].ToString());
                            dbPosItem.ExecuteSql(tran, "insert or ignore into temp_t_pc_branch_price (item_no) values (@item_no) ", pars);
                        }
                        // A single delete driven by the staged codes clears every local price row
                        // for those items.
                        dbPosItem.ExecuteSql(tran, "delete from t_pc_branch_price where item_no in (select item_no from temp_t_pc_branch_price) ");
                        // Dropped each page so the CREATE on the next page does not fail on an
                        // existing table.
                        dbPosItem.ExecuteSql(tran, "DROP TABLE temp_t_pc_branch_price  ;  ");
                    }

                    // Inserts every row of the page after any deletes for it, so the page's prices
                    // replace the removed ones.
                    foreach (DataRow dr in drc)
                    {
                        SQLiteParameter[] pars = {
                            new SQLiteParameter("@branch_no", dr["branch_no"]),
                            new SQLiteParameter("@item_no", dr["item_no"]),
                            new SQLiteParameter("@price", dr["price"]),
                            new SQLiteParameter("@base_price", dr["base_price"]),
                            new SQLiteParameter("@sale_price", dr["sale_price"]),
                            new SQLiteParameter("@vip_price", dr["vip_price"]),
                            new SQLiteParameter("@scheme_price", dr["scheme_price"]),
                            new SQLiteParameter("@vip_price2", dr["vip_price2"]),
                            new SQLiteParameter("@vip_price3", dr["vip_price3"]),
                            new SQLiteParameter("@vip_price4", dr["vip_price4"]),
                            new SQLiteParameter("@vip_price5", dr["vip_price5"]),
                            new SQLiteParameter("@price_list", dr["price_list"]),
                            new SQLiteParameter("@sale_flag", dr["sale_flag"])
                        };

                        // insert or ignore skips a row that conflicts with a uniqueness constraint
                        // on a row still present locally.
                        dbPosItem.ExecuteSql(tran, SbSql.ToString(), pars);

                    }

                    if (dtTable != null)
                    {
                        dtTable.Dispose();
                    }

                }

                // Commits the deletes and all inserted pages together.
                tran.Commit();
                // The breakpoint is skipped when no page was read, so an empty source leaves it
                // unchanged.
                if (isDown)
                {
                    UpdateDateBreakPoint("t_pc_branch_price", sqlH);
                }
            }
            catch (Exception ex)
            {
                if (tran != null)
                {
                    // Restores the local price table as it stood before tran began.
                    tran.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                sqlH.CloseLite();
            }
        }

        /// <summary>
        /// 会员生日日活动导入
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isGetAll"></param>
        public void ImportVipBirthdayPlanInfo(string sqliteFile, bool isGetAll)
        {
            //保证连续操作同一个数据库
            SqlLiteHelper sqlH = new SqlLiteHelper();
            // One transaction covers both the master and detail tables, so a plan and its detail
            // rows are committed together.
            SQLiteTransaction tran = null;
            string sqlBb = string.Empty;
            string sqlCount = string.Empty;
            try
            {
                sqlH.ConnectionString = GetLocalConnStr(sqliteFile);
                sqlH.OpenLite();

                tran = dbPosItem.Conn.BeginTransaction();
                // Full mode clears both tables before importing; partial mode deletes row by row
                // inside the loops below.
                if (isGetAll)
                {
                    dbPosItem.ExecuteSql(tran, "delete from t_vip_birthday_plan_master");
                    dbPosItem.ExecuteSql(tran, "delete from t_vip_birthday_plan_detail");
                }

                sqlBb = "select * from t_vip_birthday_plan_master";
                sqlCount = "select count(*) from t_vip_birthday_plan_master";
                int count = sqlH.GetSingle(sqlCount);
                // Pages here are 100 rows, e.g. 250 master rows: 250 % 100 = 50, so 2 + 1 = 3
                // pages starting at 0, 100 and 200.
                int pageSize = 100;
                int pageCount = (count % pageSize == 0) ? count / pageSize : count / pageSize + 1;
                StringBuilder SbSql = new StringBuilder();
                SbSql.Append("insert or ignore into t_vip_birthday_plan_master (plan_no,plan_name,plan_memo,begin_date,end_date,weeks,vip_type,oper_date,oper_man,confirm_date,confirm_man,stop_date,stop_man,approve_flag,plan_type,day_type,discount_value,max_num,branch_no) ");
                SbSql.Append("values (@plan_no,@plan_name,@plan_memo,@begin_date,@end_date,@weeks,@vip_type,@oper_date,@oper_man,@confirm_date,@confirm_man,@stop_date,@stop_man,@approve_flag,@plan_type,@day_type,@discount_value,@max_num,@branch_no)");
                for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                {
                    int start = pageIndex * pageSize;
                    // Fetches up to 100 master rows from offset start.
                    DataTable dtTable = sqlH.FindByPaging(sqlBb, start, pageSize);
                    DataRowCollection drc = dtTable.Rows;
                    foreach (DataRow dr in drc)
                    {
                        // Partial mode deletes the local copy of the plan with the trimmed plan_no
                        // before deciding whether to insert it again.
                        if (!isGetAll)  // 局部更新
                        {
                            //删除本地对应数据
                            SQLiteParameter[] delPars = {
                                new SQLiteParameter("@plan_no", dr["plan_no"].ToString().Trim())
                            };
                            dbPosItem.ExecuteSql(tran, "delete from t_vip_birthday_plan_master where plan_no = @plan_no ", delPars);
                        }
                        // Only rows with approve_flag "1" are inserted. In partial mode, a plan
                        // that arrives with another flag has just lost its local copy, so it ends
                        // up removed locally; in full mode it is simply not loaded.
                        if (dr["approve_flag"].ToString() == "1")
                        {
                            // Each parameter takes the same-named master column.
                            SQLiteParameter[] pars = {
                            new SQLiteParameter("@plan_no", dr["plan_no"]),
                            new SQLiteParameter("@plan_name", dr["plan_name"]),
                            new SQLiteParameter("@plan_memo", dr["plan_memo"]),
                            new SQLiteParameter("@begin_date", dr["begin_date"]),
                            new SQLiteParameter("@end_date", dr["end_date"]),
                            new SQLiteParameter("@weeks", dr["weeks"]),
                            new SQLiteParameter("@vip_type", dr["vip_type"]),
                            new SQLiteParameter("@oper_date", dr["oper_date"]),
                            new SQLiteParameter("@oper_man", dr["oper_man"]),
                            new SQLiteParameter("@confirm_date", dr["confirm_date"]),
                            new SQLiteParameter("@confirm_man", dr["confirm_man"]),
                            new SQLiteParameter("@stop_date", dr["stop_date"]),
                            new SQLiteParameter("@stop_man", dr["stop_man"]),
                            new SQLiteParameter("@approve_flag", dr["approve_flag"]),
                            new SQLiteParameter("@plan_type", dr["plan_type"]),
                            new SQLiteParameter("@day_type", dr["day_type"]),
                            new SQLiteParameter("@discount_value", dr["discount_value"]),
                            new SQLiteParameter("@max_num", dr["max_num"]),
                            new SQLiteParameter("@branch_no", dr["branch_no"])
                        };
                            // Inserts the approved plan under tran.
                            dbPosItem.ExecuteSql(tran, SbSql.ToString(), pars);
                        }
                    }

                    if (dtTable != null)
                    {
                        dtTable.Dispose();
                    }
                }


                //活动参与券种和商品等级
                sqlBb = "select * from t_vip_birthday_plan_detail";
                sqlCount = "select count(*) from t_vip_birthday_plan_detail";
                // The detail table is counted and paged on its own, reusing count, pageSize and
                // pageCount from the master pass.
                count = sqlH.GetSingle(sqlCount);
                pageSize = 100;
                pageCount = (count % pageSize == 0) ? count / pageSize : count / pageSize + 1;
                SbSql = new StringBuilder();
                // Detail rows are keyed locally by plan_no, plan_type and code_no, which is the
                // triple used by the partial-mode delete.
                SbSql.Append("insert or ignore into t_vip_birthday_plan_detail (plan_no,plan_type,code_no) ");
                SbSql.Append("values (@plan_no,@plan_type,@code_no)");
                for (int pageIndex = 0; pageIndex < pageCount; pageIndex++)
                {
                    int start = pageIndex * pageSize;
                    DataTable dtTable = sqlH.FindByPaging(sqlBb, start, pageSize);
                    DataRowCollection drc = dtTable.Rows;
                    foreach (DataRow dr in drc)
                    {
                        // Partial mode deletes the one local detail row matching all three fields
                        // of the incoming row.
                        if (!isGetAll)  // 局部更新
                        {
                            // 删除本地对应数据
                            SQLiteParameter[] delPars = {
                                new SQLiteParameter("@plan_no", dr["plan_no"].ToString().Trim()),
                                new SQLiteParameter("@plan_type", dr["plan_type"]),
                                new SQLiteParameter("@code_no", dr["code_no"].ToString())
                            };
                            dbPosItem.ExecuteSql(tran, "delete from t_vip_birthday_plan_detail where plan_no = @plan_no and plan_type=@plan_type and code_no=@code_no  ", delPars);
                        }
                        // Detail rows are inserted whatever the approval state of their plan,
                        // because no approve_flag check applies here.
                        SQLiteParameter[] pars = {
                            new SQLiteParameter("@plan_no", dr["plan_no"]),
                            new SQLiteParameter("@plan_type", dr["plan_type"]),
                            new SQLiteParameter("@code_no", dr["code_no"])
                        };
                        // insert or ignore skips a detail row that conflicts with a uniqueness
                        // constraint on a row already present.
                        dbPosItem.ExecuteSql(tran, SbSql.ToString(), pars);
                    }

                    if (dtTable != null)
                    {
                        dtTable.Dispose();
                    }
                }

                // Commits the master and detail changes as one unit.
                tran.Commit();
                // Only the master table's date breakpoint is updated, and it runs even when both
                // source tables were empty.
                UpdateDateBreakPoint("t_vip_birthday_plan_master", sqlH);
            }
            catch (Exception ex)
            {
                if (tran != null)
                {
                    // Rolls back both tables' changes together.
                    tran.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                sqlH.CloseLite();
            }
        }

        /// <summary>
        /// 修价审核方式保存机构价格
        /// </summary>
        /// <param name="dtPrice"></param>
        public void BranchPriceValidateVerify(DataTable dtPrice)
        {
            // Reassigned to a new transaction for each page. The catch can therefore roll back
            // only the latest one, and pages committed earlier stay written.
            SQLiteTransaction tran = null;
            try
            {
                // The backup step runs only for a non-empty table; an empty table skips straight
                // to the insert section, where zero pages mean nothing is written.
                if (dtPrice != null && dtPrice.Rows.Count > 0)
                {
                    //构件文件名
                    string tableName = "t_pc_branch_price";
                    // The name joins branch number, POS id, table name and today's date with ^,
                    // ending in _bak.txt, so repeat calls on the same day share one name.
                    string logfilename = string.Format("{0}^{1}^{2}^{3}", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName, (DateTime.Now.ToString("yyyyMMdd") + "_bak.txt"));
                    string logfile = Application.StartupPath + "\\log\\" + logfilename;
                    // The zip path is the same as the text path with .txt swapped for .zip.
                    string zipfilename = System.IO.Path.ChangeExtension(logfile, ".zip");
                    string content = string.Empty;
                    IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
                    // Sets the date-time format the serializer uses for date values in the table.
                    timeConverter.DateTimeFormat = "yyyy-MM-dd hh:mm:ss.fff";
                    // Serializes the whole DataTable, all rows and columns, into a single JSON
                    // string.
                    content = JsonConvert.SerializeObject(dtPrice, timeConverter);                   
                    //防止压缩报错
                    if (File.Exists(logfile))
                    {
                        // Removing the earlier text and zip files means a second call on the same
                        // day replaces that day's backup rather than adding to it.
                        File.Delete(logfile);
                    }
                    if (File.Exists(zipfilename))
                    {
                        File.Delete(zipfilename);
                    }
                    //写入文件
                    using (FileStream fs = new FileStream(logfile, FileMode.Create, FileAccess.Write))
                    {
                        // The JSON is written in the gb2312 encoding, as a single line followed by
                        // a line break.
                        using (StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("gb2312")))
                        {
                            sw.WriteLine(content);
                            sw.Flush();
                            sw.Close();
                            sw.Dispose();
                        }
                        fs.Close();
                        fs.Dispose();
                    }
                    //压缩到本地文件
                    ZipClass.ZipFile(logfile, zipfilename, "ZIP_PASSWORD_PLACEHOLDER");
                    //删除本地缓存备份
                    if (File.Exists(logfile))
                    {
                        // After zipping, the plain text copy is deleted, leaving only the .zip in
                        // the log folder.
                        File.Delete(logfile);
                    }
                }
                //插入数据库
                #region 插入数据库操作
                dbPosItem.ExecuteSql("PRAGMA synchronous = OFF;");
                StringBuilder SbSql = new StringBuilder();
                // insert or replace overwrites a row that conflicts on a uniqueness constraint, so
                // no delete step is needed before it, unlike the imports above.
                SbSql.Append("insert or replace into t_pc_branch_price (branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag) ");
                SbSql.Append("values (@branch_no,@item_no,@price,@base_price,@sale_price,@vip_price,@scheme_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@price_list,@sale_flag)");
                // A null dtPrice passes the backup check but fails here, and reaches the caller as
                // an Exception thrown from the catch.
                int rows = dtPrice.Rows.Count;
                int PageSize = 10000;
                // Ceiling division, e.g. 23456 rows: 23456 % 10000 = 3456, so 2 + 1 = 3 pages
                // starting at 0, 10000 and 20000.
                int Pages = (rows % PageSize == 0) ? rows / PageSize : rows / PageSize + 1;
                // Replaced on every page; the empty initial array is never read.
                DataRow[] ddr = new DataRow[0];

                for (int index = 0; index < Pages; index++)
                {
                    int start = index * PageSize;
                    // Logs the total, page start and page size for each page.
                    RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + string.Format("：更新机构价格信息表 总量({0})当前下载({1}=>{2})", rows, start, PageSize));
                    // The last page array is sized to the remainder, so the copy never reads past
                    // the end of the rows.
                    if ((rows - start) < PageSize)
                        ddr = new DataRow[rows - start];
                    else
                        ddr = new DataRow[PageSize];
                    // Copies the page's rows by index from dtPrice into the array, e.g. on the
                    // third page of 23456 rows, indexes 20000 to 23455.
                    for (int i = 0; i < ddr.Length; i++) ddr[i] = dtPrice.Rows[start + i];
                    // The array is wrapped in a list, and the loop below walks that list.
                    List<DataRow> dres = new List<DataRow>(ddr);
                    // Each page gets its own transaction, so a failure undoes only the page in
                    // progress while earlier pages remain saved.
                    tran = dbPosItem.Conn.BeginTransaction();
                    foreach (DataRow dr in dres)
                    {
                        SQLiteParameter[] pars = {
                            new SQLiteParameter("@branch_no", dr["branch_no"]),
                            new SQLiteParameter("@item_no", dr["item_no"]),
                            new SQLiteParameter("@price", dr["price"]),
                            new SQLiteParameter("@base_price", dr["base_price"]),
                            new SQLiteParameter("@sale_price", dr["sale_price"]),
                            new SQLiteParameter("@vip_price", dr["vip_price"]),
                            new SQLiteParameter("@scheme_price", dr["scheme_price"]),
                            new SQLiteParameter("@vip_price2", dr["vip_price2"]),
                            new SQLiteParameter("@vip_price3", dr["vip_price3"]),
                            new SQLiteParameter("@vip_price4", dr["vip_price4"]),
                            new SQLiteParameter("@vip_price5", dr["vip_price5"]),
                            new SQLiteParameter("@price_list", dr["price_list"]),
                            new SQLiteParameter("@sale_flag", dr["sale_flag"])
                        };
                        // The affected-row count is kept for the check below.
                        int res = dbPosItem.ExecuteSql(tran, SbSql.ToString(), pars);
                        // A row that reports no change is logged with its item code and result,
                        // and the loop carries on instead of stopping.
                        if (res <= 0)
                        {
                            RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + string.Format("：更新机构价格信息表 商品{0} 结果{1} ", dr["item_no"].TryStr(), res));
                        }
                    }
                    // Commits this page before the next page's transaction begins.
                    tran.Commit();
                }
                #endregion
            }
            catch (Exception ex)
            {
                if (tran != null)
                {
                    // Rolls back the most recently begun transaction only.
                    tran.Rollback();
                }
                throw new Exception(ex.Message);
            }
        }
    }
}
