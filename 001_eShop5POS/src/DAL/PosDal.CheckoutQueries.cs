/*
 * Answers checkout questions against the POS's local SQLite sale database (dbPosSale) and item
 * database (dbPosItem). It checks whether payment or refund numbers already exist, loads the lines
 * of a sale, totals quantities not yet uploaded, and works out a cashier's account period and
 * takings. Several lookups go to RetailGlobal.ServerBll when the local tables have nothing, so
 * their results depend on server reachability. The account methods connect through their
 * parameters: GetLastAccountTime returns the nullable time that GetQueryPeriod accepts, and
 * GetQueryPeriod yields the start and end that GetSumAccountAmt and InsertAccountRecord take. SQL
 * built by string formatting passes user values through SqlText, and GetDataGrant appends the
 * cashier's class or brand restriction to a caller's query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EVMETOR.MODEL;
using System.Data.SQLite;

namespace eShop5POS.DAL
{
    /// <summary>
    /// 收银POS数据仓库类    
    /// </summary>
    public partial class PosDal : DalBase
    {

        #region 收银相关接口类     

        /// <summary>
        /// 是否有这个支付流水号
        /// </summary>
        /// <param name="sheetNO"></param>
        /// <returns></returns>
        public bool IsTendSheetNO(string sheetNO)
        {
            // The local pay flow is checked first; ExecuteScalar gives the pay_way of the first
            // matching row only, even when one flow number has several payment rows.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"select pay_way from t_rm_payflow  where flow_no=@flow_no ");
            SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale);
            cmd.Parameters.AddWithValue("@flow_no", sheetNO);
            object obj = cmd.ExecuteScalar();
            // A row found locally settles the answer. The server is asked only when no local row
            // exists, whether the value is null or DBNull.
            if (obj != null && obj != DBNull.Value)
            {
                // The match is exact and case-sensitive. A local row with any other pay way
                // returns false without consulting the server.
                return obj.ToString().Equals("CFP");
            }

            // The && short-circuits, so when TestConnection fails no server lookup is made and the
            // result is false.
            return RetailGlobal.ServerBll.TestConnection() && RetailGlobal.ServerBll.IsTendSheetNO(sheetNO);
        }
        
        #region 新后台退款校验

        /// <summary>
        /// 判断pos机上相关退款单号是否存在
        /// </summary>
        /// <param name="sheetNO">交易单据号</param>
        /// <returns></returns>
        public bool IsHXSheetNO(string sheetNO, string payWay)
        {
            int Flag = 0;
            // The search window is the 24 hours before the call. For example, a call at 10:00
            // covers 10:00 the previous day through 10:00 now.
            DateTime bgt = DateTime.Now.AddDays(-1);
            DateTime endt = DateTime.Now;
            StringBuilder sb = new StringBuilder();
            // The bounds are written into the SQL as yyyy-MM-dd HH:mm:ss text, so the between test
            // compares oper_date with them as text in that format; memo holds the sheet number
            // being refunded.
            sb.Append(@"select count(1) from t_rm_payflow  where memo=@memo and pay_way=@pay_way and oper_date between '" + bgt.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + endt.ToString("yyyy-MM-dd HH:mm:ss") + "' ");          
            SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale);
            cmd.Parameters.AddWithValue("@memo", sheetNO);
            cmd.Parameters.AddWithValue("@pay_way", payWay);
            object obj = cmd.ExecuteScalar();

            if (obj == null && obj == DBNull.Value)
            {
                Flag = 0;
            }
            else
            {
                // count(1) always returns one row holding an integer, so obj carries the number of
                // matching pay rows; any count above zero means the sheet was already used with
                // this pay way inside the window.
                Flag = int.Parse(obj.ToString());
            }
            if (Flag > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 判断pos机上相关退款单号是否存在
        /// </summary>
        /// <param name="sheetNO"></param>
        /// <returns></returns>
        public bool IsExistEvmetorPayFlowNo(string payType, string value)
        {
            //判断是否存在服务器
            if (!RetailGlobal.ServerBll.IsExistEvmetorPayFlowNo(value))
            {
                // Reached only when the server reports the value as unknown; the local pay flow is
                // then searched. The server is asked first here, with no TestConnection call
                // beforehand.
                int Flag = 0;




                StringBuilder sb = new StringBuilder();

                // The same parameter is tested against both memo and other1, so a match in either
                // column counts.
                sb.Append("select count(1) from t_rm_payflow  where memo LIKE @value or other1 LIKE @value ");

                SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale);
                // Wrapping the value in % makes this a substring match. For example, value "123"
                // matches memo "A12345". Any % or _ inside the value also acts as a wildcard.
                cmd.Parameters.AddWithValue("@value", "%" + value + "%");
                object obj = cmd.ExecuteScalar();

                if (obj == null && obj == DBNull.Value)
                {
                    Flag = 0;
                }
                else
                {
                    Flag = int.Parse(obj.ToString());
                }
                if (Flag > 0)
                {
                    return true;
                }
                return false;
            }
            // A positive server answer returns true without reading the local table.
            return true;
        }

        /// <summary>
        /// 得到提交的支付记录
        /// </summary>
        /// <param name="sheetNO"></param>
        /// <returns></returns>
        public bool IsTendVipSheetNO(string sheetNO, string cardID)
        {

            // Works the same way as IsTendSheetNO, but the row must also carry this card. A flow
            // number paid with a different card falls through to the server check.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"select pay_way from t_rm_payflow  where flow_no=@flow_no and pay_card = @pay_card ");
            SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale);
            cmd.Parameters.AddWithValue("@flow_no", sheetNO);
            cmd.Parameters.AddWithValue("@pay_card", cardID);
            object obj = cmd.ExecuteScalar();
            if (obj != null && obj != DBNull.Value)
            {
                return obj.ToString().Equals("CFP");
            }

            // When the server is unreachable the result is false, as in IsTendSheetNO.
            return RetailGlobal.ServerBll.TestConnection() && RetailGlobal.ServerBll.IsTendVipSheetNO(sheetNO, cardID);
        }

        /// <summary>
        /// 根据商品编码取商品名称
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string GetItmeName(string itemNo)
        {
            // The item code is embedded as a quoted literal after SqlText doubles any single
            // quotes.
            string strSql = string.Format("select item_name from t_bd_item_info where item_no = '{0}' ", SqlText(itemNo));
            object result = dbPosItem.GetObjectSingle(strSql);
            if (result != null && result != DBNull.Value)
            {
                return result.ToString();
            }
            else
            {
                // An unknown item and an item with an empty name both give "".
                return "";
            }
        }

        /// <summary>
        /// 根据商品编码取商品名称
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string GetItmeSubName(string itemNo)
        {
            // Same lookup as GetItmeName but for item_subname. GetListSaleFlow calls it once for
            // every line it returns.
            string strSql = string.Format("select item_subname from t_bd_item_info where item_no = '{0}' ", SqlText(itemNo));
            object result = dbPosItem.GetObjectSingle(strSql);
            if (result != null && result != DBNull.Value)
            {
                return result.ToString();
            }
            else
            {
                return "";
            }
        }
        #endregion

        #region 订单处理

        /// <summary>
        /// 把服务器上的销售单据导到本地
        /// </summary>
        /// <param name="branchNo">机构号</param>
        /// <param name="flowNo">网上订单</param>
        /// <returns>销售明晰集合</returns>
        public List<t_rm_saleflow> GetListSaleFlow(string branchNo, string flowNo)
        {
            // Builds a sale's lines from the local sale flow when any exist; otherwise it imports
            // them from the server. Item details come from the local item table for local lines
            // and from the server result for server lines.
            List<t_rm_saleflow> lstSaleFlow = new List<t_rm_saleflow>();
            try
            {
                string strSql = string.Empty;
                // With no branch given, lines with this flow_no in any branch are returned.
                if (string.IsNullOrEmpty(branchNo))
                {
                    strSql = "select * from t_rm_saleflow a where flow_no = @flow_no ";
                }
                else
                {
                    strSql = "select * from t_rm_saleflow a where branch_no = @branch_no and flow_no = @flow_no ";
                }
                // Ordering by flow_id keeps the renumbered flow_id values below in the stored line
                // order.
                strSql += @"order by flow_id ";
                SQLiteCommand Cmd = new SQLiteCommand(strSql, dbPosSale);

                //附加SqlPapemeter
                SQLiteParameter[] Para ={
                                           new SQLiteParameter("@branch_no",branchNo),
                                           new SQLiteParameter("@flow_no",flowNo)
                                       };
                Cmd.Parameters.AddRange(Para);
                SQLiteDataReader DataReader = Cmd.ExecuteReader();
                Para = null;

                // HasRows picks the source for the whole sale. If even one local line exists, the
                // server is never consulted.
                if (DataReader.HasRows)
                {
                    int flowId = 0;//流水号
                    while (DataReader.Read())
                    {
                        t_rm_saleflow tmpSaleFlow = new t_rm_saleflow();
                        // flow_id is renumbered from 1 in read order instead of copied. For
                        // example, stored ids 3, 5, 9 become 1, 2, 3.
                        tmpSaleFlow.flow_id = ++flowId;
                        tmpSaleFlow.flow_no = DataReader["flow_no"].ToString().Trim();
                        tmpSaleFlow.branch_no = DataReader["branch_no"].ToString().Trim();
                        tmpSaleFlow.item_no = DataReader["item_no"].ToString().Trim();

                        tmpSaleFlow.source_price =SIString.TryDec(DataReader["source_price"]);
                        tmpSaleFlow.sale_price = SIString.TryDec(DataReader["sale_price"]);
                        tmpSaleFlow.sale_qnty = SIString.TryDec(DataReader["sale_qnty"]);
                        // source_qnty starts out equal to sale_qnty.
                        tmpSaleFlow.source_qnty = tmpSaleFlow.sale_qnty;
                        tmpSaleFlow.sale_money = SIString.TryDec(DataReader["sale_money"]);
                        // Convert.ToChar needs a one-character string. Any other value throws, and
                        // the outer catch rethrows it to the caller.
                        tmpSaleFlow.sell_way = Convert.ToChar(DataReader["sell_way"]);
                        tmpSaleFlow.oper_id = DataReader["oper_id"].ToString().Trim();
                        tmpSaleFlow.sale_man = DataReader["sale_man"].ToString().Trim();
                        tmpSaleFlow.oper_date = Convert.ToDateTime(DataReader["oper_date"]);
                        tmpSaleFlow.shift_no = DataReader["shift_no"].ToString().Trim();
                        tmpSaleFlow.spec_flag = DataReader["spec_flag"].ToString().Trim();
                        tmpSaleFlow.pref_amt = SIString.TryDec(DataReader["pref_amt"]);
                        tmpSaleFlow.card_id = DataReader["card_id"].ToString().Trim();
                       
                        // A SQL NULL comes back as DBNull, not null, so this branch still runs,
                        // and DBNull.ToString() gives "".
                        if (DataReader["item_sn"] != null)
                        {
                            tmpSaleFlow.Item_Sn_No = DataReader["item_sn"].ToString();
                        }

                        tmpSaleFlow.memo = DataReader["memo"].ToString();
                        tmpSaleFlow.suit_flag = DataReader["suit_flag"].ToString().Trim();
                        tmpSaleFlow.suit_no = SIString.TryInt(DataReader["suit_no"].ToString().Trim());
                        tmpSaleFlow.parent_flowid = SIString.TryInt(DataReader["parent_flowid"].ToString().Trim());
                        tmpSaleFlow.suit_item_no = DataReader["suit_item_no"].ToString().Trim();
                        tmpSaleFlow.suit_item_qty = SIString.TryDec(DataReader["suit_item_qty"].ToString().Trim());
                        lstSaleFlow.Add(tmpSaleFlow);
                    }
                    // The sale reader is closed before the per-line item lookups, which run on
                    // dbPosItem, a different connection.
                    DataReader.Close();

                    //遍历商品销售信息，取其信息
                    if (lstSaleFlow.Count > 0)
                    {
                        // One item query runs per line. A line whose item_no is missing from
                        // t_bd_item_info keeps its name and class fields unset, and last_item_name
                        // is not computed.
                        for (int i = 0; i < lstSaleFlow.Count; i++)
                        {
                            strSql = "select item_name,combine_sta,measure_flag as measure_type,item_subno,item_clsno,item_brand,item_englishname from t_bd_item_info where item_no = @item_no";
                            SQLiteParameter[] param ={new SQLiteParameter("@item_no", lstSaleFlow[i].item_no.Trim())};
                            // measure_flag is aliased to measure_type so the same column name is
                            // read here and in the server branch.
                            SQLiteDataReader dataR = dbPosItem.QueryReader(strSql, param);
                            param = null;
                            if (dataR.HasRows)
                            {
                                dataR.Read();
                                lstSaleFlow[i].item_name = dataR["item_name"].ToString().Trim();
                                lstSaleFlow[i].item_englishname = dataR["item_englishname"].ToString().Trim();
                                lstSaleFlow[i].measure_type = dataR["measure_type"].ToString().Trim();
                                lstSaleFlow[i].combine_sta = dataR["combine_sta"].ToString().Trim();
                                lstSaleFlow[i].item_subno = dataR["item_subno"].ToString().Trim();
                                lstSaleFlow[i].item_clsno = dataR["item_clsno"].ToString().Trim();
                                lstSaleFlow[i].item_brand = dataR["item_brand"].ToString().Trim();
                                // The display name is built only after item_name is filled,
                                // because ItemNameFormat takes it as input.
                                lstSaleFlow[i].last_item_name = RetailGlobal.Bll.ItemNameFormat(lstSaleFlow[i].item_no, lstSaleFlow[i].item_name);
                            }
                            dataR.Close();
                        }
                    }
                }
                else
                {
                    #region 取不到数据，服务器数据导入

                    // Any failure while fetching or mapping server rows is swallowed. An offline
                    // server or a bad row leaves the list empty or partly filled, with no
                    // exception.
                    try
                    {
                        // The server table already carries the item columns, so these lines skip
                        // the per-line item query; flow_id is renumbered from 1 in the same way.
                        DataTable dt = RetailGlobal.ServerBll.GetListSaleFlow(branchNo, flowNo);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            int flowID = 0;
                            foreach (DataRow dr in dt.Rows)
                            {
                                t_rm_saleflow tmpSaleFlow = new t_rm_saleflow();
                                tmpSaleFlow.flow_id = ++flowID;
                                tmpSaleFlow.flow_no = dr["flow_no"].ToString().Trim();
                                tmpSaleFlow.branch_no = dr["branch_no"].ToString().Trim();
                                tmpSaleFlow.item_no = dr["item_no"].ToString().Trim();
                                tmpSaleFlow.source_price = SIString.TryDec(dr["source_price"]);
                                tmpSaleFlow.sale_price = SIString.TryDec(dr["sale_price"]);
                                tmpSaleFlow.sale_qnty = SIString.TryDec(dr["sale_qnty"]);
                                tmpSaleFlow.source_qnty = tmpSaleFlow.sale_qnty;
                                tmpSaleFlow.sale_money = SIString.TryDec(dr["sale_money"]);
                                tmpSaleFlow.sell_way = Convert.ToChar(dr["sell_way"]);
                                tmpSaleFlow.oper_id = dr["oper_id"].ToString().Trim();
                                tmpSaleFlow.sale_man = dr["sale_man"].ToString().Trim();
                                tmpSaleFlow.oper_date = Convert.ToDateTime(dr["oper_date"]);
                                tmpSaleFlow.shift_no = dr["shift_no"].ToString().Trim();
                                tmpSaleFlow.spec_flag = dr["spec_flag"].ToString().Trim();
                                tmpSaleFlow.pref_amt = SIString.TryDec(dr["pref_amt"]);
                                tmpSaleFlow.card_id = dr["card_id"].ToString().Trim();
                                tmpSaleFlow.item_name = dr["item_name"].ToString().Trim();
                                tmpSaleFlow.item_englishname = dr["item_englishname"].ToString().Trim();
                                tmpSaleFlow.measure_type = dr["measure_type"].ToString();
                                tmpSaleFlow.combine_sta = dr["combine_sta"].ToString();
                                tmpSaleFlow.item_subno = dr["item_subno"].ToString().Trim();
                                tmpSaleFlow.item_clsno = dr["item_clsno"].ToString().Trim();
                                tmpSaleFlow.item_brand = dr["item_brand"].ToString().Trim();
                                tmpSaleFlow.last_item_name = RetailGlobal.Bll.ItemNameFormat(tmpSaleFlow.item_no, tmpSaleFlow.item_name);
                                if (dr["item_sn"] != null)
                                {
                                    tmpSaleFlow.Item_Sn_No = dr["item_sn"].ToString();
                                }
                                tmpSaleFlow.suit_flag = dr["suit_flag"].ToString().Trim();
                                tmpSaleFlow.suit_no = SIString.TryInt(dr["suit_no"].ToString().Trim());
                                tmpSaleFlow.parent_flowid = SIString.TryInt(dr["parent_flowid"].ToString().Trim());
                                tmpSaleFlow.suit_item_no = dr["suit_item_no"].ToString().Trim();
                                tmpSaleFlow.suit_item_qty = SIString.TryDec(dr["suit_item_qty"].ToString().Trim());
                                lstSaleFlow.Add(tmpSaleFlow);
                            }
                            dt.Dispose(); dt = null;
                        }
                    }
                    catch
                    {
                    }
                    #endregion
                }
                // The command is disposed only on the normal path; an exception skips this line.
                Cmd.Dispose();
            }
            catch (Exception e)
            {
                throw e;
            }
            // Sub-names are filled for lines from either source, with one item query per line; an
            // empty list skips this loop.
            foreach (t_rm_saleflow info in lstSaleFlow)
            {
                info.item_subname = GetItmeSubName(info.item_no.Trim());
            }
            return lstSaleFlow;
        }

        /// <summary>
        /// 获取销售流水中订单类流水
        /// </summary>
        /// <returns></returns>
        public List<string> GetOrderFlow()
        {
            // Collects voucher_no from pay rows whose pay_way is 'DJF', whose sell_way is 'A',
            // whose com_flag is '0' and whose voucher_no is not empty.
            List<string> lstSaleFlow = new List<string>();
            try
            {
                string strSql = "select voucher_no from t_rm_payflow where pay_way='DJF' and voucher_no!='' and sell_way='A' and com_flag='0' ";
                SQLiteCommand Cmd = new SQLiteCommand(strSql, dbPosSale);
                SQLiteDataReader DataReader = Cmd.ExecuteReader();
                while (DataReader.Read())
                {
                    // There is no DISTINCT, so a voucher that appears on several pay rows is
                    // returned once per row.
                    lstSaleFlow.Add(DataReader[0].ToString());
                }
                DataReader.Close();
                Cmd.Dispose();
            }
            catch (Exception e)
            {
                throw e;
            }
            return lstSaleFlow;
        }
        #endregion



        /// <summary>
        /// 获得单号当前最大的流水
        /// </summary>
        /// <returns></returns>
        public int GetIntFlow(string flowNo)
        {
            // Returns 0 when no pay row starts with the prefix.
            int FlowNo = 0;
            // flow_no is sorted as text, so the largest value is the numeric maximum only when
            // every number under the prefix has the same length.
            string strSql = "select flow_no from t_rm_payflow where flow_no like @flow_no order by flow_no desc limit 1 ";
            SQLiteCommand Cmd = new SQLiteCommand(strSql, dbPosSale);
            // The trailing % turns flowNo into a prefix match.
            Cmd.Parameters.AddWithValue("@flow_no", flowNo + "%");
            object obj = Cmd.ExecuteScalar();
            // Only values of at least 19 characters are parsed. Their last five characters are
            // read as the sequence; for example, a number ending in "00042" gives 42. A shorter
            // value gives 0, and non-digits in those five characters make Convert.ToInt32 throw.
            if (obj != null && obj.ToString().Length >= 19)
            {
                FlowNo = Convert.ToInt32(obj.ToString().Substring(obj.ToString().Length - 5, 5));
            }
            Cmd.Dispose();
            return FlowNo;
        }

        public bool IsExistsFlowNo(string flowNo)
        {
            // Returns true when at least one pay row has exactly this flow number.
            bool flag = false;
            string strSql = "select 1 from t_rm_payflow where flow_no =@flow_no  ";
            SQLiteCommand Cmd = new SQLiteCommand(strSql, dbPosSale);
            Cmd.Parameters.AddWithValue("@flow_no", flowNo);
            object obj = Cmd.ExecuteScalar();
            // select 1 yields 1 for a matching row and null when there is none, so a null result
            // is the only false case.
            if (obj == null)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
            Cmd.Dispose();
            return flag;

        }

        public decimal GetUnUploadQty(string itemNo)
        {
            // Sums the quantity of this item's sale lines whose com_flag is '0' or NULL.
            string strSql = "select SUM(sale_qnty) from t_rm_saleflow where item_no=@item_no and (com_flag ='0' or com_flag is null) ";
            decimal qty = 0;
            SQLiteCommand Cmd = new SQLiteCommand(strSql, dbPosSale);
            Cmd.Parameters.AddWithValue("@item_no", itemNo);
            object obj = Cmd.ExecuteScalar();
            // SUM over no rows returns NULL, which leaves qty at 0.
            if (obj != null && obj != DBNull.Value)
            {
                qty = SIString.TryDec(obj);
            }
            Cmd.Dispose();
            return qty;
        }

        public decimal GetUnUploadBarcodeQty(string itemNo, string barcode)
        {
            // Same as GetUnUploadQty, further limited to one barcode, so it gives the share of
            // that total sold under this barcode.
            string strSql = "select SUM(sale_qnty) from t_rm_saleflow where item_no=@item_no and (com_flag ='0' or com_flag is null) and item_barcode=@item_barcode ";
            decimal qty = 0;
            SQLiteCommand Cmd = new SQLiteCommand(strSql, dbPosSale);
            Cmd.Parameters.AddWithValue("@item_no", itemNo);
            Cmd.Parameters.AddWithValue("@item_barcode", barcode);
            object obj = Cmd.ExecuteScalar();
            if (obj != null && obj != DBNull.Value)
            {
                qty = SIString.TryDec(obj);
            }
            Cmd.Dispose();
            return qty;
        }

        /// <summary>
        /// 获取pos机上最早未上传的记录时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetEarliestUnUploadPayflowTime()
        {
            try
            {
                // Ascending order with limit 1 gives the oldest pay row whose com_flag is '0' or
                // NULL.
                string strSql = string.Format("select oper_date from t_rm_payflow where (com_flag ='0' or com_flag is null) order by oper_date asc limit 1");
                // DateTime.MaxValue stands for "nothing pending", so any comparison treats an
                // empty queue as later than every real time.
                DateTime time = DateTime.MaxValue;
                SQLiteCommand Cmd = new SQLiteCommand(strSql, dbPosSale);
                object obj = Cmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                {
                    time = Convert.ToDateTime(obj);
                }
                Cmd.Dispose();

                return time;
            }
            catch
            {
                // Any error, including a value Convert.ToDateTime cannot parse, also returns
                // DateTime.MaxValue.
                return DateTime.MaxValue;
            }
           
        }

        public decimal GetUnUploadCount()
        {
            // Counts sale lines, not pay rows, whose com_flag is '0' or NULL, and returns the
            // count as a decimal.
            string strSql = string.Format("select  COUNT(*) from t_rm_saleflow where com_flag ='0' or com_flag is null ");
            decimal qty = 0;
            SQLiteCommand Cmd = new SQLiteCommand(strSql, dbPosSale);
            object obj = Cmd.ExecuteScalar();
            if (obj != null && obj != DBNull.Value)
            {
                qty = SIString.TryDec(obj);
            }
            Cmd.Dispose();
            return qty;
        }

        public DateTime? GetLastAccountTime()
        {
            // Finds the latest account end time for the current branch, POS and cashier; all three
            // come from RetailGlobal.
            string strSql = "SELECT max(end_time) from t_rm_pos_account where branch_no =@branch_no and pos_no =@pos_no and cashier_id = @cashier_id";
            DateTime dtLastCheck = RetailGlobal.DefDateTime;

            SQLiteCommand Cmd = new SQLiteCommand(strSql, dbPosSale);
            Cmd.Parameters.AddWithValue("@branch_no", RetailGlobal.BranchNo);
            Cmd.Parameters.AddWithValue("@pos_no", RetailGlobal.PosId);
            Cmd.Parameters.AddWithValue("@cashier_id", RetailGlobal.CashierNo);
            object o = Cmd.ExecuteScalar();
            Cmd.Dispose();
            // TryParse overwrites the DefDateTime start value. When no account exists yet, or
            // end_time cannot be parsed, the result is null instead of a date.
            if (o != null && o != DBNull.Value && DateTime.TryParse(o.ToString(), out dtLastCheck))
            {
                return dtLastCheck;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns through out parameters the span of the current cashier's pay rows. When dtLast
        /// is given, only rows after it count. hasData tells whether any such row exists.
        /// </summary>
        public void GetQueryPeriod(DateTime? dtLast, out DateTime dtStart, out DateTime dtEnd, out bool hasData)
        {
            string strSql;
            SQLiteCommand Cmd;
            SQLiteDataReader dataReader;
            string minOper;
            string maxOper;

            dtStart = RetailGlobal.DefDateTime;
            dtEnd = RetailGlobal.DefDateTime;
            hasData = false;
            // The trailing % matches any branch_no that begins with the current branch number.
            string branchLike = RetailGlobal.BranchNo + "%";
            // With no last account time, the whole history of this cashier's pay rows is spanned;
            // otherwise only rows strictly later than dtLast are.
            if (!dtLast.HasValue)
            {
                strSql = "select min(oper_date) as min_oper, max(oper_date) as max_oper from t_rm_payflow where branch_no like @branch_like and oper_id = @oper_id ";
            }
            else
            {
                strSql = "select min(oper_date) as min_oper, max(oper_date) as max_oper from t_rm_payflow where branch_no like @branch_like and oper_id = @oper_id  and oper_date >'" + Convert.ToDateTime(dtLast).ToString("yyyy-MM-dd HH:mm:ss") + "'";
            }

            Cmd = new SQLiteCommand(strSql, dbPosSale);
            Cmd.Parameters.AddWithValue("@branch_like", branchLike);
            Cmd.Parameters.AddWithValue("@oper_id", RetailGlobal.CashierNo);
            dataReader = Cmd.ExecuteReader();
            // An aggregate without GROUP BY returns one row even when nothing matches; min and max
            // are then NULL.
            if (dataReader.Read())
            {
                minOper = dataReader["min_oper"].ToString();
                maxOper = dataReader["max_oper"].ToString();
                if (string.IsNullOrEmpty(minOper)) minOper = "";
                if (string.IsNullOrEmpty(maxOper)) maxOper = "";
                // NULL min or max means no pay rows fall in range. hasData stays false, dtStart
                // becomes dtLast when it is known, and dtEnd stays at DefDateTime.
                if (minOper.Trim() == "" || maxOper.Trim() == "")
                {
                    dataReader.Close();
                    Cmd.Dispose();
                    hasData = false;
                    if (dtLast.HasValue)
                    {
                        dtStart = Convert.ToDateTime(dtLast);
                    }
                    return;
                }

                // Both bounds are parsed again from the reader; a value that fails to parse leaves
                // that out parameter at DateTime.MinValue. For example, rows at 09:00 and 12:30
                // after a dtLast of 08:00 give dtStart 09:00 and dtEnd 12:30.
                DateTime.TryParse(dataReader["min_oper"].ToString(), out dtStart);
                DateTime.TryParse(dataReader["max_oper"].ToString(), out dtEnd);
                hasData = true;
            }
            else
            {
                dtStart = Convert.ToDateTime(RetailGlobal.DefDateTime.ToString("yyyy-MM-dd"));
                dtEnd = Convert.ToDateTime(RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                hasData = false;
               
            }

            dataReader.Close();
            Cmd.Dispose();
        }

        /// <summary>
        /// Totals the cashier's payments in the period as signed, rate-converted amounts; the
        /// bounds are inclusive.
        /// </summary>
        public decimal GetSumAccountAmt(DateTime dtStart, DateTime dtEnd)
        {
            string branchLike = RetailGlobal.BranchNo + "%";
            // sell_way 'A' adds and 'B' or 'D' subtracts, and the result is multiplied by
            // coin_rate; other sell ways count as 0. For example, an 'A' row of 100 and a 'B' row
            // of 30, both at rate 1, total 70. datetime() rewrites oper_date into the same
            // yyyy-MM-dd HH:mm:ss text as the bounds, and 'DJF' and 'GZH' payments are left out.
            string strSql = @"select (sum((case sell_way when 'A' then pay_amount when 'B' then -pay_amount when 'D' then -pay_amount else 0 end) * coin_rate) 
                           )  from t_rm_payflow where oper_id = @oper_id and  datetime(oper_date) between '" + dtStart.ToString("yyyy-MM-dd HH:mm:ss") + "' and '" + dtEnd.ToString("yyyy-MM-dd HH:mm:ss") +
                          "'  and branch_no like @branch_like and pay_way <> 'DJF' and pay_way <> 'GZH' ";

            decimal sumAmount = 0;
            SQLiteCommand Cmd = new SQLiteCommand(strSql, dbPosSale);
            Cmd.Parameters.AddWithValue("@oper_id", RetailGlobal.CashierNo);
            Cmd.Parameters.AddWithValue("@branch_like", branchLike);
            object o = Cmd.ExecuteScalar();
            Cmd.Dispose();
            // SUM over no rows is NULL, so an empty period returns 0; text that decimal.TryParse
            // rejects also leaves 0.
            if (o != null && o != DBNull.Value)
            {
                decimal.TryParse(o.ToString(), out sumAmount);
            }

            return sumAmount;
        }

        /// <summary>
        /// Stores one account row for the current branch, POS and cashier. It returns true on
        /// success, or false with the exception message in errMsg.
        /// </summary>
        public bool InsertAccountRecord(DateTime dtStart,DateTime dtEnd, decimal sumAmt, out string errMsg)
        {
            try
            {
                // errMsg is assigned at the start of the try block and again in the catch, so the
                // out parameter is set on every path.
                errMsg = "";
                // oper_date is the later of now and dtEnd; for example, a dtEnd ahead of the clock
                // is stored as oper_date itself. hand_amt starts at 0, and com_flag '0' is the
                // value this class's pending-upload queries select.
                string strSql = "INSERT INTO t_rm_pos_account(branch_no,pos_no,cashier_id,oper_date,start_time,end_time,sale_amt,hand_amt,com_flag) " +
                     " VALUES (@branch_no,@pos_no,@cashier_id,'" + (DateTime.Now < dtEnd ? dtEnd.ToString("yyyy-MM-dd HH:mm:ss") : DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) +
                                  "','" + dtStart.ToString("yyyy-MM-dd HH:mm:ss") + "','" + dtEnd.ToString("yyyy-MM-dd HH:mm:ss") + "'," + sumAmt.ToString() + ", 0, '0') ";
                SQLiteCommand Cmd = new SQLiteCommand(strSql, dbPosSale);
                Cmd.Parameters.AddWithValue("@branch_no", RetailGlobal.BranchNo);
                Cmd.Parameters.AddWithValue("@pos_no", RetailGlobal.PosId);
                Cmd.Parameters.AddWithValue("@cashier_id", RetailGlobal.CashierNo);
                Cmd.ExecuteNonQuery();
                Cmd.Dispose();
                Cmd = null;
                Gfunc.WriteErrorLog(RetailGlobal.DefDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                return true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return false;
            }
        }

        #region 单品组合拆分

        /// <summary>
        /// 获取组合商品母件商品编码
        /// </summary>
        /// <param name="itemNo">子商品编码</param>
        /// <returns></returns>
        public string GetMasterItemNoForComb4(string itemNo)
        {
            // Finds the parent of a combination whose own item has combine_sta '4' and which lists
            // itemNo as a component. When several parents exist, Limit 1 returns whichever row
            // SQLite yields first.
            string _strSql = string.Format(@"select tc.comb_item_no from t_bd_item_combsplit tc join t_bd_item_info ti on ti.combine_sta='4' and ti.item_no=tc.comb_item_no  where tc.item_no='{0}' Limit 1 ", SqlText(itemNo));

            object obj = null;
            try
            {
                obj = dbPosItem.GetObjectSingle(_strSql);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            // itemNo is passed to SIString.TryStr as the fallback value for an empty lookup.
            return SIString.TryStr(obj, itemNo);
        }

        /// <summary>
        /// 获取组合商品母件商品数量
        /// </summary>
        /// <param name="itemNo">子商品编码</param>
        /// <returns></returns>
        public decimal GetMasterItemQtyForComb4(string itemNo)
        {
            // Uses the same join as GetMasterItemNoForComb4 but returns the component quantity
            // held on the combination row.
            string _strSql = string.Format(@"select tc.item_qty from t_bd_item_combsplit tc join t_bd_item_info ti on ti.combine_sta='4' and ti.item_no=tc.comb_item_no  where tc.item_no='{0}' Limit 1 ", SqlText(itemNo));

            object obj = null;
            try
            {
                obj = dbPosItem.GetObjectSingle(_strSql);
            }
            catch (Exception exp)
            {
                throw exp;
            }
            // 1 is passed as the fallback quantity when no combination row is found.
            return SIString.TryDec(obj, 1);
        }

        #endregion

        /// <summary>
        /// 收银权限
        /// </summary>
        /// <param name="strSQL">sql</param>
        /// <returns></returns>
        public string GetDataGrant(string strSQL, string asName="")
        {
            // Appends the current cashier's data restriction to strSQL. strSQL must already end
            // inside a WHERE clause, because each restriction starts with " and ". Grouping by
            // data_type yields one row per grant type.
            string sqlDataType = "select data_type from t_sys_oper_data_grant where oper_id='" + SqlText(RetailGlobal.CashierNo) + "' group by data_type ";
            string dataType = "0";

            // When OnValidateDataGrant is false, strSQL comes back unchanged.
            if (OnValidateDataGrant())
            {
                DataTable dt = dbPosItem.GetData(sqlDataType);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // If the cashier has grants of more than one type, only the first row returned
                    // decides the type.
                    dataType = dt.Rows[0][0].ToString();
                }
                // Type '0', which is also the default when the cashier has no grant rows,
                // restricts by the first two characters of the item class.
                if (dataType == "0")
                {
                    // Grant codes are cut to their first two characters and grouped. For example,
                    // data_no "0101" and "0105" both give "01".
                    string sqlClsNo = "select substr(data_no,1,2) as item_clsno from t_sys_oper_data_grant where oper_id='" + SqlText(RetailGlobal.CashierNo) + "' and data_type='0' group by substr(data_no,1,2)";
                    DataTable dtClsNo = dbPosItem.GetData(sqlClsNo);
                    StringBuilder sbClsNo = new StringBuilder();
                    if (dtClsNo != null && dtClsNo.Rows.Count > 0)
                    {
                        // asName qualifies the column for joined queries. For example, asName "a"
                        // produces substr(a.item_clsno,1,2).
                        if (asName != "")
                        {
                            sbClsNo.Append(" and substr(" + asName + ".item_clsno,1,2) in (");
                        }
                        else
                        {
                            sbClsNo.Append(" and substr(item_clsno,1,2) in (");
                        }
                        // Values are written comma-separated, with no comma after the last one.
                        // For example, classes 01 and 02 yield " and substr(item_clsno,1,2) in
                        // ('01','02')".
                        for (int i = 0; i < dtClsNo.Rows.Count; i++)
                        {
                            if (i == dtClsNo.Rows.Count - 1)
                            {
                                sbClsNo.Append("'" + SqlText(dtClsNo.Rows[i]["item_clsno"].ToString().Trim().ToUpper()) + "'");
                            }
                            else
                            {
                                sbClsNo.Append("'" + SqlText(dtClsNo.Rows[i]["item_clsno"].ToString().Trim().ToUpper()) + "',");
                            }
                        }
                        sbClsNo.Append(")");
                    }
                    // With no class grant rows, the builder is empty and strSQL is returned
                    // without any class restriction.
                    strSQL += sbClsNo.ToString();
                }

                // Type '1' restricts by brand, using each granted data_no as a brand code.
                if (dataType == "1")
                {
                    string sqlBrand = "select data_no as item_brand from t_sys_oper_data_grant where oper_id='" + SqlText(RetailGlobal.CashierNo) + "' and data_type='1'";
                    DataTable dtBrand = dbPosItem.GetData(sqlBrand);
                    StringBuilder sbBrand = new StringBuilder();
                    if (dtBrand != null && dtBrand.Rows.Count > 0)
                    {
                        if (asName != "" )
                        {
                            // When OpenBrandOneLevel6bit is set, the whole item_brand is compared;
                            // otherwise only its first two characters are.
                            if (RetailGlobal.OpenBrandOneLevel6bit)
                            {
                                sbBrand.Append(" and " + asName + ".item_brand in (");
                            }
                            else
                            {
                                sbBrand.Append(" and substr(" + asName + ".item_brand,1,2) in (");
                            }
                        }
                        else
                        {
                            if (RetailGlobal.OpenBrandOneLevel6bit)
                            {
                                sbBrand.Append(" and item_brand in (");
                            }
                            else
                            {
                                sbBrand.Append(" and substr(item_brand,1,2) in (");
                            }

                        }
                        for (int i = 0; i < dtBrand.Rows.Count; i++)
                        {
                            if (i == dtBrand.Rows.Count - 1)
                            {
                                // Each brand code is trimmed, upper-cased and quote-escaped before
                                // it is placed in the IN list.
                                sbBrand.Append("'" + SqlText(dtBrand.Rows[i]["item_brand"].ToString().Trim().ToUpper()) + "'");
                            }
                            else
                            {
                                sbBrand.Append("'" + SqlText(dtBrand.Rows[i]["item_brand"].ToString().Trim().ToUpper()) + "',");
                            }
                        }
                        sbBrand.Append(")");
                    }
                    // With no brand grant rows, nothing is appended.
                    strSQL += sbBrand.ToString();
                }
            }
            return strSQL;
        }

        public bool OnValidateDataGrant()
        {
            // Restrictions apply only when the system setting price_data_grant is "1" and the
            // cashier's own data_grant is "0". For example, setting "1" with operator flag "1"
            // gives false, so GetDataGrant adds nothing.
            bool result = false;
            string configValue = "0";
            string dataGrant = "0";
            string strSQl = "select t.sys_var_value from t_sys_system as t where t.sys_var_id=='price_data_grant' ";
            string strSQl2 = string.Format("select t.data_grant from t_sys_operator as t where t.oper_id = '{0}'", SqlText(RetailGlobal.CashierNo));

            // A missing setting or operator row is read as "0", which disables the restriction.
            configValue = SIString.TryStr(dbPosItem.GetObjectSingle(strSQl), "0");
            dataGrant = SIString.TryStr(dbPosItem.GetObjectSingle(strSQl2), "0");

            result = configValue == "1" && dataGrant == "0";

            return result;
        }

        /// <summary>
        /// Returns every row of the brand table from the item database.
        /// </summary>
        public DataTable GetItemBrand()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("select * ");
            sb.Append(" FROM t_bd_item_brand ");

            return dbPosItem.GetData(sb.ToString());
        }

        /// <summary>
        /// 本地销售流水已商品汇总
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetSaleFlowGather(string branchNo, string flowNo)
        {
            // Totals quantity and money per item for one flow number in the local sale flow, with
            // one row per item_no; a flow with no lines gives an empty table.
            DataTable dt = new DataTable();
            StringBuilder sb = new StringBuilder();
            string strSQL = @"select item_no,SUM(sale_qnty) sale_qnty,SUM(sale_money) sale_money  
                              from t_rm_saleflow where flow_no=@flow_no group by item_no ";
              SQLiteCommand cmd = new SQLiteCommand(strSQL.ToString(),dbPosSale);
              cmd.Parameters.AddWithValue("@flow_no", flowNo);

            using (SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd))
            {
                try
                {
                    // Fill failures are passed on to the caller.
                    sda.Fill(dt);
                }
                catch (SQLiteException se)
                {
                    throw se;
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            return dt;
        }


        /// <summary>
        /// The server total is preferred. The local sale flow is read only when the server is
        /// reachable but returns no rows; when the server is unreachable, an empty table is
        /// returned without reading locally.
        /// </summary>
        public DataTable GetSaleFlowGatherWeb(string branchNo, string billNo)
        {
            DataTable dt = new DataTable();
            if (RetailGlobal.ServerBll.TestConnection())
            {
                dt = RetailGlobal.ServerBll.GetSaleFlowGatherWeb(branchNo, billNo);

                if (dt == null || dt.Rows.Count == 0)
                {
                    DataTable dt2 = new DataTable();
                    // upper(@flow_no) lets a lower-case bill number match flow numbers stored in
                    // upper case.
                    string strSQL = @"select item_no,SUM(sale_qnty) sale_qnty,SUM(sale_money) sale_money  
                              from t_rm_saleflow where flow_no=upper(@flow_no) group by item_no ";
                    SQLiteCommand cmd = new SQLiteCommand(strSQL.ToString(), dbPosSale);
                    cmd.Parameters.AddWithValue("@flow_no", billNo);

                    using (SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd))
                    {
                        try
                        {
                            sda.Fill(dt2);
                        }
                        catch (SQLiteException se)
                        {
                            throw se;
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                    }

                    return dt2;
                }
            }           
            
            return dt;
        }

        /// <summary>
        /// 银联余额存储
        /// </summary>
        /// <param name="sheetno">支付流水号</param>
        /// <returns></returns>
        public DataTable GetPayYZFFlowByFlowNo(string sheetno)
        {
            // Returns the 'YZF' payment rows for one flow number; a NULL amount reads as 0.00 and
            // a NULL memo as an empty string.
            string strSQL = string.Format("select ifnull(pay_amount,0.00) as  pay_amount,pay_way,ifnull(memo,'') as memo from t_rm_payflow where flow_no ='{0}' and pay_way ='YZF'", SqlText(sheetno));
            try
            {
                DataTable dt = new DataTable();
                SQLiteCommand cmd = new SQLiteCommand(strSQL, dbPosSale);
                using (SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd))
                {
                    sda.Fill(dt);
                }
                cmd.Dispose();
                return dt;
            }
            catch (Exception exp)
            {
                // Any failure is rethrown as a new Exception carrying only the original message.
                throw new Exception(exp.Message);
            }
        }

        /// <summary>
        /// 查询打印配置商品信息根据商品列表
        /// </summary>
        /// <param name="itemNolst">商品编码列表</param>
        /// <returns></returns>
        public DataTable GetItemPrintSetupInfoByItemNoLst(List<string> itemNolst)
        {
            DataTable dt = new DataTable();
            string strSQL = string.Empty;

            string str1 = "";
            // Builds a quoted, comma-separated IN list. For example, items A and B'C give
            // 'A','B''C' once the trailing comma is trimmed.
            foreach (string itemNo in itemNolst)
            {
                str1 = str1 + "'" + SqlText(itemNo) + "',";
            }

            str1 = str1.TrimEnd(',');

            try
            {
                // trim(item_no) lets stored codes with surrounding spaces match the requested
                // codes.
                strSQL = string.Format("select item_no,Label_print,Kitchen_print1,Kitchen_print2,Kitchen_print3,Kitchen_print4 " +
                                                                   "from t_bd_item_print_setup where trim(item_no) in ({0})", str1);

                dt = dbPosItem.GetData(strSQL);

                // Rows are copied in the order of the input list, not the order the query returned
                // them. Only the first matching row per code is taken, a code listed twice is
                // copied twice, and codes without a setup row are left out.
                DataTable dtNew = dt.Clone();
                DataRow[] drs;
                foreach (string itemNo in itemNolst)
                {
                    drs = dt.Select(" item_no='" + SqlText(itemNo) + "' ");
                    if (drs.Length > 0)
                    {
                        dtNew.Rows.Add(drs[0].ItemArray);
                    }
                }

                return dtNew;
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }
        }

        /// <summary>
        /// 文本值中的单引号转义
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling single quotes lets the value sit inside a '...' SQL literal; for example,
            // a'b becomes a''b, and null becomes "".
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
