/*
 * Copies several item-related tables from a downloaded SQLite package file into the local POS item
 * database, and reads back the stored sync positions from the sales database. Each import method
 * opens the package through SqlLiteHelper and begins one transaction on dbPosItem. It then clears
 * old local rows, inserts the package rows, commits, records a breakpoint for the table, and
 * closes the package in finally. With isGetAll true the local table is emptied first. Otherwise
 * only rows keyed in the package's t_sys_cm_data table, plus rows about to be re-inserted, are
 * deleted, so the import merges into existing data; any failure rolls back that table's changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using eShop5POS.BLL;
namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// Imports VIP special-price sheets from the package, master rows first and then detail
        /// rows. Unlike the other imports here, incremental mode does not read t_sys_cm_data. It
        /// only deletes the local rows whose keys appear in the package, just before re-inserting
        /// them.
        /// </summary>
        public void ImportVipSpecPrice(string sqliteFile, bool isGetAll)
        {
            // The package has its own connection, separate from dbPosItem. It is opened below and
            // closed in finally whether the import succeeds or fails.
            SqlLiteHelper sqliteHelper = new SqlLiteHelper();
            // Stays null until BeginTransaction runs, so the catch only rolls back a transaction
            // that was actually started. For example, if opening the package throws, there is
            // nothing to roll back.
            SQLiteTransaction trans = null;
            string svrSql = string.Empty;
            string itemSql = string.Empty;
            try
            {
                // GetLocalConnStr turns the package file path into a connection string for the
                // helper.
                sqliteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteHelper.OpenLite();
                // Every delete and insert for both the master and detail tables goes through this
                // one transaction, so the two tables are committed together or left unchanged
                // together.
                trans = dbPosItem.Conn.BeginTransaction();
                if (isGetAll)
                {
                    // Full mode empties both local tables inside the transaction, so a failure
                    // later in the import restores their old contents on rollback.
                    dbPosItem.ExecuteSql(trans, "delete from t_rm_vip_speprice_master");
                    dbPosItem.ExecuteSql(trans, "delete from t_rm_vip_speprice_detail");
                }
                svrSql = "select * from t_rm_vip_speprice_master";
                itemSql = "select count(*) from t_rm_vip_speprice_master";
                #region //导入主表信息
                //获取本地数据的总行数  
                int count = sqliteHelper.GetSingle(itemSql);
                int pageSize = 100;
                // Rounds up to whole pages. With 250 rows and pageSize 100 this gives 2 full pages
                // plus a remainder, so 3 pages are read from offsets 0, 100 and 200. With 0 rows
                // it gives 0 pages, and the loop inserts nothing.
                int pageCount = count % pageSize == 0 ? count / pageSize : (count / pageSize) + 1;
                StringBuilder zsb = new StringBuilder();
                // The statement text is built once and reused for every row. Because of 'or
                // ignore', a row whose key collides with an existing local row is skipped silently
                // instead of failing the import.
                zsb.Append("insert or ignore into t_rm_vip_speprice_master (sheet_no,sheet_memo,begin_date,end_date,vip_type,oper_date,oper_man,confirm_date,confirm_man,stop_date,stop_man,approve_flag,model_type,total_limit_qty,vip_limit_qty,day_limit_qty,branch_no) ");
                zsb.Append("values (@sheet_no,@sheet_memo,@begin_date,@end_date,@vip_type,@oper_date,@oper_man,@confirm_date,@confirm_man,@stop_date,@stop_man,@approve_flag,@model_type,@total_limit_qty,@vip_limit_qty,@day_limit_qty,@branch_no)");
                for (int i = 0; i < pageCount; i++)
                {
                    int beginNum = i * pageSize;
                    // Reads at most pageSize rows starting at row beginNum, so only one page of
                    // the package is held in memory at a time.
                    DataTable streamDt = sqliteHelper.FindByPaging(svrSql, beginNum, pageSize);
                    DataRowCollection rowsStream = streamDt.Rows;
                    foreach (DataRow rowsStreamItem in rowsStream)
                    {
                        if (!isGetAll)
                        {
                            // In incremental mode the local copy of the sheet is removed first.
                            // Together with the insert below, this replaces the row rather than
                            // letting 'or ignore' keep the stale one.
                            dbPosItem.ExecuteSql(trans, "delete from t_rm_vip_speprice_master where sheet_no = @sheet_no ", new SQLiteParameter[] { new SQLiteParameter("@sheet_no", rowsStreamItem["sheet_no"].ToString().Trim()) });
                        }
                        // The delete above runs before this check. So in incremental mode, a sheet
                        // whose approve_flag is not "1" is removed locally and not re-inserted. In
                        // both modes only sheets with approve_flag "1" are stored.
                        if (rowsStreamItem["approve_flag"].ToString() != "1")
                            continue;
                        SQLiteParameter[] parmeterStream = new SQLiteParameter[]
                        {
					new SQLiteParameter("@sheet_no", rowsStreamItem["sheet_no"]),
					new SQLiteParameter("@sheet_memo", rowsStreamItem["sheet_memo"]),
					new SQLiteParameter("@begin_date", rowsStreamItem["begin_date"]),
					new SQLiteParameter("@end_date", rowsStreamItem["end_date"]),
					new SQLiteParameter("@vip_type", rowsStreamItem["vip_type"]),
					new SQLiteParameter("@oper_date", rowsStreamItem["oper_date"]),
					new SQLiteParameter("@oper_man", rowsStreamItem["oper_man"]),
					new SQLiteParameter("@confirm_date", rowsStreamItem["confirm_date"]),
					new SQLiteParameter("@confirm_man", rowsStreamItem["confirm_man"]),
					new SQLiteParameter("@stop_date", rowsStreamItem["stop_date"]),
					new SQLiteParameter("@stop_man", rowsStreamItem["stop_man"]),
					new SQLiteParameter("@approve_flag", rowsStreamItem["approve_flag"]),
					new SQLiteParameter("@model_type", rowsStreamItem["model_type"]),
					new SQLiteParameter("@total_limit_qty", rowsStreamItem["total_limit_qty"]),
					new SQLiteParameter("@vip_limit_qty", rowsStreamItem["vip_limit_qty"]),
					new SQLiteParameter("@day_limit_qty", rowsStreamItem["day_limit_qty"]),
					new SQLiteParameter("@branch_no", rowsStreamItem["branch_no"])};
                        dbPosItem.ExecuteSql(trans, zsb.ToString(), parmeterStream);
                    }
                    // Each page table is disposed before the next page is read, which keeps memory
                    // use bounded to one page.
                    if (streamDt != null)
                        streamDt.Dispose();
                }
                #endregion

                #region //导入明细表信息
                // Detail rows are imported whatever the approval state of their master sheet, so
                // details can exist for sheets skipped above.
                svrSql = "select * from t_rm_vip_speprice_detail";
                itemSql = "select count(*) from t_rm_vip_speprice_detail";
                //获取本地数据的总行数  
                count = sqliteHelper.GetSingle(itemSql);
                pageSize = 100;
                pageCount = count % pageSize == 0 ? count / pageSize : (count / pageSize) + 1;
                StringBuilder zsbDetail = new StringBuilder();
                zsbDetail.Append("insert or ignore into t_rm_vip_speprice_detail (sheet_no,item_no,sale_price,vip_sheet_qty) ");
                zsbDetail.Append("values (@sheet_no,@item_no,@sale_price,@vip_sheet_qty)");
                for (int i = 0; i < pageCount; i++)
                {
                    int beginNum = i * pageSize;
                    DataTable streamDt = sqliteHelper.FindByPaging(svrSql, beginNum, pageSize);
                    DataRowCollection rowsStream = streamDt.Rows;
                    foreach (DataRow rowsStreamItem in rowsStream)
                    {
                        if (!isGetAll)
                        {
                            // Detail rows are keyed by sheet_no plus item_no, so only the pairs
                            // present in the package are replaced locally.
                            dbPosItem.ExecuteSql(trans, "delete from t_rm_vip_speprice_detail where sheet_no = @sheet_no and item_no=@item_no  ", new SQLiteParameter[] { new SQLiteParameter("@sheet_no", rowsStreamItem["sheet_no"].ToString().Trim()), new SQLiteParameter("@item_no", rowsStreamItem["item_no"].ToString()) });
                        }
                        SQLiteParameter[] parmeterStream = new SQLiteParameter[]
                        {
					new SQLiteParameter("@sheet_no", rowsStreamItem["sheet_no"]),
					new SQLiteParameter("@item_no", rowsStreamItem["item_no"]),
					new SQLiteParameter("@sale_price", rowsStreamItem["sale_price"]),
					new SQLiteParameter("@vip_sheet_qty", rowsStreamItem["vip_sheet_qty"])};
                        dbPosItem.ExecuteSql(trans, zsbDetail.ToString(), parmeterStream);
                    }
                    if (streamDt != null)
                        streamDt.Dispose();
                }
                #endregion

                // The breakpoint is recorded only after both tables are committed, and it is
                // recorded under the master table's name alone.
                trans.Commit();
                UpdateDateBreakPoint("t_rm_vip_speprice_master", sqliteHelper);
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                // Callers receive a plain Exception that carries only the original message,
                // without its type or stack trace.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Runs on success and on failure, so the package file is always released.
                sqliteHelper.CloseLite();
            }
        }



        /// <summary>
        /// 条码库存信息 t_im_barcode_stock
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isGetAll"></param>
        public void ImportBarcodeStockInfo(string sqliteFile, bool isGetAll)
        {
            SqlLiteHelper sqliteHelper = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            try
            {
                sqliteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteHelper.OpenLite();
                trans = dbPosItem.Conn.BeginTransaction();
                // Incremental mode first deletes every local stock row for each item_no listed in
                // key2 of the package's t_sys_cm_data. These rows are deleted even if the package
                // carries no new stock for that item.
                if (!isGetAll)
                {
                    // A data reader streams these rows instead of reading them in pages, so no
                    // count query is needed here.
                    using (SQLiteDataReader queryReader = sqliteHelper.QueryReader("select key2 from t_sys_cm_data"))
                    {
                        while (queryReader.Read())
                        {
                            dbPosItem.ExecuteSql(trans, "delete from t_im_barcode_stock where item_no = @item_no ", new SQLiteParameter[] { new SQLiteParameter("@item_no", queryReader["key2"].ToString().Trim()) });
                        }
                        queryReader.Close();
                    } 
                }
                else
                {
                    // Full mode empties the local stock table inside the transaction.
                    dbPosItem.ExecuteSql(trans, "delete from t_im_barcode_stock");
                }
                // Streams every stock row from the package. The reader stays open on the package
                // while the rows are written to dbPosItem.
                using (SQLiteDataReader streamReader = sqliteHelper.QueryReader("select * from t_im_barcode_stock"))
                {
                    StringBuilder zsb = new StringBuilder();
                    zsb.Append("insert or ignore into t_im_barcode_stock (item_no,branch_no,item_barcode,stock_qty,valid_date,produce_date) ");
                    zsb.Append("values (@item_no,@branch_no,@item_barcode,@stock_qty,@valid_date,@produce_date)");
                    // Holds the trimmed item_no values already cleared in this run. HashSet.Add
                    // returns false for a repeat, which skips the delete below.
                    HashSet<string> clearedItems = new HashSet<string>();
                    while (streamReader.Read())
                    {
                        if (!isGetAll && clearedItems.Add(streamReader["item_no"].ToString().Trim()))
                        {
                            // This deletes all local stock rows for the item, not only those of
                            // the same branch or barcode. It runs only for the first package row
                            // of each item, so later rows for that item keep the rows this import
                            // just inserted. Keep this in mind before changing the delete key.
                            dbPosItem.ExecuteSql(trans, "delete from t_im_barcode_stock where item_no = @item_no ", new SQLiteParameter[] { new SQLiteParameter("@item_no", streamReader["item_no"].ToString().Trim()) });
                        }
                        SQLiteParameter[] parmeterStream = new SQLiteParameter[]
                        {
					new SQLiteParameter("@item_no", streamReader["item_no"]),
					new SQLiteParameter("@branch_no", streamReader["branch_no"]),
					new SQLiteParameter("@item_barcode", streamReader["item_barcode"]),
					new SQLiteParameter("@stock_qty", streamReader["stock_qty"]),
					new SQLiteParameter("@valid_date", streamReader["valid_date"]),
					new SQLiteParameter("@produce_date", streamReader["produce_date"])};
                        dbPosItem.ExecuteSql(trans, zsb.ToString(), parmeterStream);
                    }
                    streamReader.Close();
                }
                trans.Commit();
                // The stock import records its position with UpdateBreakPoint, not the date-based
                // variant used for VIP prices.
                UpdateBreakPoint("t_im_barcode_stock", sqliteHelper);
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                sqliteHelper.CloseLite();
            }
        }

        /// <summary>
        /// 国际条码信息 t_bd_item_barcode
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isGetAll"></param>
        public void ImportItemBarcode(string sqliteFile, bool isGetAll)
        {
            SqlLiteHelper sqliteHelper = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            string svrSql = string.Empty;
            string itemSql = string.Empty;
            try
            {
                sqliteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteHelper.OpenLite();
                trans = dbPosItem.Conn.BeginTransaction();
  
                // The first incremental pass reads key pairs from t_sys_cm_data by column
                // position: key1 is used as item_no and key2 as item_barcode. Each pair is deleted
                // locally.
                if (!isGetAll)
                {                  
                    //工作台传过来的总行数  
                    itemSql = "select count(*) from t_sys_cm_data";
                    svrSql = "select key1,key2 from t_sys_cm_data";
                    int count = sqliteHelper.GetSingle(itemSql);
                    // Pages hold 1000 rows here, against 100 in most other imports. For example,
                    // 2500 key rows give 3 pages.
                    int pageSize = 1000;
                    int pageCount = count % pageSize == 0 ? count / pageSize : (count / pageSize) + 1;
                    for (int i = 0; i < pageCount; i++)
                    {
                        int beginNum = i * pageSize;
                        DataTable streamDt = sqliteHelper.FindByPaging(svrSql, beginNum, pageSize);
                        DataRowCollection rowsStream = streamDt.Rows;
                        foreach (DataRow rowsStreamItem in rowsStream)
                        {
                            // Index 0 and index 1 follow the order of the select list, key1 then
                            // key2, so changing that select changes the mapping.
                            dbPosItem.ExecuteSql(trans, "delete from t_bd_item_barcode where item_no= @item_no and item_barcode = @item_barcode", new SQLiteParameter[] { new SQLiteParameter("@item_no", rowsStreamItem[0].ToString().Trim()), new SQLiteParameter("@item_barcode", rowsStreamItem[1].ToString().Trim()) });
                        }
                        if (streamDt != null) streamDt.Dispose();
                    }
                }
                else
                {
                    // Full mode empties the local barcode table.
                    dbPosItem.ExecuteSql(trans, "delete from t_bd_item_barcode");
                }
                svrSql = "select * from t_bd_item_barcode";
                itemSql = "select count(*) from t_bd_item_barcode";
                
                //获取本地数据的总行数  
                int localCount = sqliteHelper.GetSingle(itemSql);
                // The page count is taken once, before inserting. This is safe because rows are
                // only read from the package and never written to it.
                int localPageSize = 1000;
                int localPageCount = localCount % localPageSize == 0 ? localCount / localPageSize : (localCount / localPageSize) + 1;
                StringBuilder zsb = new StringBuilder();
                zsb.Append("insert or ignore into t_bd_item_barcode (item_no,item_barcode)");
                zsb.Append("values (@item_no,@item_barcode)");
                for (int i = 0; i < localPageCount; i++)
                {
                    int beginNum = i * localPageSize;
                    DataTable streamDt = sqliteHelper.FindByPaging(svrSql, beginNum, localPageSize);
                    DataRowCollection rowsStream = streamDt.Rows;
                    foreach (DataRow rowsStreamItem in rowsStream)
                    {
                        if (!isGetAll)
                        {
                            // The second pass deletes the same item_no and item_barcode pair again
                            // for each package row. Because of this, the 'or ignore' insert below
                            // replaces a stale row instead of keeping it.
                            dbPosItem.ExecuteSql(trans, "delete from t_bd_item_barcode where item_no= @item_no and item_barcode = @item_barcode", new SQLiteParameter[] { new SQLiteParameter("@item_no", rowsStreamItem["item_no"].ToString().Trim()), new SQLiteParameter("@item_barcode", rowsStreamItem["item_barcode"].ToString().Trim()) });
                        }
                        SQLiteParameter[] parmeterStream = new SQLiteParameter[]
                        {
					new SQLiteParameter("@item_no", rowsStreamItem["item_no"]),
					new SQLiteParameter("@item_barcode", rowsStreamItem["item_barcode"])};
                        dbPosItem.ExecuteSql(trans, zsb.ToString(), parmeterStream);
                    }
                    if (streamDt != null) streamDt.Dispose();
                }
                trans.Commit();
                // The position is recorded only after the commit succeeds.
                UpdateBreakPoint("t_bd_item_barcode", sqliteHelper);
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                sqliteHelper.CloseLite();
            }
        }
        /// <summary>
        /// 组合拆分信息 t_bd_item_combsplit
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isGetAll"></param>
        public void ImportItemComb(string sqliteFile, bool isGetAll)
        {
            SqlLiteHelper sqliteHelper = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            string svrSql = string.Empty;
            string itemSql = string.Empty;
            try
            {
                sqliteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteHelper.OpenLite();
                trans = dbPosItem.Conn.BeginTransaction();
                // Here key1 is used as comb_item_no and key2 as item_no, both read by position
                // from t_sys_cm_data.
                if (!isGetAll)
                {
                    //工作台传过来的总行数  
                    itemSql = "select count(*) from t_sys_cm_data";
                    svrSql = "select key1,key2 from t_sys_cm_data";
                    int count = sqliteHelper.GetSingle(itemSql);
                    int pageSize = 100;
                    int pageCount = count % pageSize == 0 ? count / pageSize : (count / pageSize) + 1;
                    for (int i = 0; i < pageCount; i++)
                    {
                        int beginNum = i * pageSize;
                        DataTable streamDt = sqliteHelper.FindByPaging(svrSql, beginNum, pageSize);
                        DataRowCollection rowsStream = streamDt.Rows;
                        foreach (DataRow rowsStreamItem in rowsStream)
                        {
                            // Deletes only the exact parent and component pair; other components
                            // of the same combination stay in place.
                            dbPosItem.ExecuteSql(trans, "delete from t_bd_item_combsplit where comb_item_no= @comb_item_no and item_no = @item_no", new SQLiteParameter[] { new SQLiteParameter("@comb_item_no", rowsStreamItem[0].ToString().Trim()), new SQLiteParameter("@item_no", rowsStreamItem[1].ToString().Trim()) });
                        }
                        if (streamDt != null) streamDt.Dispose();
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_bd_item_combsplit");
                }

                svrSql = "select * from t_bd_item_combsplit";
                itemSql = "select count(*) from t_bd_item_combsplit";

                //获取本地数据的总行数  
                int localCount = sqliteHelper.GetSingle(itemSql);
                int localPageSize = 100;
                int localPageCount = localCount % localPageSize == 0 ? localCount / localPageSize : (localCount / localPageSize) + 1;
                StringBuilder zsb = new StringBuilder();
                // Because of 'or ignore', a duplicate key coming from the package keeps the first
                // row inserted and drops the later one.
                zsb.Append("insert or ignore into t_bd_item_combsplit (comb_item_no,item_no,item_qty,relation_px,memo,sort_no) ");
                zsb.Append("values (@comb_item_no,@item_no,@item_qty,@relation_px,@memo,@sort_no)");
                for (int i = 0; i < localPageCount; i++)
                {
                    int beginNum = i * localPageSize;
                    DataTable streamDt = sqliteHelper.FindByPaging(svrSql, beginNum, localPageSize);
                    DataRowCollection rowsStream = streamDt.Rows;
                    foreach (DataRow rowsStreamItem in rowsStream)
                    {
                        if (!isGetAll)
                        {
                            // Each package row first removes its local comb_item_no and item_no
                            // pair, so the insert replaces it.
                            dbPosItem.ExecuteSql(trans, "delete from t_bd_item_combsplit where comb_item_no= @comb_item_no and item_no= @item_no", new SQLiteParameter[] { new SQLiteParameter("@comb_item_no", rowsStreamItem["comb_item_no"].ToString().Trim()), new SQLiteParameter("@item_no", rowsStreamItem["item_no"].ToString().Trim()) });
                        }
                        SQLiteParameter[] parmeterStream = new SQLiteParameter[]
                        {
					new SQLiteParameter("@comb_item_no", rowsStreamItem["comb_item_no"]),
					new SQLiteParameter("@item_no", rowsStreamItem["item_no"]),
					new SQLiteParameter("@item_qty", rowsStreamItem["item_qty"]),
					new SQLiteParameter("@relation_px", rowsStreamItem["relation_px"]),
					new SQLiteParameter("@memo", rowsStreamItem["memo"]),
					new SQLiteParameter("@sort_no", rowsStreamItem["sort_no"])};

                        dbPosItem.ExecuteSql(trans, zsb.ToString(), parmeterStream);
                    }
                    if (streamDt != null) streamDt.Dispose();
                }
                trans.Commit();
                UpdateBreakPoint("t_bd_item_combsplit", sqliteHelper);
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                sqliteHelper.CloseLite();
            }
        }
        /// <summary>
        /// 供应商组合信息 t_bd_item_combsplit_sup
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isGetAll"></param>
        public void ImportItemCombSup(string sqliteFile, bool isGetAll)
        {
            SqlLiteHelper sqliteHelper = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            string svrSql = string.Empty;
            string itemSql = string.Empty;
            try
            {
                sqliteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteHelper.OpenLite();
                trans = dbPosItem.Conn.BeginTransaction();
                // The key mapping is the same as in ImportItemComb, key1 as comb_item_no and key2
                // as item_no, but it is applied to the supplier combination table.
                if (!isGetAll)
                {
                    //工作台传过来的总行数  
                    itemSql = "select count(*) from t_sys_cm_data";
                    svrSql = "select key1,key2 from t_sys_cm_data";
                    int count = sqliteHelper.GetSingle(itemSql);
                    int pageSize = 100;
                    int pageCount = count % pageSize == 0 ? count / pageSize : (count / pageSize) + 1;
                    for (int i = 0; i < pageCount; i++)
                    {
                        int beginNum = i * pageSize;
                        DataTable streamDt = sqliteHelper.FindByPaging(svrSql, beginNum, pageSize);
                        DataRowCollection rowsStream = streamDt.Rows;
                        foreach (DataRow rowsStreamItem in rowsStream)
                        {
                            dbPosItem.ExecuteSql(trans, "delete from t_bd_item_combsplit_sup where comb_item_no= @comb_item_no and item_no = @item_no", new SQLiteParameter[] { new SQLiteParameter("@comb_item_no", rowsStreamItem[0].ToString().Trim()), new SQLiteParameter("@item_no", rowsStreamItem[1].ToString().Trim()) });
                        }
                        if (streamDt != null) streamDt.Dispose();
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_bd_item_combsplit_sup");
                }

                svrSql = "select * from t_bd_item_combsplit_sup";
                itemSql = "select count(*) from t_bd_item_combsplit_sup";

                //获取本地数据的总行数  
                int localCount = sqliteHelper.GetSingle(itemSql);
                int localPageSize = 100;
                int localPageCount = localCount % localPageSize == 0 ? localCount / localPageSize : (localCount / localPageSize) + 1;
                StringBuilder zsb = new StringBuilder();
                // This is a plain insert without 'or ignore'. If the table has a unique key, a
                // duplicate row in the package throws, and the catch rolls back the entire import
                // of this table.
                zsb.Append("insert into t_bd_item_combsplit_sup(item_no_sub,comb_item_no,item_no,item_qty,memo,relation_px,add_price)");
                zsb.Append("values (@item_no_sub,@comb_item_no,@item_no,@item_qty,@memo,@relation_px,@add_price)");
                for (int i = 0; i < localPageCount; i++)
                {
                    int beginNum = i * localPageSize;
                    DataTable streamDt = sqliteHelper.FindByPaging(svrSql, beginNum, localPageSize);
                    DataRowCollection rowsStream = streamDt.Rows;
                    foreach (DataRow rowsStreamItem in rowsStream)
                    {
                        if (!isGetAll)
                        {
                            // The delete key is comb_item_no and item_no only. item_no_sub is
                            // inserted but plays no part in deciding which local rows are
                            // replaced.
                            dbPosItem.ExecuteSql(trans, "delete from t_bd_item_combsplit_sup where comb_item_no= @comb_item_no and item_no= @item_no", new SQLiteParameter[] { new SQLiteParameter("@comb_item_no", rowsStreamItem["comb_item_no"].ToString().Trim()), new SQLiteParameter("@item_no", rowsStreamItem["item_no"].ToString().Trim()) });
                        }
                        SQLiteParameter[] parmeterStream = new SQLiteParameter[]
                        {
					new SQLiteParameter("@item_no_sub", rowsStreamItem["item_no_sub"]),
					new SQLiteParameter("@comb_item_no", rowsStreamItem["comb_item_no"]),
					new SQLiteParameter("@item_no", rowsStreamItem["item_no"]),
					new SQLiteParameter("@item_qty", rowsStreamItem["item_qty"]),
					new SQLiteParameter("@memo", rowsStreamItem["memo"]),
					new SQLiteParameter("@relation_px", rowsStreamItem["relation_px"]),
					new SQLiteParameter("@add_price", rowsStreamItem["add_price"])};
                        dbPosItem.ExecuteSql(trans, zsb.ToString(), parmeterStream);
                    }
                    if (streamDt != null) streamDt.Dispose();
                }
                trans.Commit();
                UpdateBreakPoint("t_bd_item_combsplit_sup", sqliteHelper);
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                sqliteHelper.CloseLite();
            }
        }
        /// <summary>
        /// 单品搭配时，看一次购物是否搭配购买单品 t_bd_item_match
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isGetAll"></param>
        public void ImportItemMatch(string sqliteFile, bool isGetAll)
        {
            SqlLiteHelper sqliteHelper = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            string svrSql = string.Empty;
            string itemSql = string.Empty;
            try
            {
                sqliteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteHelper.OpenLite();
                trans = dbPosItem.Conn.BeginTransaction();
                // In this table key1 is read as match_item_no and key2 as item_no.
                if (!isGetAll)
                {
                    //工作台传过来的总行数  
                    itemSql = "select count(*) from t_sys_cm_data";
                    svrSql = "select key1,key2 from t_sys_cm_data";
                    int count = sqliteHelper.GetSingle(itemSql);
                    int pageSize = 100;
                    int pageCount = count % pageSize == 0 ? count / pageSize : (count / pageSize) + 1;
                    for (int i = 0; i < pageCount; i++)
                    {
                        int beginNum = i * pageSize;
                        DataTable streamDt = sqliteHelper.FindByPaging(svrSql, beginNum, pageSize);
                        DataRowCollection rowsStream = streamDt.Rows;
                        foreach (DataRow rowsStreamItem in rowsStream)
                        {
                            // Removes one pairing of an item with its matching item, leaving the
                            // item's other pairings in place.
                            dbPosItem.ExecuteSql(trans, "delete from t_bd_item_match where match_item_no= @match_item_no and item_no = @item_no", new SQLiteParameter[] { new SQLiteParameter("@match_item_no", rowsStreamItem[0].ToString().Trim()), new SQLiteParameter("@item_no", rowsStreamItem[1].ToString().Trim()) });
                        }
                        if (streamDt != null) streamDt.Dispose();
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_bd_item_match");
                }
                svrSql = "select * from t_bd_item_match";
                itemSql = "select count(*) from t_bd_item_match";

                //获取本地数据的总行数  
                int localCount = sqliteHelper.GetSingle(itemSql);
                int localPageSize = 100;
                int localPageCount = localCount % localPageSize == 0 ? localCount / localPageSize : (localCount / localPageSize) + 1;
                StringBuilder zsb = new StringBuilder();
                // This is also a plain insert without 'or ignore', so any constraint violation
                // aborts the import and rolls everything back.
                zsb.Append("insert into t_bd_item_match(item_no,match_item_no,memo,ch_message)");
                zsb.Append("values (@item_no,@match_item_no,@memo,@ch_message)");
                for (int i = 0; i < localPageCount; i++)
                {
                    int beginNum = i * localPageSize;
                    DataTable streamDt = sqliteHelper.FindByPaging(svrSql, beginNum, localPageSize);
                    DataRowCollection rowsStream = streamDt.Rows;
                    foreach (DataRow rowsStreamItem in rowsStream)
                    {
                        if (!isGetAll)
                        {
                            // Removes the local pair before re-inserting it, so each package row
                            // updates rather than duplicates.
                            dbPosItem.ExecuteSql(trans, "delete from t_bd_item_match where match_item_no= @match_item_no and item_no= @item_no", new SQLiteParameter[] { new SQLiteParameter("@match_item_no", rowsStreamItem["match_item_no"].ToString().Trim()), new SQLiteParameter("@item_no", rowsStreamItem["item_no"].ToString().Trim()) });
                        }
                        SQLiteParameter[] parmeterStream = new SQLiteParameter[]
                        {
					new SQLiteParameter("@item_no", rowsStreamItem["item_no"]),
					new SQLiteParameter("@match_item_no", rowsStreamItem["match_item_no"]),
					new SQLiteParameter("@memo", rowsStreamItem["memo"]),
					new SQLiteParameter("@ch_message", rowsStreamItem["ch_message"])};
                        dbPosItem.ExecuteSql(trans, zsb.ToString(), parmeterStream);
                    }
                    if (streamDt != null) streamDt.Dispose();
                }
                trans.Commit();
                UpdateBreakPoint("t_bd_item_match", sqliteHelper);
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                sqliteHelper.CloseLite();
            }
        }
        /// <summary>
        /// 配方明细表 t_bd_item_element
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isGetAll"></param>
        public void ImportItemElement(string sqliteFile, bool isGetAll)
        {
            SqlLiteHelper sqliteHelper = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            try
            {
                sqliteHelper.ConnectionString = GetLocalConnStr(sqliteFile);
                sqliteHelper.OpenLite();
                trans = dbPosItem.Conn.BeginTransaction();
                if (!isGetAll)
                {
                    // This key set has three columns: key1 is branch_no, key2 is comb_item_no and
                    // key3 is item_no, read by position in the loop below.
                    using (SQLiteDataReader queryReader = sqliteHelper.QueryReader("select key1,key2,key3 from t_sys_cm_data"))
                    {
                        while (queryReader.Read())
                        {
                            // trim() is applied to the stored columns as well as to the
                            // parameters, so rows stored with padding spaces still match the
                            // trimmed keys.
                            dbPosItem.ExecuteSql(trans, "delete from t_bd_item_element where trim(branch_no) = @branch_no and trim(comb_item_no) = @comb_item_no and trim(item_no) = @item_no", new SQLiteParameter[] { new SQLiteParameter("@branch_no", queryReader[0].ToString().Trim()), new SQLiteParameter("@comb_item_no", queryReader[1].ToString().Trim()), new SQLiteParameter("@item_no", queryReader[2].ToString().Trim()) });
                        }
                        queryReader.Close();
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_bd_item_element");
                }
                // Streams the package rows instead of paging them, as in the barcode stock import.
                using (SQLiteDataReader streamReader = sqliteHelper.QueryReader("select * from t_bd_item_element"))
                {
                    StringBuilder zsb = new StringBuilder();
                    zsb.Append("insert or ignore into t_bd_item_element (branch_no,comb_item_no,item_no,item_qty,memo,relation_px) ");
                    zsb.Append("values (@branch_no,@comb_item_no,@item_no,@item_qty,@memo,@relation_px)");
                    while (streamReader.Read())
                    {
                        if (!isGetAll)
                        {
                            // Uses the same three-part key with trimming on both sides, so a
                            // re-sent row replaces its local copy within the same branch.
                            dbPosItem.ExecuteSql(trans, "delete from t_bd_item_element where trim(comb_item_no) = @comb_item_no and trim(item_no) = @item_no and trim(branch_no) = @branch_no", new SQLiteParameter[] { new SQLiteParameter("@comb_item_no", streamReader["comb_item_no"].ToString().Trim()), new SQLiteParameter("@item_no", streamReader["item_no"].ToString().Trim()), new SQLiteParameter("@branch_no", streamReader["branch_no"].ToString().Trim()) });
                        }
                        SQLiteParameter[] parmeterStream = new SQLiteParameter[]
                        {
					new SQLiteParameter("@branch_no", streamReader["branch_no"]),
					new SQLiteParameter("@comb_item_no", streamReader["comb_item_no"]),
					new SQLiteParameter("@item_no", streamReader["item_no"]),
					new SQLiteParameter("@item_qty", streamReader["item_qty"]),
					new SQLiteParameter("@memo", streamReader["memo"]),
					new SQLiteParameter("@relation_px", streamReader["relation_px"])};
                        dbPosItem.ExecuteSql(trans, zsb.ToString(), parmeterStream);
                    }
                    streamReader.Close();
                }
                // The commit and then the breakpoint update for t_bd_item_element run only after
                // every row has been written.
                trans.Commit();
                UpdateBreakPoint("t_bd_item_element", sqliteHelper);
            }
            catch (Exception ex)
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                sqliteHelper.CloseLite();
            }
        }

        /// <summary>
        /// Reads the numeric bk_flow position of every com_table for one branch and POS from
        /// dbPosSale, keyed by table name.
        /// </summary>
        public Dictionary<string, long> GetBreakPoint(string branchNo, string posId)
        {
            Dictionary<string, long> breakPointList = new Dictionary<string, long>();
            string sqlStr = "select com_table,bk_flow from t_sys_cm_breakpoint where branch_no=@branch_no and pos_id=@pos_id ";
            SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbPosSale);
            // A null branchNo or posId becomes an empty string, so the query still runs and
            // matches rows stored with empty keys.
            cmd.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
            cmd.Parameters.AddWithValue("@pos_id", posId ?? string.Empty);
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // An empty or null bk_flow is read as 0, so a table with no stored position
                    // gets 0. If two rows share the same com_table for this branch and POS,
                    // Dictionary.Add throws.
                    breakPointList.Add(reader[0].ToString(), Convert.ToInt64(string.IsNullOrEmpty(reader[1].ToString()) ? "0" : reader[1].ToString()));
                }
            }
            return breakPointList;
        }
        /// <summary>
        /// Reads the bk_ts value of every table from t_sys_cm_ts as text, with no branch or POS
        /// filter and no conversion of the value.
        /// </summary>
        public Dictionary<string, string> GetBreakPoint_New()
        {
            Dictionary<string, string> breakPointList = new Dictionary<string, string>();
            string sqlStr = "select com_table,bk_ts from t_sys_cm_ts";
            SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbPosSale);
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Dictionary.Add throws if t_sys_cm_ts holds two rows with the same com_table.
                    breakPointList.Add(reader[0].ToString(), reader[1].ToString());
                }
            }
            return breakPointList;
        }
        /// <summary>
        /// Works like the two-argument overload but is limited to the single table named by point.
        /// The result is empty when no position is stored, so callers need to check for the key.
        /// </summary>
        public Dictionary<string, long> GetBreakPoint(string branchNo, string posId, string point)
        {
            Dictionary<string, long> breakPointList = new Dictionary<string, long>();
            string sqlStr = "select com_table,bk_flow from t_sys_cm_breakpoint where branch_no=@branch_no and pos_id=@pos_id and com_table=@com_table";
            SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbPosSale);
            cmd.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
            cmd.Parameters.AddWithValue("@pos_id", posId ?? string.Empty);
            cmd.Parameters.AddWithValue("@com_table", point ?? string.Empty);
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Converts reader[1] directly, without the empty-to-zero step used in the
                    // two-argument overload.
                    breakPointList.Add(reader[0].ToString(), Convert.ToInt64(reader[1]));
                }
            }
            return breakPointList;
        }
    }
}
