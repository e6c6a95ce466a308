/*
 * Local SQLite data access for the point-of-sale front end. It covers label-print checks, card and
 * voucher payment rows, item lookups by branch and barcode, and operator data ranges. Item
 * pictures are synced by downloading a zipped SQLite file from the server, unpacking it, copying
 * its rows into the local item database inside one transaction, and advancing the sync break
 * point. Payment-flow reads and writes go through the sale connection, dbPosSale, while item and
 * picture data go through dbPosItem. SavePosFlow writes inside a transaction that the caller owns
 * and finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.MODEL;
using System.Windows.Forms;
using System.Data;
using EVMETOR.Common;
using System.Data.Common;
using System.Data.SqlClient;
using eShop5POS.Common;
using eShop5POS.WebServiceDownload;
using eShop5POS.MODEL;
using System.IO;

using System.Data.SQLite;

namespace eShop5POS.DAL
{
    /// <summary>
    /// 前台收银数据操作层
    /// </summary>
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// 检验小票打印标志
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public bool CheckItemLablePrint(string itemNo)
        {
            try
            {
                // The stored item_no is trimmed before the comparison, but itemNo is only escaped,
                // so a caller passing padded text finds no match.
                string sql = string.Format("select count(1) from t_bd_item_print_setup where trim(item_no)='{0}' and Label_print='1'", EscapeSql(itemNo));
                int result = dbPosItem.GetSingle(sql);
                // True means no setup row has Label_print '1' for this item. One or more such rows
                // gives false.
                return result < 1 ? true : false;                
            }
            catch (Exception ex)
            {
                // Only the message is kept, so the original exception type and stack trace are
                // lost to callers.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 保存计次售卡流水
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool SaveJiCiSheet(t_rm_payflow item)
        {
            try
            {
                // flow_id is fixed at 1, coin_no at 'RMB', coin_rate at 1 and com_flag at '1', so
                // each call writes exactly one payment line.
                string sql = "insert into t_rm_payflow(flow_no,flow_id,card_id,sale_amount,branch_no,pay_way,sell_way,coin_no,coin_rate,pay_amount,oper_date,oper_id,memo,com_flag,card_no,pay_card,voucher_no) " +
                                            "values(@flowNO,1,@cardId,@saleAmount,@branchNo,@payType,@sell_way,'RMB',1,@payAmount,@operDate,@cashierNo,@memo,'1',@card_no,@pay_card,@voucher_no)";

                SQLiteCommand sqlCommand = new SQLiteCommand(sql, this.dbPosSale);
                string memo = "";
                string payType = "";
                // Only sell_way 'A' (recharge) and 'B' (refund) set memo and pay_way. Any other
                // value inserts both as empty strings.
                if (item.sell_way.ToString() == "A")
                {
                    memo = "计次充值";
                    payType = item.pay_way;
                }
                if (item.sell_way.ToString() == "B")
                {
                    memo = "计次退单";
                    payType = item.pay_way;
                }
                SQLiteParameter[] parameter = {
			            new SQLiteParameter("@flowNO",item.flow_no),
			            new SQLiteParameter("@cardId", item.card_id), 
                        new SQLiteParameter("@saleAmount", item.sale_amount),
			            new SQLiteParameter("@payAmount", item.pay_amount), 
			            new SQLiteParameter("@branchNo", item.branch_no),
			            new SQLiteParameter("@operDate", RetailGlobal.DefDateTime), 
                        new SQLiteParameter("@cashierNo", item.oper_id), 
                        new SQLiteParameter("@memo", memo),
                        new SQLiteParameter("@payType", payType),
                        new SQLiteParameter("@sell_way", item.sell_way.ToString()),
                        new SQLiteParameter("@card_no", item.card_no),
                        new SQLiteParameter("@pay_card", item.pay_card),
                        new SQLiteParameter("@voucher_no", item.voucher_no) 
                                        };
                sqlCommand.Parameters.AddRange(parameter);
                int num = sqlCommand.ExecuteNonQuery();
                parameter = null;
                sqlCommand.Dispose();
                sqlCommand = null;
                // ExecuteNonQuery returns the affected row count, so a successful insert of the
                // one row gives true.
                return num > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取本地商品图片信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetItemDataPic()
        {
            // The helper is created outside the try so the finally block can close it whether the
            // download, unzip or import succeeds or fails.
            SqlLiteHelper db = new SqlLiteHelper();
            try
            {
                Dictionary<string, long> BreakPoint;
                // The break point map holds the last synced change number per table. It is passed
                // to the server so only changes after that point are packaged.
                BreakPoint = RetailGlobal.Bll.GetBreakPoint(RetailGlobal.BranchNo, RetailGlobal.PosId);
                ThreadDataCheck tdc = new ThreadDataCheck();
                string path = string.Empty;
                DownloadService download;
                download = new DownloadService();
                download.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);
                string direName;
                string ModifyCode;
                // The archive is extracted into the zip folder under the application directory,
                // and ModifyCode is the password handed to UnZip.
                direName = direName = string.Format(@"{0}\zip", Application.StartupPath); ModifyCode = "<zip-password>";
                // With no stored break point the sync starts from 0, which asks the server for the
                // full picture table.
                long comNo = BreakPoint.ContainsKey("t_sys_cm_datapic") ? BreakPoint["t_sys_cm_datapic"] : 0;
                string fileName = download.GetDataPic(RetailGlobal.BranchNo, RetailGlobal.PosId, comNo);

                path = DownloadFile(fileName, direName);
                UnZipClass.UnZip(path, direName, ModifyCode);

                // The unpacked database is expected beside the archive with the same name:
                // "C:\POS\zip\pics.zip" gives "C:\POS\zip\pics.db". If DownloadFile returned an
                // empty string, this Substring throws and the catch returns null.
                string _path = path.Substring(0, path.Length - 4) + ".db";
                db.ConnectionString = GetLocalConnStr(_path);
                db.OpenLite();

                // The import copies rows into the local item database and advances the break point
                // before the same rows are read back below for the caller.
                ImportDataPicInfo(db);
                return db.GetData(@"select * from t_sys_cm_datapic");
            }
            catch (Exception ex)
            {
                // Any failure, including a download that produced no file, is reported only as a
                // null result, with no exception.
                return null;
            }
            finally { db.CloseLite(); }
        }
        //文件下载
        private string DownloadFile(string fileName, string _zipPath)
        {
            try
            {
                // Only the reassignment on the next line has an effect. It drops the first 32
                // characters of the name the server returned, and the rest is used as the file
                // name.
                fileName.Substring(0, 32);
                fileName = fileName.Substring(32);
                // The file is fetched from the zip folder under the server's webservice path, and
                // the local copy keeps the same name inside _zipPath.
                string url = RetailGlobal.ServerBll.ServerUrl + "webservice/zip/" + fileName.ToString();
                string localfile = _zipPath + @"\" + fileName.ToString();
                System.Net.HttpWebRequest myHttpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                System.Net.HttpWebResponse myHttpWebResponse = (System.Net.HttpWebResponse)myHttpWebRequest.GetResponse();
                long totalD = myHttpWebResponse.ContentLength;
                System.IO.Stream st = myHttpWebResponse.GetResponseStream();
                // FileMode.Create overwrites any earlier download of the same name.
                System.IO.Stream so = new System.IO.FileStream(localfile, System.IO.FileMode.Create);
                byte[] by = new byte[1024];
                long hasDown = 0;
                // The body is copied in 1024-byte chunks until Read returns 0, which marks the end
                // of the stream.
                int osize = st.Read(by, 0, by.Length);
                while (osize > 0)
                {
                    hasDown = osize + hasDown;
                    // DoEvents lets the Windows Forms message loop run between chunks, so the UI
                    // keeps repainting during a long download on the UI thread.
                    Application.DoEvents();
                    so.Write(by, 0, osize);
                    osize = st.Read(by, 0, by.Length);
                }
                so.Close();
                st.Close();
                return localfile;
            }
            catch (Exception ex)
            {
                // The failure goes to the daily background log with the time, the error and the
                // file name, and the empty return tells the caller that no file exists.
                WriteBackGround(string.Format("下载文件【{2}】失败：时间{0}，{1}", RetailGlobal.DefDateTime, ex.Message.ToString(), fileName));
                return "";
            }
        }
        /// <summary>
        /// 检索商品图片
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string SearchProductPicture(string itemNo)
        {
            try
            {
                string path = "";
                SQLiteParameter[] cmdParm ={
                  new SQLiteParameter("@itemNo", itemNo)
                  };
                StringBuilder cmdText = new StringBuilder();
                // Rows are ordered by com_no descending, so the first row is the most recent
                // change recorded for this item.
                cmdText.Append(@"select * from t_sys_cm_datapic where key1=@itemNo order by com_no desc");
                DataTable dt = dbPosItem.GetData(cmdText.ToString(), cmdParm);
                if (dt.Rows.Count > 0)
                {
                    // A path is returned only when the latest change is of type 'I'. Any other
                    // latest change type, or no rows at all, gives an empty string.
                    if (dt.Rows[0]["change_type"].ToString() == "I")
                    {
                        path = dt.Rows[0]["item_picture"].ToString();
                    }
                }
                return path;
            }
            catch (Exception)
            {
                // Query errors are also reported as an empty path, the same as an item with no
                // picture.
                return "";
            }
        }
        /// <summary>
        /// 导入商品图片
        /// </summary>
        /// <param name="db"></param>
        public void ImportDataPicInfo(SqlLiteHelper db)
        {
            SQLiteTransaction sqlTransaction = null;
            try
            {
                #region 处理商品图片
                // The transaction is on the local item connection, so the deletes, inserts and
                // break-point update either all commit or all roll back together.
                sqlTransaction = dbPosItem.Conn.BeginTransaction();
                //删除
                using (SQLiteDataReader dr = db.QueryReader("select key1,item_picture from t_sys_cm_datapic"))
                {
                    // Every key1 and picture pair in the downloaded set is first removed locally.
                    // This stops the insert-or-ignore below from keeping a stale row in place of
                    // the new one.
                    while (dr.Read())
                    {
                        SQLiteParameter[] delParm = { new SQLiteParameter("@key1", dr[0].ToString().Trim()),
                    new SQLiteParameter("@item_picture", dr[1].ToString().Trim()) };
                        dbPosItem.ExecuteSql(sqlTransaction, "delete from t_sys_cm_datapic where key1 = @key1 and item_picture = @item_picture", delParm);
                    }
                }

                //导入 商品图片
                using (SQLiteDataReader dr = db.QueryReader("select * from t_sys_cm_datapic"))
                {
                    StringBuilder strSql = new StringBuilder();
                    // INSERT OR IGNORE skips any row that would break a unique constraint, so
                    // duplicates inside the downloaded set do not abort the import.
                    strSql.Append("insert or ignore into t_sys_cm_datapic(com_no,com_table,change_type,key1,key2,item_picture,update_date)");
                    strSql.Append("values (@com_no,@com_table,@change_type,@key1,@key2,@item_picture,@update_date)");
                    while (dr.Read())
                    {
                        SQLiteParameter[] p ={ new SQLiteParameter("@com_no",dr["com_no"]),               
                    new SQLiteParameter("@com_table",dr["com_table"]),    
                    new SQLiteParameter("@change_type",dr["change_type"]), new SQLiteParameter("@key1",dr["key1"]),
                    new SQLiteParameter("@key2",dr["key2"]),new SQLiteParameter("@item_picture",dr["item_picture"].ToString().Replace("~",Application.StartupPath).Replace("/","\\")),
                    new SQLiteParameter("@update_date",dr["update_date"])};
                        dbPosItem.ExecuteSql(sqlTransaction, strSql.ToString(), p);
                    }
                }
                // The break point is advanced before commit, so a failure here rolls back the
                // picture changes too. The next sync then asks again from the old point.
                UpdateBreakPoint("t_sys_cm_datapic", db);
                sqlTransaction.Commit();
                #endregion
            }
            catch (Exception ex)
            {
                if (sqlTransaction != null)
                {
                  sqlTransaction.Rollback();
                }
                // After the rollback the exception is rethrown, so GetItemDataPic's catch turns it
                // into a null result.
                throw ex;
            }
            finally
            {
                if (sqlTransaction != null)
                {
                    sqlTransaction = null;
                }
            }
        }
        /// <summary>
        /// 将系统关键步骤日志信息写到文件
        /// </summary>
        /// <param name="message"></param>
        private void WriteBackGround(string message)
        {
            try
            {
                // The mutexLog folder is created on first use under the application directory.
                if (!System.IO.Directory.Exists(string.Format(@"{0}\{1}", Application.StartupPath, "mutexLog")))
                {
                    System.IO.Directory.CreateDirectory(string.Format(@"{0}\{1}", Application.StartupPath, "mutexLog"));
                }

                // One log file per day, named by date, for example mutexLog\20240105.txt. The
                // append flag adds lines to an existing file.
                string FileName = string.Format(@"{0}\mutexLog\{1}.txt", Application.StartupPath, RetailGlobal.DefDateTime.ToString("yyyyMMdd"));
                System.IO.StreamWriter sw = new System.IO.StreamWriter(FileName, true);
                sw.WriteLine("{0}", message);
                sw.Close();
            }
            catch (Exception e)
            {
                // Logging failures are swallowed so that writing a log line never interrupts the
                // caller.
                string str = e.Message;
            }
        }
        /// <summary>
        /// 获取付款流水历史明细
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="FlowNo"></param>
        /// <returns></returns>
        public DataTable GetPayFlowDetails(string branchNo, string FlowNo)
        {
            DataTable dt = new DataTable();
            string sql = @"select * 
                              from t_rm_payflow  where  flow_no = @FlowNo and substr(branch_no,1,4) =@branchNo ";

            SQLiteCommand sqlComm = new SQLiteCommand(sql, this.dbPosSale);
            SQLiteParameter[] parameters ={ 
			new SQLiteParameter("@FlowNo",FlowNo) ,
            new SQLiteParameter("@branchNo",branchNo)
            
			};
            sqlComm.Parameters.AddRange(parameters);
            using (SQLiteDataAdapter myda = new SQLiteDataAdapter(sqlComm))
            {
                try
                {
                    // The exceptions are rethrown unchanged in meaning, but throw e resets the
                    // stack trace to this method.
                    myda.Fill(dt);
                }
                catch (SQLiteException e)
                {
                    throw e;
                }
                catch (Exception e)
                {                   
                    throw e;
                }
            }
            return dt;
        }
        /// <summary>
        /// 保存付款流水
        /// </summary>
        /// <param name="listPayflow"></param>
        /// <param name="objTrans"></param>
        public void SavePosFlow(List<t_rm_payflow> listPayflow, IDbTransaction objTrans)
        {
            // The column list and the parameter list must stay in the same order and count, and
            // PrepareCommandForPayRow has to supply every named parameter.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" Insert into t_rm_payflow ( ");
            strSql.Append(" flow_id, flow_no, branch_no, sell_way,sale_amount,pay_way,pay_card, ");
            strSql.Append(" coin_no, coin_rate, pay_amount, card_id, card_no, oper_date , oper_id, ");
            strSql.Append(" counter_no, sale_man, cashier_no,memo, voucher_no, shift_no, pay_flag,upcert_flag,other1) ");
            strSql.Append(" values ( ");
            strSql.Append(" @flow_id, @flow_no, @branch_no, @sell_way, @sale_amount, @pay_way,@pay_card, ");
            strSql.Append(" @coin_no, @coin_rate, @pay_amount, @card_id, @card_no, @oper_date, @oper_id, ");
            strSql.Append(" @counter_no, @sale_man, @cashier_no, @memo,@voucher_no, @shift_no, @pay_flag,@upcert_flag,@other1) ");
            string flowNo = "";
            try
            {

                // The flow number is only used to tag the operation log entries, and it is read
                // again before each later entry.
                flowNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = flowNo, operType = "TOT", money = 0, strMemo = "保存付款流水开始", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                SQLiteCommand cmdInsert = new SQLiteCommand();
                cmdInsert.Connection = this.dbPosSale;

                // The command joins the caller's transaction, so nothing here is committed. The
                // caller commits or rolls back the whole sale together with these rows.
                cmdInsert.Transaction = objTrans as SQLiteTransaction;
                cmdInsert.CommandText = strSql.ToString();
                // One command object is reused for every row. PrepareCommandForPayRow resets its
                // parameters from each payflow item before the insert runs.
                foreach (t_rm_payflow item in listPayflow)
                {
                    PrepareCommandForPayRow(cmdInsert, item);
                    cmdInsert.ExecuteNonQuery();
                }
                flowNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = flowNo, operType = "TOT", money = 0, strMemo = "保存付款流水完成", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });

            }
            catch (Exception ex)
            {
                flowNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel() { sheetNo = flowNo, operType = "TOT", money = 0, strMemo = "保存付款数据异常失败", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                // The failure is logged and then rethrown with a localized prefix, so the caller's
                // transaction can be rolled back.
                throw new Exception(Language.GetString("#0096") + ex.Message);
            }

        }

        /// <summary>
        /// 获取销售流水明细
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleFlowDetailsNew(string flowNo)
        {
            StringBuilder SQLString = new StringBuilder();
            SQLString.AppendFormat(@"select flow_id,
            flow_no,item_no,item_no as item_name,source_price,sale_price , sale_man , 
            (case sell_way when 'A' then sale_qnty when 'B' then -(sale_qnty) when 'C' then sale_qnty when 'D' then -(sale_qnty) end) as sale_qnty,  
            (case sell_way when 'A' then sale_money when 'B' then -(sale_money) when 'C' then sale_money when 'D' then -(sale_money) end) as sale_money,
            item_barcode
            from t_rm_saleflow   where flow_no = '{0}' ", EscapeSql(flowNo));

            DataTable dt = new DataTable();
            // The typed columns are declared before Fill so the quantities and prices come back as
            // decimal. Columns the query returns that are not listed here, such as flow_id and
            // item_name, are added by Fill.
            dt.Columns.Add("flow_no", typeof(string));
            dt.Columns.Add("item_no", typeof(string));
            dt.Columns.Add("source_price", typeof(decimal));
            dt.Columns.Add("sale_price", typeof(decimal));
            dt.Columns.Add("sale_man", typeof(string));
            dt.Columns.Add("sale_qnty", typeof(decimal));
            dt.Columns.Add("sale_money", typeof(decimal));
            dt.Columns.Add("item_barcode", typeof(string));

            using (SQLiteCommand comm = new SQLiteCommand(SQLString.ToString(), this.dbPosSale))
            {
                SQLiteDataAdapter da = new SQLiteDataAdapter(comm);
                try
                {
                    da.Fill(dt);
                    // When the sale is not in the local database and the server can be reached,
                    // the server's result replaces the local table entirely.
                    if (dt.Rows.Count <= 0 && RetailGlobal.ServerBll.TestConnection())
                    {
                        dt = RetailGlobal.ServerBll.GetSealFlow(flowNo);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            return dt;
        }

        /// <summary>
        /// 获取退货付款流水明细
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="FlowNo"></param>
        /// <returns></returns>
        public DataTable GetReturnPayFlowDetails(string branchNo, string FlowNo)
        {
            DataTable dt = new DataTable();
            string sql = @"select * 
                              from t_rm_payflow  where  voucher_no = @FlowNo  ";

            SQLiteCommand sqlComm = new SQLiteCommand(sql, this.dbPosSale);
            SQLiteParameter[] parameters ={ 
			new SQLiteParameter("@FlowNo",FlowNo)}; ;
            sqlComm.Parameters.AddRange(parameters);
            using (SQLiteDataAdapter myda = new SQLiteDataAdapter(sqlComm))
            {
                try
                {
                    myda.Fill(dt);
                }
                catch (SQLiteException e)
                {
                    throw e;
                }
                catch (Exception e)
                {

                    throw e;
                }
            }
            return dt;
        }
        /// <summary>
        /// 通过商品列表获取商品详细数据
        /// </summary>
        public DataTable GetListJcItemData(List<string> itemNoList)
        {
            try
            {
                string sqlText = string.Empty;
                DataTable source;
                StringBuilder sqlCmd;
                sqlCmd = new StringBuilder();
                sqlCmd.Append(@" select t_bd_item_info.* from t_bd_item_info where ");
                Boolean first = true;
                // The item numbers are joined with OR: ["A","B"] gives "item_no = 'A' or item_no =
                // 'B'". Each value is escaped because the values are placed straight into the SQL
                // text.
                foreach (string item in itemNoList)
                {
                    if (first)
                    {
                        sqlCmd.Append(" item_no = '" + EscapeSql(item) + "'");
                        first = false;
                    }
                    else
                    {
                        sqlCmd.Append(" or item_no = '" + EscapeSql(item) + "'");
                    }
                }
                sqlText = sqlCmd.ToString();

                // The finished query is passed through GetDataGrant before it runs.
                sqlText = GetDataGrant(sqlText, "");
                source = dbPosItem.GetData(sqlText);
                return source;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// 根据科智码跟踪
        /// </summary>
        /// <param name="sKezhiCode"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public string GetReturnSrcFlowNoByKezhiCode(string branchNo, string sKezhiCode)
        {
            String srcFlowNo = string.Empty;
            if (srcFlowNo == string.Empty)
            {
                DataTable dt = new System.Data.DataTable("t_rm_payflow");
                // The first lookup treats the code as either the flow number or the voucher
                // number, restricted to branch_no values that start with branchNo and to sell ways
                // 'A' or 'B'. Only the first row found is used.
                string sqlText = (System.String.Format("select flow_no,sell_way,voucher_no,branch_no,pay_card,pay_way,card_id,card_no,pay_amount,memo,other1,shift_no,oper_date from t_rm_payflow where (flow_no='{1}' or voucher_no='{1}') and branch_no like '{0}%' and (sell_way='A' or sell_way='B') ", EscapeSql(branchNo), EscapeSql(sKezhiCode)));
                SQLiteDataAdapter adapter = new System.Data.SQLite.SQLiteDataAdapter(sqlText, this.dbPosSale);
                adapter.Fill(dt);
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        srcFlowNo = dr["flow_no"].ToString();
                        break;
                    }
                }
                if (srcFlowNo == string.Empty)
                {
                    dt = new System.Data.DataTable("t_rm_payflow");
                    // If nothing matched, the code is looked up in other1 on sale ('A') rows only.
                    // Here the loop does not break, so the last row returned wins.
                    sqlText = (System.String.Format("select flow_no,sell_way,voucher_no,branch_no,pay_card,pay_way,card_id,card_no,pay_amount,memo,other1,shift_no,oper_date from t_rm_payflow where (other1='{1}') and branch_no like '{0}%' and (sell_way='A') ", EscapeSql(branchNo), EscapeSql(sKezhiCode)));
                    adapter = new System.Data.SQLite.SQLiteDataAdapter(sqlText, this.dbPosSale);
                    adapter.Fill(dt);
                    if (dt != null)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            srcFlowNo = dr["flow_no"].ToString();
                        }
                    }
                }
            }
            // An empty string means neither lookup found a payment row.
            return srcFlowNo;
        }

        /// <summary>
        /// 储存券包支付流水，记录是哪张Card卡支付
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashierNO"></param>
        /// <param name="flowNO"></param>
        /// <param name="cardId"></param>
        /// <param name="payWay"></param>
        /// <param name="payAmt"></param>
        /// <returns></returns>
        public bool SavCertBagPayflow(string branchNo, string cashierNO, string flowNO, string cardId, string payWay, decimal payAmt)
        {

            try
            {
                // sell_way is fixed to 'A' and memo to the voucher-bag sale text, and the same
                // amount is written as both the sale amount and the paid amount.
                string sql = "insert into t_rm_payflow(flow_no,flow_id,card_id,sale_amount,branch_no,pay_way,sell_way,coin_no,coin_rate,pay_amount,oper_date,oper_id,memo,com_flag) " +
                                            "values(@flowNO,1,@cardId,@saleAmount,@branchNo,@pay_way,'A','RMB',1,@payAmount,@operDate,@cashierNo,@memo,'1')";

                SQLiteCommand sqlCommand = new SQLiteCommand(sql, this.dbPosSale);
                SQLiteParameter[] parameter = {
			            new SQLiteParameter("@flowNO", flowNO),
			            new SQLiteParameter("@cardId", cardId), 				       
                        new SQLiteParameter("@saleAmount", payAmt),
			            new SQLiteParameter("@payAmount", payAmt), 
			            new SQLiteParameter("@branchNo", branchNo),
                        new SQLiteParameter("@pay_way", payWay),
			            new SQLiteParameter("@operDate", RetailGlobal.DefDateTime), 
                        new SQLiteParameter("@cashierNo", cashierNO), 
                        new SQLiteParameter("@memo", "券包销售")
                                        };

                sqlCommand.Parameters.AddRange(parameter);
                int num = sqlCommand.ExecuteNonQuery();
                parameter = null;
                sqlCommand.Dispose();
                sqlCommand = null;
                // True when the single row was inserted, and any database error is rethrown to the
                // caller.
                return num > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取门店的商品数据 扩展类
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public List<t_bd_item_info_complete> GetBranchItems(string branchNo)
        {
            List<t_bd_item_info_complete> list = new List<t_bd_item_info_complete>();
            string sqlText = @"SELECT 
                           a.[item_no]
                          ,a.[item_name]
                          ,a.[item_subno]
                          ,a.[item_subname]
                          ,a.[item_clsno]
                          ,a.[item_brand]
                          ,a.[unit_no]
                          ,a.[item_size]
                          ,a.[combine_sta]
                          ,a.[en_dis]
                          ,a.[en_gift]    
                          ,a.[change_price]  
                          ,a.[status]
                          ,a.[measure_flag]
                          ,a.[valid_days]
                          ,a.[base_sn_flag]
                          ,a.[item_stock]
                          ,a.[stock_type]
                          ,a.[item_englishname]
                          ,a.[memo]
                          ,b.[item_barcode]
						  ,c.[sale_flag]
						  ,(case when c.price is null or c.price=0 then a.price else c.price end) as price
						  ,(case when c.sale_price is null or c.sale_price=0 then a.sale_price else c.sale_price end) as sale_price
						  ,(case when c.vip_price is null or c.vip_price=0 then a.vip_price else c.vip_price end) as vip_price
						  ,(case when c.vip_price2 is null or c.vip_price2=0 then a.vip_price2 else c.vip_price2 end) as vip_price2
						  ,(case when c.vip_price3 is null or c.vip_price3=0 then a.vip_price3 else c.vip_price3 end) as vip_price3
						  ,(case when c.vip_price4 is null or c.vip_price4=0 then a.vip_price4 else c.vip_price4 end) as vip_price4
						  ,(case when c.vip_price5 is null or c.vip_price5=0 then a.vip_price5 else c.vip_price5 end) as vip_price5
                          ,p.plus_price
                            
                      FROM t_bd_item_info as a
                           LEFT JOIN t_bd_item_barcode b ON a.item_no=b.item_no
						   LEFT JOIN t_pc_branch_price c ON a.item_no=c.item_no
                           LEFT JOIN t_rm_vip_plus_iteminfo p ON p.item_no=c.item_no and datetime('now','localtime') between p.start_date and p.end_date
					  WHERE c.branch_no=@branchNo and  (c.sale_flag is null or c.sale_flag='0' or c.sale_flag='1' or c.sale_flag='2' or c.sale_flag='3')";
            sqlText = GetDataGrant(sqlText, "");
            SQLiteParameter[] parametersItem = new SQLiteParameter[1];
            parametersItem[0] = new SQLiteParameter("@branchNo");
            // The branch number is trimmed before binding, so a padded value still matches.
            parametersItem[0].Value = branchNo.Trim();
            try
            {
                using (SQLiteDataReader reader = dbPosItem.QueryReader(sqlText, parametersItem))
                {
                    while (reader.Read())
                    {
                        t_bd_item_info_complete tmp = new t_bd_item_info_complete();

                        tmp.item_no = SIString.TryStr(reader["item_no"]);
                        tmp.item_name = SIString.TryStr(reader["item_name"]);
                        tmp.item_subno = SIString.TryStr(reader["item_subno"]);
                        tmp.item_subname = SIString.TryStr(reader["item_subname"]);
                        tmp.item_clsno = SIString.TryStr(reader["item_clsno"]);
                        tmp.item_brand = SIString.TryStr(reader["item_brand"]);
                        tmp.unit_no = SIString.TryStr(reader["unit_no"]);
                        tmp.item_size = SIString.TryStr(reader["item_size"]);
                        tmp.combine_sta = SIString.TryStr(reader["combine_sta"]);
                        tmp.en_dis = SIString.TryStr(reader["en_dis"]);
                        tmp.en_gift = SIString.TryStr(reader["en_gift"]);
                        tmp.change_price = SIString.TryStr(reader["change_price"]);
                        tmp.status = SIString.TryStr(reader["status"]);
                        // measure_flag and base_sn_flag fall back to "0" when the column holds no
                        // usable value.
                        tmp.measure_flag = SIString.TryStr(reader["measure_flag"], "0");
                        tmp.valid_days = SIString.TryDec(reader["valid_days"]);
                        tmp.base_sn_flag = SIString.TryStr(reader["base_sn_flag"], "0");
                        tmp.item_stock = SIString.TryStr(reader["item_stock"]);
                        tmp.stock_type = SIString.TryStr(reader["stock_type"]);
                        tmp.item_englishname = SIString.TryStr(reader["item_englishname"]);
                        tmp.memo = SIString.TryStr(reader["memo"]);                       
                        tmp.item_barcode = SIString.TryStr(reader["item_barcode"]);
                        tmp.sale_flag = SIString.TryStr(reader["sale_flag"]);
                        tmp.price = SIString.TryDec(reader["price"]);
                        tmp.sale_price = SIString.TryDec(reader["sale_price"]);
                        tmp.vip_price = SIString.TryDec(reader["vip_price"]);
                        tmp.vip_price2 = SIString.TryDec(reader["vip_price2"]);
                        tmp.vip_price3 = SIString.TryDec(reader["vip_price3"]);
                        tmp.vip_price4 = SIString.TryDec(reader["vip_price4"]);
                        tmp.vip_price5 = SIString.TryDec(reader["vip_price5"]);
                        // The DBNull check leaves plus_price at its default when no member price
                        // applies.
                        if (reader["plus_price"] != DBNull.Value)
                        {
                            tmp.plus_price = SIString.TryDec(reader["plus_price"]);
                        }
                        list.Add(tmp);
                    }
                }
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            return list;
        }

        /// <summary>
        /// 通过商品条码获取商品编码
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string GetItemNoFromBarcode(string itemNo)
        {
            string resultNo = string.Empty;
            // The lookup is an exact match on the barcode. Only the first matching row is read.
            string sqlText = @"select item_no from t_bd_item_barcode where item_barcode= @itemNo";
            SQLiteParameter[] parametersItem = new SQLiteParameter[1];
            parametersItem[0] = new SQLiteParameter("@itemNo");
            parametersItem[0].Value = itemNo.Trim();
            try
            {
                using (SQLiteDataReader reader = dbPosItem.QueryReader(sqlText, parametersItem))
                {
                    if (reader.Read())
                    {
                        resultNo = SIString.TryStr(reader["item_no"]);
                    }
                }
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            // An empty result is returned as it is. A found item number is upper-cased and trimmed
            // before it is returned.
            if (string.IsNullOrEmpty(resultNo))
            {
                return resultNo;
            }
            else
            {
                return resultNo.ToUpper().Trim();
            }
        }

        /// <summary>
        /// Returns the number of rows in t_sys_plukey_item, or 0 if the reader yields no row.
        /// </summary>
        public int GetPluKeyCount()
        {
            int count = 0;
            string sqlText = " select count(1) from  t_sys_plukey_item ";
            try
            {
                using (SQLiteDataReader reader = dbPosItem.QueryReader(sqlText))
                {
                    if (reader.Read())
                    {
                        count = SIString.TryInt(reader[0]);
                    }
                }
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            return count;
        }
        /// <summary>
        /// 获取操作员的数据范围
        /// </summary>
        /// <param name="category"></param>
        /// <param name="brand"></param>
        public void GetOperDataGrant(out List<string> category, out List<string> brand)
        {
            category = new List<string>();
            brand = new List<string>();
            // "0" is the default, so a cashier with no grant row is treated as a category-range
            // operator.
            string data_type = "0";
            // The query groups by data_type, but only the first row read is used, so a cashier
            // with both types is handled by whichever row SQLite returns first.
            string sqlText = @"select data_type from t_sys_oper_data_grant where oper_id=@cashierNo group by data_type ";
            SQLiteParameter[] parametersItem = new SQLiteParameter[1];
            parametersItem[0] = new SQLiteParameter("@cashierNo");
            parametersItem[0].Value = RetailGlobal.CashierNo;
            try
            {
                using (SQLiteDataReader reader = dbPosItem.QueryReader(sqlText, parametersItem))
                {
                    if (reader.Read())
                    {
                        data_type = SIString.TryStr(reader["data_type"]).ToUpper().Trim();
                    }
                }
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }
            catch (SQLiteException err)
            {
                throw new Exception(err.Message);
            }
            // Type "0" fills category, "1" fills brand, and any other value leaves both lists
            // empty.
            if (data_type == "0")
            {
                filterByCategory(out category);
            }
            else
                if (data_type == "1")
                {
                    filterByBrand(out brand);
                }
        }
    }
}
