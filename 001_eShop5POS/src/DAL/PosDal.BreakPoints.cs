/*
 * Keeps this POS terminal's local sync checkpoints and copies small reference tables from a
 * downloaded SQLite file into the local item database. Checkpoints live in t_sys_cm_breakpoint on
 * the dbPosSale connection, keyed by branch, POS id and table name, and hold either a flow number
 * (bk_flow) or a date (bk_datetime). t_sys_cm_ts holds a bk_ts string per table. Each public
 * Update…BreakPoint method opens the given file and hands it to a private helper, which reads a
 * checkpoint value from that file and inserts or updates it locally for the current RetailGlobal
 * branch and POS; the method then closes the file. The Import_… methods replace a whole dbPosItem
 * table inside one transaction, reading the source 100 rows at a time.
 */
using System;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Management;
using System.Web;

namespace eShop5POS.DAL
{
    /// <summary>
    /// 销售数据DAL类
    /// </summary>
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// Returns the date checkpoint stored locally for the given branch, POS and table. Null
        /// arguments are bound as empty strings, so they match only rows whose keys are empty. If
        /// several rows match, the loop keeps the last one read.
        /// </summary>
        public DateTime GetDateBreakPoint(string branchNo, string posId, string tableName) 
        {
            DateTime returnRst;
            string sqlStr = "select bk_datetime from t_sys_cm_breakpoint where branch_no=@branch_no and pos_id=@pos_id and com_table=@com_table";
            SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbPosSale);
            cmd.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
            cmd.Parameters.AddWithValue("@pos_id", posId ?? string.Empty);
            cmd.Parameters.AddWithValue("@com_table", tableName ?? string.Empty);
            SQLiteDataReader dr = cmd.ExecuteReader();
            // Starts as an empty string so the test below covers the no-row case without a null
            // check; a database NULL also prints as an empty string.
            object rstBk = string.Empty;
            while (dr.Read())
            {
                rstBk = dr[0];
            }
            // No row, a NULL value, or text that DateTime.TryParse rejects all fall back to one
            // year before the current time rather than failing.
            if (string.IsNullOrEmpty(rstBk.ToString()) || !DateTime.TryParse(rstBk.ToString(), out returnRst))
            {
                returnRst = DateTime.Now.AddYears(-1);
            }
            return returnRst;
        }

        /// <summary>
        /// 获取数据断点
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posId"></param>
        /// <returns></returns>
        public ArrayList GetBreakPointToArr(string branchNo, string posId)
        {
            // Builds one "table,flow" string per checkpoint row of this branch and POS, in the
            // order SQLite returns them. An empty list means there are no checkpoints.
            ArrayList rstArr = new ArrayList();
            string sqlStr = "select com_table,bk_flow from t_sys_cm_breakpoint where branch_no=@branch_no and pos_id=@pos_id ";
            SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbPosSale);
            cmd.Parameters.AddWithValue("@branch_no", branchNo ?? string.Empty);
            cmd.Parameters.AddWithValue("@pos_id", posId ?? string.Empty);
            SQLiteDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                // An empty or NULL bk_flow becomes "0". The flow is passed through
                // Convert.ToInt64, so a row (t_bd_item_info, "0012") yields "t_bd_item_info,12",
                // and non-numeric text throws FormatException out of this method.
                rstArr.Add(dr[0].ToString() + "," + Convert.ToInt64((string.IsNullOrEmpty(dr[1].ToString()) ? "0" : dr[1].ToString())).ToString());
            }
            return rstArr;
        }

        /// <summary>
        /// 更新断点,流水方式,本地断点
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="db"></param>
        private void UpdateBreakPoint(string tableName, SqlLiteHelper db)
        {
            // Reads bk_flow from the source file's checkpoint table with no filter by branch, POS
            // or table, so the value used is whatever single value GetSingle returns for that
            // query. It is converted to long and stored as the local checkpoint for tableName.
            object rst = db.GetSingle("select bk_flow from t_sys_cm_breakpoint");
            long bkflow = System.Convert.ToInt64(rst);
            // Probes for an existing local row under the current branch, POS and table. Its
            // presence decides between update and insert, so repeated calls rewrite the same row
            // instead of adding new ones.
            string sqlStr = string.Format("select bk_flow from t_sys_cm_breakpoint where branch_no='{0}' and pos_id='{1}' and com_table='{2}' ", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName);
            SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbPosSale);
            SQLiteDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows) 
            {
                sqlStr = string.Format("update t_sys_cm_breakpoint set bk_flow={3} where branch_no='{0}' and pos_id='{1}' and com_table='{2}' ", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName, bkflow);
            }
            else
            {
                sqlStr = string.Format("insert into t_sys_cm_breakpoint(branch_no,pos_id,com_table,bk_flow) values('{0}','{1}','{2}',{3}) ", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName, bkflow);
            }
            // The reader is closed before the same command object is reused for the write
            // statement.
            dr.Close();
            dr = null;
            cmd.CommandText = sqlStr;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 更新断点,流水方式,本地断点
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="db"></param>
        private void UpdateBreakPoint_New(string tableName, SqlLiteHelper db)
        {
            //取最新的断点
            UpdateBreakPoint_New(tableName, string.Empty, db);
        }
        /// <summary>
        /// 更新断点,流水方式,本地断点
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="db"></param>
        private void UpdateBreakPoint_New(string tableName, string breakPoint, SqlLiteHelper db)
        {
            // An empty or null breakPoint means "take the latest". The two-argument overload
            // always passes string.Empty, so bk_ts is then read from the source file's t_sys_cm_ts
            // with no table filter and turned into text. A non-empty value is stored as given.
            if (string.IsNullOrEmpty(breakPoint))
            {
                breakPoint = db.GetObjectSingle("select bk_ts from t_sys_cm_ts").ToString();
            }
            // Unlike the t_sys_cm_breakpoint helpers, the lookup and the write here use com_table
            // alone, with no branch or POS key.
            string sqlStr = string.Format("select bk_ts from t_sys_cm_ts where com_table='{0}' ", tableName);
            SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbPosSale);
            SQLiteDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                // bk_ts is written as quoted text, whatever type it had in the source.
                sqlStr = string.Format("update t_sys_cm_ts set bk_ts='{1}' where com_table='{0}' ", tableName, breakPoint);
            }
            else
            {
                sqlStr = string.Format("insert into t_sys_cm_ts(com_table,bk_ts) values('{0}','{1}') ", tableName, breakPoint);
            }
            dr.Close();
            dr = null;
            cmd.CommandText = sqlStr;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 机构价格表的更新断点是机构+门店
        /// </summary>
        /// <param name="breakPoint"></param>
        public void UpdatePCBranchPriceDateBreakPoint(DateTime breakPoint)
        {
            // Stores a date supplied by the caller as the local t_pc_branch_price checkpoint for
            // the current branch and POS. It uses the same check-then-update-or-insert steps as
            // the flow helpers, and no source file is read.
            string sqlStr = string.Format("select bk_datetime from t_sys_cm_breakpoint where branch_no='{0}' and pos_id='{1}' and com_table='{2}' ", RetailGlobal.BranchNo, RetailGlobal.PosId, "t_pc_branch_price");
            SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbPosSale);
            SQLiteDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                // The "s" format writes sortable yyyy-MM-ddTHH:mm:ss text, so 2:05:09 PM ends in
                // T14:05:09. GetDateBreakPoint reads this form back through DateTime.TryParse.
                sqlStr = string.Format("update t_sys_cm_breakpoint set bk_datetime='{3}' where branch_no='{0}' and pos_id='{1}' and com_table='{2}' ", RetailGlobal.BranchNo, RetailGlobal.PosId, "t_pc_branch_price", breakPoint.ToString("s"));
            }
            else
            {
                sqlStr = string.Format("insert into t_sys_cm_breakpoint(branch_no,pos_id,com_table,bk_datetime) values('{0}','{1}','{2}','{3}') ", RetailGlobal.BranchNo, RetailGlobal.PosId, "t_pc_branch_price", breakPoint.ToString("s"));
            }
            dr.Close();
            dr = null;
            cmd.CommandText = sqlStr;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 更新断点,日期方式,本地断点
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="db"></param>
        private void UpdateDateBreakPoint(string tableName, SqlLiteHelper db)
        {
            // Reads the date checkpoint that the source file holds for the current branch, POS and
            // table.
            string DataBreakPoint = "select bk_datetime from t_sys_cm_breakpoint where branch_no='" + RetailGlobal.BranchNo + "' and pos_id='" + RetailGlobal.PosId + "' and com_table='" + tableName + "' ";
            object rst = db.GetObjectSingle(DataBreakPoint);
            if (rst == null)
                rst = string.Empty;
            DateTime bkDate;
            // A null result becomes an empty string. That, or any text that does not parse, falls
            // back to the current time, whereas GetDateBreakPoint falls back to one year earlier.
            if (!DateTime.TryParse(rst.ToString(), out bkDate))
                bkDate = DateTime.Now;

            // The resolved date is then inserted or updated locally under the same key, again in
            // the "s" form.
            string sqlStr = string.Format("select bk_datetime from t_sys_cm_breakpoint where branch_no='{0}' and pos_id='{1}' and com_table='{2}' ", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName);
            SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbPosSale);
            SQLiteDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                sqlStr = string.Format("update t_sys_cm_breakpoint set bk_datetime='{3}' where branch_no='{0}' and pos_id='{1}' and com_table='{2}' ", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName, bkDate.ToString("s"));
            }
            else
            {
                sqlStr = string.Format("insert into t_sys_cm_breakpoint(branch_no,pos_id,com_table,bk_datetime) values('{0}','{1}','{2}','{3}') ", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName, bkDate.ToString("s"));
            }
            dr.Close();
            dr = null;
            cmd.CommandText = sqlStr;
            cmd.ExecuteNonQuery();
            // Only the branch price table has its stored checkpoint written to the error log,
            // formatted as yyyy-MM-dd HH:mm:ss.
            if (tableName == "t_pc_branch_price")
                Gfunc.WriteErrorLog("机构价格表breakPoint:" + bkDate.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        /// <summary>
        /// 更新断点,特定条件流水方式,本地断点
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="db"></param>
        private void UpdateSpecialBreakPoint(string tableName, SqlLiteHelper db)
        {
            // Reads the source flow filtered by table name only, then stores it locally under the
            // current branch and POS. UpdateBreakPoint's read has no filter at all, and
            // MonStyleUpdateBreakPoint's read also matches branch and POS.
            object rst = db.GetSingle("select bk_flow from t_sys_cm_breakpoint where com_table='" + tableName + "' ");
            long bkflow = System.Convert.ToInt64(rst);
            string sqlStr = string.Format("select bk_flow from t_sys_cm_breakpoint where branch_no='{0}' and pos_id='{1}' and com_table='{2}' ", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName);
            SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbPosSale);
            SQLiteDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                sqlStr = string.Format("update t_sys_cm_breakpoint set bk_flow={3} where branch_no='{0}' and pos_id='{1}' and com_table='{2}' ", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName, bkflow);
            }
            else
            {
                sqlStr = string.Format("insert into t_sys_cm_breakpoint(branch_no,pos_id,com_table,bk_flow) values('{0}','{1}','{2}',{3}) ", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName, bkflow);
            }
            dr.Close();
            dr = null;
            cmd.CommandText = sqlStr;
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 更新断点,流水方式,本地断点(优化方案通过匹配机构号、门店号确定断点)
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="db"></param>
        private void MonStyleUpdateBreakPoint(string tableName, SqlLiteHelper db)
        {
            // Reads the source flow for exactly the current branch, POS and table, so the local
            // checkpoint copies the source row with the same key. The value from GetSingle is
            // converted to long before it is formatted into the update or insert.
            object rst = db.GetSingle(string.Format("select bk_flow from t_sys_cm_breakpoint where branch_no='{0}' and pos_id='{1}' and com_table='{2}' ", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName));
            long bkflow = System.Convert.ToInt64(rst);

            // The same key query then runs on the local dbPosSale connection to choose between
            // update and insert.
            string sqlStr = string.Format("select bk_flow from t_sys_cm_breakpoint where branch_no='{0}' and pos_id='{1}' and com_table='{2}' ", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName);
            SQLiteCommand cmd = new SQLiteCommand(sqlStr, dbPosSale);
            SQLiteDataReader dr = cmd.ExecuteReader();
            if (dr.HasRows)
            {
                sqlStr = string.Format("update t_sys_cm_breakpoint set bk_flow={3} where branch_no='{0}' and pos_id='{1}' and com_table='{2}' ", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName, bkflow);
            }
            else
            {
                sqlStr = string.Format("insert into t_sys_cm_breakpoint(branch_no,pos_id,com_table,bk_flow) values('{0}','{1}','{2}',{3}) ", RetailGlobal.BranchNo, RetailGlobal.PosId, tableName, bkflow);
            }
            dr.Close();
            dr = null;
            cmd.CommandText = sqlStr;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 更新机器表断点
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void UpdatePosInfoBreakPoint(string sqliteFile)
        {
            // Opens the SQLite file at sqliteFile and copies its t_sys_pos_status flow checkpoint
            // into the local checkpoint table. Any failure is rethrown as a plain Exception that
            // carries only the original message.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();
                MonStyleUpdateBreakPoint("t_sys_pos_status", db);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                // CloseLite runs in finally, so the source file is closed even when the copy
                // throws.
                db.CloseLite();
            }
        }
        /// <summary>
        /// 更新操作员表断点
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void UpdateCashierInfoBreakPoint(string sqliteFile)
        {
            // Same open, copy and close steps as UpdatePosInfoBreakPoint, here for the
            // t_sys_operator checkpoint.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();
                MonStyleUpdateBreakPoint("t_sys_operator", db);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 更新系统参数表断点
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void UpdateSysParmBreakPoint(string sqliteFile)
        {
            // Same steps, for the t_sys_system checkpoint.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();
                MonStyleUpdateBreakPoint("t_sys_system", db);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 更新机构表断点
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void UpdateBranchInfoBreakPoint(string sqliteFile)
        {
            // Same steps, for the t_bd_branch_info checkpoint.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();
                MonStyleUpdateBreakPoint("t_bd_branch_info", db);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 更新商品类别表断点
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void UpdateItemClsBreakPoint(string sqliteFile)
        {
            // Same steps, for the t_bd_item_cls checkpoint.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();
                MonStyleUpdateBreakPoint("t_bd_item_cls", db);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 更新商品表断点
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void UpdateItemInfoBreakPoint(string sqliteFile)
        {
            // Same steps, for the t_bd_item_info checkpoint.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();
                MonStyleUpdateBreakPoint("t_bd_item_info", db);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 更新机构价格表断点
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void UpdateBranchItemInfoBreakPoint(string sqliteFile)
        {
            // The branch price table is the only wrapper here that uses a date checkpoint rather
            // than a flow number. UpdateDateBreakPoint also writes the stored value to the error
            // log.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();
                //日期方式
                UpdateDateBreakPoint("t_pc_branch_price", db);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 更新条码表断点
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void UpdateItemBarcodeBreakPoint(string sqliteFile)
        {
            // Same flow-checkpoint steps, for t_bd_item_barcode.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();
                MonStyleUpdateBreakPoint("t_bd_item_barcode", db);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 更新组合商品表断点
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void UpdateItemCombBreakPoint(string sqliteFile)
        {
            // Same flow-checkpoint steps, for t_bd_item_combsplit.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();
                MonStyleUpdateBreakPoint("t_bd_item_combsplit", db);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 更新促销表断点
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void UpdatePromotionRuleBreakPoint(string sqliteFile)
        {
            // Same flow-checkpoint steps, for t_rm_plan_master.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();
                MonStyleUpdateBreakPoint("t_rm_plan_master", db);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 更新支付表断点
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void UpdatePaymentInfoBreakPoint(string sqliteFile)
        {
            // Same flow-checkpoint steps, for t_bd_payment_info.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();
                MonStyleUpdateBreakPoint("t_bd_payment_info", db);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 更新代码表断点
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void UpdateBaseCodeBreakPoint(string sqliteFile)
        {
            // Same flow-checkpoint steps, for t_bd_base_code.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();
                MonStyleUpdateBreakPoint("t_bd_base_code", db);
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 更新会员类型表断点
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void UpdateVipTypeInfoBreakPoint(string sqliteFile)
        {
            // Same flow-checkpoint steps, for t_rm_vip_type.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();
                MonStyleUpdateBreakPoint("t_rm_vip_type", db);
            }
            catch (Exception err)
            {
                // Unlike the other wrappers, this one rethrows the caught exception object itself,
                // so callers see its original type rather than a plain Exception.
                throw err;
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 导入称重平台业务参数表
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void Import_t_rm_balance(string sqliteFile)
        {
            // Replaces the local t_rm_balance table in dbPosItem with the rows of the same table
            // in the source file. The source is db, opened from sqliteFile. The delete and every
            // insert share one transaction on dbPosItem, so a failure returns the table to its old
            // rows instead of leaving it half filled.
            SqlLiteHelper db = new SqlLiteHelper();
            SQLiteTransaction sqlTransaction = null;

            string strSql = string.Empty;
            string strCountSql = string.Empty;
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();

                // The transaction begins before the delete and commits only after the last page,
                // so the delete and the inserts succeed or fail together.
                sqlTransaction = dbPosItem.Conn.BeginTransaction();
                dbPosItem.ExecuteSql(sqlTransaction, "delete from t_rm_balance", null);
                strSql = "select * from t_rm_balance";
                strCountSql = "select count(*) from t_rm_balance";
                // The source row count is taken once, at the start, and fixes how many pages the
                // loop reads.
                int maxRowCount = db.GetSingle(strCountSql);
                int dataRowCount = 100;
                // The page count is the row count divided by 100, rounded up. For 250 rows: 2 full
                // pages, plus 1 for the remaining 50, gives 3 pages at offsets 0, 100 and 200.
                // Exactly 200 rows gives 2 pages, and 0 rows gives none, which leaves the table
                // empty after the delete.
                int getTimes = maxRowCount % dataRowCount == 0 ? maxRowCount / dataRowCount : maxRowCount / dataRowCount + 1;
                StringBuilder sql = new StringBuilder();
                // "insert or ignore" silently skips any row that would break a constraint such as
                // a primary or unique key in the target. If the source holds duplicate keys, the
                // first copy inserted is kept.
                sql.Append("insert or ignore into t_rm_balance(flow,partno,id,item_no,weighing,usedate,bartype,unit,tare,packtype,packweight,packerror,account,other1,other2,other3,other4,other5,other6,other7,other8)");
                sql.Append(" values (@flow,@partno,@id,@item_no,@weighing,@usedate,@bartype,@unit,@tare,@packtype,@packweight,@packerror,@account,@other1,@other2,@other3,@other4,@other5,@other6,@other7,@other8)");
                for (int i = 0; i < getTimes; i++)
                {
                    // Starting row of this page, for example offset 200 when i is 2.
                    int index = i * dataRowCount;
                    DataTable dt = db.FindByPaging(strSql, index, dataRowCount);
                    DataRowCollection rowsClass = dt.Rows;
                    foreach (DataRow dr in rowsClass)
                    {
                        // Every column is bound by name from the source row. If the source table
                        // lacks one of these columns, the DataRow indexer throws and the whole
                        // import rolls back.
                        SQLiteParameter[] parmsClass ={
                         new SQLiteParameter("@flow",dr["flow"]),
                         new SQLiteParameter("@partno",dr["partno"]),
                         new SQLiteParameter("@id",dr["id"]),
                         new SQLiteParameter("@item_no",dr["item_no"]),
                         new SQLiteParameter("@weighing",dr["weighing"]),
                         new SQLiteParameter("@usedate",dr["usedate"]),
                         new SQLiteParameter("@bartype",dr["bartype"]),
                         new SQLiteParameter("@unit",dr["unit"]),
                         new SQLiteParameter("@tare",dr["tare"]),
                         new SQLiteParameter("@packtype",dr["packtype"]),
                         new SQLiteParameter("@packweight",dr["packweight"]),
                         new SQLiteParameter("@packerror",dr["packerror"]),
                         new SQLiteParameter("@account",dr["account"]),
                         new SQLiteParameter("@other1",dr["other1"]),
                         new SQLiteParameter("@other2",dr["other2"]),
                         new SQLiteParameter("@other3",dr["other3"]),
                         new SQLiteParameter("@other4",dr["other4"]),
                         new SQLiteParameter("@other5",dr["other5"]),
                         new SQLiteParameter("@other6",dr["other6"]),
                         new SQLiteParameter("@other7",dr["other7"]),
                         new SQLiteParameter("@other8",dr["other8"])};
                        // The statement runs on dbPosItem, under the transaction begun on its
                        // connection.
                        dbPosItem.ExecuteSql(sqlTransaction, sql.ToString(), parmsClass);
                    }
                    // Each page's DataTable is disposed once its rows are inserted, before the
                    // next page is read.
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }
                // Clearing the reference after Commit marks the transaction as finished, so the
                // catch block rolls back only a transaction that has not yet committed.
                sqlTransaction.Commit();
                sqlTransaction = null;
            }
            catch (Exception err)
            {
                // Rollback also undoes the delete, so the old local rows survive a failed import.
                // Only the message is carried into the new Exception.
                if (sqlTransaction != null) 
                {
                    sqlTransaction.Rollback();
                }
                throw new Exception(err.Message);
            }
            finally
            {
                // Only the source connection is closed here; this method leaves dbPosItem open.
                db.CloseLite();
            }
        }
        /// <summary>
        /// 导入功能快捷键表
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void Import_t_rm_function(string sqliteFile)
        {
            // Rebuilds t_rm_function in dbPosItem from the source file with the same steps as
            // Import_t_rm_balance: delete, count, read in pages of 100, insert or ignore, then
            // commit.
            SqlLiteHelper db = new SqlLiteHelper();
            SQLiteTransaction sqlTransaction = null;

            string strSql = string.Empty;
            string strCountSql = string.Empty;
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();

                sqlTransaction = dbPosItem.Conn.BeginTransaction();
                dbPosItem.ExecuteSql(sqlTransaction, "delete from t_rm_function", null);
                strSql = "select * from t_rm_function";
                strCountSql = "select count(*) from t_rm_function";
                int maxRowCount = db.GetSingle(strCountSql);
                int dataRowCount = 100;
                // For example, 100 rows gives exactly 1 page, and 101 rows gives 2 pages, the
                // second holding one row.
                int getTimes = maxRowCount % dataRowCount == 0 ? maxRowCount / dataRowCount : maxRowCount / dataRowCount + 1;
                StringBuilder sql = new StringBuilder();
                // Because the target was emptied first, "insert or ignore" can skip a row only
                // when it duplicates a key inserted earlier in this same run.
                sql.Append("insert or ignore into t_rm_function(func_id,func_name,func_udname,pos_key,flag,type,memo)");
                sql.Append(" values (@func_id,@func_name,@func_udname,@pos_key,@flag,@type,@memo)");
                for (int i = 0; i < getTimes; i++)
                {
                    int index = i * dataRowCount;
                    DataTable dt = db.FindByPaging(strSql, index, dataRowCount);
                    DataRowCollection rowsClass = dt.Rows;
                    foreach (DataRow dr in rowsClass)
                    {
                        SQLiteParameter[] parmsClass ={
                         new SQLiteParameter("@func_id",dr["func_id"]),
                         new SQLiteParameter("@func_name",dr["func_name"]),
                         new SQLiteParameter("@func_udname",dr["func_udname"]),
                         new SQLiteParameter("@pos_key",dr["pos_key"]),
                         new SQLiteParameter("@flag",dr["flag"]),
                         new SQLiteParameter("@type",dr["type"]),
                         new SQLiteParameter("@memo",dr["memo"])};
                        // Each row is executed as its own statement inside the transaction, and
                        // nothing becomes permanent until the Commit after the loop.
                        dbPosItem.ExecuteSql(sqlTransaction, sql.ToString(), parmsClass);
                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }
                sqlTransaction.Commit();
                sqlTransaction = null;
            }
            catch (Exception err)
            {
                // A failure at any page rolls back every insert and the delete.
                if (sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 导入系统错误信息表
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void Import_t_sys_error_info(string sqliteFile)
        {
            // Rebuilds t_sys_error_info in dbPosItem from the source file using the same delete,
            // page-in and commit steps as the other Import_ methods.
            SqlLiteHelper db = new SqlLiteHelper();
            SQLiteTransaction sqlTransaction = null;

            string strSql = string.Empty;
            string strCountSql = string.Empty;
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();

                sqlTransaction = dbPosItem.Conn.BeginTransaction();
                dbPosItem.ExecuteSql(sqlTransaction, "delete from t_sys_error_info", null);
                strSql = "select * from t_sys_error_info";
                strCountSql = "select count(*) from t_sys_error_info";
                int maxRowCount = db.GetSingle(strCountSql);
                int dataRowCount = 100;
                // With a single row, 1 % 100 is 1, so the count is 1 / 100 + 1 = 1 page at offset
                // 0.
                int getTimes = maxRowCount % dataRowCount == 0 ? maxRowCount / dataRowCount : maxRowCount / dataRowCount + 1;
                StringBuilder sql = new StringBuilder();
                sql.Append("insert or ignore into t_sys_error_info(flow_id,error_no,error_info)");
                sql.Append(" values (@flow_id,@error_no,@error_info)");
                for (int i = 0; i < getTimes; i++)
                {
                    int index = i * dataRowCount;
                    DataTable dt = db.FindByPaging(strSql, index, dataRowCount);
                    DataRowCollection rowsClass = dt.Rows;
                    foreach (DataRow dr in rowsClass)
                    {
                        // Only these three columns are bound. Any other columns returned by
                        // "select *" are read but not copied.
                        SQLiteParameter[] parmsClass ={
                         new SQLiteParameter("@flow_id",dr["flow_id"]),
                         new SQLiteParameter("@error_no",dr["error_no"]),
                         new SQLiteParameter("@error_info",dr["error_info"])};
                        dbPosItem.ExecuteSql(sqlTransaction, sql.ToString(), parmsClass);
                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }
                // The commit makes the delete and all inserted rows visible together.
                sqlTransaction.Commit();
                sqlTransaction = null;
            }
            catch (Exception err)
            {
                if (sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 导入系统邮箱中间表
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void Import_t_sys_mailmsg_info(string sqliteFile)
        {
            // Rebuilds t_sys_mailmsg_info in dbPosItem from the source file using the same
            // transactional delete, page-in and commit steps.
            SqlLiteHelper db = new SqlLiteHelper();
            SQLiteTransaction sqlTransaction = null;

            string strSql = string.Empty;
            string strCountSql = string.Empty;
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();

                sqlTransaction = dbPosItem.Conn.BeginTransaction();
                dbPosItem.ExecuteSql(sqlTransaction, "delete from t_sys_mailmsg_info", null);
                strSql = "select * from t_sys_mailmsg_info";
                strCountSql = "select count(*) from t_sys_mailmsg_info";
                int maxRowCount = db.GetSingle(strCountSql);
                int dataRowCount = 100;
                // For example, 1000 rows gives exactly 10 pages, with no extra page because the
                // remainder is 0.
                int getTimes = maxRowCount % dataRowCount == 0 ? maxRowCount / dataRowCount : maxRowCount / dataRowCount + 1;
                StringBuilder sql = new StringBuilder();
                sql.Append("insert or ignore into t_sys_mailmsg_info(flow_id,msg_from,msg_branch,msg_oper,msg_subject,msg_detail,msg_type,msg_flag,oper_id,oper_date,com_flag)");
                sql.Append(" values (@flow_id,@msg_from,@msg_branch,@msg_oper,@msg_subject,@msg_detail,@msg_type,@msg_flag,@oper_id,@oper_date,@com_flag)");
                for (int i = 0; i < getTimes; i++)
                {
                    int index = i * dataRowCount;
                    DataTable dt = db.FindByPaging(strSql, index, dataRowCount);
                    DataRowCollection rowsClass = dt.Rows;
                    foreach (DataRow dr in rowsClass)
                    {
                        // All eleven columns, including com_flag, are copied exactly as they are
                        // in the source row.
                        SQLiteParameter[] parmsClass ={
                         new SQLiteParameter("@flow_id",dr["flow_id"]),
                         new SQLiteParameter("@msg_from",dr["msg_from"]),
                         new SQLiteParameter("@msg_branch",dr["msg_branch"]),
                         new SQLiteParameter("@msg_oper",dr["msg_oper"]),
                         new SQLiteParameter("@msg_subject",dr["msg_subject"]),
                         new SQLiteParameter("@msg_detail",dr["msg_detail"]),
                         new SQLiteParameter("@msg_type",dr["msg_type"]),
                         new SQLiteParameter("@msg_flag",dr["msg_flag"]),
                         new SQLiteParameter("@oper_id",dr["oper_id"]),
                         new SQLiteParameter("@oper_date",dr["oper_date"]),
                         new SQLiteParameter("@com_flag",dr["com_flag"])};
                        dbPosItem.ExecuteSql(sqlTransaction, sql.ToString(), parmsClass);
                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }
                sqlTransaction.Commit();
                sqlTransaction = null;
            }
            catch (Exception err)
            {
                // Rollback runs only while the transaction is still open, then the message is
                // rethrown in a new Exception.
                if (sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
                throw new Exception(err.Message);
            }
            finally
            {
                db.CloseLite();
            }
        }
        /// <summary>
        /// 导入条码特征表
        /// </summary>
        /// <param name="sqliteFile"></param>
        public void Import_t_sys_plukey(string sqliteFile)
        {
            // Rebuilds t_sys_plukey in dbPosItem from the source file using the same transactional
            // delete, page-in and commit steps.
            SqlLiteHelper db = new SqlLiteHelper();
            SQLiteTransaction sqlTransaction = null;

            string strSql = string.Empty;
            string strCountSql = string.Empty;
            try
            {
                db.ConnectionString = GetLocalConnStr(sqliteFile);
                db.OpenLite();

                sqlTransaction = dbPosItem.Conn.BeginTransaction();
                dbPosItem.ExecuteSql(sqlTransaction, "delete from t_sys_plukey", null);
                strSql = "select * from t_sys_plukey";
                strCountSql = "select count(*) from t_sys_plukey";
                int maxRowCount = db.GetSingle(strCountSql);
                int dataRowCount = 100;
                // For example, 99 rows gives 0 full pages plus 1, so a single page at offset 0.
                int getTimes = maxRowCount % dataRowCount == 0 ? maxRowCount / dataRowCount : maxRowCount / dataRowCount + 1;
                StringBuilder sql = new StringBuilder();
                sql.Append("insert or ignore into t_sys_plukey(item_no,item_name,plu_key,memo)");
                sql.Append(" values (@item_no,@item_name,@plu_key,@memo)");
                for (int i = 0; i < getTimes; i++)
                {
                    int index = i * dataRowCount;
                    DataTable dt = db.FindByPaging(strSql, index, dataRowCount);
                    DataRowCollection rowsClass = dt.Rows;
                    foreach (DataRow dr in rowsClass)
                    {
                        // Binds the four listed columns from each source row.
                        SQLiteParameter[] parmsClass ={
                         new SQLiteParameter("@item_no",dr["item_no"]),
                         new SQLiteParameter("@item_name",dr["item_name"]),
                         new SQLiteParameter("@plu_key",dr["plu_key"]),
                         new SQLiteParameter("@memo",dr["memo"])};
                        dbPosItem.ExecuteSql(sqlTransaction, sql.ToString(), parmsClass);
                    }
                    if (dt != null)
                    {
                        dt.Dispose();
                    }
                }
                sqlTransaction.Commit();
                sqlTransaction = null;
            }
            catch (Exception err)
            {
                // On failure the delete is undone along with any inserted rows, so the previous
                // t_sys_plukey contents remain.
                if (sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
                throw new Exception(err.Message);
            }
            finally
            {
                // The source file is closed on success or failure; the transaction was either
                // committed or rolled back before this point.
                db.CloseLite();
            }
        }
    }
}
