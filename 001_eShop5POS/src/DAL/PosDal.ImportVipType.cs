/*
 * Copies thirteen member-card, discount, points-rule and gift-coupon tables from a SQLite file
 * into the local database reached through dbPosItem, replacing their contents. ImportVipTypeInfo
 * opens the file through a SqlLiteHelper and starts one transaction on the local connection. For
 * each table it clears the local rows, counts the source rows, reads them in pages of 100 and
 * inserts them one by one with parameters. Every delete and insert runs under that single
 * transaction, so either all tables are replaced or, on an exception, none is. The isAll flag
 * affects only the first four tables, UpdateSpecialBreakPoint runs once per table after the
 * commit, and the source connection is closed on both success and failure.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data.SQLite;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {       

        #region 会员

        /// <summary>
        /// 导入会员卡类型信息
        /// </summary>
        public void ImportVipTypeInfo(string sqliteFile,bool isAll)
        {
            // Helper for the source SQLite file; it is opened below and closed in the finally
            // block whatever happens in between.
            SqlLiteHelper sqlDB = new SqlLiteHelper();
            // Stays null until the local transaction begins and is set back to null right after
            // commit; the catch block relies on this to roll back only a transaction that is still
            // open.
            SQLiteTransaction trans = null;
            // Both strings are reused by every section below: sql holds the count query that sizes
            // the paging, sqlS the select whose pages are copied.
            string sql = string.Empty;
            string sqlS = string.Empty;
            try
            {
                // The source file is opened first; if this or OpenLite throws, trans is still
                // null, so the catch block only rethrows and finally closes the helper.
                sqlDB.ConnectionString = GetLocalConnStr(sqliteFile);
                sqlDB.OpenLite();
                // The transaction is begun on the local connection, not on the source file. Every
                // ExecuteSql call below passes it, so the source is only read while the local side
                // is written as one unit.
                trans = dbPosItem.Conn.BeginTransaction();
                #region 会员卡类型

                // With isAll false, the local table is cleared only when the source table has at
                // least one row, and an empty source leaves the local rows in place. With isAll
                // true it is cleared unconditionally. Because the inserts that follow add nothing
                // for an empty source, the two modes differ only in that case, where isAll true
                // leaves the local table empty.
                if (!isAll)
                {
                    // Only existence matters here, so the query selects a constant and the
                    // reader's HasRows decides; no column values are read.
                    SQLiteDataReader dr = sqlDB.QueryReader("select 1 from t_rm_vip_type");
                    if (dr != null)
                    {
                        if (dr.HasRows)
                        {
                            dbPosItem.ExecuteSql(trans, "delete from t_rm_vip_type", null);
                        }
                    }
                }
                else
                {
                    // Full import: the local card types are emptied whether or not the source has
                    // any.
                    dbPosItem.ExecuteSql(trans, "delete from t_rm_vip_type ", null);
                }

                sqlS = "select * from t_rm_vip_type";
                sql = "select count(*) from t_rm_vip_type ";
                // The row count taken from the source decides how many pages the loop below
                // fetches.
                int count = sqlDB.GetSingle(sql);
                // Rows are copied in pages, so each fetch asks the source for at most 100 rows
                // rather than the whole table at once.
                int pageSize = 100;
                // Ceiling division. With 250 rows, 250 % 100 = 50 is not zero, so pageCount = 250
                // / 100 + 1 = 3 pages at offsets 0, 100 and 200. With 200 rows it is exactly 2,
                // and with 0 rows it is 0, so the loop inserts nothing.
                int pageCount = (count % pageSize) == 0 ? count / pageSize : (count / pageSize) + 1;
                StringBuilder strSql = new StringBuilder();
                // insert or ignore makes SQLite skip a row that would break a constraint such as a
                // unique or primary key instead of failing the statement. When the source holds
                // duplicate keys, the first one read is kept and the transaction carries on.
                strSql.Append("insert or ignore into t_rm_vip_type (");
                // The nineteen columns named here must line up with the values list below and with
                // the parameter array built for each row; the parameter names are what bind the
                // two.
                strSql.Append("type_id,type_name,sale_way,branch_clsno,discount,oper_id,oper_date,acc_flag,acc_amt,sale_amt,limit_times,");
                strSql.Append("card_type,ic_type,saving_flag,memo,price_type,item_flag,update_acc,update_amt)");
                strSql.Append("values (@type_id,@type_name,@sale_way,@branch_clsno,@discount,@oper_id,@oper_date,@acc_flag,@acc_amt,@sale_amt,@limit_times,");
                strSql.Append("@card_type,@ic_type,@saving_flag,@memo,@price_type,@item_flag,@update_acc,@update_amt)");
                for (int i = 0; i < pageCount; i++)
                {
                    // Offset of the first row of page i: 0 for the first page, 200 for the third.
                    int tmp = i * pageSize;
                    // Each call is a fresh query against the source for one page of sqlS, starting
                    // at offset tmp.
                    DataTable dt = sqlDB.FindByPaging(sqlS, tmp, pageSize);
                    DataRowCollection drs = dt.Rows;
                    // Each source row becomes one insert, so a full page of 100 rows means 100
                    // ExecuteSql calls, all inside trans.
                    foreach (DataRow dr1 in drs)
                    {
                        // Values are taken from the source row as they are, DBNull included, with
                        // no conversion. Indexing a column the source table lacks throws, and that
                        // rolls back every table imported so far.
                        SQLiteParameter[] parameters = {
					new SQLiteParameter("@type_id", dr1["type_id"]),
					new SQLiteParameter("@type_name", dr1["type_name"]),
					new SQLiteParameter("@sale_way", dr1["sale_way"]),
					new SQLiteParameter("@branch_clsno", dr1["branch_clsno"]),
					new SQLiteParameter("@discount", dr1["discount"]),
					new SQLiteParameter("@oper_id", dr1["oper_id"]),
					new SQLiteParameter("@oper_date", dr1["oper_date"]),
					new SQLiteParameter("@acc_flag", dr1["acc_flag"]),
                    new SQLiteParameter("@acc_amt", dr1["acc_amt"]),
					new SQLiteParameter("@sale_amt",dr1["sale_amt"]),
					new SQLiteParameter("@limit_times", dr1["limit_times"]),
					new SQLiteParameter("@card_type", dr1["card_type"]),
					new SQLiteParameter("@ic_type", dr1["ic_type"]),
					new SQLiteParameter("@saving_flag",dr1["saving_flag"]),
					new SQLiteParameter("@memo", dr1["memo"]),
					new SQLiteParameter("@price_type", dr1["price_type"]),
					new SQLiteParameter("@item_flag", dr1["item_flag"]),
					new SQLiteParameter("@update_acc", dr1["update_acc"] ),
					new SQLiteParameter("@update_amt",dr1["update_amt"])};
                        // The SQL text is the same for every row, and only the parameter values
                        // change.
                        dbPosItem.ExecuteSql(trans, strSql.ToString(), parameters);
                    }
                    // Each page's table is disposed before the next page is fetched.
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                #endregion 会员卡类型
                #region 会员卡类型折扣

                // Same isAll rule as for the card types, applied to the per-type discount table.
                if (!isAll)
                {
                    SQLiteDataReader dr21 = sqlDB.QueryReader("select 1 from t_rm_vip_discount");
                    if (dr21 != null)
                    {
                        if (dr21.HasRows)
                        {
                            dbPosItem.ExecuteSql(trans, "delete from t_rm_vip_discount", null);
                        }
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_rm_vip_discount ", null);
                }

                sqlS = "select * from t_rm_vip_discount";
                sql = "select count(*) from t_rm_vip_discount ";
                // count and pageCount are recomputed for this table, and pageSize is reset to the
                // same 100, so this section pages exactly like the first.
                count = sqlDB.GetSingle(sql);
                pageSize = 100;
                pageCount = (count % pageSize) == 0 ? count / pageSize : (count / pageSize) + 1;
                strSql = new StringBuilder();
                // Three columns, vip_type, acc_num and acc_disc, are copied from the source
                // columns of the same names.
                strSql.Append("insert or ignore into t_rm_vip_discount (vip_type,acc_num,acc_disc) ");
                strSql.Append("values (@vip_type,@acc_num,@acc_disc)");
                for (int i = 0; i < pageCount; i++)
                {
                    int tmp = i * pageSize;
                    DataTable dt = sqlDB.FindByPaging(sqlS, tmp, pageSize);
                    DataRowCollection drs = dt.Rows;
                    foreach (DataRow dr1 in drs)
                    {


                        SQLiteParameter[] parameters = {
					new SQLiteParameter("@vip_type", dr1["vip_type"]),
					new SQLiteParameter("@acc_num", dr1["acc_num"]),
					new SQLiteParameter("@acc_disc", dr1["acc_disc"])};
                        // Inserted under the same transaction as the card types, so both tables
                        // commit or roll back together.
                        dbPosItem.ExecuteSql(trans, strSql.ToString(), parameters);

                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                #endregion 会员卡类型折扣
                #region 会员卡类型分类折扣

                // Same conditional clearing for the class discounts: with isAll false, a source
                // table with no rows leaves the local rows untouched.
                if (!isAll)
                {
                    SQLiteDataReader dr22 = sqlDB.QueryReader("select 1 from t_rm_vip_cls_discount");
                    if (dr22 != null)
                    {
                        if (dr22.HasRows)
                        {
                            dbPosItem.ExecuteSql(trans, "delete from t_rm_vip_cls_discount", null);
                        }
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_rm_vip_cls_discount ", null);
                }

                sqlS = "select * from t_rm_vip_cls_discount";
                sql = "select count(*) from t_rm_vip_cls_discount ";
                count = sqlDB.GetSingle(sql);
                pageSize = 100;
                pageCount = (count % pageSize) == 0 ? count / pageSize : (count / pageSize) + 1;
                strSql = new StringBuilder();
                // Four columns are copied. A row colliding on a unique key with an earlier one
                // from the same import is skipped by insert or ignore.
                strSql.Append("insert or ignore into t_rm_vip_cls_discount (vip_type,cls_no,cls_name,discount) ");
                strSql.Append("values (@vip_type,@cls_no,@cls_name,@discount)");
                for (int i = 0; i < pageCount; i++)
                {
                    int tmp = i * pageSize;
                    DataTable dt = sqlDB.FindByPaging(sqlS, tmp, pageSize);
                    DataRowCollection drs = dt.Rows;
                    foreach (DataRow dr1 in drs)
                    {


                        SQLiteParameter[] parameters = {
					new SQLiteParameter("@vip_type", dr1["vip_type"]),
					new SQLiteParameter("@cls_no", dr1["cls_no"]),
					new SQLiteParameter("@cls_name", dr1["cls_name"]),
					new SQLiteParameter("@discount", dr1["discount"])
					                         };
                        dbPosItem.ExecuteSql(trans, strSql.ToString(), parameters);

                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                #endregion 会员卡类型分类折扣
                #region 促销打折分类

                // Same conditional clearing for this class table; it is the last section that
                // looks at isAll.
                if (!isAll)
                {
                    SQLiteDataReader dr23 = sqlDB.QueryReader("select 1 from t_rm_vipday_itemcls");
                    if (dr23 != null)
                    {
                        if (dr23.HasRows)
                        {
                            dbPosItem.ExecuteSql(trans, "delete from t_rm_vipday_itemcls", null);
                        }
                    }
                }
                else
                {
                    dbPosItem.ExecuteSql(trans, "delete from t_rm_vipday_itemcls ", null);
                }

                sqlS = "select * from t_rm_vipday_itemcls";
                sql = "select count(*) from t_rm_vipday_itemcls ";
                count = sqlDB.GetSingle(sql);
                pageSize = 100;
                pageCount = (count % pageSize) == 0 ? count / pageSize : (count / pageSize) + 1;
                strSql = new StringBuilder();
                // Two columns are copied per row, the class number and its discount.
                strSql.Append("insert or ignore into t_rm_vipday_itemcls (item_clsno,discount) ");
                strSql.Append("values (@item_clsno,@discount)");
                for (int i = 0; i < pageCount; i++)
                {
                    int tmp = i * pageSize;
                    DataTable dt = sqlDB.FindByPaging(sqlS, tmp, pageSize);
                    DataRowCollection drs = dt.Rows;
                    foreach (DataRow dr1 in drs)
                    {


                        SQLiteParameter[] parameters = {
					new SQLiteParameter("@item_clsno", dr1["item_clsno"]),
					new SQLiteParameter("@discount", dr1["discount"])};
                        dbPosItem.ExecuteSql(trans, strSql.ToString(), parameters);

                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                #endregion 促销打折分类
                #region 会员变量引用表

                // From here on each local table is emptied regardless of isAll, so an empty source
                // table leaves its local table empty after commit.
                dbPosItem.ExecuteSql(trans, "delete from t_rm_vip_reference ", null);
                sqlS = "select * from t_rm_vip_reference";
                sql = "select count(*) from t_rm_vip_reference ";
                count = sqlDB.GetSingle(sql);
                pageSize = 100;
                pageCount = (count % pageSize) == 0 ? count / pageSize : (count / pageSize) + 1;
                strSql = new StringBuilder();
                // Five columns are copied per row, including memo, which is passed through even
                // when the source holds DBNull.
                strSql.Append("insert or ignore into t_rm_vip_reference (vip_type,sys_var_id,sys_var_name,sys_var_value,memo) ");
                strSql.Append("values (@vip_type,@sys_var_id,@sys_var_name,@sys_var_value,@memo)");
                for (int i = 0; i < pageCount; i++)
                {
                    int tmp = i * pageSize;
                    DataTable dt = sqlDB.FindByPaging(sqlS, tmp, pageSize);
                    DataRowCollection drs = dt.Rows;
                    foreach (DataRow dr1 in drs)
                    {


                        SQLiteParameter[] parameters = {
					new SQLiteParameter("@vip_type", dr1["vip_type"]),
					new SQLiteParameter("@sys_var_id", dr1["sys_var_id"]),
					new SQLiteParameter("@sys_var_name", dr1["sys_var_name"]),
					new SQLiteParameter("@sys_var_value", dr1["sys_var_value"]),
					new SQLiteParameter("@memo", dr1["memo"])};
                        dbPosItem.ExecuteSql(trans, strSql.ToString(), parameters);

                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                #endregion 会员变量引用表
                #region 销售录入计算积分对象

                // Cleared unconditionally like the reference table, then refilled from the source
                // in pages of 100.
                dbPosItem.ExecuteSql(trans, "delete from t_rm_vipscorerule_saleflow ", null);
                sqlS = "select * from t_rm_vipscorerule_saleflow";
                sql = "select count(*) from t_rm_vipscorerule_saleflow ";
                count = sqlDB.GetSingle(sql);
                pageSize = 100;
                pageCount = (count % pageSize) == 0 ? count / pageSize : (count / pageSize) + 1;
                strSql = new StringBuilder();
                // Four columns are copied per row, keyed by flow_no together with item_no and
                // sheet_no from the source.
                strSql.Append("insert or ignore into t_rm_vipscorerule_saleflow (flow_no,item_no,sheet_no,var_value) ");
                strSql.Append("values (@flow_no,@item_no,@sheet_no,@var_value)");
                for (int i = 0; i < pageCount; i++)
                {
                    int tmp = i * pageSize;
                    DataTable dt = sqlDB.FindByPaging(sqlS, tmp, pageSize);
                    DataRowCollection drs = dt.Rows;
                    foreach (DataRow dr1 in drs)
                    {


                        SQLiteParameter[] parameters = {
					new SQLiteParameter("@flow_no", dr1["flow_no"]),
					new SQLiteParameter("@item_no", dr1["item_no"]),
					new SQLiteParameter("@sheet_no", dr1["sheet_no"]),
					new SQLiteParameter("@var_value", dr1["var_value"])};
                        dbPosItem.ExecuteSql(trans, strSql.ToString(), parameters);

                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                #endregion 销售录入计算积分对象
                #region 返利规则门店范围表

                // Cleared unconditionally; the rows that follow pair a sheet_no with a branch_no.
                dbPosItem.ExecuteSql(trans, "delete from t_rm_vipscorerule_branch ", null);
                sqlS = "select * from t_rm_vipscorerule_branch";
                sql = "select count(*) from t_rm_vipscorerule_branch ";
                count = sqlDB.GetSingle(sql);
                pageSize = 100;
                pageCount = (count % pageSize) == 0 ? count / pageSize : (count / pageSize) + 1;
                strSql = new StringBuilder();
                // Only two columns, so each insert binds just sheet_no and branch_no.
                strSql.Append("insert or ignore into t_rm_vipscorerule_branch (sheet_no,branch_no) ");
                strSql.Append("values (@sheet_no,@branch_no)");
                for (int i = 0; i < pageCount; i++)
                {
                    int tmp = i * pageSize;
                    DataTable dt = sqlDB.FindByPaging(sqlS, tmp, pageSize);
                    DataRowCollection drs = dt.Rows;
                    foreach (DataRow dr1 in drs)
                    {


                        SQLiteParameter[] parameters = {
					new SQLiteParameter("@sheet_no", dr1["sheet_no"]),
					new SQLiteParameter("@branch_no", dr1["branch_no"])};
                        dbPosItem.ExecuteSql(trans, strSql.ToString(), parameters);

                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                #endregion 返利规则门店范围表
                #region 返利规则明细对象

                // Cleared unconditionally before the rule detail rows are copied.
                dbPosItem.ExecuteSql(trans, "delete from t_rm_vipscorerule_detail ", null);
                sqlS = "select * from t_rm_vipscorerule_detail";
                sql = "select count(*) from t_rm_vipscorerule_detail ";
                count = sqlDB.GetSingle(sql);
                pageSize = 100;
                pageCount = (count % pageSize) == 0 ? count / pageSize : (count / pageSize) + 1;
                strSql = new StringBuilder();
                // Three columns, sheet_no, var_code and var_value, are copied per row.
                strSql.Append("insert or ignore into t_rm_vipscorerule_detail (sheet_no,var_code,var_value) ");
                strSql.Append("values (@sheet_no,@var_code,@var_value)");
                for (int i = 0; i < pageCount; i++)
                {
                    int tmp = i * pageSize;
                    DataTable dt = sqlDB.FindByPaging(sqlS, tmp, pageSize);
                    DataRowCollection drs = dt.Rows;
                    foreach (DataRow dr1 in drs)
                    {


                        SQLiteParameter[] parameters = {
					new SQLiteParameter("@sheet_no", dr1["sheet_no"]),
					new SQLiteParameter("@var_code", dr1["var_code"]),
					new SQLiteParameter("@var_value", dr1["var_value"])};
                        dbPosItem.ExecuteSql(trans, strSql.ToString(), parameters);

                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                #endregion 返利规则明细对象
                #region 积分返利规则主表

                // Cleared unconditionally before the rule master rows are copied.
                dbPosItem.ExecuteSql(trans, "delete from t_rm_vipscorerule_master ", null);
                sqlS = "select * from t_rm_vipscorerule_master";
                sql = "select count(*) from t_rm_vipscorerule_master ";
                count = sqlDB.GetSingle(sql);
                pageSize = 100;
                pageCount = (count % pageSize) == 0 ? count / pageSize : (count / pageSize) + 1;
                strSql = new StringBuilder();
                // Fourteen columns, matched one to one with the parameters built from each source
                // row below.
                strSql.Append("insert or ignore into t_rm_vipscorerule_master (sheet_no,sheet_memo,begin_date,end_date,vip_type,oper_date,oper_man,confirm_date,confirm_man,stop_date,stop_man,range_flag,approve_flag,oper_branch) ");
                strSql.Append("values (@sheet_no,@sheet_memo,@begin_date,@end_date,@vip_type,@oper_date,@oper_man,@confirm_date,@confirm_man,@stop_date,@stop_man,@range_flag,@approve_flag,@oper_branch)");
                for (int i = 0; i < pageCount; i++)
                {
                    int tmp = i * pageSize;
                    DataTable dt = sqlDB.FindByPaging(sqlS, tmp, pageSize);
                    DataRowCollection drs = dt.Rows;
                    foreach (DataRow dr1 in drs)
                    {


                        // Date and operator columns such as begin_date, confirm_date and stop_man
                        // are bound as whatever object the source row holds, so their stored type
                        // follows the source.
                        SQLiteParameter[] parameters = {
					new SQLiteParameter("@sheet_no", dr1["sheet_no"]),
					new SQLiteParameter("@sheet_memo", dr1["sheet_memo"]),
					new SQLiteParameter("@begin_date", dr1["begin_date"]),
					new SQLiteParameter("@end_date", dr1["end_date"]),
					new SQLiteParameter("@vip_type", dr1["vip_type"]),
					new SQLiteParameter("@oper_date", dr1["oper_date"]),
					new SQLiteParameter("@oper_man",dr1["oper_man"]),
					new SQLiteParameter("@confirm_date",dr1["confirm_date"]),
					new SQLiteParameter("@confirm_man", dr1["confirm_man"]),
					new SQLiteParameter("@stop_date",dr1["stop_date"]),
					new SQLiteParameter("@stop_man",dr1["stop_man"]),
					new SQLiteParameter("@range_flag",dr1["range_flag"]),
					new SQLiteParameter("@approve_flag",dr1["approve_flag"]),
                    new SQLiteParameter("@oper_branch",dr1["oper_branch"])};
                        dbPosItem.ExecuteSql(trans, strSql.ToString(), parameters);

                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                #endregion 积分返利规则主表
                #region 积分积分兑换规则
                // Cleared unconditionally before the exchange settings are copied.
                dbPosItem.ExecuteSql(trans, "delete from t_rm_vip_set ", null);
                sqlS = "select * from t_rm_vip_set";
                sql = "select count(*) from t_rm_vip_set ";
                count = sqlDB.GetSingle(sql);
                pageSize = 100;
                pageCount = (count % pageSize) == 0 ? count / pageSize : (count / pageSize) + 1;
                strSql = new StringBuilder();
                // Eight columns are copied per row, including the low_amt and high_amt values
                // exactly as the source stores them.
                strSql.Append("insert or ignore into t_rm_vip_set (vip_type,jf_type,vip_item_cls,low_amt,high_amt,vip_amt,vip_num,memo) ");
                strSql.Append("values (@vip_type,@jf_type,@vip_item_cls,@low_amt,@high_amt,@vip_amt,@vip_num,@memo)");
                for (int i = 0; i < pageCount; i++)
                {
                    int tmp = i * pageSize;
                    DataTable dt = sqlDB.FindByPaging(sqlS, tmp, pageSize);
                    DataRowCollection drs = dt.Rows;
                    foreach (DataRow dr1 in drs)
                    {


                        SQLiteParameter[] parameters = {
					new SQLiteParameter("@vip_type", dr1["vip_type"]),
					new SQLiteParameter("@jf_type", dr1["jf_type"]),
					new SQLiteParameter("@vip_item_cls", dr1["vip_item_cls"]),
					new SQLiteParameter("@low_amt", dr1["low_amt"]),
					new SQLiteParameter("@high_amt", dr1["high_amt"]),
					new SQLiteParameter("@vip_amt",dr1["vip_amt"]),
					new SQLiteParameter("@vip_num", dr1["vip_num"]),
					new SQLiteParameter("@memo", dr1["memo"])};
                        dbPosItem.ExecuteSql(trans, strSql.ToString(), parameters);

                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                #endregion 积分积分兑换规则
                #region 所赠予券范围

                // Cleared unconditionally; like the score-rule branch table, rows pair a sheet_no
                // with a branch_no.
                dbPosItem.ExecuteSql(trans, "delete from t_rm_vipscoregift_branch ", null);
                sqlS = "select * from t_rm_vipscoregift_branch";
                sql = "select count(*) from t_rm_vipscoregift_branch ";
                count = sqlDB.GetSingle(sql);
                pageSize = 100;
                pageCount = (count % pageSize) == 0 ? count / pageSize : (count / pageSize) + 1;
                strSql = new StringBuilder();
                strSql.Append("insert or ignore into t_rm_vipscoregift_branch (sheet_no,branch_no) ");
                strSql.Append("values (@sheet_no,@branch_no)");
                for (int i = 0; i < pageCount; i++)
                {
                    int tmp = i * pageSize;
                    DataTable dt = sqlDB.FindByPaging(sqlS, tmp, pageSize);
                    DataRowCollection drs = dt.Rows;
                    foreach (DataRow dr1 in drs)
                    {


                        SQLiteParameter[] parameters = {
					new SQLiteParameter("@sheet_no", dr1["sheet_no"]),
					new SQLiteParameter("@branch_no", dr1["branch_no"])};
                        dbPosItem.ExecuteSql(trans, strSql.ToString(), parameters);

                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                #endregion 所赠予券范围
                #region 促销赠送券明细表

                // Cleared unconditionally before the gift detail rows are copied.
                dbPosItem.ExecuteSql(trans, "delete from t_rm_vipscoregift_detail ", null);
                sqlS = "select * from t_rm_vipscoregift_detail";
                sql = "select count(*) from t_rm_vipscoregift_detail ";
                count = sqlDB.GetSingle(sql);
                pageSize = 100;
                pageCount = (count % pageSize) == 0 ? count / pageSize : (count / pageSize) + 1;
                strSql = new StringBuilder();
                // Two columns, sheet_no and var_code, are copied per row.
                strSql.Append("insert or ignore into t_rm_vipscoregift_detail (sheet_no,var_code) ");
                strSql.Append("values (@sheet_no,@var_code)");
                for (int i = 0; i < pageCount; i++)
                {
                    int tmp = i * pageSize;
                    DataTable dt = sqlDB.FindByPaging(sqlS, tmp, pageSize);
                    DataRowCollection drs = dt.Rows;
                    foreach (DataRow dr1 in drs)
                    {


                        SQLiteParameter[] parameters = {
					new SQLiteParameter("@sheet_no", dr1["sheet_no"]),
					new SQLiteParameter("@var_code", dr1["var_code"])};
                        dbPosItem.ExecuteSql(trans, strSql.ToString(), parameters);

                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                #endregion 促销赠送券明细表
                #region 促销赠送券主表

                // Cleared unconditionally; this is the last table replaced inside the transaction.
                dbPosItem.ExecuteSql(trans, "delete from t_rm_vipscoregift_master ", null);
                sqlS = "select * from t_rm_vipscoregift_master";
                sql = "select count(*) from t_rm_vipscoregift_master ";
                count = sqlDB.GetSingle(sql);
                pageSize = 100;
                pageCount = (count % pageSize) == 0 ? count / pageSize : (count / pageSize) + 1;
                strSql = new StringBuilder();
                // Seventeen columns, the widest insert here; each must have a same-named parameter
                // in the array built per row.
                strSql.Append("insert or ignore into t_rm_vipscoregift_master (sheet_no,sheet_memo,begin_date,end_date,vip_type,buy_amt,gift_score,oper_date,oper_man,confirm_date,confirm_man,stop_date,stop_man,range_flag,approve_flag,oper_branch,gift_type) ");
                strSql.Append("values (@sheet_no,@sheet_memo,@begin_date,@end_date,@vip_type,@buy_amt,@gift_score,@oper_date,@oper_man,@confirm_date,@confirm_man,@stop_date,@stop_man,@range_flag,@approve_flag,@oper_branch,@gift_type)");
                for (int i = 0; i < pageCount; i++)
                {
                    int tmp = i * pageSize;
                    DataTable dt = sqlDB.FindByPaging(sqlS, tmp, pageSize);
                    DataRowCollection drs = dt.Rows;
                    foreach (DataRow dr1 in drs)
                    {


                        // Values come from the source row by column name, so a source table
                        // without gift_type or any other listed column throws and undoes the whole
                        // import.
                        SQLiteParameter[] parameters = {
					new SQLiteParameter("@sheet_no", dr1["sheet_no"]),
					new SQLiteParameter("@sheet_memo", dr1["sheet_memo"]),
					new SQLiteParameter("@begin_date", dr1["begin_date"]),
					new SQLiteParameter("@end_date", dr1["end_date"]),
					new SQLiteParameter("@vip_type", dr1["vip_type"]),
					new SQLiteParameter("@buy_amt", dr1["buy_amt"]),
					new SQLiteParameter("@gift_score", dr1["gift_score"]),
					new SQLiteParameter("@oper_date", dr1["oper_date"]),
					new SQLiteParameter("@oper_man",dr1["oper_man"]),
					new SQLiteParameter("@confirm_date", dr1["confirm_date"]),
					new SQLiteParameter("@confirm_man", dr1["confirm_man"]),
					new SQLiteParameter("@stop_date", dr1["stop_date"]),
					new SQLiteParameter("@stop_man",dr1["stop_man"]),
					new SQLiteParameter("@range_flag",dr1["range_flag"]),
					new SQLiteParameter("@approve_flag",dr1["approve_flag"]),
					new SQLiteParameter("@oper_branch",dr1["oper_branch"]),
                    new SQLiteParameter("@gift_type",dr1["gift_type"])};
                        dbPosItem.ExecuteSql(trans, strSql.ToString(), parameters);

                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }

                #endregion 促销赠送券主表

                // Commit happens only after all thirteen tables have been cleared and refilled, so
                // a failure in any section leaves every table as it was before the call.
                trans.Commit();
                // Cleared right after commit so that, if a call below throws, the catch block does
                // not try to roll back a transaction that is already committed.
                trans = null;
                // These calls run after the commit and receive the source helper, one per imported
                // table. An exception here still reaches the caller, even though the imported data
                // stays committed.
                UpdateSpecialBreakPoint("t_rm_vip_type", sqlDB);
                UpdateSpecialBreakPoint("t_rm_vip_discount", sqlDB);
                UpdateSpecialBreakPoint("t_rm_vip_cls_discount", sqlDB);
                UpdateSpecialBreakPoint("t_rm_vipday_itemcls", sqlDB);
                UpdateSpecialBreakPoint("t_rm_vip_reference", sqlDB);
                UpdateSpecialBreakPoint("t_rm_vipscorerule_saleflow", sqlDB);
                UpdateSpecialBreakPoint("t_rm_vipscorerule_branch", sqlDB);
                UpdateSpecialBreakPoint("t_rm_vipscorerule_detail", sqlDB);
                UpdateSpecialBreakPoint("t_rm_vipscorerule_master", sqlDB);
                UpdateSpecialBreakPoint("t_rm_vip_set", sqlDB);
                UpdateSpecialBreakPoint("t_rm_vipscoregift_detail", sqlDB);
                UpdateSpecialBreakPoint("t_rm_vipscoregift_branch", sqlDB);
                UpdateSpecialBreakPoint("t_rm_vipscoregift_master", sqlDB);

            }
            catch (Exception ex)
            {
                // A null trans means either no transaction was begun yet or it was already
                // committed; in both cases there is nothing to roll back.
                if (trans != null)
                {
                    // Undoes every delete and insert made so far across all sections.
                    trans.Rollback();
                }
                // The exception is rethrown after the rollback, so the caller still learns that
                // the import failed.
                throw ex;
            }
            finally
            {
                // The source file is closed on success and on failure alike; the local connection
                // behind dbPosItem is not closed here.
                sqlDB.CloseLite();
            }


        }

        #endregion
    }
}
