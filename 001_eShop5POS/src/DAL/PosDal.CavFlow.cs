/*
 * Reads and updates point-of-sale data held in two SQLite connections: dbPosItem for cashier
 * grants, special prices and branch setup, and dbPosSale for payment, sale and the t_cav_*
 * verification flow tables. Queries build SQL text, bind parameters where the code adds them, and
 * return DataTables, typed row lists, strings or flags. Verification rows are selected by
 * cav_flag='0' and switched to '1' by UpdateCAVData in one transaction. GetCavFlowNo and
 * GetSpecSavPayFlow fall back to RetailGlobal.ServerBll when the local table has no match and
 * TestConnection succeeds. Flow numbers are built from a branch, pos and yyMMdd prefix followed by
 * a five-digit sequence, which GetFlowNoByMax reads back.
 */
using eShop5POS.DAL;
using eShop5POS.MODEL;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FaceRecognition;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// Collects the item class prefixes granted to the current cashier (RetailGlobal.CashierNo,
        /// data_type '0'). It keeps the first two characters of each data_no and groups by them, so
        /// grants 0101 and 0102 yield a single "01".
        /// </summary>
        private void filterByCategory(out List<string> items)
        {
            // The list is created before the query runs, so a cashier with no grants gets an empty
            // list rather than null.
            items = new List<string>();

            string strSql = @"select substr(data_no,1,2) as item_clsno from t_sys_oper_data_grant where oper_id=@cashierNo and data_type='0' group by substr(data_no,1,2)";
            SQLiteParameter[] parameters = new SQLiteParameter[]{
                new SQLiteParameter("@cashierNo")
                {
                    Value=RetailGlobal.CashierNo
                }
            };
            try
            {
                using (SQLiteDataReader dr = dbPosItem.QueryReader(strSql, parameters))
                {
                    while (dr.Read())
                    {
                        items.Add(SIString.TryStr(dr["item_clsno"]));
                    }
                }
            }
            catch (SqlException ex)
            {
                // Both catch blocks rethrow SqlException and SQLiteException as a plain Exception
                // that carries only the message, so callers cannot tell the provider error type.
                throw new Exception(ex.Message);
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Collects the brand codes granted to the current cashier under data_type '1'. Unlike
        /// filterByCategory, the full data_no is kept and there is no grouping, so a brand granted
        /// twice appears twice.
        /// </summary>
        private void filterByBrand(out List<string> items)
        {
            items = new List<string>();

            string strSql = @"select data_no as item_brand from t_sys_oper_data_grant where oper_id=@cashierNo and data_type='1'";
            SQLiteParameter[] parameters = new SQLiteParameter[]{
                new SQLiteParameter("@cashierNo")
                {
                    Value=RetailGlobal.CashierNo
                }
            };
            try
            {
                using (SQLiteDataReader dr = dbPosItem.QueryReader(strSql, parameters))
                {
                    while (dr.Read())
                    {
                        items.Add(SIString.TryStr(dr["item_brand"]));
                    }
                }
            }
            catch (SqlException ex)
            {
                throw new Exception(ex.Message);
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 获取特价商品
        /// </summary>
        /// <returns></returns>
        public DataTable getSpeTable(string vipType)
        {
            // A null or empty vip type returns null rather than an empty table, so callers must
            // check for null before reading rows.
            if (string.IsNullOrEmpty(vipType))
                return null;
            DataTable itemList = new DataTable();

            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("select master.sheet_no,master.total_limit_qty,master.vip_limit_qty,master.day_limit_qty,detail.item_no,detail.sale_price,detail.vip_sheet_qty ");
                sb.Append(" FROM t_rm_vip_speprice_master master left join t_rm_vip_speprice_detail detail on master.sheet_no=detail.sheet_no");
                // Single quotes are doubled so the type can sit inside the SQL literal. Sheets
                // whose vip_type is 'ALL' match every member type.
                sb.Append(" where (master.vip_type='" + vipType.Replace("'", "''") + "' or master.vip_type = 'ALL') and");
                // The date window compares only the date parts and includes both the first and the
                // last day.
                sb.Append(" ( date('now','localtime') between date(begin_date) and date(end_date)) and");
                // The time-of-day window must also hold: the current time lies between the time
                // parts of begin_date and end_date, or both time parts equal 00:00:00, which makes
                // the sheet valid all day. For example, 08:00 to 20:00 is active only in those
                // hours, while 00:00:00 to 00:00:00 is always active.
                sb.Append(@"
                                      ((time('now','localtime') between time(begin_date) and time(end_date))
                                       or (time(begin_date) = time(end_date) and 
                                           strftime('%H:%M:%S',time(end_date)) ='00:00:00' ))");
                // Newest oper_date comes first, so a caller reading the first matching row gets
                // the most recently operated sheet.
                sb.Append(" order by oper_date desc");

                // Because of the left join, a master sheet with no detail rows still returns one
                // row, with null item_no, sale_price and vip_sheet_qty.
                return dbPosItem.GetData(sb.ToString());
            }
            catch (Exception)
            {
                // Any failure returns null, the same result as an empty vipType, so an error
                // cannot be told apart from invalid input.
                return null;
            }
        }

        /// <summary>
        /// 获取核销流水(已核销)
        /// </summary>
        /// <returns></returns>
        public DataTable GetCavSaleFlow(string flowNO)
        {
            // Returns the unverified (cav_flag '0') payment rows of one flow. rdm_no falls back to
            // flow_no when it is null or empty. sale_amount is negated for sell_way 'B', so 50
            // becomes -50.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"select a.flow_no,(case ifnull(rdm_no,'') when '' then flow_no else rdm_no end) as rdm_no,a.flow_id,a.branch_no,a.sell_way,
            (case a.sell_way when 'B' then -a.sale_amount else a.sale_amount end) sale_amount,
            a.pay_way,a.pay_card,a.coin_no,a.coin_rate,a.pay_amount,a.card_id,a.card_no,a.oper_date,
            a.oper_id,a.counter_no,a.sale_man,a.cashier_no,a.memo,a.voucher_no,a.shift_no
            from t_cav_payflow a
            where cav_flag='0' ");

            sb.Append(" and a.flow_no = @flowNo ");

            DataTable dtFlow = new DataTable();
            using (SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale))
            {
                cmd.Parameters.AddWithValue("@flowNo", flowNO);
                SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(cmd);
                try
                {
                    dataAdapter.Fill(dtFlow);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return dtFlow;
        }

        /// <summary>
        /// 获取核销流水(已核销)
        /// </summary>
        /// <returns></returns>
        public DataTable GetCavSaleFlowDetails(string flowNo)
        {
            // Returns every t_cav_saleflow line of the flow, with no cav_flag filter. Quantity and
            // money are positive for sell_way A and C and negated for B and D; any other sell_way
            // gives NULL in both columns.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"select 
            flow_no,item_no,source_price,sale_price, sale_man, 
            (case sell_way when 'A' then sale_qnty when 'B' then -(sale_qnty) when 'C' then sale_qnty when 'D' then -(sale_qnty) end) as sale_qnty,  
            (case sell_way when 'A' then sale_money when 'B' then -(sale_money) when 'C' then sale_money when 'D' then -(sale_money) end) as sale_money,
            item_barcode
            from t_cav_saleflow where flow_no = @flowNo ");

            DataTable dtflow = new DataTable();

            // The columns are declared before Fill, so the table keeps these names and types even
            // when no line matches.
            dtflow.Columns.Add("flow_no", typeof(string));
            dtflow.Columns.Add("item_no", typeof(string));
            dtflow.Columns.Add("source_price", typeof(decimal));
            dtflow.Columns.Add("sale_price", typeof(decimal));
            dtflow.Columns.Add("sale_man", typeof(string));
            dtflow.Columns.Add("sale_qnty", typeof(decimal));
            dtflow.Columns.Add("sale_money", typeof(decimal));
            dtflow.Columns.Add("item_barcode", typeof(string));

            using (SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale))
            {
                cmd.Parameters.AddWithValue("@flowNo", flowNo);
                SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(cmd);
                try
                {
                    dataAdapter.Fill(dtflow);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return dtflow;
        }
        /// <summary>
        /// 获取最近一笔小票的全部数据集合
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="cashier_no"></param>
        /// <returns></returns>
        public DataTable GetCavSaleMaxFlowAllId(string branchNo, string cashier_no)
        {
            // The subquery picks the single most recent unverified flow_no whose branch_no starts
            // with branchNo. The outer query then returns that flow's payment rows. The inner join
            // with t_cav_saleflow drops flows that have no sale lines, and distinct removes the
            // duplicate payment rows the join produces, one per sale line.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"select distinct p.flow_no,(case ifnull(p.rdm_no,'') when '' then p.flow_no else p.rdm_no end) as rdm_no,p.flow_id,p.branch_no,p.sell_way,
                                    (case p.sell_way when 'B' then -p.sale_amount else p.sale_amount end) sale_amount,
                                    p.pay_way,p.pay_card,p.coin_no,p.coin_rate,p.pay_amount,p.card_id,p.card_no,p.oper_date,
                                    p.oper_id,p.counter_no,p.sale_man,p.cashier_no,p.memo,p.voucher_no,p.shift_no
                                    from t_cav_payflow p inner join t_cav_saleflow s on p.flow_no = s.flow_no 
                                  where p.flow_no in
                                (select distinct pp.flow_no from t_cav_payflow pp
                                where pp.branch_no like @branchNo || '%' and pp.cav_flag='0' ");
            // limit 1 sits inside the IN subquery, so at most one flow is returned. An empty
            // branchNo turns the pattern into '%' and matches every branch.
            sb.Append(" order by pp.oper_date desc limit 1) ");

            DataTable dtFlow = new DataTable();
            using (SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale))
            {
                cmd.Parameters.AddWithValue("@branchNo", branchNo);
                SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(cmd);
                try
                {
                    dataAdapter.Fill(dtFlow);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return dtFlow;
        }


        /// <summary>
        /// 获取上笔已核销的流水单
        /// </summary>
        /// <param name="bMaxOrMin"></param>
        /// <param name="branchNo"></param>
        /// <param name="posId"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public string GetCavHistoryFlowNo(bool bMaxOrMin, string branchNo, string posId, string flowNo)
        {
            // Finds the neighbouring unverified flow in the branch. With bMaxOrMin true it returns
            // the largest flow_no below flowNo (the previous flow); with false it returns the
            // smallest above it (the next flow). With an empty flowNo it returns the branch's
            // overall last or first flow. Example: flows A001, A003 and A005 with flowNo A003 give
            // A001 for true and A005 for false.
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            strSql.AppendFormat("select {0}(p.flow_no) from t_cav_payflow p ", bMaxOrMin ? "max" : "min");
            strSql.Append("where cav_flag='0' and p.branch_no =@branchNo ");
            // branchNo must not be null because it is trimmed. Flow numbers are compared as text,
            // so the ordering holds only when they share the same fixed-width format.
            parameters.Add(new SQLiteParameter("@branchNo", branchNo.Trim()));
            if (!string.IsNullOrEmpty(flowNo))
            {
                strSql.AppendFormat("and p.flow_no {0}@flowNo ", bMaxOrMin ? "<" : ">");
                parameters.Add(new SQLiteParameter("@flowNo", flowNo));
            }

            object r = null;
            try
            {
                if (bMaxOrMin)
                {
                    SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), dbPosSale);
                    cmd.Parameters.AddRange(parameters.ToArray());
                    r = cmd.ExecuteScalar();
                    cmd.Dispose();
                }
                else
                {
                    SQLiteCommand cmd = new SQLiteCommand(strSql.ToString(), dbPosSale);
                    cmd.Parameters.AddRange(parameters.ToArray());
                    r = cmd.ExecuteScalar();
                    cmd.Dispose();
                }
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            // When no row qualifies, max() or min() returns NULL, and the method returns an empty
            // string.
            if (object.Equals(r, null) || object.Equals(r, DBNull.Value))
                return "";
            return r.ToString().Trim();
        }

        /// <summary>
        /// 获取指定交易流水单号的销售明细(已核销)
        /// </summary>
        /// <param name="flow_no"></param>
        /// <returns></returns>
        public List<t_rm_saleflow> GetCavTempSaleRow(string flow_no)
        {
            // Reads every t_cav_saleflow line of the flow, with no cav_flag filter, into the
            // regular t_rm_saleflow model so that verification lines can reuse the sale-line code.
            string sql = "select * from t_cav_saleflow where flow_no=@flow_no";

            List<t_rm_saleflow> rows = new List<t_rm_saleflow>();

            try
            {
                SQLiteCommand com = new SQLiteCommand(sql, this.dbPosSale);
                com.Parameters.AddWithValue("@flow_no", flow_no);
                SQLiteDataReader reader = com.ExecuteReader();

                while (reader.Read())
                {
                    t_rm_saleflow flow = new t_rm_saleflow();
                    // Numeric columns pass through the SIString.Try* helpers. Text columns use
                    // ToString().Trim(), which turns a DBNull into "". A column missing from the
                    // table makes the indexer throw.
                    flow.flow_id = SIString.TryInt(reader["flow_id"]);
                    flow.flow_no = reader["flow_no"].ToString().Trim();
                    flow.branch_no = reader["branch_no"].ToString().Trim();
                    flow.item_no = reader["item_no"].ToString().Trim();

                    flow.source_price = SIString.TryDec(reader["source_price"]);
                    flow.sale_price = SIString.TryDec(reader["sale_price"]);
                    flow.sale_qnty = SIString.TryDec(reader["sale_qnty"]);
                    flow.sale_money = SIString.TryDec(reader["sale_money"]);

                    reader["sell_way"].ToString();
                    flow.sell_way = SIString.TryChar(reader["sell_way"]);
                    flow.oper_id = reader["oper_id"].ToString().Trim();
                    flow.sale_man = reader["sale_man"].ToString().Trim();
                    flow.counter_no = reader["counter_no"].ToString().Trim();
                    flow.shift_no = reader["shift_no"].ToString().Trim();
                    flow.spec_flag = reader["spec_flag"].ToString().Trim();

                    flow.pref_amt = SIString.TryDec(reader["pref_amt"]);
                    flow.in_price = SIString.TryDec(reader["in_price"]);
                    flow.posid = reader["posid"].ToString().Trim();
                    flow.item_name = reader["item_name"].ToString().Trim();
                    flow.item_flag = reader["item_flag"].ToString().Trim();

                    flow.measure_type = SIString.TryStr(reader["measure_type"].ToString());
                    flow.combine_sta = SIString.TryStr(reader["combine_sta"].ToString());
                    flow.item_subno = reader["item_subno"].ToString().Trim();

                    flow.item_clsno = reader["item_clsno"].ToString().Trim();
                    flow.item_brand = reader["item_brand"].ToString().Trim();
                    flow.item_status = SIString.TryStr(reader["item_status"].ToString().Trim());
                    flow.item_stock = SIString.TryStr(reader["item_stock"].ToString());

                    flow.vip_price = SIString.TryDec(reader["vip_price"]);
                    flow.allowDiscount = reader["allowdiscount"].ToString();
                    flow.allowChgPrice = reader["allowchgprice"].ToString();
                    flow.pro_flag = reader["pro_flag"].ToString();
                    flow.dec_acc = SIString.TryDec(reader["dec_acc"]);
                    flow.memo = reader["memo"] == null ? "" : reader["memo"].ToString();

                    flow.card_id = reader["card_id"].ToString();
                    flow.card_no = reader["card_no"].ToString();
                    flow.item_subname = reader["item_subname"].ToString();

                    // The display name is built by RetailGlobal.Bll.ItemNameFormat from the item
                    // number and name that were just read.
                    flow.last_item_name = RetailGlobal.Bll.ItemNameFormat(flow.item_no, flow.item_name);
                    flow.vip_acc = SIString.TryDec(reader["vip_acc"]);
                    flow.stock_type = reader["stock_type"].ToString();
                    flow.item_barcode = reader["item_barcode"].ToString();

                    // Production and expiry dates are read only for stock_type "P".
                    // Convert.ToDateTime throws on DBNull, so such rows must carry both dates.
                    if (flow.stock_type == "P")
                    {
                        flow.produce_date = Convert.ToDateTime(reader["produce_date"]);
                        flow.valid_date = Convert.ToDateTime(reader["valid_date"]);
                    }

                    rows.Add(flow);
                }
                reader.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }

            return rows;
        }

        /// <summary>
        /// 获取支付流水的指定交易流水单销售明细(已核销)
        /// </summary>
        /// <param name="flow_no"></param>
        /// <returns></returns>
        public List<t_rm_payflow> GetCavTempPayRow(string flow_no)
        {
            // Reads every t_cav_payflow row of the flow, with no cav_flag filter, into the regular
            // t_rm_payflow model.
            string sql = "select * from t_cav_payflow where flow_no=@flow_no";

            List<t_rm_payflow> rows = new List<t_rm_payflow>();

            try
            {
                SQLiteCommand com = new SQLiteCommand(sql, this.dbPosSale);
                com.Parameters.AddWithValue("@flow_no", flow_no);
                SQLiteDataReader reader = com.ExecuteReader();

                while (reader.Read())
                {
                    t_rm_payflow flow = new t_rm_payflow();

                    // flow_id and sell_way are converted with Convert instead of the SIString
                    // helpers, so a null in either column throws. Convert.ToChar also requires
                    // sell_way to be exactly one character.
                    flow.flow_id = Convert.ToInt32(reader["flow_id"]);
                    flow.flow_no = reader["flow_no"].ToString().Trim();
                    flow.branch_no = reader["branch_no"].ToString().Trim();
                    flow.sale_amount = SIString.TryDec(reader["sale_amount"]);

                    flow.pay_way = reader["pay_way"].ToString().Trim();
                    flow.sell_way = Convert.ToChar(reader["sell_way"]);
                    flow.card_no = reader["card_no"].ToString().Trim();

                    flow.vip_no = reader["vip_no"].ToString().Trim();
                    flow.coin_no = reader["coin_no"].ToString().Trim();
                    flow.coin_rate = SIString.TryDec(reader["coin_rate"]);

                    flow.pay_amount = SIString.TryDec(reader["pay_amount"]);
                    flow.oper_id = reader["oper_id"].ToString().Trim();
                    flow.sale_man = reader["sale_man"].ToString().Trim();

                    flow.counter_no = reader["counter_no"].ToString().Trim();
                    flow.memo = reader["memo"].ToString().Trim();
                    flow.voucher_no = reader["voucher_no"].ToString();

                    flow.shift_no = reader["shift_no"].ToString().Trim();
                    flow.posid = reader["posid"].ToString().Trim();
                    flow.pay_name = reader["pay_name"].ToString().Trim();
                    flow.convert_amt = SIString.TryDec(reader["convert_amt"]);
                    flow.chg_amt = SIString.TryDec(reader["chg_amt"]);
                    flow.pay_card = reader["pay_card"].ToString().Trim();
                    flow.other1 = reader["other1"].ToString().Trim();
                    rows.Add(flow);
                }
                reader.Close();
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            return rows;
        }
        /// <summary>
        /// 是否存在未被核销的储值付款
        /// </summary>
        /// <returns></returns>
        public bool IsExistsNoHXSavPay()
        {
            // Counts unverified 'SAV' payment rows across all flows in t_cav_payflow and returns
            // true when at least one exists. A null or DBNull result is treated as zero.
            Int32 countNo = 0;
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat(" select count(1) from t_cav_payflow ");
            sb.AppendFormat(" where cav_flag='0' ");
            sb.AppendFormat(" and  pay_way='SAV' ");
            SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale);
            object obj = cmd.ExecuteScalar();
            if ((object.Equals(obj, null)) || (object.Equals(obj, DBNull.Value)))
            {
                countNo = 0;
            }
            else
            {
                countNo = int.Parse(obj.ToString());
            }
            if (countNo > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 更新离线CAV核销重传的数据
        /// </summary>
        public void UpdateCAVData(string flowNo)
        {
            // Both tables are updated in one transaction, so a flow's payment and sale rows become
            // verified together. After this, the flow drops out of the queries above that filter
            // on cav_flag '0'. An unknown flowNo updates no rows and still commits.
            SQLiteTransaction sqlTransaction = dbPosSale.BeginTransaction();
            try
            {
                SQLiteCommand myCmd = new SQLiteCommand("update t_cav_payflow set cav_flag='1' where flow_no=@flowNo", dbPosSale, sqlTransaction);
                myCmd.Parameters.AddWithValue("@flowNo", flowNo);
                myCmd.ExecuteNonQuery();
                myCmd = new SQLiteCommand("update t_cav_saleflow set cav_flag='1' where flow_no=@flowNo", dbPosSale, sqlTransaction);
                myCmd.Parameters.AddWithValue("@flowNo", flowNo);
                myCmd.ExecuteNonQuery();

                sqlTransaction.Commit();
            }
            catch (Exception ex)
            {
                // On any failure both updates are rolled back, and the error is rethrown with a
                // fixed message prefix followed by the original message.
                sqlTransaction.Rollback();
                throw new Exception("更新核销状态流水的数据.失败!\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 获取CAV作废单号
        /// </summary>
        /// <returns></returns>
        public string GetCavFlowNo(string rdm_no, bool bf)
        {
            // Converts between a receipt number and a flow number using local t_rm_payflow rows.
            // The result is an empty string when neither the local table nor the server finds a
            // match.
            string curflowNo = string.Empty;
            string curSql = string.Empty;
            if (bf)
            {
                //传进来的是小票号，获取对应的磁卡流水号
                curSql = "select flow_no from t_rm_payflow a where rdm_no = @rdm_no limit 1";
            }
            else
            {
                //传进来的是磁卡流水号，获取对应的小票号
                curSql = "select (case ifnull(rdm_no,'') when '' then flow_no else rdm_no end) as flow_no from t_rm_payflow a where flow_no = @rdm_no limit 1";
            }
              
            SQLiteCommand com = new SQLiteCommand(curSql, this.dbPosSale);
            com.Parameters.AddWithValue("@rdm_no", rdm_no);
            SQLiteDataReader reader = com.ExecuteReader();

            // On a local hit, the value from the single row (limit 1) is returned.
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    curflowNo = reader["flow_no"].ToString();
                }
                reader.Close();
            }
            else if (RetailGlobal.ServerBll.TestConnection())
            {
                DataTable curDt = RetailGlobal.ServerBll.GetPayFlowDetails(RetailGlobal.StoreNo, rdm_no);
                curflowNo = (curDt == null || curDt.Rows.Count <= 0) ? "" : rdm_no;
            }

            return curflowNo;
        }

        /// <summary>
        /// 获取门店整体样式
        /// </summary>
        /// <returns></returns>
        public eShop5POS.MODEL.BranchStyle GetBranchStyle()
        {
            // Looks up the cashier style of RetailGlobal.BranchNo. With no row, style_no becomes
            // "-1". Enum.Parse accepts numeric text, so that case yields (BranchStyle)(-1) and not
            // the Standard set above.
            BranchStyle style = BranchStyle.Standard;
            String style_no = "";
            string strSql = string.Format(@"select style_no from t_sys_branch_cashierstyle where branch_no='{0}'", RetailGlobal.BranchNo);
            object r = null;
            try
            {
                r = dbPosItem.GetObjectSingle(strSql);
            }
            catch (SQLiteException ex)
            {
                throw new Exception(ex.Message);
            }
            if (object.Equals(r, null) || object.Equals(r, DBNull.Value))
            {
                style_no = "-1";
            }
            else
            {
                style_no = r.ToString();
            }

            try
            {
                // Text that is neither a member name nor a number makes Enum.Parse throw, and the
                // exception is passed on to the caller.
                style = (BranchStyle)Enum.Parse(typeof(BranchStyle), style_no.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return style;
        }


        /// <summary>
        /// 获取支持的门店格线数据
        /// </summary>
        /// <returns></returns>
        public List<string> GetBranchFormatList()
        {
            // Returns the format_no values supported by the current branch, or an empty list when
            // there are none.
            List<string> lstformatlist = new List<string>();
            DataTable dt = new DataTable();
            string strSql = string.Format("select format_no  from t_sys_branch_formatsupport  where  branch_no ='{0}'", RetailGlobal.BranchNo);
            dt = dbPosItem.GetData(strSql);
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    lstformatlist.Add(dr["format_no"].ToString());
                }
            }
            return lstformatlist;
        }


        //获取最大流水单号
        public int GetFlowNoByMax(string branch_no, string pos_id)
        {
            // Returns today's highest flow sequence for the branch and pos, or 0 if there is none
            // yet. The prefix is the branch number (cut to 4 characters), the pos id (cut to 4
            // characters) and yyMMdd, followed by a 5-digit sequence with an optional trailing T.
            int id = 0;

            try
            {
                // DateTime.Today is the local date, so each day starts a new prefix and the
                // sequence read back restarts at 0.
                string today = DateTime.Today.ToString("yyMMdd");

                branch_no = (!string.IsNullOrEmpty(branch_no) && branch_no.Length > 4) ? branch_no.Substring(0, 4) : SIString.TryStr(branch_no);
                pos_id = (!string.IsNullOrEmpty(pos_id) && pos_id.Length > 4) ? pos_id.Substring(0, 4) : SIString.TryStr(pos_id);

                string flow_nohead = string.Format("{0}{1}{2}", branch_no, pos_id, today);

                // The first arm takes the last five characters of the highest flow without a
                // trailing T. The second arm takes the five characters before the T. Example:
                // flows ending 00017 and 00021T give "00017" and "00021"; max picks "00021", which
                // returns 21. max ignores an arm that returns NULL.
                string strsql = @"select max(id) as id from (
					select substr(max(flow_no),-5) as id from t_rm_payflow where flow_no like @flow_nohead || '%' and not flow_no like '%T'
					union 
					select substr(substr(max(flow_no),-6),1,5) as id from t_rm_payflow where flow_no like @flow_nohead || '%' and flow_no like '%T'
					) as t ";

                using (SQLiteCommand com = new SQLiteCommand(strsql, this.dbPosSale))
                {
                    com.Parameters.AddWithValue("@flow_nohead", flow_nohead);
                    string flow = SIString.TryStr(com.ExecuteScalar()).Trim();
                    if (!string.IsNullOrEmpty(flow))
                    {
                        id = SIString.TryInt(flow);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return id;
        }


        /// <summary>
        /// 校验小票号是否重复
        /// </summary>
        /// <param name="voucherNos">小票号</param>
        /// <returns></returns>
        public bool ContainsFlowNoByVoucherNos(string[] voucherNos)
        {
            // A null or empty array returns false without querying.
            if (voucherNos == null || voucherNos.Length <= 0)
                return false;

            StringBuilder sql = new StringBuilder(
                @"SELECT count(1) FROM t_rm_payflow WHERE 1=1"
                );

            List<SQLiteParameter> paralist = new List<SQLiteParameter>();

            // One numbered parameter is bound per voucher, so ["V1","V2"] becomes voucher_no in
            // (@voucher_no0,@voucher_no1). The method returns true if any payment row holds any of
            // them.
            sql.Append(" AND voucher_no in (");
            int size = 0;
            foreach (string voucherNo in voucherNos)
            {
                if (size > 0)
                    sql.Append(",");
                sql.Append("@voucher_no" + size);
                paralist.Add(new SQLiteParameter("@voucher_no" + size, voucherNo));
                size++;
            }
            sql.Append(")");

            using (SQLiteCommand cmd = new SQLiteCommand(sql.ToString(), dbPosSale))
            {
                cmd.Parameters.AddRange(paralist.ToArray());
                int count = Convert.ToInt32(cmd.ExecuteScalar());
                return count > 0;
            }
        }


        /// <summary>
        /// 获取类别名称
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public DataTable GetItemClassNames(string items)
        {
            // items is inserted verbatim into the IN list, so the caller passes an already
            // formatted, comma-separated SQL value list.
            string strSql = string.Format(@"select item_clsno,item_clsname from t_bd_item_cls where item_clsno in ({0})", items);
            return dbPosItem.GetData(strSql);
        }

        /// <summary>
        /// 获取品牌名称
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public DataTable GetItemBrandNames(string items)
        {
            string strSql = string.Format(@"select item_brand,item_brandname from t_bd_item_brand where item_brand in ({0})", items);
            return dbPosItem.GetData(strSql);
        }


        /// <summary>
        /// 获取商品名称
        /// </summary>
        /// <param name="items"></param>
        /// <returns></returns>
        public DataTable GetItemNames(string items)
        {
            string strSql = string.Format(@"select item_no,item_name from t_bd_item_info where item_no in ({0})", items);
            return dbPosItem.GetData(strSql);
        }


        /// <summary>
        /// 获取指定流水的储值付款单
        /// </summary>
        /// <returns></returns>
        public DataTable GetSpecSavPayFlow(string flowNo)
        {
            // Returns null for an empty flowNo. Otherwise it returns the distinct SAV payment rows
            // of the flow from local t_rm_payflow.
            if (string.IsNullOrEmpty(flowNo))
                return null;

            DataTable rows = new DataTable();

            string sql = "select distinct com_no,pay_amount,other1,voucher_no from t_rm_payflow where pay_way='SAV' and flow_no=@flowNo";
            SQLiteCommand com = new SQLiteCommand(sql, this.dbPosSale);
            SQLiteParameter[] ps = new SQLiteParameter[]{
                    new SQLiteParameter("@flowNo",flowNo)
                };
            com.Parameters.AddRange(ps);

            SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(com);

            try
            {
                dataAdapter.Fill(rows);
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dataAdapter != null)
                    dataAdapter.Dispose();
            }

            // When the local result is empty and the server is reachable, the server's result
            // replaces it. Otherwise the empty local table is returned.
            if (rows == null || rows.Rows.Count == 0)
            {
                if (RetailGlobal.ServerBll.TestConnection())
                {
                    rows = RetailGlobal.ServerBll.GetSpecSavPayFlow(flowNo);
                }
            }

            return rows;
        }

        /// <summary>
        /// 存储储值叠加付款单
        /// </summary>
        /// <param name="lstPayFlow"></param>
        /// <returns></returns>
        public bool SavePlusPayFlow(List<t_rm_payflow> lstPayFlow)
        {
            // Returns false for a null or empty list without touching the database.
            if (lstPayFlow == null || lstPayFlow.Count == 0)
                return false;

            string sql = "";
            SQLiteCommand com = null;
            SQLiteParameter[] parameters = null;

            try
            {
                // coin_no 'RMB', coin_rate 1, pay_flag '0' and com_flag '1' are fixed values.
                // oper_date is the current local time, and cashier_no reuses oper_id.
                sql = @"INSERT INTO t_rm_payflow(flow_no, flow_id, branch_no, sell_way, sale_amount, pay_way, coin_no, coin_rate, pay_amount, card_id, card_no, oper_date, oper_id, sale_man, cashier_no, memo, shift_no, upcert_flag, pay_flag, com_flag, other1)
                                  VALUES (@flow_no, @flow_id, @branch_no, @sell_way, @sale_amount, @pay_way, 'RMB', 1, @pay_amount, @card_id, @card_no, datetime('now','localtime'), @oper_id, @sale_man, @oper_id, @memo, @shift_no, @upcert_flag, '0', '1', @other1)";

                // Each row is inserted with its own command and no transaction. If a later insert
                // fails, earlier rows stay written and the exception propagates; true is returned
                // only after every row is inserted.
                foreach (t_rm_payflow pay in lstPayFlow)
                {
                    com = new SQLiteCommand(sql, this.dbPosSale);
                    parameters = new SQLiteParameter[]{
                    new SQLiteParameter("@flow_no",pay.flow_no),
                    new SQLiteParameter("@flow_id",pay.flow_id),
                    new SQLiteParameter("@branch_no",pay.branch_no),
                    new SQLiteParameter("@sell_way",pay.sell_way.ToString()),
                    new SQLiteParameter("@sale_amount",pay.sale_amount),
                    new SQLiteParameter("@pay_way",pay.pay_way),
                    new SQLiteParameter("@pay_amount",pay.pay_amount),
                    new SQLiteParameter("@card_id",pay.card_id),
                    new SQLiteParameter("@card_no",pay.card_no),
                    new SQLiteParameter("@oper_id",pay.oper_id),
                    new SQLiteParameter("@sale_man",pay.sale_man),
                    new SQLiteParameter("@memo",pay.memo),
                    new SQLiteParameter("@shift_no",pay.shift_no),
                    new SQLiteParameter("@upcert_flag",pay.upcert_flag),
                    new SQLiteParameter("@other1",pay.other1),
                };
                    com.Parameters.AddRange(parameters);
                    com.ExecuteNonQuery();
                    parameters = null;
                    com.Dispose(); com = null;
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
