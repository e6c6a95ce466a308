/*
 * Copies the item master table from a separate SQLite file into the local item table held by
 * dbPosItem, in two stages. First, every source row is read into memory and written through one
 * prepared, parameterised insert into a freshly rebuilt staging table, temp_t_bd_item_info, inside
 * one transaction. Then that transaction is committed, and a second transaction copies the whole
 * staging table into t_bd_item_info with insert or replace. Items present locally but absent from
 * the source are kept. Afterwards a break point is recorded against the still-open source, a
 * download log line with both row counts is written, and the source connection is closed on every
 * path.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.Common;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// 导入商品表 重复代码转移至此处 2020-08-03
        /// </summary>
        public void ImportItemInfo_New(string sqliteFile, bool isGetAll)
        {
            // The helper for the source file is separate from dbPosItem. It is opened here and
            // closed in the finally block, so it stays usable for the break point and count calls
            // near the end.
            SqlLiteHelper dbSqlLite = new SqlLiteHelper();
            SQLiteTransaction trans = null;
            try
            {
                // The connection string is built from the given file path. Opening happens before
                // anything is written locally, so a bad path fails with no change to the local
                // database.
                dbSqlLite.ConnectionString = GetLocalConnStr(sqliteFile);
                dbSqlLite.OpenLite();
                // The query reads every column of the source table. The per-column indexer lookups
                // below need those names: any column except cm_flag that is missing from the
                // source makes the DataRow indexer throw, and the import fails.
                var sql = "select * from t_bd_item_info";
                // With synchronous OFF, SQLite stops waiting for the disk to flush on this
                // connection, which speeds up the bulk writes. The price is that a power loss can
                // lose recently committed data. The setting is not restored by this method.
                dbPosItem.ExecuteSql("PRAGMA synchronous = OFF;");
                trans = dbPosItem.Conn.BeginTransaction();
                // GetData loads the whole source table into a DataTable at once. Memory use
                // therefore grows with the number of items in the source file.
                DataTable dt = dbSqlLite.GetData(sql);
                DataRowCollection drc = dt.Rows;
                //先建临时表
                var buff = new StringBuilder();
                // Dropping first means the staging table never holds rows from an earlier import.
                // item_no is the primary key with nocase collation, so keys that differ only in
                // letter case collide. For example, "a100" followed by "A100" leaves only the
                // later row. The column defaults only matter when a column is left out of an
                // insert, and the insert below lists every column.
                buff.Append(
                    @"    drop table if exists temp_t_bd_item_info;
                                CREATE TABLE if not exists temp_t_bd_item_info(
                            item_no varchar(40) NOT NULL collate nocase,
                            item_subno varchar(30) NOT NULL DEFAULT (0) collate nocase,
                            item_name varchar(60) NULL collate nocase,
                            item_subname varchar(60) NULL collate nocase,
                            item_clsno varchar(20) collate nocase,
                            item_brand varchar(20) collate nocase,
                            item_brandname varchar(20) NULL collate nocase,
                            unit_no varchar(4) NULL collate nocase,
                            item_size varchar(20) NULL collate nocase,
                            price numeric(16, 4) NOT NULL DEFAULT (0),
                            base_price numeric(16, 4) NOT NULL DEFAULT (0),
                            sale_price numeric(16, 4) NULL DEFAULT (0),
                            vip_price numeric(16, 4) NULL DEFAULT (0),
                            combine_sta varchar(1) NOT NULL DEFAULT (0) collate nocase,
                            measure_flag varchar(1) NULL collate nocase,
                            status varchar(1) NOT NULL DEFAULT (1) collate nocase,
                            sale_flag varchar(1) NULL DEFAULT (0) collate nocase,
                            display_flag varchar(1) NULL DEFAULT (1) collate nocase,
                            po_cycle smallint NULL DEFAULT (0),
                            so_cycle smallint NULL DEFAULT (0),
                            automin_flag varchar(1) NULL DEFAULT (1) collate nocase,
                            en_gift varchar(1) NULL DEFAULT (0) collate nocase,
                            change_price varchar(1) NULL DEFAULT (0) collate nocase,
                            en_dis varchar(1) NULL DEFAULT (0) collate nocase,
                            branch_price varchar(1) NULL DEFAULT (0) collate nocase,
                            item_com varchar(1) NULL DEFAULT (0) collate nocase,
                            purchase_tax numeric(4, 2) NULL DEFAULT (0.17),
                            sale_tax numeric(4, 2) NULL DEFAULT (0.17),
                            purchase_spec numeric(8, 2) NULL DEFAULT (1),
                            shipment_spec numeric(8, 2) NULL DEFAULT (1),
                            item_supcust varchar(60) NULL collate nocase,
                            main_supcust varchar(8) NULL DEFAULT (0) collate nocase,
                            item_sup_flag varchar(1) NULL collate nocase,
                            sup_rate numeric(16, 4) NULL,
                            item_stock varchar(1) NULL DEFAULT (0),
                            build_date datetime NULL,
                            abc varchar(1),
                            item_rem varchar(10) NULL collate nocase,
                            sale_min_price numeric(16, 4) NULL DEFAULT (0),
                            vip_acc_flag varchar(1) NULL collate nocase,
                            vip_acc_num numeric(16, 4) NULL,
                            dpfm_type varchar(1) NULL DEFAULT (0),
                            return_rate numeric(16, 4) NULL,
                            scheme_price numeric(16, 4) NULL DEFAULT (0),
                            vip_price2 numeric(16, 4) NULL,
                            vip_price3 numeric(16, 4) NULL,
                            vip_price4 numeric(16, 4) NULL,
                            vip_price5 numeric(16, 4) NULL,
                            valid_days numeric(16, 4) NULL,
                            product_area varchar(18) NULL collate nocase,
                            memo varchar(200) NULL collate nocase,
                            base_price1 numeric(16, 4) NULL,
                            base_price2 numeric(16, 4) NULL,
                            base_price3 numeric(16, 4) NULL,
                            base_price4 numeric(16, 4) NULL,
                            base_price5 numeric(16, 4) NULL,
                            base_price6 numeric(16, 4) NULL,
                            base_price7 numeric(16, 4) NULL,
                            base_price8 numeric(16, 4) NULL,
                              day_clean CHAR(1) NULL ,
                            cm_flag char(1) null,
                            base_sn_flag varchar(1) NULL DEFAULT (0) collate nocase,
                            stock_type varchar(40) NULL collate nocase,
                            pro_code1 varchar(6) NOT NULL DEFAULT '' collate nocase,
                            pro_code2 varchar(6) NOT NULL DEFAULT '' collate nocase,
                            pro_code3 varchar(6) NOT NULL DEFAULT '' collate nocase,
                            pro_code4 varchar(6) NOT NULL DEFAULT '' collate nocase,
                            pro_code5 varchar(6) NOT NULL DEFAULT '' collate nocase,
                            pro_code6 varchar(6) NOT NULL DEFAULT '' collate nocase,
                            item_englishname varchar(200) NULL collate nocase,
                            CONSTRAINT PK_TEMP_T_BD_ITEM_INFO PRIMARY KEY (item_no)
                            )");
                dbPosItem.ExecuteSql(buff.ToString());
                if (drc.Count > 0)
                {
                    StringBuilder sbInsertSql = new StringBuilder();
                    // Insert or replace turns a repeated item_no into an overwrite instead of a
                    // constraint error. Every column is bound explicitly, so a DBNull source value
                    // is stored as NULL rather than the column default. In a NOT NULL column that
                    // has a default, the replace conflict handling substitutes that default; a
                    // null item_no, which has no default, aborts the statement.
                    sbInsertSql.Append(
                        "insert or replace into temp_t_bd_item_info (item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,");
                    sbInsertSql.Append(
                        "vip_price,combine_sta,measure_flag,status,sale_flag,display_flag,po_cycle,so_cycle,automin_flag,en_gift,change_price,en_dis,branch_price,item_com,");
                    sbInsertSql.Append(
                        "purchase_tax,sale_tax,purchase_spec,shipment_spec,item_supcust,main_supcust,item_sup_flag,sup_rate,item_stock,build_date,abc,item_rem,sale_min_price,");
                    sbInsertSql.Append(
                        "vip_acc_flag,vip_acc_num,dpfm_type,return_rate,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,valid_days,");
                    sbInsertSql.Append(
                        "product_area,memo,base_price1,base_price2,base_price3,base_price4,base_price5,base_price6,base_price7,base_price8,base_sn_flag,stock_type,pro_code1,pro_code2,pro_code3,pro_code4,pro_code5,pro_code6,item_englishname,day_clean,cm_flag) ");
                    // The placeholders follow the same order as the column list above, 70 of each.
                    // Adding or removing a column means editing both lists, the Add calls and the
                    // positional assignments in the loop, all in step.
                    sbInsertSql.Append(
                        " values(@item_no,@item_subno,@item_name,@item_subname,@item_clsno,@item_brand,@item_brandname,@unit_no,@item_size,@price,@base_price,@sale_price,");
                    sbInsertSql.Append(
                        "@vip_price,@combine_sta,@measure_flag,@status,@sale_flag,@display_flag,@po_cycle,@so_cycle,@automin_flag,@en_gift,@change_price,@en_dis,@branch_price,@item_com,");
                    sbInsertSql.Append(
                        "@purchase_tax,@sale_tax,@purchase_spec,@shipment_spec,@item_supcust,@main_supcust,@item_sup_flag,@sup_rate,@item_stock,@build_date,@abc,@item_rem,@sale_min_price,");
                    sbInsertSql.Append(
                        "@vip_acc_flag,@vip_acc_num,@dpfm_type,@return_rate,@scheme_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@valid_days,");
                    sbInsertSql.Append(
                        "@product_area,@memo,@base_price1,@base_price2,@base_price3,@base_price4,@base_price5,@base_price6,@base_price7,@base_price8,@base_sn_flag,@stock_type,@pro_code1,@pro_code2,@pro_code3,@pro_code4,@pro_code5,@pro_code6,@item_englishname,@day_clean,@cm_flag) ");
                    // The command is tied to the dbPosItem connection and explicitly to the
                    // staging transaction. It is disposed when the using block ends, after the
                    // last row.
                    using (var cmdInsert = new SQLiteCommand(null, dbPosItem.Conn))
                    {
                        cmdInsert.Transaction = trans;
                        cmdInsert.CommandText = sbInsertSql.ToString();
                        // The first row is used only to create the parameters with initial values.
                        // The order of these Add calls fixes the parameter indices 0 to 69 that
                        // the loop below assigns by position.
                        DataRow row0 = drc[0];
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_no", row0["item_no"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_subno", row0["item_subno"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_name", row0["item_name"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_subname", row0["item_subname"]));
                        // The class number and brand code are converted to strings and upper-cased
                        // before storing. For example, "ab01" is stored as "AB01", so later
                        // lookups against these fields see one consistent case.
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_clsno", SIString.TryStr(row0["item_clsno"]).ToUpper()));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_brand", SIString.TryStr(row0["item_brand"]).ToUpper()));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_brandname", row0["item_brandname"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@unit_no", row0["unit_no"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_size", row0["item_size"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@price", row0["price"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@base_price", row0["base_price"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@sale_price", row0["sale_price"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@vip_price", row0["vip_price"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@combine_sta", row0["combine_sta"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@measure_flag", row0["measure_flag"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@status", row0["status"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@sale_flag", row0["sale_flag"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@display_flag", row0["display_flag"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@po_cycle", row0["po_cycle"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@so_cycle", row0["so_cycle"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@automin_flag", row0["automin_flag"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@en_gift", row0["en_gift"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@change_price", row0["change_price"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@en_dis", row0["en_dis"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@branch_price", row0["branch_price"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_com", row0["item_com"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@purchase_tax", row0["purchase_tax"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@sale_tax", row0["sale_tax"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@purchase_spec", row0["purchase_spec"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@shipment_spec", row0["shipment_spec"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_supcust", row0["item_supcust"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@main_supcust", row0["main_supcust"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_sup_flag", row0["item_sup_flag"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@sup_rate", row0["sup_rate"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_stock", row0["item_stock"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@build_date", row0["build_date"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@abc", row0["abc"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_rem", row0["item_rem"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@sale_min_price", row0["sale_min_price"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@vip_acc_flag", row0["vip_acc_flag"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@vip_acc_num", row0["vip_acc_num"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@dpfm_type", row0["dpfm_type"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@return_rate", row0["return_rate"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@scheme_price", row0["scheme_price"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@vip_price2", row0["vip_price2"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@vip_price3", row0["vip_price3"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@vip_price4", row0["vip_price4"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@vip_price5", row0["vip_price5"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@valid_days", row0["valid_days"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@product_area", row0["product_area"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@memo", row0["memo"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@base_price1", row0["base_price1"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@base_price2", row0["base_price2"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@base_price3", row0["base_price3"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@base_price4", row0["base_price4"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@base_price5", row0["base_price5"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@base_price6", row0["base_price6"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@base_price7", row0["base_price7"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@base_price8", row0["base_price8"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@base_sn_flag", row0["base_sn_flag"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@stock_type", row0["stock_type"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@pro_code1", row0["pro_code1"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@pro_code2", row0["pro_code2"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@pro_code3", row0["pro_code3"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@pro_code4", row0["pro_code4"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@pro_code5", row0["pro_code5"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@pro_code6", row0["pro_code6"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@item_englishname", row0["item_englishname"]));
                        cmdInsert.Parameters.Add(new SQLiteParameter("@day_clean", row0["day_clean"]));
                        // cm_flag is the only column that may be absent from the source table.
                        // When it is missing, an empty string is bound instead of reading the row,
                        // which would throw.
                        cmdInsert.Parameters.Add(new SQLiteParameter("@cm_flag", row0.Table.Columns.Contains("cm_flag") ? row0["cm_flag"] : ""));
                        // The statement is compiled once here. Each later execution only swaps
                        // parameter values, avoiding a re-parse of the 70-column insert for every
                        // row.
                        cmdInsert.Prepare();
                        // Writes the first row. When the source has exactly one row, this is the
                        // only insert performed.
                        cmdInsert.ExecuteNonQuery();

                        // With one row, the loop is skipped, because that row was already written
                        // just above.
                        if (drc.Count > 1)
                        {
                            // The loop starts again from the first row. Because the statement is
                            // insert or replace keyed on item_no, writing that row a second time
                            // just overwrites the identical staged row, and the staging table ends
                            // with one row per distinct key.
                            foreach (DataRow row1 in drc)
                            {
                                // Parameters are set by index, not by name. Each index must match
                                // the position of the corresponding Add call above. Inserting a
                                // new Add call anywhere but at the end shifts every later index.
                                cmdInsert.Parameters[0].Value = row1["item_no"];
                                cmdInsert.Parameters[1].Value = row1["item_subno"];
                                cmdInsert.Parameters[2].Value = row1["item_name"];
                                cmdInsert.Parameters[3].Value = row1["item_subname"];
                                cmdInsert.Parameters[4].Value = SIString.TryStr(row1["item_clsno"]).ToUpper();
                                cmdInsert.Parameters[5].Value = SIString.TryStr(row1["item_brand"]).ToUpper();
                                cmdInsert.Parameters[6].Value = row1["item_brandname"];
                                cmdInsert.Parameters[7].Value = row1["unit_no"];
                                cmdInsert.Parameters[8].Value = row1["item_size"];
                                cmdInsert.Parameters[9].Value = row1["price"];
                                cmdInsert.Parameters[10].Value = row1["base_price"];
                                cmdInsert.Parameters[11].Value = row1["sale_price"];
                                cmdInsert.Parameters[12].Value = row1["vip_price"];
                                cmdInsert.Parameters[13].Value = row1["combine_sta"];
                                cmdInsert.Parameters[14].Value = row1["measure_flag"];
                                cmdInsert.Parameters[15].Value = row1["status"];
                                cmdInsert.Parameters[16].Value = row1["sale_flag"];
                                cmdInsert.Parameters[17].Value = row1["display_flag"];
                                cmdInsert.Parameters[18].Value = row1["po_cycle"];
                                cmdInsert.Parameters[19].Value = row1["so_cycle"];
                                cmdInsert.Parameters[20].Value = row1["automin_flag"];
                                cmdInsert.Parameters[21].Value = row1["en_gift"];
                                cmdInsert.Parameters[22].Value = row1["change_price"];
                                cmdInsert.Parameters[23].Value = row1["en_dis"];
                                cmdInsert.Parameters[24].Value = row1["branch_price"];
                                cmdInsert.Parameters[25].Value = row1["item_com"];
                                cmdInsert.Parameters[26].Value = row1["purchase_tax"];
                                cmdInsert.Parameters[27].Value = row1["sale_tax"];
                                cmdInsert.Parameters[28].Value = row1["purchase_spec"];
                                cmdInsert.Parameters[29].Value = row1["shipment_spec"];
                                cmdInsert.Parameters[30].Value = row1["item_supcust"];
                                cmdInsert.Parameters[31].Value = row1["main_supcust"];
                                cmdInsert.Parameters[32].Value = row1["item_sup_flag"];
                                cmdInsert.Parameters[33].Value = row1["sup_rate"];
                                cmdInsert.Parameters[34].Value = row1["item_stock"];
                                cmdInsert.Parameters[35].Value = row1["build_date"];
                                cmdInsert.Parameters[36].Value = row1["abc"];
                                cmdInsert.Parameters[37].Value = row1["item_rem"];
                                cmdInsert.Parameters[38].Value = row1["sale_min_price"];
                                cmdInsert.Parameters[39].Value = row1["vip_acc_flag"];
                                cmdInsert.Parameters[40].Value = row1["vip_acc_num"];
                                cmdInsert.Parameters[41].Value = row1["dpfm_type"];
                                cmdInsert.Parameters[42].Value = row1["return_rate"];
                                cmdInsert.Parameters[43].Value = row1["scheme_price"];
                                cmdInsert.Parameters[44].Value = row1["vip_price2"];
                                cmdInsert.Parameters[45].Value = row1["vip_price3"];
                                cmdInsert.Parameters[46].Value = row1["vip_price4"];
                                cmdInsert.Parameters[47].Value = row1["vip_price5"];
                                cmdInsert.Parameters[48].Value = row1["valid_days"];
                                cmdInsert.Parameters[49].Value = row1["product_area"];
                                cmdInsert.Parameters[50].Value = row1["memo"];
                                cmdInsert.Parameters[51].Value = row1["base_price1"];
                                cmdInsert.Parameters[52].Value = row1["base_price2"];
                                cmdInsert.Parameters[53].Value = row1["base_price3"];
                                cmdInsert.Parameters[54].Value = row1["base_price4"];
                                cmdInsert.Parameters[55].Value = row1["base_price5"];
                                cmdInsert.Parameters[56].Value = row1["base_price6"];
                                cmdInsert.Parameters[57].Value = row1["base_price7"];
                                cmdInsert.Parameters[58].Value = row1["base_price8"];
                                cmdInsert.Parameters[59].Value = row1["base_sn_flag"];
                                cmdInsert.Parameters[60].Value = row1["stock_type"];
                                cmdInsert.Parameters[61].Value = row1["pro_code1"];
                                cmdInsert.Parameters[62].Value = row1["pro_code2"];
                                cmdInsert.Parameters[63].Value = row1["pro_code3"];
                                cmdInsert.Parameters[64].Value = row1["pro_code4"];
                                cmdInsert.Parameters[65].Value = row1["pro_code5"];
                                cmdInsert.Parameters[66].Value = row1["pro_code6"];
                                cmdInsert.Parameters[67].Value = row1["item_englishname"];
                                cmdInsert.Parameters[68].Value = row1["day_clean"];
                                // Every row shares the same DataTable, so this check gives the
                                // same answer for each row. It mirrors the fallback used when the
                                // parameter was created.
                                if (row1.Table.Columns.Contains("cm_flag"))
                                {
                                    cmdInsert.Parameters[69].Value = row1["cm_flag"];
                                }
                                else
                                {
                                    cmdInsert.Parameters[69].Value = "";
                                }
                                // Each row is written within the staging transaction. Nothing is
                                // made durable until the commit that follows the loop.
                                cmdInsert.ExecuteNonQuery();
                            }
                        }
                    }
                }
                // The in-memory copy of the source is released once every row has been staged.
                // Later steps read only from the staging table and from the source file itself.
                if (dt != null)
                    dt.Dispose();

                // Copies the staged rows into the live table with the same 70 columns in the same
                // order. Rows are added or overwritten by key and none are deleted. For example,
                // local items A and B plus source items B and C give A, the new B, and C.
                var sbSql = new StringBuilder();
                sbSql.Append(
                    " insert or replace into t_bd_item_info (item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,vip_price,combine_sta,measure_flag,status,sale_flag,display_flag,po_cycle,so_cycle,automin_flag,en_gift,change_price,en_dis,branch_price,item_com,purchase_tax,sale_tax,purchase_spec,shipment_spec,item_supcust,main_supcust,item_sup_flag,sup_rate,item_stock,build_date,abc,item_rem,sale_min_price,vip_acc_flag,vip_acc_num,dpfm_type,return_rate,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,valid_days,product_area,memo,base_price1,base_price2,base_price3,base_price4,base_price5,base_price6,base_price7,base_price8,base_sn_flag,stock_type,pro_code1,pro_code2,pro_code3,pro_code4,pro_code5,pro_code6,item_englishname,day_clean,cm_flag)");
                sbSql.Append(
                    "  select item_no,item_subno,item_name,item_subname,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,vip_price,combine_sta,measure_flag,status,sale_flag,display_flag,po_cycle,so_cycle,automin_flag,en_gift,change_price,en_dis,branch_price,item_com,purchase_tax,sale_tax,purchase_spec,shipment_spec,item_supcust,main_supcust,item_sup_flag,sup_rate,item_stock,build_date,abc,item_rem,sale_min_price,vip_acc_flag,vip_acc_num,dpfm_type,return_rate,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,valid_days,product_area,memo,base_price1,base_price2,base_price3,base_price4,base_price5,base_price6,base_price7,base_price8,base_sn_flag,stock_type,pro_code1,pro_code2,pro_code3,pro_code4,pro_code5,pro_code6,item_englishname,day_clean,cm_flag");
                sbSql.Append(" from temp_t_bd_item_info ;");

                //提交当前(一次数据包)临时表事务
                trans.Commit();
                // The staging transaction is committed just before this, so the staged rows
                // persist even if the copy fails. A fresh transaction then isolates the copy: it
                // either lands completely or not at all.
                trans = dbPosItem.Conn.BeginTransaction();
                try
                {
                    // A single insert-select does the whole copy. t_bd_item_info is therefore
                    // written in one statement rather than row by row.
                    dbPosItem.ExecuteSql(trans, sbSql.ToString());
                    trans.Commit();
                }
                catch (Exception e)
                {
                    // Rolls back only the copy transaction and leaves the already committed
                    // staging table as it is. The error is rethrown as a new Exception that
                    // carries just the message text.
                    trans.Rollback();
                    throw new Exception(e.Message);
                }


                // Receives the table name and the source helper, which is still open at this
                // point. This call must stay ahead of the finally block that closes the source.
                UpdateBreakPoint_New("t_bd_item_info", dbSqlLite);
                // The log line holds the default timestamp, the total row count now in the local
                // item table, and the row count in the source file. For example, with 1200 local
                // rows after the merge and 300 in the source, it logs 1200 as the total and 300 as
                // the current download.
                RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile,
                    RetailGlobal.DefDateTime.ToString() + string.Format("：下载商品信息表 总量({0})当前下载({1})",
                    dbPosItem.GetObjectSingle("select count(1) as cnt from t_bd_item_info"),
                    dbSqlLite.GetObjectSingle("select count(1) as cnt from t_bd_item_info")));
            }
            catch (Exception ex)
            {
                // Rolls back whatever transaction trans currently refers to. When the failure
                // happened during staging, that is the staging transaction, and none of the staged
                // rows are kept.
                if (trans != null) trans.Rollback();


                // The caller receives a plain Exception with only the original message. Code
                // catching the specific SQLite or data exception types will not see them from
                // here.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Closes the source file connection on success and on failure alike. The dbPosItem
                // connection is not closed here.
                dbSqlLite.CloseLite();
            }
        }
    }
}
