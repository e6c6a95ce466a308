/*
 * Keeps a point-of-sale transaction's payment and sales rows outside the main flow tables and
 * reads member, rental and service data for the till. Payment rows in progress go either into
 * t_cur_payflow, replaced wholesale inside a transaction, or into a delimited UTF-8 file written
 * and read through SaveData and ReadData under payflowFileLock. DeleteTempData removes that file,
 * along with the sale and check files, once a payment finishes. The CAV save stamps rows with the
 * business date from GetOperDataTime and the till's globals, then replaces them per flow number in
 * t_cav_payflow and t_cav_saleflow, and DeleteCAVData clears them. The remaining methods build SQL
 * text for dbPosItem or post-process tables returned by RetailGlobal.ServerBll.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

using EVMETOR.MODEL;
using eShop5POS.MODEL;

using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;

namespace eShop5POS.DAL
{
    /// <summary>
    /// 销售主体相关的SQLite操作：
    /// a.待结算的支付信息队列管理（先打印后付款的数据）
    /// </summary>
    public partial class PosDal : DalBase
    {
        #region 核销主体
        /// <summary>
        /// 保存当前付款行（临时表）
        /// </summary>
        /// <param name="listPayflow"></param>
        public void SaveTempPayRow(List<t_rm_payflow> listPayflow)
        {
            // The transaction starts before the delete so the clear and all inserts form one unit;
            // if any insert fails, rollback brings the old rows back.
            SQLiteTransaction currTrans = dbPosSale.BeginTransaction();
            try
            {
                // Every call replaces the whole table, so afterwards it holds exactly the list
                // passed; a null or empty list leaves it empty after commit.
                string sql="delete from t_cur_payflow";
                SQLiteCommand cmdDel = new SQLiteCommand(sql, dbPosSale, currTrans);
                cmdDel.ExecuteNonQuery();
                if (listPayflow != null)
                {
                    foreach (t_rm_payflow row in listPayflow)
                    {
                        SQLiteCommand cmd = BuildCommandForTempPayRow(row);
                        // The transaction is attached after the command is built so each insert
                        // joins the same unit of work as the delete.
                        cmd.Transaction = currTrans;
                        cmd.ExecuteNonQuery();
                    }
                }
                currTrans.Commit();
            }
            catch (Exception ex)
            {
                currTrans.Rollback();
                // The caught exception is replaced by a new one carrying only its message, so
                // callers do not get the inner stack trace.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 取得系统营业日期时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetOperDataTime()
        {
            // Starts from RetailGlobal.DefDateTime and returns it unchanged unless shift control
            // is on and ShiftDate is "1".
            DateTime dt = RetailGlobal.DefDateTime;
            DateTime dtTmp = new DateTime();
            string dtstr = string.Empty;
            string shiftNo = string.Empty;
            if (RetailGlobal.IsShiftCtrl && RetailGlobal.ShiftDate.Equals("1"))
            {
                // A null shift number, or one shorter than eight characters, skips the adjustment.
                if (RetailGlobal.ShiftNumber != null && RetailGlobal.ShiftNumber.Length >= 8)
                {
                    // The first eight characters are read as yyyyMMdd and rebuilt as yyyy-MM-dd
                    // with dt's own time of day, so dtTmp differs from dt only by whole days.
                    dtstr = RetailGlobal.ShiftNumber.Substring(0, 8);
                    dtstr = dtstr.Substring(0, 4) + "-" + dtstr.Substring(4, 2) + "-" + dtstr.Substring(6, 2);
                    dtstr = dtstr + " " + dt.TimeOfDay.ToString();
                    dtTmp = DateTime.Parse(dtstr);
                    TimeSpan ts = dt - dtTmp;
                    // Example: if dt falls on the calendar day after the shift's date, ts is
                    // exactly one day, Days is 1 and the shift's date is used; on the same day
                    // (Days 0), two or more days later, or before it, dt is kept.
                    if (ts.Days == 1)
                    {
                        dt = dtTmp;
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// 保存预约核销数据
        /// </summary>
        /// <param name="lstPayflow"></param>
        /// <param name="listSaleflow"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public bool SaveCAVData(List<t_rm_payflow> lstPayflow, List<t_rm_saleflow> listSaleflow, string flowNo)
        {
            // The date and random number are computed once, so every row saved by this call shares
            // the same oper_date and rdm_no.
            DateTime dt = GetOperDataTime();//取营业日期时间
            string randNo = Gfunc.GetRandNo();
            //保存支付数据
            SQLiteTransaction currTrans = dbPosSale.BeginTransaction();
            // Payments and sales are each deleted then inserted in one transaction, so saving a
            // flow number again replaces both earlier sets of rows, or neither if anything fails.
            try
            {
                #region 支付数据
                string sqlDel = "delete from t_cav_payflow where flow_no=@flow_no ";
                SQLiteCommand cmdDel = new SQLiteCommand(sqlDel, dbPosSale, currTrans);
                cmdDel.Parameters.AddWithValue("@flow_no", flowNo ?? string.Empty);
                cmdDel.ExecuteNonQuery();
                if (lstPayflow != null)
                {
                    foreach (t_rm_payflow row in lstPayflow)
                    {
                        // Rows whose pay_way is CFP or GZH keep their own rdm_no; every other row
                        // gets the shared random number.
                        if (row.pay_way != "CFP" && row.pay_way != "GZH")
                            row.rdm_no = randNo;
                        // The rows are changed in place, so the caller's objects keep these
                        // stamped values after the call, even if the save later rolls back.
                        row.flow_no = flowNo;
                        row.branch_no = SIString.TryStr(RetailGlobal.StoreNo).Trim();
                        row.oper_date = dt;
                        // The shift number is copied only when non-blank and counter and salesman
                        // only fill empty values, while store, POS id and cashier always overwrite
                        // what the row had.
                        if (!string.IsNullOrEmpty(SIString.TryStr(RetailGlobal.ShiftNumber).Trim()))
                        {
                            row.shift_no = SIString.TryStr(RetailGlobal.ShiftNumber).Trim();
                        }
                        if (string.IsNullOrEmpty(row.counter_no)) row.counter_no = SIString.TryStr(RetailGlobal.CounterNo).Trim();
                        if (string.IsNullOrEmpty(row.sale_man)) row.sale_man = SIString.TryStr(RetailGlobal.SaleMan).Trim();
                        row.posid = SIString.TryStr(RetailGlobal.PosId).Trim();
                        row.oper_id = SIString.TryStr(RetailGlobal.CashierNo).Trim();
                        SQLiteCommand cmd = BuildCommandForTempPayRow(row, flowNo);
                        cmd.Transaction = currTrans;
                        cmd.ExecuteNonQuery();
                    }
                }
                #endregion

                #region 销售金额
                // The sales section uses the same transaction as the payments, so a failure here
                // also undoes the payment rows written above.
                string sql = "delete from t_cav_saleflow where flow_no=@flow_no ";
                SQLiteCommand cmd2 = new SQLiteCommand(sql.ToString(), dbPosSale, currTrans);
                cmd2.Parameters.AddWithValue("@flow_no", flowNo ?? string.Empty);
                cmd2.ExecuteNonQuery();
                if (listSaleflow != null)
                {
                    foreach (t_rm_saleflow row in listSaleflow)
                    {
                        row.flow_no = flowNo;
                        row.branch_no = SIString.TryStr(RetailGlobal.StoreNo).Trim();
                        row.oper_date = dt;
                        if (!string.IsNullOrEmpty(SIString.TryStr(RetailGlobal.ShiftNumber).Trim()))
                        {
                            row.shift_no = SIString.TryStr(RetailGlobal.ShiftNumber).Trim();
                        }
                        if (string.IsNullOrEmpty(row.counter_no)) row.counter_no = SIString.TryStr(RetailGlobal.CounterNo).Trim();
                        if (string.IsNullOrEmpty(row.sale_man)) row.sale_man = SIString.TryStr(RetailGlobal.SaleMan).Trim();
                        row.posid = SIString.TryStr(RetailGlobal.PosId).Trim();
                        row.oper_id = SIString.TryStr(RetailGlobal.CashierNo).Trim();
                        // A zero discount is stored as 1 before the insert; any other value passes
                        // through unchanged.
                        if (row.discount == 0) row.discount = 1;

                        SQLiteCommand cmd = BuildCommandForTempSaleRow(row, SaleBillType.SaleBill);
                        cmd.Transaction = currTrans;
                        cmd.ExecuteNonQuery();
                    }
                }
                #endregion

                // True is returned only after both sections have been committed together.
                currTrans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // The exception is not rethrown or logged here; the caller only sees false.
                currTrans.Rollback();
            }
            return false;
        }

        /// <summary>
        /// Overload that serializes the payment queue to payflowFile instead of the database: each
        /// row becomes 27 cells joined by cellFlag, rows are joined by rowFlag, and GetTempPayRow
        /// reads the cells back by position.
        /// </summary>
        public void SaveTempPayRow(List<t_rm_payflow> lstPayflow, string flowNo)
        {
            try
            {
                // A null or empty list returns early without touching the file, so a queue saved
                // earlier stays on disk.
                if (lstPayflow == null || lstPayflow.Count < 1) return;

                StringBuilder sb = new StringBuilder();
                foreach (t_rm_payflow row in lstPayflow)
                {
                    // The cell order is fixed and read by index, for example pay_way is cell 4,
                    // pay_amount cell 12 and other1 cell 25, so adding or moving a cell means
                    // changing GetTempPayRow too.
                    sb.Append(row.flow_id);
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.flow_no));
                    sb.Append(cellFlag);
                    // Amounts are rounded to six decimal places and written with ToString(), so
                    // their text follows the current culture's number format.
                    sb.Append(Math.Round(row.sale_amount, 6).ToString());
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.branch_no));
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.pay_way));
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.pay_name));
                    sb.Append(cellFlag);
                    sb.Append(Math.Round(row.coin_rate, 6).ToString());
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryChar(row.sell_way));
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.card_no));
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.vip_no));
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.coin_no));
                    sb.Append(cellFlag);
                    // coin_rate is written a second time here at cell 11, and this is the position
                    // the reader takes coin_rate from.
                    sb.Append(Math.Round(row.coin_rate, 6).ToString());
                    sb.Append(cellFlag);
                    sb.Append(Math.Round(row.pay_amount, 6).ToString());
                    sb.Append(cellFlag);
                    // oper_date is written with DateTime's default formatting; cell 13 is not read
                    // back by GetTempPayRow.
                    sb.Append(row.oper_date);
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.oper_id));
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.counter_no));
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.sale_man));
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.voucher_no));
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.memo));
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.shift_no));
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.posid));
                    sb.Append(cellFlag);
                    sb.Append(Math.Round(row.convert_amt, 6).ToString());
                    sb.Append(cellFlag);
                    sb.Append(Math.Round(row.chg_amt, 6).ToString());
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.pay_card));
                    sb.Append(cellFlag);
                    // sale_amount is repeated at cell 24, which is the copy the reader uses.
                    sb.Append(Math.Round(row.sale_amount, 6).ToString());
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.other1));
                    sb.Append(cellFlag);
                    sb.Append(SIString.TryStr(row.record_no));
                    sb.Append(rowFlag);
                }
                // Drops the last character, the one written by the final rowFlag append, so
                // splitting on rowFlag gives no empty trailing row.
                sb.Remove(sb.Length - 1, 1);

                byte[] data = Encoding.UTF8.GetBytes(sb.ToString());
                // The lock keeps this write from overlapping reads and deletes of the same file
                // made through the same lock object.
                lock (payflowFileLock)
                {
                    SaveData(data, payflowFile);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the caller cannot tell whether the file
                // was written.
                Gfunc.WriteErrorLog(ex.ToString());
            }
        }

        /// <summary>
        /// 得到销售单付款总金额
        /// </summary>
        /// <returns></returns>
        public decimal GetSheetAllPayAmt(string flowNo)
        {
            // Starting at zero means a missing or unreadable result leaves 0 before the server
            // fallback.
            decimal dalAmt = 0;
            try
            {
                // ifnull turns "no matching rows" into 0.00, and rows with pay_way CHG are left
                // out of the total.
                string sql = "select ifnull(sum(pay_amount),0.00) as pay_amount "
                    + " from t_rm_payflow where flow_no=@flow_no and pay_way<>'CHG'";
                SQLiteCommand cmd = new SQLiteCommand(sql, dbPosSale);
                cmd.Parameters.AddWithValue("@flow_no", flowNo ?? string.Empty);
                SQLiteDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    dalAmt = SIString.TryDec(dr["pay_amount"].ToString().Trim());
                }
                // A zero local total, whether no rows exist locally or they sum to zero, triggers
                // a lookup of the same flow number through RetailGlobal.ServerBll.
                if (dalAmt == 0)
                {
                    dalAmt = RetailGlobal.ServerBll.GetSaleFlowByAmount(flowNo);
                }
            }
            catch (Exception ex)
            {
                // Rethrown as a new exception with only the original message.
                throw new Exception(ex.Message);
            }
            return dalAmt;
        }

        /// <summary>
        /// 获得当前付款记录队列
        /// </summary>
        /// <returns></returns>
        public List<t_rm_payflow> GetTempPayRow()
        {
            // The empty list is what comes back for a missing file, an unreadable file or a first
            // row that fails the length check.
            List<t_rm_payflow> list = new List<t_rm_payflow>();
            try
            {
                byte[] data = null;
                lock (payflowFileLock)
                {
                    // ReadData gives null when the file does not exist or cannot be read, which
                    // leaves the list empty.
                    data = ReadData(payflowFile);
                }
                if (data != null)
                {
                    string strData = Encoding.UTF8.GetString(data);
                    // An empty file splits into one empty row whose single cell fails the length
                    // check below, giving an empty list.
                    string[] dataRows = strData.Split(rowFlag);
                    if (dataRows.Length > 0)
                    {
                        string[] dataCells = null;
                        int flow_id = 0;
                        foreach (var dataRow in dataRows)
                        {
                            dataCells = dataRow.Split(cellFlag);
                            // A row with fewer than 13 cells throws away every row parsed so far
                            // and stops, so the caller gets an empty queue rather than a partial
                            // one.
                            if (dataCells.Length < 13)
                            {
                                list = new List<t_rm_payflow>();
                                break;
                            }
                            t_rm_payflow row = new t_rm_payflow();
                            // flow_id is renumbered 1, 2, 3 in file order instead of being read
                            // from cell 0; oper_date, record_no and cells 2 and 6 are not read
                            // back.
                            row.flow_id = ++flow_id;
                            row.flow_no = SIString.TryStr(dataCells[1]);
                            row.branch_no = SIString.TryStr(dataCells[3]);
                            // sale_amount comes from cell 24, the repeated copy, and the other
                            // fields from the positions SaveTempPayRow wrote them to.
                            row.sale_amount = SIString.TryDec(dataCells[24]);
                            row.pay_way = SIString.TryStr(dataCells[4]);
                            row.sell_way = SIString.TryChar(dataCells[7]);
                            row.card_no = SIString.TryStr(dataCells[8]);
                            row.vip_no = SIString.TryStr(dataCells[9]);
                            row.coin_no = SIString.TryStr(dataCells[10]);
                            row.coin_rate = SIString.TryDec(dataCells[11]);
                            row.pay_amount = SIString.TryDec(dataCells[12]);
                            row.oper_id = SIString.TryStr(dataCells[14]);
                            row.sale_man  = SIString.TryStr(dataCells[16]);
                            row.counter_no = SIString.TryStr(dataCells[15]);
                            row.memo = SIString.TryStr(dataCells[18]);
                            row.voucher_no = SIString.TryStr(dataCells[17]);
                            row.shift_no = SIString.TryStr(dataCells[19]);
                            row.posid = SIString.TryStr(dataCells[20]);
                            row.pay_name = SIString.TryStr(dataCells[5]);
                            row.convert_amt = SIString.TryDec(dataCells[21]);
                            row.chg_amt = SIString.TryDec(dataCells[22]);
                            row.pay_card = SIString.TryStr(dataCells[23]);
                            row.other1 = SIString.TryStr(dataCells[25]);
                            list.Add(row);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Any exception during parsing is swallowed and the rows added before it are returned.
            return list;
        }

        /// <summary>
        /// 删除预约核销备份单据
        /// </summary>
        /// <param name="flowNo"></param>
        public void DeleteCAVData(string flowNo)
        {
            // Both deletes share a transaction, so the sales and payment backups for a flow number
            // are removed together or not at all.
            SQLiteTransaction currTrans = dbPosSale.BeginTransaction();
            try
            {
                //清除销售记录
                SQLiteCommand cmdSql = new SQLiteCommand("delete from t_cav_saleflow where flow_no=@flow_no", dbPosSale, currTrans);
                cmdSql.Parameters.AddWithValue("@flow_no", flowNo ?? string.Empty);
                cmdSql.ExecuteNonQuery();

                //清除付款记录
                cmdSql = new SQLiteCommand("delete from t_cav_payflow where flow_no=@flow_no", dbPosSale, currTrans);
                cmdSql.Parameters.AddWithValue("@flow_no", flowNo ?? string.Empty);
                cmdSql.ExecuteNonQuery();

                currTrans.Commit();
            }
            catch (Exception ex)
            {
                currTrans.Rollback();
                // The rethrown exception prepends a fixed notice to the original message; the
                // original exception object is not attached.
                throw new Exception("清除核销备份保护数据失败!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 结束付款（退货）成功后清除队列表
        /// </summary>
        public void DeleteTempData()
        {
            // Each file has its own lock, so deleting one does not wait on another file's users;
            // the three deletes are not one atomic step, and DeleteData swallows a failure on one
            // without stopping the others.
            lock (payflowFileLock)
            {
                DeleteData(payflowFile);
            }

            lock (saleflowFileLock)
            {
                DeleteData(saleflowFile);
            }

            lock (checkNoDTOFileLock)
            {
                DeleteData(checkNoDTOFile);
            }
        }

        #region 静态方法

        #region 文件读写
        /// <summary>
        /// Overwrites filePath with exactly the bytes in data; File.Create truncates an existing
        /// file, and attributes are reset to Normal first so a read-only or hidden flag does not
        /// make Create fail.
        /// </summary>
        private static void SaveData(byte[] data, string filePath)
        {
            FileStream fs = null;
            BinaryWriter bw = null;
            try
            {
                if (File.Exists(filePath))
                {
                    File.SetAttributes(filePath, FileAttributes.Normal);
                }
                fs = File.Create(filePath);
                // When the stream cannot be written, nothing is written and no error is reported.
                if (fs.CanWrite)
                {
                    bw = new BinaryWriter(fs);
                    bw.Write(data, 0, data.Length);
                    bw.Flush();
                    fs.Flush();
                }
            }
            catch (Exception ex)
            {
                // Every failure is swallowed, so the file may be missing or partly written with no
                // signal to the caller.
                data = null;
            }
            finally
            {
                // The writer is closed before the stream, and each close has its own try so a
                // failure closing one still lets the other be attempted.
                try
                {
                    if (bw != null) bw.Close();
                }
                catch (Exception ex)
                { }
                try
                {
                    if (fs != null) fs.Close();
                }
                catch (Exception ex)
                { }
            }
        }

        /// <summary>
        /// Returns the file's full contents, or null when the file does not exist or any step
        /// throws; an existing empty file gives an empty array, not null.
        /// </summary>
        private static byte[] ReadData(string filePath)
        {
            FileStream fs = null;
            BinaryReader br = null;
            MemoryStream ms = null;
            byte[] returnData = null;

            try
            {
                if (File.Exists(filePath))
                {
                    // Reading also resets the file's attributes to Normal.
                    File.SetAttributes(filePath, FileAttributes.Normal);
                    fs = File.OpenRead(filePath);
                    if (fs.CanRead)
                    {
                        br = new BinaryReader(fs);
                        ms = new MemoryStream();
                        byte[] buffer = new byte[1024];
                        int bytes = 0;
                        do
                        {
                            // Reads 1024-byte blocks until Read returns 0, so a file of any length
                            // is copied into the memory stream.
                            bytes = br.Read(buffer, 0, buffer.Length);
                            if (bytes > 0)
                            {
                                ms.Write(buffer, 0, bytes);
                            }
                        } while (bytes > 0);
                        returnData = ms.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                returnData = null;
            }
            finally
            {
                try
                {
                    if (ms != null) ms.Close();
                }
                catch (Exception ex)
                { }

                try
                {
                    if (br != null) br.Close();
                }
                catch (Exception ex)
                { }

                try
                {
                    if (fs != null) fs.Close();
                }
                catch (Exception ex)
                { }
            }
            return returnData;
        }

        /// <summary>
        /// A missing file is ignored and any error is swallowed, so callers cannot tell whether the
        /// delete happened.
        /// </summary>
        private static void DeleteData(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    File.SetAttributes(filePath, FileAttributes.Normal);
                    File.Delete(filePath);
                }
            }
            catch (Exception ex)
            { }
        }
        #endregion

        #endregion
        #endregion

        #region 会员储值送赔付规则设置
        /// <summary>
        /// 根据卡号的会员卡类型查询出指定的储值赠送规则
        /// </summary>
        /// <param name="cardNo">卡号 为空时取全部的数据</param>
        /// <returns></returns>
        public DataTable GetSavePaySet(string cardNo)
        {
            StringBuilder sb = new StringBuilder();

            // The card type is taken from the first member row with that card_id, then every rule
            // whose vip_type equals it is returned; a card id with no member gives no rows, and
            // single quotes are doubled because the value is inlined into the SQL.
            sb.AppendFormat(
@"select * from t_rm_vip_save_pay_set where vip_type = (
                                select card_type from t_rm_vip_info where card_id = '{0}' limit 1
                            )", (cardNo ?? string.Empty).Replace("'", "''"));
            DataTable dt = dbPosItem.GetData(sb.ToString());

            return dt;
        }
        #endregion

        #region 客户数据管理
        public DataTable GetVipTypeList()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select * from t_rm_vip_type");
            // With area management on, types marked 'ALL' and types whose branch_clsno equals the
            // first two characters of this branch's class code are loaded.
            if (RetailGlobal.IsVipManageByArea)
            {
                sb.AppendFormat(@" where (branch_clsno='ALL' or branch_clsno in (select substr(branch_clsno,1,2) from t_bd_branch_info where branch_no='{0}'))", RetailGlobal.BranchNo);
            }
            DataTable dt = dbPosItem.GetData(sb.ToString());
            if (RetailGlobal.IsVipManageByArea)
            {
                // Example: two area-specific types and one 'ALL' type come back, the 'ALL' row is
                // removed and two rows remain; if only 'ALL' types come back they are all kept.
                DataRow[] drList = dt.Select("branch_clsno<>'ALL'");
                if (drList.Length > 0)
                {
                    DataRow[] drAll = dt.Select("branch_clsno='ALL'");
                    foreach (DataRow dr in drAll)
                    {
                        dt.Rows.Remove(dr);
                    }
                    // AcceptChanges commits the removals so the returned table carries no pending
                    // deleted rows.
                    dt.AcceptChanges();
                }
                return dt;
            }
            return dt;
        }

        public DataRow GetVipType(string typeid)
        {
            StringBuilder sb = new StringBuilder();
            // Spaces are stripped from the stored type_id before comparing, so a stored ' 01 '
            // matches '01'; the first matching row is returned, or null when none match.
            sb.AppendFormat(@"select * from t_rm_vip_type where replace(type_id,' ','') = '{0}' ", (typeid ?? string.Empty).Replace("'", "''"));

            DataTable dt = dbPosItem.GetData(sb.ToString());
            if (dt != null && dt.Rows.Count > 0) return dt.Rows[0];
            return null;
        }

        /// <summary>
        /// 根据手机、脸谱等获得会员信息
        /// </summary>
        /// <param name="cardNo"></param>
        /// <param name="vipFlag">1=消费 2=储值 3=礼品</param>
        /// <returns></returns>
        public DataTable GetListVipCard(string cardNo, int vipFlag, string vipAccDctType, bool isKZ = false)
        {
            // VipLikeRange is split on '|' into flags for card_id, card_no, mobile, vip_tel,
            // vip_name, vip_zjm and an optional seventh for social_id; fewer than six parts makes
            // the indexing throw. Example: "1|0|1|0|0|0" gives a card_id like ... or a.mobile like
            // ... condition.
            string[] likes = RetailGlobal.VipLikeRange.Split('|');
            string likesStr = "";
            if (!isKZ)
            {
                if (likes[0] == "1") likesStr = likesStr + (likesStr == "" ? "" : " or ") + " a.card_id like '%{0}%' " ;
                if (likes[1] == "1") likesStr = likesStr + (likesStr == "" ? "" : " or ") + " a.card_no like '%{0}%' " ;
                if (likes[2] == "1") likesStr = likesStr + (likesStr == "" ? "" : " or ") + " a.mobile like '%{0}%' " ;
                if (likes[3] == "1") likesStr = likesStr + (likesStr == "" ? "" : " or ") + " a.vip_tel like '%{0}%' " ;
                if (likes[4] == "1") likesStr = likesStr + (likesStr == "" ? "" : " or ") + " a.vip_name like '%{0}%' " ;
                if (likes[5] == "1") likesStr = likesStr + (likesStr == "" ? "" : " or ") + " a.vip_zjm like '%{0}%' " ;
                if (likes.Length > 6 && likes[6] == "1") likesStr = likesStr + (likesStr == "" ? "" : " or ") + " a.social_id like '%{0}%' ";
                // With every flag off the search falls back to mobile only.
                if (likesStr == "")
                {
                    likesStr = " a.mobile like '%{0}%' ";
                }
            }
            else
            {
                // When isKZ is true only the mobile field is searched, whatever the flags say.
                likesStr = " a.mobile like '%{0}%' ";
            }

            StringBuilder sb = new StringBuilder();
            if (isKZ)
            {
                // These AppendFormat calls have no placeholder, so the cardNo argument is ignored
                // and the text is appended as written; only the where clause below fills {0}.
                sb.AppendFormat(
                    @"select b.type_name, b.sale_way, b.price_type, b.saving_flag, b.discount,a.card_id,a.card_no,a.card_type,a.use_num,a.consum_count,a.acc_num,a.dec_num,ifnull(a.acc_num,0) - ifnull(a.dec_num,0) AS now_acc_num,a.vip_start_date,", cardNo);
                sb.AppendFormat(
@"a.use_num,a.vip_name,a.card_status,a.bth_flag,a.birthday,a.vip_end_date,a.vip_tel,a.company,a.memo,a.residual_amt,a.pass as card_pass,a.mobile,a.favor,a.social_id,b.acc_flag,b.item_flag,a.vip_add,a.GWQAmt,a.change_amt,", cardNo);
                sb.AppendFormat(
@"a.homeplace,a.reg_place,a.live_place,a.sale_id,'0' as vip_creditamt,isKZ,face_id,a.branch_no as branch_no ,a.openid ", cardNo);
                sb.AppendFormat(
@" from t_rm_vip_info a,t_rm_vip_type b ", cardNo);
                // Every {0} in the like patterns becomes cardNo with quotes doubled, so each
                // enabled field is matched as a substring; cards with status 2 or 3 are excluded,
                // and this branch keeps only rows whose isKZ is '1'.
                sb.AppendFormat(
@" where rtrim(ltrim(b.type_id)) = rtrim(ltrim(a.card_type)) and a.card_status not in ('2','3') and (" + likesStr + ") and ifnull(a.isKZ,'')='1'", (cardNo ?? string.Empty).Replace("'", "''"));
            }
            else
            {
                sb.AppendFormat(
                    @"select b.type_name, b.sale_way, b.price_type, b.saving_flag, b.discount,a.card_id,a.card_no,a.card_type,a.use_num,a.consum_count,a.acc_num,a.dec_num,ifnull(a.acc_num,0) - ifnull(a.dec_num,0) AS now_acc_num,a.vip_start_date,", cardNo);
                sb.AppendFormat(
@"a.use_num,a.vip_name,a.card_status,a.bth_flag,a.birthday,a.vip_end_date,a.vip_tel,a.company,a.memo,a.residual_amt,a.pass as card_pass,a.mobile,a.favor,a.social_id,b.acc_flag,b.item_flag,a.vip_add,a.GWQAmt,a.change_amt,", cardNo);
                sb.AppendFormat(
@"a.homeplace,a.reg_place,a.live_place,a.sale_id,'0' as vip_creditamt,isKZ,face_id,a.branch_no as branch_no ,a.openid ", cardNo);
                sb.AppendFormat(
@" from t_rm_vip_info a,t_rm_vip_type b ", cardNo);
                // The non-isKZ branch excludes rows whose isKZ is '1', treating a null isKZ as not
                // '1'.
                sb.AppendFormat(
@" where rtrim(ltrim(b.type_id)) = rtrim(ltrim(a.card_type)) and a.card_status not in ('2','3') and (" + likesStr + ") and ifnull(a.isKZ,'')<>'1'", (cardNo ?? string.Empty).Replace("'", "''"));
                if (RetailGlobal.IsVipManageByArea)
                {
                    // The area filter on the card type applies only to the non-isKZ search.
                    sb.AppendFormat(@" AND(b.branch_clsno = 'ALL' OR b.branch_clsno IN (SELECT substr(branch_clsno,1,2) FROM t_bd_branch_info WHERE branch_no='{0}'))", RetailGlobal.BranchNo);
                }
            }
            // vipFlag 1 needs the card's validity window to contain the current local time and
            // acc_flag '1'; 2 needs saving_flag '1' and the saving window; 3 needs item_flag '1';
            // 0 or any other value adds no filter.
            switch (vipFlag)
            {
                case 1:
                    //消费
                    sb.AppendFormat(" and datetime(a.vip_start_date) <= datetime('now','localtime') and datetime(a.vip_end_date) >=datetime('now','localtime') and b.acc_flag='1' ", "");
                    break;

                case 2:
                    //储值
                    sb.AppendFormat(" and b.saving_flag='1' and datetime(a.sav_start_date) <= datetime('now','localtime') and datetime(a.sav_end_date)>=datetime('now','localtime') ", "");
                    break;

                case 3:
                    //卡券
                    sb.AppendFormat(" and b.item_flag='1' ", "");
                    break;

                case 0:
                    //查看
                    break;
            }
            // At most 20 matches are returned.
            sb.Append(" limit 20 ");

            DataTable dt = dbPosItem.GetData(sb.ToString());
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // Null, DBNull or empty residual amounts are shown as "0.00".
                    if (object.Equals(row["residual_amt"], null) || object.Equals(row["residual_amt"], DBNull.Value) || string.IsNullOrEmpty(row["residual_amt"].ToString()))
                    {
                        row["residual_amt"] = "0.00";
                    }
                    else
                    {
                        // The stored amount is decrypted, divided by 10000 and formatted to two
                        // places; example: a decrypted 123456 becomes 12.3456 and is shown as
                        // "12.35".
                        decimal amt = SIString.TryDec(Gfunc.Decrypt(row["residual_amt"].ToString()));
                        row["residual_amt"] = (amt / 10000).ToString("0.00");
                    }
                }
            }
            return dt;
        }
        #endregion

        #region 服务项目
        /// <summary>
        /// 获取服务项目
        /// </summary>
        /// <param name="payWay"></param>
        /// <param name="branchNo"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public DataTable GetVASProject(string payWay, string branchNo, string operId)
        {
            StringBuilder sb = new StringBuilder();

            // Returns the rows for one pay way ordered by Trans_no, with constant display columns
            // num, amt and pay plus a running number rn.
            sb.Append(
@"select Trans_no,Trans_name,Df_Price,
                            num='0',amt='0',pay='付款',ROW_NUMBER() OVER(order by Trans_no) as rn 
                            from t_is_payment_detail "
            );
            // Only payWay filters the rows; its single quotes are doubled before it is inlined.
            sb.AppendFormat(@" where Pay_way = '{0}' ", (payWay ?? string.Empty).Replace("'", "''"));
            sb.Append(@" order by Trans_no ");
            return dbPosItem.GetData(sb.ToString());
        }

        /// <summary>
        /// 获得租赁项目
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public DataTable GetRentProject(string branchNo)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(
                @"select ROW_NUMBER() OVER(order by trans_no) as rn,trans_no,trans_name,num='0',
qty=(qty-(select sum(sale_qty)  from t_is_lend_flow where trans_no=i.trans_no and status='0')),
cast(cost_amt as nvarchar(16)) as cost_price,cost_amt='0',cast(rent_amt as nvarchar(16)) as rent_price,rent_amt='0',amt='0' from t_is_lend_info i "
            );
            // branch_no is compared by LIKE with the first four characters of branchNo, which must
            // be at least four characters long or Substring throws.
            sb.AppendFormat(@" where i.branch_no like '{0}' ", branchNo.Substring(0, 4));
            sb.Append(" order by i.trans_no ");
            return dbPosItem.GetData(sb.ToString());
        }

        /// <summary>
        /// 通过单据号获得租赁流水信息
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetRentProjectByFlowNo(string flowNo,string card_no)
        {
            StringBuilder sb = new StringBuilder();
            // The system parameter lend_ret_once set to "1" limits the result to lend records with
            // status '0'.
            string oncOrderSys=RetailGlobal.Bll.GetSysParm("lend_ret_once");
            sb.Append(
                @"select ROW_NUMBER() OVER(order by f.trans_no) as rn,f.trans_no,i.trans_name,f.sale_qty,f.cost_price,f.cost_amt,f.flow_no from t_is_lend_flow f
left join t_is_lend_info i on i.trans_no = f.trans_no ");
            // "where 1= 1" lets each optional filter start with "and"; with no flow number, no
            // card number and the parameter off, every lend record is returned.
            sb.Append(" where 1= 1 ");

            if (!string.IsNullOrEmpty(flowNo))
            {
                sb.AppendFormat(" and f.flow_no = '{0}' ", flowNo.Replace("'", "''"));
            }
            if (oncOrderSys == "1")
            {
                sb.Append(" and f.status = '0' ");
            }
            if (!string.IsNullOrEmpty(card_no))
            {
                // Lend records are matched by the customer name of members holding that card_no,
                // so records under the same name also match.
                sb.AppendFormat(" and f.c_name IN (SELECT vip_name FROM  t_rm_vip_info WHERE card_no= '{0}' ) ", card_no.Replace("'", "''"));
            }
            sb.Append(" order by f.trans_no ");
            return dbPosItem.GetData(sb.ToString());
        }
        #endregion

        /// <summary>
        /// 显示会员上次消费流水
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public DataTable GetVipLastFlow(string cardID, out string statusCode)
        {
            StringBuilder v = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                statusCode = "0";
                // The first row's statusCode decides the result: "1" reports 1 and removes that
                // first row, "2" reports 2 and keeps every row, anything else or an empty table
                // reports 0.
                dt = RetailGlobal.ServerBll.GetVipLastFlow(cardID);
                if (dt.Rows.Count > 0)
                {
                    if ("1".Equals(dt.Rows[0]["statusCode"].ToString()))
                    {
                        statusCode = "1";
                    }
                    else if ("2".Equals(dt.Rows[0]["statusCode"].ToString()))
                    {
                        statusCode = "2";
                    }
                }
                if (statusCode.Equals("1"))
                {
                    dt.Rows.RemoveAt(0);
                }
                // The statusCode column is removed before returning, and this throws when the
                // server table has no such column.
                dt.Columns.Remove("statusCode");
                dt.AcceptChanges();
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception but restarts its stack trace at this
                // method.
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// 显示会员常用品牌
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public DataTable GetVipUsualBrand(string cardID,out string statusCode)
        {
            StringBuilder v = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                    statusCode = "0";
                    // Same statusCode handling as GetVipLastFlow, applied to the table from
                    // GetVipUsualBrand.
                    dt = RetailGlobal.ServerBll.GetVipUsualBrand(cardID);
                    if (dt.Rows.Count > 0)
                    {
                        if ("1".Equals(dt.Rows[0]["statusCode"].ToString()))
                        {
                            statusCode = "1";
                        }
                        else if ("2".Equals(dt.Rows[0]["statusCode"].ToString()))
                        {
                            statusCode = "2";
                        }
                    }
                // A status of "1" drops the first row before the status column is removed.
                if (statusCode.Equals("1"))
                {
                    dt.Rows.RemoveAt(0);
                }
                dt.Columns.Remove("statusCode");
                dt.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// 显示会员常用品类
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public DataTable GetVipUsualGoods(string cardID, out string statusCode)
        {
            StringBuilder v = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                    statusCode = "0";
                    // Same statusCode handling as GetVipLastFlow, applied to the table from
                    // GetVipUsualGoods.
                    dt = RetailGlobal.ServerBll.GetVipUsualGoods(cardID);
                    if (dt.Rows.Count > 0)
                    {
                        if ("1".Equals(dt.Rows[0]["statusCode"].ToString()))
                        {
                            statusCode = "1";
                        }
                        else if ("2".Equals(dt.Rows[0]["statusCode"].ToString()))
                        {
                            statusCode = "2";
                        }
                    }
                if (statusCode.Equals("1"))
                {
                    dt.Rows.RemoveAt(0);
                }
                // The status column is removed whatever the status was, leaving only the server's
                // data columns.
                dt.Columns.Remove("statusCode");
                dt.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// 显示会员分享记录
        /// </summary>
        /// <param name="cardID"></param>
        /// <returns></returns>
        public DataTable GetVipJici(string cardID, out string statusCode)
        {
            StringBuilder v = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                    statusCode = "0";
                    // Same statusCode handling as GetVipLastFlow, applied to the table from
                    // GetVipJici.
                    dt = RetailGlobal.ServerBll.GetVipJici(cardID);
                    if (dt.Rows.Count > 0)
                    {
                        if ("1".Equals(dt.Rows[0]["statusCode"].ToString()))
                        {
                            statusCode = "1";
                        }
                        else if ("2".Equals(dt.Rows[0]["statusCode"].ToString()))
                        {
                            statusCode = "2";
                        }
                    }
                if (statusCode.Equals("1"))
                {
                    dt.Rows.RemoveAt(0);
                }
                // The status column is removed whatever the status was, and AcceptChanges below
                // commits the row and column changes.
                dt.Columns.Remove("statusCode");
                dt.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }
    }
}
