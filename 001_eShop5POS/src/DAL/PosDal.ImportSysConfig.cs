/*
 * Copies configuration tables from a downloaded SQLite package file into the POS's local database,
 * and offers a few small reads and writes on that local database. Each Import method opens the
 * package through a SqlLiteHelper and starts a transaction on the dbPosItem connection. It then
 * clears the target table, fully or by key, reads the package table in pages and inserts each row
 * under the same column names. On failure it rolls back when a transaction is still held and
 * rethrows only the message, and a finally block closes the package connection. Several imports
 * record a break point for the table after the commit, passing the package helper while it is
 * still open.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;

namespace eShop5POS.DAL
{
    /// <summary>
    /// 系统数据访问层(供POS端使用)
    /// </summary>
    public partial class PosDal : DalBase
    {
        #region 系统配置
        #region 控制台
        /// <summary>
        /// 下载显示器信息
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void Import_t_sys_pos_display(string sqliteFile)
        {
            // Reads the display settings from the package and replaces the local rows with them.
            // The package is only read, so the transaction covers just the local delete and the
            // inserts.
            SqlLiteHelper dbSqlLite = new SqlLiteHelper();
            SQLiteTransaction oltx = null;
            string selectSql = string.Empty;
            string selectCountSql = string.Empty;
            try
            {
                dbSqlLite.ConnectionString = GetLocalConnStr(sqliteFile);
                dbSqlLite.OpenLite();
                // The transaction starts before the delete, so a failing insert later rolls the
                // table back to its old contents instead of leaving it empty.
                oltx = dbPosItem.Conn.BeginTransaction();
                dbPosItem.ExecuteSql(oltx, "delete from t_sys_pos_display", null);
                selectSql = "select * from t_sys_pos_display";
                selectCountSql = "select count(*) from t_sys_pos_display";
                // The package row count decides the number of pages. An empty package table gives
                // zero pages, so the loop is skipped and the commit leaves the local table empty.
                int count = dbSqlLite.GetSingle(selectCountSql);
                int pagesize = 100;
                // Ceiling division: 250 rows give 250 % 100 = 50, so 2 + 1 = 3 pages, while 200
                // rows give exactly 2 pages.
                int totalpage = count % pagesize == 0 ? count / pagesize : count / pagesize + 1;
                StringBuilder sb = new StringBuilder();
                // Insert or ignore makes SQLite skip a row that would break a uniqueness
                // constraint on the local table instead of aborting the import. The statement text
                // is the same for every row and only the parameters change.
                sb.Append("insert or ignore into t_sys_pos_display(flowid,dev_name,dev_std,port_type,baudrate,parity,databit,stopbit,flag_dtr,flag_rts,disp_lines,disp_lang,disp_length,init_cmd,disp_cmd_10,disp_cmd_11,disp_cmd_12,disp_cmd_20,disp_cmd_21,disp_cmd_22,disp_light,disp_black,disp_price,disp_total,disp_paid,disp_chge,func_sound,sound_cmd1,sound_cmd2,sound_cmd3)");
                sb.Append(" values (@flowid,@dev_name,@dev_std,@port_type,@baudrate,@parity,@databit,@stopbit,@flag_dtr,@flag_rts,@disp_lines,@disp_lang,@disp_length,@init_cmd,@disp_cmd_10,@disp_cmd_11,@disp_cmd_12,@disp_cmd_20,@disp_cmd_21,@disp_cmd_22,@disp_light,@disp_black,@disp_price,@disp_total,@disp_paid,@disp_chge,@func_sound,@sound_cmd1,@sound_cmd2,@sound_cmd3)");
                int startIndex = 0;
                for (int i = 0; i < totalpage; i++)
                {
                    // Offsets run 0, 100, 200 and so on, and FindByPaging gets the offset and the
                    // page size, so each call returns the next slice of the same select.
                    startIndex = i * pagesize;
                    DataTable dtPage = dbSqlLite.FindByPaging(selectSql, startIndex, pagesize);
                    DataRowCollection rowList = dtPage.Rows;
                    foreach (DataRow row in rowList)
                    {
                        // Each parameter takes the package column of the same name. A missing
                        // column makes the DataRow indexer throw, and the whole import rolls back.
                        SQLiteParameter[] parameters = { 
						        new SQLiteParameter("@flowid",row["flowid"])
								,new SQLiteParameter("@dev_name",row["dev_name"])
                                , new SQLiteParameter("@dev_std",row["dev_std"])
                                , new SQLiteParameter("@port_type",row["port_type"])
                                , new SQLiteParameter("@baudrate",row["baudrate"])
                                , new SQLiteParameter("@parity",row["parity"])
                                , new SQLiteParameter("@databit",row["databit"])
                                , new SQLiteParameter("@stopbit",row["stopbit"])
                                , new SQLiteParameter("@flag_dtr",row["flag_dtr"])
                                , new SQLiteParameter("@flag_rts",row["flag_rts"])
                                , new SQLiteParameter("@disp_lines",row["disp_lines"])
                                , new SQLiteParameter("@disp_lang",row["disp_lang"])
                                , new SQLiteParameter("@disp_length",row["disp_length"])
                                , new SQLiteParameter("@init_cmd",row["init_cmd"])
                                , new SQLiteParameter("@disp_cmd_10",row["disp_cmd_10"])
                                , new SQLiteParameter("@disp_cmd_11",row["disp_cmd_11"])
                                , new SQLiteParameter("@disp_cmd_12",row["disp_cmd_12"])
                                , new SQLiteParameter("@disp_cmd_20",row["disp_cmd_20"])
                                , new SQLiteParameter("@disp_cmd_21",row["disp_cmd_21"])
                                , new SQLiteParameter("@disp_cmd_22",row["disp_cmd_22"])
                                , new SQLiteParameter("@disp_light",row["disp_light"])
                                , new SQLiteParameter("@disp_black",row["disp_black"])
                                , new SQLiteParameter("@disp_price",row["disp_price"])
                                , new SQLiteParameter("@disp_total",row["disp_total"])
                                , new SQLiteParameter("@disp_paid",row["disp_paid"])
                                , new SQLiteParameter("@disp_chge",row["disp_chge"])
                                , new SQLiteParameter("@func_sound",row["func_sound"])
                                , new SQLiteParameter("@sound_cmd1",row["sound_cmd1"])
                                , new SQLiteParameter("@sound_cmd2",row["sound_cmd2"])
                                , new SQLiteParameter("@sound_cmd3",row["sound_cmd3"])
                        };
                        // Each insert runs inside oltx, so none of the rows are visible to other
                        // readers until the commit.
                        dbPosItem.ExecuteSql(oltx, sb.ToString(), parameters);
                    }
                    if (dtPage != null)
                    {
                        dtPage.Dispose();
                    }
                }
                // Clearing oltx after the commit stops the catch block from calling Rollback on a
                // transaction that has already been committed.
                oltx.Commit(); oltx = null;
            }
            catch (Exception ex)
            {
                if (oltx != null)
                {
                    oltx.Rollback();
                }
                // Only the message is carried into the new Exception; the original exception type
                // and stack trace do not reach the caller.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Only the package connection is closed here; the dbPosItem connection is left as
                // it is.
                dbSqlLite.CloseLite();
            }
        }
        #endregion
        #region 小票打印机
        /// <summary>
        /// 下载小票机信息
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void Import_t_sys_pos_printer(string sqliteFile)
        {
            // Follows the same steps as the display import, but for the receipt printer table and
            // its own column list.
            SqlLiteHelper dbSqlLite = new SqlLiteHelper();
            SQLiteTransaction oltx = null;
            string selectSql = string.Empty;
            string selectCountSql = string.Empty;
            try
            {
                dbSqlLite.ConnectionString = GetLocalConnStr(sqliteFile);
                dbSqlLite.OpenLite();
                oltx = dbPosItem.Conn.BeginTransaction();
                dbPosItem.ExecuteSql(oltx, "delete from t_sys_pos_printer", null);
                selectSql = "select * from t_sys_pos_printer";
                selectCountSql = "select count(*) from t_sys_pos_printer";
                int count = dbSqlLite.GetSingle(selectCountSql);
                int pagesize = 100;
                // With 100 rows per page, for example 101 printers give 1 + 1 = 2 pages, and the
                // second page holds a single row.
                int totalpage = count % pagesize == 0 ? count / pagesize : count / pagesize + 1;
                StringBuilder sb = new StringBuilder();
                sb.Append("insert or ignore into t_sys_pos_printer(flowid,dev_name,dev_std,port_type,baudrate,parity,databit,stopbit,flag_dtr,flag_rts,printer_hz,printer_type,printer_delay,printer_init,printer_big,printer_cut)");
                sb.Append(" values (@flowid,@dev_name,@dev_std,@port_type,@baudrate,@parity,@databit,@stopbit,@flag_dtr,@flag_rts,@printer_hz,@printer_type,@printer_delay,@printer_init,@printer_big,@printer_cut)");
                int startIndex = 0;
                for (int i = 0; i < totalpage; i++)
                {
                    startIndex = i * pagesize;
                    DataTable dtPage = dbSqlLite.FindByPaging(selectSql, startIndex, pagesize);
                    DataRowCollection rowList = dtPage.Rows;
                    foreach (DataRow row in rowList)
                    {
                        // The parameter names match the placeholders in the insert text one to
                        // one. Adding a column means adding it in the column list, the values list
                        // and here.
                        SQLiteParameter[] parameters = { 
						        new SQLiteParameter("@flowid",row["flowid"])
								,new SQLiteParameter("@dev_name",row["dev_name"])
                                , new SQLiteParameter("@dev_std",row["dev_std"])
                                , new SQLiteParameter("@port_type",row["port_type"])
                                , new SQLiteParameter("@baudrate",row["baudrate"])
                                , new SQLiteParameter("@parity",row["parity"])
                                , new SQLiteParameter("@databit",row["databit"])
                                , new SQLiteParameter("@stopbit",row["stopbit"])
                                , new SQLiteParameter("@flag_dtr",row["flag_dtr"])
                                , new SQLiteParameter("@flag_rts",row["flag_rts"])
                                , new SQLiteParameter("@printer_hz",row["printer_hz"])
                                , new SQLiteParameter("@printer_type",row["printer_type"])
                                , new SQLiteParameter("@printer_delay",row["printer_delay"])
                                , new SQLiteParameter("@printer_init",row["printer_init"])
                                , new SQLiteParameter("@printer_big",row["printer_big"])
                                , new SQLiteParameter("@printer_cut",row["printer_cut"])
                        };
                        dbPosItem.ExecuteSql(oltx, sb.ToString(), parameters);
                    }
                    if (dtPage != null)
                    {
                        dtPage.Dispose();
                    }
                }
                // As in the display import, oltx is cleared so the catch cannot roll back a
                // committed transaction.
                oltx.Commit(); oltx = null;
            }
            catch (Exception ex)
            {
                if (oltx != null)
                {
                    oltx.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                dbSqlLite.CloseLite();
            }
        }
        #endregion
        #endregion

        #region 常用
        /// <summary>
        /// 获取本地支付方式信息 电子支付JAVA调用
        /// </summary>
        /// <returns></returns>
        public int GetPaymentNumInfo()
        {
            // Counts the local payment rows by loading the whole table and taking its row count.
            // Any failure is rethrown as a plain Exception with the same message.
            int count = 0;
            try
            {
                count = dbPosItem.GetData("select * from t_bd_payment_info").Rows.Count;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return count;
        }
        /// <summary>
        /// 获取本地方案规则数量
        /// </summary>
        /// <returns></returns>
        public int GetPlanRuleNumInfo()
        {
            // Counts plan rules the same way: it loads every row of t_rm_plan_rule and returns the
            // row count.
            int count = 0;
            try
            {
                count = dbPosItem.GetData("select * from t_rm_plan_rule").Rows.Count;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return count;
        }
        /// <summary>
        /// 获取系统变量值 JAVA调用
        /// </summary>
        /// <returns></returns>
        public string GetSystemVarValue(string sysVarId)
        {
            // Returns an empty string when no row has this id. Otherwise it returns the first
            // column of the first row, trimmed.
            string strVarValue = "";
            try
            {
                // A null id becomes an empty string, and every single quote is doubled so the id
                // stays inside the SQL literal. For example, O'K is sent as 'O''K'.
                DataTable dt = dbPosItem.GetData("select sys_var_value from t_sys_system where sys_var_id='" + (sysVarId ?? "").Replace("'", "''") + "'");
                if (dt.Rows.Count > 0)
                {
                    // A DBNull value in the column becomes an empty string through ToString.
                    strVarValue = dt.Rows[0][0].ToString().Trim();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return strVarValue;
        }
        /// <summary>
        /// 保存系统变量值 JAVA调用
        /// </summary>
        /// <returns></returns>
        public void SaveSystemVarValue(string sysVarId, string sysVarValue)
        {
            try
            {
                // Delete-then-insert works as an upsert: every existing row with this id is
                // removed, then one new row is written.
                dbPosItem.ExecuteSql("delete from t_sys_system where sys_var_id='" + (sysVarId ?? "").Replace("'", "''") + "'");
                // The id and the value are quoted the same way as in the lookup, with null
                // becoming an empty string, so saving null stores an empty value.
                dbPosItem.ExecuteSql("insert into t_sys_system (sys_var_id,sys_var_value) values('" + (sysVarId ?? "").Replace("'", "''") + "','" + (sysVarValue ?? "").Replace("'", "''") + "')");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion
        #region 单品控制厨房打印
        /// <summary>
        /// 单品控制厨房打印
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isGetAll">是否全部下载</param>
        public void ImportItemKitchenPrintInfo(string sqliteFile, bool isGetAll)
        {
            // A full run clears the kitchen print table. An incremental run deletes the local
            // setups of each item listed in the package's t_sys_cm_data, then deletes again for
            // each incoming row before inserting it.
            SqlLiteHelper dbSqlLite = new SqlLiteHelper();
            SQLiteTransaction oltx = null;
            string selectSql = string.Empty;
            string selectCountSql = string.Empty;
            try
            {
                dbSqlLite.ConnectionString = GetLocalConnStr(sqliteFile);
                dbSqlLite.OpenLite();
                oltx = dbPosItem.Conn.BeginTransaction();
                if (!isGetAll)
                {
                    // The reader runs on the package connection while the deletes run in the local
                    // transaction. Each key1 is trimmed and its quotes doubled before it goes into
                    // the SQL.
                    using (SQLiteDataReader dr = dbSqlLite.QueryReader("select key1 from t_sys_cm_data"))
                    {
                        while (dr.Read())
                        {
                            dbPosItem.ExecuteSql(oltx, "delete from t_bd_item_print_setup where item_no = '" + dr[0].ToString().Trim().Replace("'", "''") + "'", null);
                        }
                        dr.Close();
                    }
                }
                else
                {
                    // A full download empties the whole table, so the per-row delete further down
                    // is skipped.
                    dbPosItem.ExecuteSql(oltx, "delete from t_bd_item_print_setup", null);
                }
                selectSql = "select * from t_bd_item_print_setup";
                selectCountSql = "select count(*) from t_bd_item_print_setup";
                int count = dbSqlLite.GetSingle(selectCountSql);
                int pagesize = 100;
                int totalpage = count % pagesize == 0 ? count / pagesize : count / pagesize + 1;
                StringBuilder sb = new StringBuilder();
                sb.Append("insert or ignore into t_bd_item_print_setup (item_no ,Label_print ,Kitchen_print1 ,Kitchen_print2 ,Kitchen_print3 ,Kitchen_print4) ");
                sb.Append("values ( @item_no ,@Label_print ,@Kitchen_print1 ,@Kitchen_print2 ,@Kitchen_print3 ,@Kitchen_print4 )");
                int startIndex = 0;
                for (int i = 0; i < totalpage; i++)
                {
                    startIndex = i * pagesize;
                    DataTable dtPage = dbSqlLite.FindByPaging(selectSql, startIndex, pagesize);
                    DataRowCollection rowList = dtPage.Rows;
                    foreach (DataRow row in rowList)
                    {
                        if (!isGetAll)
                        {
                            // This delete compares trim(item_no), so a local row stored with
                            // padding spaces is still removed before the incoming row of the same
                            // item is inserted.
                            dbPosItem.ExecuteSql(oltx, "delete from t_bd_item_print_setup where trim(item_no)= '" + row["item_no"].ToString().Trim().Replace("'", "''") + "'", null);
                        }
                        SQLiteParameter[] parameters = { 
						     new SQLiteParameter("@item_no",row["item_no"])             //编码
                             ,new SQLiteParameter("@Label_print",row["Label_print"])    //打印标签数量
                             ,new SQLiteParameter("@Kitchen_print1",row["Kitchen_print1"]) //厨房打印机1  如果值大于0，则直接向相应厨房打印机发送打印数据
                             ,new SQLiteParameter("@Kitchen_print2",row["Kitchen_print2"])  //厨房打印机2
                             ,new SQLiteParameter("@Kitchen_print3",row["Kitchen_print3"])   //厨房打印机3
                             ,new SQLiteParameter("@Kitchen_print4",row["Kitchen_print4"])   //厨房打印机4
                        };
                        dbPosItem.ExecuteSql(sb.ToString(), parameters);
                    }
                    if (dtPage != null)
                    {
                        dtPage.Dispose();
                    }
                }
                // Clearing oltx here means that if UpdateBreakPoint throws, the catch does not try
                // to roll back the already committed data. The break point is recorded only once
                // the data is committed.
                oltx.Commit(); oltx = null;
                // Passes the package helper while it is still open; the finally block closes it
                // afterwards.
                UpdateBreakPoint("t_bd_item_print_setup", dbSqlLite);
            }
            catch (Exception ex)
            {
                if (oltx != null)
                {
                    oltx.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                dbSqlLite.CloseLite();
            }
        }
        #endregion

        /// <summary>
        /// 2021-3-24临时方法，处理前空格格式错误问题
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool UpdateTrim(string path)
        {
            //连接本地DB
            SqlLiteHelper dbSqlLite = new SqlLiteHelper();
            // Runs a fixed list of updates that strip trailing spaces with rtrim from code and
            // name columns of the item, branch, member, operator and system tables.
            try
            {
                //连接本地DB
                dbSqlLite.ConnectionString ="Data Source=" + path +";Emulator=True;Encoding=UTF8;";
                // The connection string is built straight from path, not through GetLocalConnStr
                // as the imports do.
                dbSqlLite.OpenLite();
                foreach (var sb in new System.Collections.Generic.List<string>
                {
                    "update t_bd_item_cls set item_clsno = rtrim(item_clsno), item_clsname = rtrim(item_clsname), cls_parent = rtrim(cls_parent) ",
                    " update t_bd_item_brand set item_brand = rtrim(item_brand), item_brandname = rtrim(item_brandname), brand_parent = rtrim(brand_parent)",
                    " update t_bd_item_info set item_no = rtrim(item_no), item_name = rtrim(item_name), item_clsno = rtrim(item_clsno), item_brand = rtrim(item_brand), item_rem = rtrim(item_rem), item_supcust = rtrim(item_supcust)",
                    "  update t_bd_item_barcode set item_no = rtrim(item_no), item_barcode = rtrim(item_barcode)",
                    "   update t_im_barcode_stock set item_no = rtrim(item_no), item_barcode = rtrim(item_barcode)",
                    "  update t_bd_item_combsplit set item_no = rtrim(item_no), comb_item_no = rtrim(comb_item_no)",
                    "   update t_bd_item_print set item_no = rtrim(item_no)",
                    "     update t_bd_branch_info set branch_no = rtrim(branch_no),branch_name = rtrim(branch_name),branch_clsno = rtrim(branch_clsno),ref_branch_no = rtrim(ref_branch_no)",
                    "    update t_pc_branch_price set item_no = rtrim(item_no), branch_no = rtrim(branch_no)",
                    "  update t_rm_vip_info set card_id = rtrim(card_id),card_no = rtrim(card_no),vip_name=rtrim(vip_name),vip_tel=rtrim(vip_tel),mobile=rtrim(mobile),branch_no=rtrim(branch_no)",
                    "    update t_rm_saleman set branch_no = rtrim(branch_no),sale_id = rtrim(sale_id),sale_name=rtrim(sale_name)",
                    "    update  t_rm_balance set item_no = rtrim(item_no)",
                    "     update t_sys_operator set  oper_id=rtrim(oper_id)",
                    "     update t_sys_oper_data_grant set oper_id = rtrim(oper_id),data_no = rtrim(data_no) ",
                    "    update t_sys_cm_datapic set key1=rtrim(key1)",
                    "   update t_sys_system set sys_var_id = rtrim(sys_var_id),sys_var_name = rtrim(sys_var_name),sys_var_value = rtrim(sys_var_value) "
                })
                {
                    // The statements run one by one through dbPosItem. The catch sits outside the
                    // loop, so the first failing statement skips all the ones after it, and the
                    // error is discarded.
                    dbPosItem.ExecuteSql(sb);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                //关闭连接
                dbSqlLite.CloseLite();
                dbSqlLite = null;
            }
            // The method returns true whether or not the updates ran, so a caller cannot tell from
            // the result that one failed.
            return true;
        }

        /// <summary>
        /// 机构方案收银格式表信息 jgfabj
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isGetAll"></param>
        public void ImportSysBranchCashierStyle(string sqliteFile, bool isGetAll)
        {
            // For each incoming row, every local row with the same branch_no is deleted before the
            // insert, in both modes. Each branch in the package therefore ends with one style. If
            // the package holds two rows for branch A, the second replaces the first.
            SqlLiteHelper dbSqlLite = new SqlLiteHelper();
            SQLiteTransaction oltx = null;
            string selectSql = string.Empty;
            string selectCountSql = string.Empty;
            try
            {
                dbSqlLite.ConnectionString = GetLocalConnStr(sqliteFile);
                dbSqlLite.OpenLite();
                oltx = dbPosItem.Conn.BeginTransaction();
                //选择全部下载
                if (isGetAll)
                {
                    // A full download clears the table first. An incremental run keeps the rows of
                    // branches that are not in the package.
                    dbPosItem.ExecuteSql(oltx, "delete from t_sys_branch_cashierstyle", null);
                }
                selectSql = "select * from t_sys_branch_cashierstyle";
                selectCountSql = "select count(*) from t_sys_branch_cashierstyle";
                int count = dbSqlLite.GetSingle(selectCountSql);
                int pagesize = 100;
                int totalpage = count % pagesize == 0 ? count / pagesize : count / pagesize + 1;
                StringBuilder sb = new StringBuilder();
                sb.Append("insert or ignore into t_sys_branch_cashierstyle (branch_no,style_no,oper_id,oper_date) ");
                sb.Append("values (@branch_no,@style_no,@oper_id,@oper_date)");
                int startIndex = 0;
                for (int i = 0; i < totalpage; i++)
                {
                    startIndex = i * pagesize;
                    DataTable dtPage = dbSqlLite.FindByPaging(selectSql, startIndex, pagesize);
                    DataRowCollection rowList = dtPage.Rows;
                    foreach (DataRow row in rowList)
                    {
                        // branch_no is trimmed and its quotes doubled for the literal. The insert
                        // below uses the untrimmed value from the row.
                        dbPosItem.ExecuteSql(oltx, string.Format("delete from t_sys_branch_cashierstyle where branch_no= '{0}'  ",
                                                     row["branch_no"].ToString().Trim().Replace("'", "''")), null);
                        SQLiteParameter[] parameters = { 
						     new SQLiteParameter("@branch_no",row["branch_no"])  
                             ,new SQLiteParameter("@style_no",row["style_no"])
                             ,new SQLiteParameter("@oper_id",row["oper_id"])
                             ,new SQLiteParameter("@oper_date",row["oper_date"])
                        };
                        dbPosItem.ExecuteSql(oltx, sb.ToString(), parameters);
                    }
                    dtPage.Dispose();
                }
                oltx.Commit();
                // The date break point for this table is written only after the commit, through
                // the package helper before it is closed.
                UpdateDateBreakPoint("t_sys_branch_cashierstyle", dbSqlLite);
            }
            catch (Exception ex)
            {
                if (oltx != null)
                {
                    oltx.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                dbSqlLite.CloseLite();
            }
        }
        /// <summary>
        /// 机构包材出品支持 jgbccp
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isGetAll"></param>
        public void ImportSysBranchFormatSupport(string sqliteFile, bool isGetAll)
        {
            // Works like the cashier-style import, except that an incremental delete matches
            // branch_no and format_no together, so one branch can keep several formats.
            SqlLiteHelper dbSqlLite = new SqlLiteHelper();
            SQLiteTransaction oltx = null;
            string selectSql = string.Empty;
            string selectCountSql = string.Empty;
            try
            {
                dbSqlLite.ConnectionString = GetLocalConnStr(sqliteFile);
                dbSqlLite.OpenLite();
                oltx = dbPosItem.Conn.BeginTransaction();
                // A full download empties the local table first; an incremental run keeps the rows
                // missing from the package.
                if (isGetAll)
                {
                    dbPosItem.ExecuteSql(oltx, "delete from t_sys_branch_formatsupport", null);
                }
                selectSql = "select * from t_sys_branch_formatsupport";
                selectCountSql = "select count(*) from t_sys_branch_formatsupport";
                int count = dbSqlLite.GetSingle(selectCountSql);
                int pagesize = 100;
                int totalpage = count % pagesize == 0 ? count / pagesize : count / pagesize + 1;
                StringBuilder sb = new StringBuilder();
                sb.Append("insert or ignore into t_sys_branch_formatsupport (branch_no,format_no,oper_id,oper_date) ");
                sb.Append("values (@branch_no,@format_no,@oper_id,@oper_date)");
                int startIndex = 0;
                for (int i = 0; i < totalpage; i++)
                {
                    startIndex = i * pagesize;
                    DataTable dtPage = dbSqlLite.FindByPaging(selectSql, startIndex, pagesize);
                    DataRowCollection rowList = dtPage.Rows;
                    foreach (DataRow row in rowList)
                    {
                        if (!isGetAll) 
                        {
                            // For example, an incoming row for branch 001 with format 02 removes
                            // only the local 001/02 row, and the other formats of branch 001 stay.
                            dbPosItem.ExecuteSql(oltx, string.Format("delete from t_sys_branch_formatsupport where branch_no= '{0}' and  format_no='{1}' ",
                                                             row["branch_no"].ToString().Trim().Replace("'", "''"), row["format_no"].ToString().Trim().Replace("'", "''")), null);
                        }
                        SQLiteParameter[] parameters = { 
						     new SQLiteParameter("@branch_no",row["branch_no"])  
                             ,new SQLiteParameter("@format_no",row["format_no"])
                             ,new SQLiteParameter("@oper_id",row["oper_id"])
                             ,new SQLiteParameter("@oper_date",row["oper_date"])
                        };
                        dbPosItem.ExecuteSql(oltx, sb.ToString(), parameters);
                    }
                    dtPage.Dispose();
                }
                oltx.Commit();
                // The date break point is recorded only after the commit, from the package helper
                // that is still open.
                UpdateDateBreakPoint("t_sys_branch_formatsupport", dbSqlLite);
            }
            catch (Exception ex)
            {
                if (oltx != null)
                {
                    oltx.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                dbSqlLite.CloseLite();
            }

        }

        /// <summary>
        /// 机构价格信息表
        /// </summary>
        /// <param name="sqliteFile"></param>
        /// <param name="isGetAll"></param>
        public void ImportBranchItemInfo(string sqliteFile, bool isGetAll, string maxTS)
        {
            // Imports branch prices in pages of 10000 rows. An incremental run first removes the
            // prices of items no longer in t_bd_item_info, then for each page deletes the local
            // prices of that page's items before inserting the new rows. A full run empties the
            // table instead.
            SqlLiteHelper dbSqlLite = new SqlLiteHelper();
            SQLiteTransaction oltx = null;
            bool hasData = false; ;  //  判断是否接受到数据，让判断是否设置BreakPoint时间戳
            string selectSql = string.Empty;
            string selectCountSql = string.Empty;
            try
            {
                dbSqlLite.ConnectionString = GetLocalConnStr(sqliteFile);
                dbSqlLite.OpenLite();
                oltx = dbPosItem.Conn.BeginTransaction();
                string deleteSql;

                if (!isGetAll)
                {
                    // The subquery keeps item numbers found in both the item table and the price
                    // table, so this removes the price rows whose item_no is missing from
                    // t_bd_item_info.
                    deleteSql = "delete from t_pc_branch_price where item_no not in (select a.item_no from t_bd_item_info a inner join t_pc_branch_price b on a.item_no=b.item_no )";
                    dbPosItem.ExecuteSql(oltx, deleteSql, null);
                }
                else
                {
                    dbPosItem.ExecuteSql(oltx, "delete from t_pc_branch_price", null);
                }
                selectSql = "select * from t_pc_branch_price";
                selectCountSql = "select count(*) from t_pc_branch_price";
                int count = dbSqlLite.GetSingle(selectCountSql);
                // The larger page size uses the same ceiling division: 25000 rows give 25000 %
                // 10000 = 5000, so 2 + 1 = 3 pages at offsets 0, 10000 and 20000.
                int pagesize = 10000;
                int totalpage = count % pagesize == 0 ? count / pagesize : count / pagesize + 1;
                StringBuilder sb = new StringBuilder();
                sb.Append("insert or ignore into t_pc_branch_price (branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag) ");
                sb.Append("values (@branch_no,@item_no,@price,@base_price,@sale_price,@vip_price,@scheme_price,@vip_price2,@vip_price3,@vip_price4,@vip_price5,@price_list,@sale_flag)");
                int startIndex = 0;
                for (int i = 0; i < totalpage; i++)
                {
                    // hasData becomes true only when at least one page exists, that is, when the
                    // package count is above zero.
                    if (!hasData) hasData = true;
                    startIndex = i * pagesize;       //--分页处理修改点
                    DataTable dtPage = dbSqlLite.FindByPaging(selectSql, startIndex, pagesize);
                    DataRowCollection rowList = dtPage.Rows;
                    // The log line shows the total, the page offset and the page size; the third
                    // number is the size, not the end of the range.
                    RetailGlobal.Bll.WriteDownloadLog(RetailGlobal.DataDownProcessLogFile, RetailGlobal.DefDateTime.ToString() + string.Format("：下载机构价格信息表 总量({0})当前下载({1}=>{2})", count, startIndex, pagesize));
                    if (!isGetAll)
                    {
                        // The temp table is created and dropped within each page, so the next page
                        // can create it again under the same name on the dbPosItem connection.
                        dbPosItem.ExecuteSql(oltx, "CREATE TEMPORARY TABLE temp_t_pc_branch_price(item_no varchar(40));  ", null);
                        foreach (DataRow row in rowList)
                        {
                            SQLiteParameter[] parameters = { 
						                    new SQLiteParameter("@item_no",row["item_no"])     
                                };
                            // Writes each incoming item number and its sale price to the error
                            // log, one entry per row.
                            Gfunc.WriteErrorLog("更新机构价格表，编码:" + row["item_no"].ToString() + ";价格:" + row["sale_price"].ToString());
                            // Collects the page's item numbers so that one delete can clear all
                            // their old prices together.
                            dbPosItem.ExecuteSql(oltx, "insert or ignore into temp_t_pc_branch_price (item_no) values (@item_no) ", parameters);
                        }
                        // This removes every local price row of these items whatever its
                        // branch_no. An item's prices for other branches go too unless the same
                        // page brings them back.
                        dbPosItem.ExecuteSql(oltx, "delete from t_pc_branch_price where item_no in (select item_no from temp_t_pc_branch_price) ", null);
                        dbPosItem.ExecuteSql(oltx, "DROP TABLE temp_t_pc_branch_price  ;  ", null);
                    }
                    // In a full run this is the only loop over the page: the table is already
                    // empty, so every row goes straight to the insert.
                    foreach (DataRow row in rowList)
                    {
                        SQLiteParameter[] parameters = { 
						     new SQLiteParameter("@branch_no",row["branch_no"])   
                             , new SQLiteParameter("@item_no",row["item_no"])    
                             , new SQLiteParameter("@price",row["price"])                    
                             , new SQLiteParameter("@base_price",row["base_price"])                  
                             , new SQLiteParameter("@sale_price",row["sale_price"])   
                             , new SQLiteParameter("@vip_price",row["vip_price"])    
                             , new SQLiteParameter("@scheme_price",row["scheme_price"])                   
                             , new SQLiteParameter("@vip_price2",row["vip_price2"])   
                             , new SQLiteParameter("@vip_price3",row["vip_price3"])                  
                             , new SQLiteParameter("@vip_price4",row["vip_price4"])   
                             , new SQLiteParameter("@vip_price5",row["vip_price5"]) 
                             , new SQLiteParameter("@price_list",row["price_list"]) 
                             , new SQLiteParameter("@sale_flag",row["sale_flag"]) 
                        };
                        dbPosItem.ExecuteSql(oltx, sb.ToString(), parameters);
                    }
                    if (dtPage != null)
                    {
                        dtPage.Dispose();
                    }
                }
                oltx.Commit();
                // Both break points are written only after the commit and only when data arrived,
                // so an empty package leaves them unchanged.
                if (hasData)
                {
                    UpdateDateBreakPoint("t_pc_branch_price", dbSqlLite);
                    UpdateBreakPoint_New("t_pc_branch_price", "", dbSqlLite);
                }
            }
            catch (Exception ex)
            {
                if (oltx != null)
                {
                    oltx.Rollback();
                }
                throw new Exception(ex.Message);
            }
            finally
            {
                // Only the package connection is closed; the local transaction has already been
                // committed or rolled back by this point.
                dbSqlLite.CloseLite();
            }
        }
    }
}
