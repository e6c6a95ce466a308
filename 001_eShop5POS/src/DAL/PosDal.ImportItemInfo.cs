/*
 * Copies product categories, brands and product records from a downloaded SQLite file into the
 * local database behind dbPosItem, and deletes old download files. ImportItemCls and
 * ImportItemInfo follow the same steps. They open the source through SqlLiteHelper, start a
 * transaction on dbPosItem.Conn and delete local rows, either all of them or only the keys listed
 * in the source's t_sys_cm_data. They then copy the source table page by page with "insert or
 * ignore", commit, and record a breakpoint through UpdateBreakPoint. The Clean methods empty
 * single local tables at once. ClearZipFile deletes matching .zip and .db files that are more than
 * 24 hours old.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

using System.Data.SQLite;
using System.Windows.Forms;

namespace eShop5POS.DAL
{
    /// <summary>
    /// POS客户端用到的数据库方法集合
    /// </summary>
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// 全部或按需导入类别信息
        /// </summary>
        /// <param name="sqliteFile">要导入的sqlite文件</param>
        /// <param name="isGetAll">是否导入全部类别信息</param>
        public void ImportItemCls(string sqliteFile, bool isGetAll)
        {
            // Reads come from this helper, which is opened on the downloaded file, while every
            // write goes to dbPosItem. The helper is closed in finally, so it must be opened
            // before any step in the try block can fail.
            SqlLiteHelper sqlLite = new SqlLiteHelper();
            SQLiteTransaction sQLiteTransaction = null;
            string getCountSql = string.Empty, getInfoSql = string.Empty;
            int getRecordCount = 0;         //获取记录总量
            // Page size is the number of source rows fetched per FindByPaging call. It is reset to
            // 100 before each table that is read.
            int pageSize = 100;             //每页取出记录数
            DataTable tbl;
            try
            {
                sqlLite.ConnectionString = GetLocalConnStr(sqliteFile);
                sqlLite.OpenLite();

                // The transaction is opened before the first delete, so a failure anywhere up to
                // the commit also undoes the deletes. Without it, a failed import could leave the
                // category table empty or half filled.
                sQLiteTransaction = dbPosItem.Conn.BeginTransaction();

                // In delta mode (isGetAll false) only the keys named in the source's change list
                // are removed. Full mode wipes the whole local category table instead.
                if (!isGetAll)
                {
                    getCountSql = "select count(*) from t_sys_cm_data";
                    getInfoSql = "select key1 from t_sys_cm_data";
                    getRecordCount = sqlLite.GetSingle(getCountSql);
                    pageSize = 100;
                    // Ceiling division gives the number of pages. For example, 250 rows with a
                    // page size of 100 gives 250 % 100 = 50, so 250 / 100 + 1 = 3 pages. Exactly
                    // 200 rows gives 2 pages, and 0 rows gives 0 pages, so the loop is skipped.
                    int pageCount = (getRecordCount % pageSize) == 0 ? getRecordCount / pageSize : getRecordCount / pageSize + 1;

                    for (int k = 0; k < pageCount; k++)
                    {
                        // The value passed as the second argument is a row offset, k * pageSize
                        // (0, 100, 200, ...), not the page number k.
                        int pageIndex = k * pageSize;

                        tbl = sqlLite.FindByPaging(getInfoSql, pageIndex, pageSize);
                        var rows = tbl.Rows;
                        foreach (DataRow row in rows)
                        {
                            // Delta mode removes every category whose key is listed in
                            // t_sys_cm_data. Keys are trimmed here; inserts upper-case the key,
                            // and item_clsno compares without case (collate nocase), so a
                            // lower-case key in the change list still matches the stored row.
                            dbPosItem.ExecuteSql(sQLiteTransaction, "delete from t_bd_item_cls where item_clsno = @item_clsno",
                                new SQLiteParameter[] { new SQLiteParameter("@item_clsno", row[0].ToString().Trim()) });
                        }
                        // Each page's DataTable is disposed before the next page is fetched, so
                        // only one page is held in memory at a time.
                        if (tbl != null)
                        {
                            tbl.Dispose();
                        }
                    }
                }
                else
                {
                    // Full mode deletes every local category inside the same transaction, so the
                    // reload below starts from an empty table.
                    dbPosItem.ExecuteSql(sQLiteTransaction, "delete from t_bd_item_cls");
                }

                getInfoSql = "select * from t_bd_item_cls";
                getCountSql = "select count(*) from t_bd_item_cls ";

                SQLiteParameter[] oParams;

                // The source category count drives the paging, whatever mode is used.
                getRecordCount = sqlLite.GetSingle(getCountSql);
                pageSize = 100;
                {
                    // This uses the same ceiling division as above. For example, 101 categories
                    // gives 2 pages at offsets 0 and 100.
                    int pageCount = (getRecordCount % pageSize) == 0 ? getRecordCount / pageSize : getRecordCount / pageSize + 1;
                    {
                        //插入t_bd_item_cls记录 
                        StringBuilder strSql = new StringBuilder();
                        // "insert or ignore" skips a row that breaks a uniqueness rule instead of
                        // failing the import. The deletes before it decide whether fresh values
                        // can land at all. item_clsno is upper-cased before binding.
                        strSql.Append("insert or ignore into t_bd_item_cls (item_clsno ,item_clsname ,item_flag ,cls_parent ,display_flag ,return_rate ,comp_rate,item_order) ");
                        strSql.Append("values ( @item_clsno ,@item_clsname ,@item_flag ,@cls_parent ,@display_flag ,@return_rate ,@comp_rate,@item_order )");
                        {
                            for (int k = 0; k < pageCount; k++)
                            {
                                int pageIndex = k * pageSize;
                                tbl = sqlLite.FindByPaging(getInfoSql, pageIndex, pageSize);
                                var rows = tbl.Rows;
                                foreach (DataRow row in rows)
                                {
                                    // In delta mode each incoming category is deleted locally
                                    // before it is inserted, even if its key was not in the change
                                    // list. This lets "insert or ignore" write the new values
                                    // instead of skipping over an existing row with the same key.
                                    if (!isGetAll)
                                    {
                                        dbPosItem.ExecuteSql(sQLiteTransaction, "delete from t_bd_item_cls where item_clsno = @item_clsno",
                                            new SQLiteParameter[] { new SQLiteParameter("@item_clsno", row["item_clsno"].ToString().Trim()) });
                                    }
                                    oParams = new SQLiteParameter[]{
                                        new SQLiteParameter("@item_clsno", SIString.TryStr(row["item_clsno"]).ToUpper()),
                                        new SQLiteParameter("@item_clsname", row["item_clsname"]),
                                        new SQLiteParameter("@item_flag", row["item_flag"]),
                                        new SQLiteParameter("@cls_parent", row["cls_parent"]),
                                        new SQLiteParameter("@display_flag", row["display_flag"]),
                                        new SQLiteParameter("@return_rate", row["return_rate"]),
                                        new SQLiteParameter("@comp_rate", row["comp_rate"]),
                                        new SQLiteParameter("@item_order",row["item_order"])};
                                    dbPosItem.ExecuteSql(strSql.ToString(), oParams);
                                }
                                if (tbl != null)
                                {
                                    tbl.Dispose();
                                }
                            }
                            //商品品牌表
                            dbPosItem.ExecuteSql(sQLiteTransaction, "delete from t_bd_item_brand ");
                            // Brands are wiped and reloaded in full in both modes, because
                            // isGetAll is not checked here. The delete runs inside the same
                            // transaction as the category work.
                            getInfoSql = "select * from t_bd_item_brand";
                            getCountSql = "select count(*) from t_bd_item_brand ";
                            getRecordCount = sqlLite.GetSingle(getCountSql);
                            pageSize = 100;
                            // pageCount is reused from the category step and recomputed for the
                            // brand count. For example, 30 brands gives 1 page.
                            pageCount = (getRecordCount % pageSize) == 0 ? getRecordCount / pageSize : getRecordCount / pageSize + 1;
                            {
                                //插入t_bd_item_brand记录 
                                StringBuilder strBrandSql = new StringBuilder();
                                // item_brand is upper-cased before insert, the same way
                                // ImportItemInfo upper-cases item_brand on products. This keeps
                                // the keys written by the two methods in the same case.
                                strBrandSql.Append("insert or ignore into t_bd_item_brand(item_brand,item_brandname) ");
                                strBrandSql.Append("values(@item_brand,@item_brandname)");
                                {
                                    for (int k = 0; k < pageCount; k++)
                                    {
                                        int pageIndex = k * pageSize;
                                        tbl = sqlLite.FindByPaging(getInfoSql, pageIndex, pageSize);
                                        var rows = tbl.Rows;
                                        foreach (DataRow row in rows)
                                        {
                                            oParams = new SQLiteParameter[]
                                            {   new SQLiteParameter("@item_brand",SIString.TryStr(row["item_brand"]).ToUpper()),
                                                new SQLiteParameter("@item_brandname",row["item_brandname"])};
                                            dbPosItem.ExecuteSql(strBrandSql.ToString(), oParams);
                                        }
                                        if (tbl != null)
                                        {
                                            tbl.Dispose();
                                        }
                                    }



                                    // The commit runs only after both categories and brands have
                                    // been loaded. Setting the variable to null afterwards means a
                                    // later exception skips the Rollback call in catch.
                                    sQLiteTransaction.Commit();
                                    sQLiteTransaction = null;
                                    // The breakpoint is recorded only after a successful commit.
                                    // It is passed the source helper while that helper is still
                                    // open, before finally closes it.
                                    UpdateBreakPoint("t_bd_item_cls", sqlLite);

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rollback runs only while the transaction is still open. After the commit the
                // variable is null, so there is nothing to roll back.
                if (sQLiteTransaction != null)
                {
                    sQLiteTransaction.Rollback();
                }
                // The new exception carries only the original message. The original exception
                // type, inner exception and stack trace are not passed on to the caller.
                throw new Exception(ex.Message);
            }
            finally
            {
                // The source file is closed on both success and failure. The dbPosItem connection
                // is not closed here.
                sqlLite.CloseLite();
            }
        }
        /// <summary>
        /// 全部或按需导入商品信息
        /// </summary>
        /// <param name="sqliteFile">要导入的sqlite文件</param>
        /// <param name="isGetAll">是否导入全部商品信息</param>
        public void ImportItemInfo(string sqliteFile, bool isGetAll,string maxTS)
        {
            // This method follows the same flow as ImportItemCls, with pages of 10000 rows and
            // set-based deletes through a temporary table. If maxTS is not empty, it also records
            // a second breakpoint.
            SqlLiteHelper sqlLite = new SqlLiteHelper();

            SQLiteTransaction sQLiteTransaction = null;
            try
            {
                sqlLite.ConnectionString = GetLocalConnStr(sqliteFile);
                sqlLite.OpenLite();

                string getCountSql = string.Empty, getInfoSql = string.Empty;
                int getRecordCount = 0;         //获取记录总量
                int pageSize = 100;             //每页取出记录数
                DataTable tbl;

                // One transaction covers the deletes and all inserted pages, so an error on any
                // page rolls back the whole product import.
                sQLiteTransaction = dbPosItem.Conn.BeginTransaction();

                if (!isGetAll)
                {
                    getCountSql = "select count(*) from t_sys_cm_data";
                    getInfoSql = "select key1 from t_sys_cm_data";
                    getRecordCount = sqlLite.GetSingle(getCountSql);
                    // Product pages hold 10000 rows. For example, 25000 change-list keys gives 3
                    // pages at offsets 0, 10000 and 20000.
                    pageSize = 10000;
                    int pageCount = (getRecordCount % pageSize) == 0 ? getRecordCount / pageSize : getRecordCount / pageSize + 1;

                    for (int k = 0; k < pageCount; k++)
                    {
                        int pageIndex = k * pageSize;

                        tbl = sqlLite.FindByPaging(getInfoSql, pageIndex, pageSize);
                        var rows = tbl.Rows;
                        // A temporary table collects this page's keys so that the delete runs as a
                        // single statement. It is dropped at the end of each iteration, so the
                        // CREATE on the next page does not find the table already there.
                        dbPosItem.ExecuteSql(sQLiteTransaction, "CREATE TEMPORARY TABLE temp_t_bd_item_info(item_no varchar(40));  ");
                        foreach (DataRow row in rows)
                        {
                            var keyParams = new SQLiteParameter[] { new SQLiteParameter("@item_no", row["key1"]) };
                            dbPosItem.ExecuteSql(sQLiteTransaction, "insert or ignore into temp_t_bd_item_info (item_no) values (@item_no) ", keyParams);
                        }
                        // Every local product whose item_no appears in this page of t_sys_cm_data
                        // is deleted in one statement, instead of one delete per key.
                        dbPosItem.ExecuteSql(sQLiteTransaction, "delete from t_bd_item_info where item_no in (select item_no from temp_t_bd_item_info) ");
                        dbPosItem.ExecuteSql(sQLiteTransaction, "DROP TABLE temp_t_bd_item_info  ;  ");
                        if (tbl != null)
                        {
                            tbl.Dispose();
                        }
                    }
                }
                else
                {
                    // Full mode deletes every local product inside the transaction before the
                    // reload.
                    dbPosItem.ExecuteSql(sQLiteTransaction, "delete from t_bd_item_info");
                }

                getInfoSql = "select * from t_bd_item_info";
                getCountSql = "select count(*) from t_bd_item_info ";

                SQLiteParameter[] oParams;

                // The count of products in the source file decides how many pages of 10000 are
                // read.
                getRecordCount = sqlLite.GetSingle(getCountSql);
                pageSize = 10000;
                {
                    // The number of pages is the count divided by the page size, rounded up. For
                    // example, 10000 products gives exactly 1 page and 10001 gives 2 pages.
                    int pageCount = (getRecordCount % pageSize) == 0 ? getRecordCount / pageSize : getRecordCount / pageSize + 1;
                    {
                        //插入t_bd_item_info记录 
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("insert or ignore into t_bd_item_info (item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,");
                        strSql.Append("vip_price,combine_sta,measure_flag,status,sale_flag,display_flag,po_cycle,so_cycle,automin_flag,en_gift,change_price,en_dis,branch_price,item_com,");
                        strSql.Append("purchase_tax,sale_tax,purchase_spec,shipment_spec,item_supcust,main_supcust,item_sup_flag,sup_rate,item_stock,build_date,abc,item_rem,sale_min_price,");
                        strSql.Append("vip_acc_flag,vip_acc_num,dpfm_type,return_rate,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,valid_days,");
                        strSql.Append("product_area,memo,base_price1,base_price2,base_price3,base_price4,base_price5,base_price6,base_price7,base_price8,base_sn_flag,stock_type,pro_code1,pro_code2,pro_code3,pro_code4,pro_code5,pro_code6,item_englishname,day_clean,cm_flag) ");
                        strSql.Append(" values(@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@price,@base_price,@sale_price,");
                        strSql.Append("@vip_price,@combine_sta,@measure_flag,@status,@sale_flag,@display_flag,@po_cycle,@so_cycle,@automin_flag,@en_gift,@change_price,@en_dis,@branch_price,@item_com,");
                        strSql.Append("@purchase_tax,@sale_tax,@purchase_spec,@shipment_spec,@item_supcust,@main_supcust,@item_sup_flag,@sup_rate,@item_stock,@build_date,@abc,@item_rem,@sale_min_price,");
                        strSql.Append("@vip_acc_flag,@vip_acc_num,@dpfm_type,@return_rate,@scheme_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@valid_days,");
                        strSql.Append("@product_area,@memo,@base_price1,@base_price2,@base_price3,@base_price4,@base_price5,@base_price6,@base_price7,@base_price8,@base_sn_flag,@stock_type,@pro_code1,@pro_code2,@pro_code3,@pro_code4,@pro_code5,@pro_code6,@item_englishname,@day_clean,@cm_flag) ");
                        {
                            for (int k = 0; k < pageCount; k++)
                            {
                                int pageIndex = k * pageSize;
                                tbl = sqlLite.FindByPaging(getInfoSql, pageIndex, pageSize);
                                var rows = tbl.Rows;
                                // A progress line is written for each page. It shows the total
                                // count, the row offset and the page size, so a page at offset
                                // 10000 of 25000 logs 25000, 10000 and 10000.
                                RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + string.Format("：下载商品信息表 总量({0})当前下载({1}=>{2})\r\n", getRecordCount, pageIndex, pageSize));
                                #region 本地先删
                                // In delta mode the products arriving in this page are also
                                // removed locally first. This lets the following "insert or
                                // ignore" store their new values instead of skipping rows whose
                                // keys already exist.
                                if (!isGetAll)
                                {
                                    dbPosItem.ExecuteSql(sQLiteTransaction, "CREATE TEMPORARY TABLE temp_t_bd_item_info(item_no varchar(40));  ");

                                    foreach (DataRow row in rows)
                                    {
                                        oParams = new SQLiteParameter[]{new SQLiteParameter("@item_no", row["item_no"]) };
                                        dbPosItem.ExecuteSql(sQLiteTransaction, "insert or ignore into temp_t_bd_item_info (item_no) values (@item_no) ", oParams);
                                    }

                                    dbPosItem.ExecuteSql(sQLiteTransaction, "delete from t_bd_item_info where item_no in (select item_no from temp_t_bd_item_info) ");
                                    dbPosItem.ExecuteSql(sQLiteTransaction, "DROP TABLE temp_t_bd_item_info  ;  ");
                                }
                                #endregion
                                foreach (DataRow row in rows)
                                {
                                    // item_clsno and item_brand are upper-cased to match the keys
                                    // ImportItemCls writes. cm_flag is read only if the source
                                    // table has that column; otherwise an empty string is stored.
                                    oParams = new SQLiteParameter[]{
                                        new SQLiteParameter("@item_no", row["item_no"]),
                                        new SQLiteParameter("@item_subno", row["item_subno"]),
                                        new SQLiteParameter("@item_name", row["item_name"]),
                                        new SQLiteParameter("@item_subname", row["item_subname"]),
                                        new SQLiteParameter("@item_clsno", SIString.TryStr(row["item_clsno"]).ToUpper()),
                                        new SQLiteParameter("@item_brand", SIString.TryStr(row["item_brand"]).ToUpper()),
                                        new SQLiteParameter("@item_brandname", row["item_brandname"]),
                                        new SQLiteParameter("@unit_no", row["unit_no"]),
                                        new SQLiteParameter("@item_size", row["item_size"]),
                                        new SQLiteParameter("@price", row["price"]),
                                        new SQLiteParameter("@base_price", row["base_price"]),
                                        new SQLiteParameter("@sale_price", row["sale_price"]),

                                        new SQLiteParameter("@vip_price", row["vip_price"]),
                                        new SQLiteParameter("@combine_sta", row["combine_sta"]),
                                        new SQLiteParameter("@measure_flag", row["measure_flag"]),
                                        new SQLiteParameter("@status", row["status"]),
                                        new SQLiteParameter("@sale_flag", row["sale_flag"]),
                                        new SQLiteParameter("@display_flag", row["display_flag"]),

                                        new SQLiteParameter("@po_cycle", row["po_cycle"]),
                                        new SQLiteParameter("@so_cycle", row["so_cycle"]),

                                        new SQLiteParameter("@automin_flag",row["automin_flag"] ),
                                        new SQLiteParameter("@en_gift",row["en_gift"] ),
                                        new SQLiteParameter("@change_price",row["change_price"] ),
                                        new SQLiteParameter("@en_dis",row["en_dis"] ),
                                        new SQLiteParameter("@branch_price",row["branch_price"] ),
                                        new SQLiteParameter("@item_com",row["item_com"] ),

                                        new SQLiteParameter("@purchase_tax",row["purchase_tax"] ),
                                        new SQLiteParameter("@sale_tax",row["sale_tax"] ),
                                        new SQLiteParameter("@purchase_spec",row["purchase_spec"] ),
                                        new SQLiteParameter("@shipment_spec",row["shipment_spec"] ),
                                        new SQLiteParameter("@item_supcust",row["item_supcust"] ),
                                        new SQLiteParameter("@main_supcust",row["main_supcust"] ),

                                        new SQLiteParameter("@item_sup_flag",row["item_sup_flag"] ),
                                        new SQLiteParameter("@sup_rate",row["sup_rate"] ),
                                        new SQLiteParameter("@item_stock",row["item_stock"] ),
                                        new SQLiteParameter("@build_date", row["build_date"]),
                                        new SQLiteParameter("@abc",row["abc"] ),
                                        new SQLiteParameter("@item_rem", row["item_rem"]),

                                        new SQLiteParameter("@sale_min_price",row["sale_min_price"] ),
                                        new SQLiteParameter("@vip_acc_flag",row["vip_acc_flag"] ),
                                        new SQLiteParameter("@vip_acc_num",row["vip_acc_num"] ),
                                        new SQLiteParameter("@dpfm_type",row["dpfm_type"] ),
                                        new SQLiteParameter("@return_rate",row["return_rate"] ),
                                        new SQLiteParameter("@scheme_price",row["scheme_price"] ),

                                       new SQLiteParameter("@vip_price2",row["vip_price2"] ),
                                        new SQLiteParameter("@vip_price3",row["vip_price3"] ),
                                        new SQLiteParameter("@vip_price4", row["vip_price4"]),
                                        new SQLiteParameter("@vip_price5", row["vip_price5"]),
                                        new SQLiteParameter("@valid_days",row["valid_days"] ),
                                        new SQLiteParameter("@product_area",row["product_area"] ),

                                        new SQLiteParameter("@memo",row["memo"] ),
                                        new SQLiteParameter("@base_price1",row["base_price1"] ),
                                        new SQLiteParameter("@base_price2",row["base_price2"] ),
                                        new SQLiteParameter("@base_price3",row["base_price3"] ),
                                        new SQLiteParameter("@base_price4",row["base_price4"] ),
                                        new SQLiteParameter("@base_price5",row["base_price5"] ),

                                        new SQLiteParameter("@base_price6",row["base_price6"] ),
                                        new SQLiteParameter("@base_price7",row["base_price7"] ),
                                        new SQLiteParameter("@base_price8", row["base_price8"]),
                                        new SQLiteParameter("@base_sn_flag", row["base_sn_flag"]),
                                        new SQLiteParameter("@stock_type", row["stock_type"]),
                                        new SQLiteParameter("@pro_code1",row["pro_code1"] ),
                                        new SQLiteParameter("@pro_code2",row["pro_code2"] ),
                                        new SQLiteParameter("@pro_code3",row["pro_code3"] ),
                                        new SQLiteParameter("@pro_code4",row["pro_code4"] ),
                                        new SQLiteParameter("@pro_code5",row["pro_code5"] ),
                                        new SQLiteParameter("@pro_code6",row["pro_code6"] ),
                                        new SQLiteParameter("@item_englishname", row["item_englishname"]),
                                        new SQLiteParameter("@day_clean", row["day_clean"]),
                                        new SQLiteParameter("@cm_flag", row.Table.Columns.Contains("cm_flag") ? row["cm_flag"] : "")};
                                    // Unlike the category and brand inserts, the product insert
                                    // passes sQLiteTransaction explicitly.
                                    dbPosItem.ExecuteSql(sQLiteTransaction, strSql.ToString(), oParams);
                                }
                                if (tbl != null)
                                {
                                    tbl.Dispose();
                                }
                            }
                            // The commit comes after the last page, so either all products are
                            // stored or none are.
                            sQLiteTransaction.Commit();
                            UpdateBreakPoint("t_bd_item_info", sqlLite);
                            // The second breakpoint is written only when the caller supplied a
                            // timestamp. A null or empty maxTS records only the plain breakpoint.
                            if (!string.IsNullOrEmpty(maxTS))
                            {
                                UpdateBreakPoint_New("t_bd_item_info", maxTS, sqlLite);
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Rollback undoes the deletes and any pages already inserted.
                if (sQLiteTransaction != null)
                {
                    sQLiteTransaction.Rollback();
                }
                // Only the message is passed on. The caller cannot tell what kind of exception
                // occurred.
                throw new Exception(ex.Message);
            }
            finally
            {
                // The downloaded file's connection is released whether the import succeeded or
                // failed.
                sqlLite.CloseLite();
            }
        }

        /// <summary>
        /// 清空商品信息表
        /// </summary>
        public void CleanItemInfo()
        {
            // This runs without a transaction, so the table is emptied at once and cannot be
            // rolled back.
            dbPosItem.ExecuteSql("delete from t_bd_item_info");
        }
        /// <summary>
        /// 清空会员表
        /// </summary>
        public void CleanVipInfo()
        {
            // This empties the local member table in a single statement, with no transaction.
            dbPosItem.ExecuteSql("delete from t_rm_vip_info");
        }
        /// <summary>
        /// 清空会员表
        /// </summary>
        public void CleanVipInfoSpecMombaby()
        {
            // Like CleanVipInfo, this deletes every row of its table, here
            // t_rm_vip_info_spec_mombaby, with no transaction.
            dbPosItem.ExecuteSql("delete from t_rm_vip_info_spec_mombaby");
        }
        /// <summary>
        /// Deletes this branch and POS's download files for one table that were last written more
        /// than 24 hours ago. Errors are logged, not thrown.
        /// </summary>
        public void ClearZipFile(string path, string branchNo, string posId,string tableName)
        {
            string zipFileNameStr = string.Format("{0}_{1}", branchNo, posId);
            string tableNameStr = tableName;
            // The file name pattern is branchNo_posId, then any text, then the table name and
            // extension. For example, branch "001", POS "02" and table "t_bd_item_info" give
            // "001_02*t_bd_item_info.zip".
            string zipFileSearchStr = string.Format("{0}*{1}.zip", zipFileNameStr, tableNameStr);
            try
            {
                DirectoryInfo TheFolder = new DirectoryInfo(path); 
                //文件列表 
                List<FileInfo> theFiles=new List<FileInfo>();
                FileInfo[] theFilesSearch = TheFolder.GetFiles(zipFileSearchStr);
                theFiles.AddRange(theFilesSearch);
                // The same prefix and table name are searched again with the .db extension, so
                // both archives and unpacked database files are cleaned up.
                zipFileSearchStr = string.Format("{0}*{1}.db", zipFileNameStr, tableNameStr);
                theFilesSearch = TheFolder.GetFiles(zipFileSearchStr);
                theFiles.AddRange(theFilesSearch);
                if (theFiles!=null&&theFiles.Count > 0)
                {
                    //遍历删除超过24小时的文件
                    foreach (FileInfo item in theFiles)
                    {
                        FileInfo theFile = item;
                        // The cutoff is taken again from the current local time on each pass. For
                        // example, a file last written 25 hours ago is deleted, while one written
                        // 23 hours ago is kept.
                        if (theFile.LastWriteTime < DateTime.Now.AddHours(-24))
                        {
                            // A file that cannot be deleted throws. Control then jumps to catch,
                            // and the remaining files in the list are left in place until the next
                            // call.
                            theFile.Delete();
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // A missing folder or a failed delete is written to the download exception log and
                // swallowed, so the caller never sees the error.
                RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DownloadExpLogFile, RetailGlobal.DefDateTime.ToString() + "：" + string.Format("{0};{1}", ex.Message, ex.StackTrace));
            }
        }
    }
}
