/*
 * Reads sale lines (t_rm_saleflow) and payment lines (t_rm_payflow) from the local dbPosSale
 * store, and item, payment-name, salesman and contract data from dbPosItem, returning them as
 * model lists, scalars or DataTables. Sale and payment rows are tied together by flow_no, and
 * several queries show rdm_no in place of flow_no, falling back to flow_no when rdm_no is empty.
 * Many lookups query locally first and ask RetailGlobal.ServerBll for the same data only when no
 * local row comes back and TestConnection succeeds. Several result tables are then widened with
 * display columns: payment name, member name and mobile, or item name. The member balance and
 * member bill flow are computed on the server from data this class supplies or passes through.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using EVMETOR.MODEL;
using System.Data;
using eShop5POS.Properties;
using eShop5POS.MODEL;
using eShop5POS.Commen;
using System.Windows.Forms;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        #region 查询会员可消费余额

        /// <summary>
        ///  查询会员可消费余额
        /// </summary>
        public decimal GetVipCurConsumeAcc(string flowNo,bool isStore,ref bool isOnline )
        {

            // Stays 0 when the server test fails, when either table has no rows for the flow, or
            // when an exception is caught; in the exception case isOnline keeps whatever value the
            // caller passed in.
            decimal vipCurConsumeAcc = 0.00M;
            // The local flow is read only after the server answers, because the balance itself is
            // computed by ServerBll from the sale and payment rows sent to it.
            if (RetailGlobal.ServerBll.TestConnection())
            {
                try
                {
                    string strSql = "SELECT * FROM t_rm_saleflow WHERE flow_no = @flow_no";
                    SQLiteParameter para = new SQLiteParameter("@flow_no", flowNo);
                    SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
                    cmd.Parameters.Add(para);
                    SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                    DataTable dtSale = new DataTable();
                    da.Fill(dtSale);

                    // Clearing the collection detaches para from this command, so the same
                    // parameter object can be added to the payflow command below.
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    da.Dispose();

                    strSql = "SELECT * FROM t_rm_payflow WHERE flow_no = @flow_no";
                    cmd = new SQLiteCommand(strSql, dbPosSale);
                    cmd.Parameters.Add(para);
                    da = new SQLiteDataAdapter(cmd);
                    DataTable dtPay = new DataTable();
                    da.Fill(dtPay);
                    para = null;
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                    da.Dispose();
                    // A flow needs both sale lines and payment lines to be sent; with only one of
                    // the two the result stays 0, yet isOnline is still set to true.
                    if (dtSale != null && dtSale.Rows.Count > 0 && dtPay != null && dtPay.Rows.Count > 0)
                    {
                        // Table order matters to the receiver: the sale table is added first
                        // (index 0) and the payment table second (index 1).
                        DataSet ds = new DataSet();
                        ds.Tables.Add(dtSale);
                        ds.Tables.Add(dtPay);

                        vipCurConsumeAcc = RetailGlobal.ServerBll.GetVipCurConsumeAcc(ds, isStore);
                        if (ds != null)
                        {
                            ds.Dispose();
                        }
                    }
                    isOnline = true;
                }
                catch(Exception ex)
                {
                    
                }
            }
            else
            {
                isOnline = false;
            }
           
            return vipCurConsumeAcc;
        }

        #endregion


        /// <summary>
        /// 获取销售单和付款单的表结构
        /// </summary>
        /// <returns></returns>
        public DataSet GetSaleAndPayFlowTableArchitecture()
        {
            // limit 0 returns no rows, but Fill still builds the columns from the result schema,
            // so the caller gets empty tables shaped like the two flow tables, sale at index 0 and
            // payment at index 1.
            string strSql = "SELECT * FROM t_rm_saleflow limit 0";
            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            DataTable dtSale = new DataTable();
            da.Fill(dtSale);

            cmd.Parameters.Clear();
            cmd.Dispose();
            da.Dispose();

            strSql = "SELECT * FROM t_rm_payflow limit 0";
            cmd = new SQLiteCommand(strSql, dbPosSale);
            da = new SQLiteDataAdapter(cmd);
            DataTable dtPay = new DataTable();
            da.Fill(dtPay);
            cmd.Parameters.Clear();
            cmd.Dispose();
            da.Dispose();

            DataSet ds = new DataSet();
            ds.Tables.Add(dtSale);
            ds.Tables.Add(dtPay);
            return ds;
        }

        /// <summary>
        /// 通过flowNo查询销售明细
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public List<t_rm_saleflow> GetListSaleFlowByFlowNo(string branchNo, string flowNo)
        {
            // Returns an empty list when the flow has no lines for this branch; branchNo and
            // flowNo must both match exactly, with no prefix match here.
            List<t_rm_saleflow> t_rm_saleflowList = new List<t_rm_saleflow>();

            try
            {
                string strSql = "select * from t_rm_saleflow a where branch_no = @branch_no and flow_no = @flow_no ";
                SQLiteCommand sqliteCommand = new SQLiteCommand(strSql, dbPosSale);
                SQLiteParameter[] parameters = new SQLiteParameter[]{
                    new SQLiteParameter("@branch_no", branchNo),
                    new SQLiteParameter("@flow_no", flowNo)
                    };
                sqliteCommand.Parameters.AddRange(parameters);

                SQLiteDataReader sqlDataReader = sqliteCommand.ExecuteReader();
                parameters = null;
                if (sqlDataReader.HasRows)
                {
                    while (sqlDataReader.Read())
                    {
                        // Only lines whose quantity converts to more than 0 are kept, so a line
                        // with sale_qnty 2 is returned while one with 0 or -1 is dropped.
                        if (SIString.TryDec(sqlDataReader["sale_qnty"]) > 0)
                        {
                            t_rm_saleflow t_saleflow = new t_rm_saleflow();
                            t_saleflow.flow_no = sqlDataReader["flow_no"].ToString().Trim();
                            t_saleflow.branch_no = sqlDataReader["branch_no"].ToString().Trim();
                            t_saleflow.item_no = sqlDataReader["item_no"].ToString().Trim();
                            t_saleflow.source_price = SIString.TryDec(sqlDataReader["source_price"]);
                            t_saleflow.sale_price = SIString.TryDec(sqlDataReader["sale_price"]);
                            t_saleflow.sale_qnty = SIString.TryDec(sqlDataReader["sale_qnty"]);
                            // source_qnty starts out equal to the quantity that was read, so both
                            // fields hold the same value when the object is handed back.
                            t_saleflow.source_qnty = t_saleflow.sale_qnty;
                            t_saleflow.sale_money = SIString.TryDec(sqlDataReader["sale_money"]);
                            // Convert.ToChar needs the stored sell_way to convert to one
                            // character; any other value throws, and the exception reaches the
                            // caller through the rethrow below.
                            t_saleflow.sell_way = Convert.ToChar(sqlDataReader["sell_way"]);
                            t_saleflow.oper_id = sqlDataReader["oper_id"].ToString().Trim();
                            t_saleflow.sale_man = sqlDataReader["sale_man"].ToString().Trim();
                            // Convert.ToDateTime throws InvalidCastException on a DBNull cell, so
                            // every returned line must have an oper_date.
                            t_saleflow.oper_date = Convert.ToDateTime(sqlDataReader["oper_date"]);
                            t_saleflow.shift_no = sqlDataReader["shift_no"].ToString().Trim();
                            t_saleflow.spec_flag = sqlDataReader["spec_flag"].ToString().Trim();
                            t_saleflow.pref_amt = SIString.TryDec(sqlDataReader["pref_amt"]);
                            t_saleflow.card_id = sqlDataReader["card_id"].ToString().Trim();

                            t_rm_saleflowList.Add(t_saleflow);
                        }                        
                    }
                    sqlDataReader.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return t_rm_saleflowList;
        }

        /// <summary>
        /// 获取小票上商品的数量
        /// </summary>
        public int GetSellItemNum(string itemNo, string branchNo, string returnFlowNo)
        {
            // Sums the quantity of one item over the sale lines of flows whose payment row carries
            // sell_way 'B' and voucher_no equal to returnFlowNo; the SQL names the sum
            // RETURNCOUNT.
            int returnCount = 0;
            string strSql = "SELECT SUM(T2.SALE_QNTY) AS RETURNCOUNT "
            + " FROM T_RM_PAYFLOW T1,T_RM_SALEFLOW T2 "
            + " WHERE T1.FLOW_NO=T2.FLOW_NO AND "
            + " T1.VOUCHER_NO=@voucher_no AND T1.SELL_WAY='B' "
            + "AND T2.ITEM_NO=@item_no AND T1.BRANCH_NO LIKE @branch_no";
            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
            // Null voucher and item numbers are sent as empty strings, so the comparison runs
            // against '' rather than against NULL.
            cmd.Parameters.Add(new SQLiteParameter("@voucher_no", returnFlowNo ?? string.Empty));
            cmd.Parameters.Add(new SQLiteParameter("@item_no", itemNo ?? string.Empty));
            // branchNo is matched as a prefix: "01" also matches "010". A null branchNo becomes
            // "%" through string concatenation and matches every branch.
            cmd.Parameters.Add(new SQLiteParameter("@branch_no", branchNo + "%"));
            object obj = cmd.ExecuteScalar();
            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                // -1 means no matching return rows, as distinct from a sum of 0. A sum with a
                // fractional part, such as 1.5, is rounded up to the next whole number.
                returnCount = -1;
            }
            else
            {
                returnCount = (int)Math.Ceiling(Convert.ToDecimal(obj));
            }
            return returnCount;
        }

        /// <summary>
        /// Returns the trimmed item_subname, or an empty string when no item matches or its subname
        /// is NULL.
        /// </summary>
        public string GetItemSubName(string itemNo)
        {
            try
            {
                string strSql = " SELECT item_subname FROM t_bd_item_info "
                + " WHERE item_no = @itemNo ";
                object obj = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@itemNo", itemNo));
                if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
                {
                    return string.Empty;
                }
                else
                {
                    return obj.ToString().Trim();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 通过流水号查询付款明细
        /// </summary>
        public List<t_rm_payflow> GetListPayFlow(string branchNo, string flowNo)
        {
            // Local rows are mapped straight from a reader; when there are none, the same fields
            // are rebuilt from the table ServerBll returns, which already carries pay_name.
            List<t_rm_payflow> t_rm_payflowList = new List<t_rm_payflow>();

            try
            {
                // ifnull plus the case expression turn a NULL or empty rdm_no into flow_no. For
                // example, rdm_no NULL on flow "A100" yields rdm_no "A100".
                string strSql = "select flow_id,sale_amount,branch_no,pay_way,(case ifnull(rdm_no,'') when '' then flow_no else rdm_no end) as rdm_no,sell_way,pay_card,card_no,card_id,coin_no,coin_rate,pay_amount,oper_date,oper_id,counter_no,sale_man,other1,memo,voucher_no,shift_no from t_rm_payflow ";
                // An empty or null branchNo drops the branch condition, so all payment rows of the
                // flow are read whatever branch they belong to.
                if (string.IsNullOrEmpty(branchNo))
                {
                    strSql += " where flow_no = @flowNo";
                }
                else
                {
                    strSql += " where branch_no = @branch_no and flow_no = @flowNo";
                }
                SQLiteCommand sqliteCommand = new SQLiteCommand(strSql, dbPosSale);
                SQLiteParameter[] parameters = new SQLiteParameter[]{
                    new SQLiteParameter("@branch_no", branchNo),
                    new SQLiteParameter("@flowNo", flowNo)
                    };
                sqliteCommand.Parameters.AddRange(parameters);

                SQLiteDataReader sqlDataReader = sqliteCommand.ExecuteReader();
                parameters = null;
                if (sqlDataReader.HasRows)
                {
                    while (sqlDataReader.Read())
                    {
                        t_rm_payflow t_payflow = new t_rm_payflow();
                        t_payflow.flow_id = Convert.ToInt32(sqlDataReader["flow_id"]);
                        // flow_no is taken from the argument because the select list has no plain
                        // flow_no column; flowNo must be non-null here or Trim throws.
                        t_payflow.flow_no = flowNo.Trim();
                        t_payflow.rdm_no = sqlDataReader["rdm_no"].ToString().Trim();
                        t_payflow.sale_amount = SIString.TryDec(sqlDataReader["sale_amount"]);
                        t_payflow.pay_way = sqlDataReader["pay_way"].ToString().Trim();
                        t_payflow.branch_no = sqlDataReader["branch_no"].ToString().Trim();
                        t_payflow.sell_way = Convert.ToChar(sqlDataReader["sell_way"]);
                        t_payflow.card_no = sqlDataReader["card_no"].ToString().Trim();
                        t_payflow.pay_card = sqlDataReader["pay_card"].ToString().Trim();
                        // The card_id column fills vip_no, while card_no and pay_card keep their
                        // own columns.
                        t_payflow.vip_no = sqlDataReader["card_id"].ToString().Trim();
                        t_payflow.coin_no = sqlDataReader["coin_no"].ToString().Trim();
                        t_payflow.coin_rate = SIString.TryDec(sqlDataReader["coin_rate"]);
                        t_payflow.pay_amount = SIString.TryDec(sqlDataReader["pay_amount"]);
                        t_payflow.oper_date = Convert.ToDateTime(sqlDataReader["oper_date"]);
                        t_payflow.oper_id = sqlDataReader["oper_id"].ToString().Trim();
                        t_payflow.counter_no = sqlDataReader["counter_no"].ToString().Trim();
                        t_payflow.sale_man = sqlDataReader["sale_man"].ToString().Trim();
                        t_payflow.memo = sqlDataReader["memo"].ToString().Trim();
                        t_payflow.voucher_no = sqlDataReader["voucher_no"].ToString().Trim();
                        t_payflow.shift_no = sqlDataReader["shift_no"].ToString().Trim();
                        //会员卡月底赠送金额
                        t_payflow.other1 = SIString.TryStr(sqlDataReader["other1"]).Trim();
                        //折合人民币
                        t_payflow.convert_amt = Math.Round(t_payflow.pay_amount * t_payflow.coin_rate, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                        // The member lookup runs once per qualifying payment row, and only for
                        // pay_way "SAV" with a non-empty pay_card while IsConnectonServer is set.
                        // When GetVipInfo returns null, pay_card_name and remainMoney keep their
                        // defaults.
                        if (t_payflow.pay_card.ToString().Trim() != "" && t_payflow.pay_way == "SAV" && RetailGlobal.IsConnectonServer)
                        {
                            EVMETOR.MODEL.t_rm_vip_info vipInfo = CommonMethod.GetVipInfo(t_payflow.pay_card, 0, "");
                            if (vipInfo != null)
                            {
                                t_payflow.pay_card_name = vipInfo.vip_name;
                                t_payflow.remainMoney = SIString.TryDec(vipInfo.residual_amt);
                            }
                        }
                        t_rm_payflowList.Add(t_payflow);
                    }
                    // Payment names are filled in a second pass after the reader is closed, with
                    // one item-store lookup per row.
                    sqlDataReader.Close();

                    if (t_rm_payflowList.Count > 0)
                    {
                        object objPayName = null;
                        for (int i = 0; i < t_rm_payflowList.Count; i++)
                        {
                            // pay_way "LEV" is looked up among pay_flag '1' entries and every
                            // other code among pay_flag '0' entries.
                            if (t_rm_payflowList[i].pay_way == "LEV")
                            {
                                strSql = "select pay_name from t_bd_payment_info where pay_flag='1' and pay_way = @pay_way";
                            }
                            else
                            {
                                strSql = "select pay_name from t_bd_payment_info where pay_flag='0' and pay_way = @pay_way";
                            }
                            SQLiteParameter[] param = new SQLiteParameter[]{
                                new SQLiteParameter("@pay_way",t_rm_payflowList[i].pay_way)
                                };
                            objPayName = dbPosItem.GetObjectSingle(strSql, param);
                            param = null;
                            // If no name is found, the code itself is shown: a pay_way "RMB" with
                            // no matching entry displays "RMB".
                            t_rm_payflowList[i].pay_name = object.Equals(objPayName, null) ||
                                object.Equals(objPayName, System.DBNull.Value) ? t_rm_payflowList[i].pay_way : objPayName.ToString().Trim();
                        }
                    }
                }
                else
                {
                    // Any exception from the server path is caught here, so the method returns the
                    // rows built so far, possibly none, instead of failing.
                    try
                    {
                        System.Data.DataTable dtPayFlows = RetailGlobal.ServerBll.GetListPayFlow(branchNo, flowNo);

                        if (dtPayFlows != null && dtPayFlows.Rows.Count > 0)
                        {
                            object obj = null;
                            foreach (DataRow row in dtPayFlows.Rows)
                            {
                                t_rm_payflow t_payflow = new t_rm_payflow();

                                t_payflow.flow_id = Convert.ToInt32(row["flow_id"]);
                                t_payflow.flow_no = flowNo.Trim();
                                t_payflow.rdm_no = row["rdm_no"].ToString().Trim();
                                t_payflow.sale_amount = SIString.TryDec(row["sale_amount"]);
                                t_payflow.pay_way = row["pay_way"].ToString().Trim();

                                obj = row["pay_name"];
                                // The server table supplies pay_name directly, with the same
                                // fallback to the pay_way code when it is NULL.
                                t_payflow.pay_name = object.Equals(obj, null) ||
                                    object.Equals(obj, System.DBNull.Value) ? t_payflow.pay_way : obj.ToString().Trim();

                                t_payflow.sell_way = Convert.ToChar(row["sell_way"]);
                                t_payflow.pay_card = row["pay_card"].ToString().Trim();
                                t_payflow.card_no = row["card_no"].ToString().Trim();
                                t_payflow.vip_no = row["card_id"].ToString().Trim();
                                t_payflow.coin_no = row["coin_no"].ToString().Trim();
                                t_payflow.coin_rate = SIString.TryDec(row["coin_rate"]);
                                t_payflow.pay_amount = SIString.TryDec(row["pay_amount"]);
                                t_payflow.oper_date = Convert.ToDateTime(row["oper_date"]);
                                t_payflow.oper_id = row["oper_id"].ToString().Trim();
                                t_payflow.counter_no = row["counter_no"].ToString().Trim();
                                t_payflow.sale_man = row["sale_man"].ToString().Trim();
                                t_payflow.memo = row["memo"].ToString().Trim();
                                t_payflow.voucher_no = row["voucher_no"].ToString().Trim();
                                t_payflow.shift_no = row["shift_no"].ToString().Trim();
                                //会员卡月底赠送金额
                                t_payflow.other1 = SIString.TryStr(row["other1"]).Trim();
//折合人民币
                                t_payflow.convert_amt = Math.Round(t_payflow.pay_amount * t_payflow.coin_rate, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                                // Same per-row member lookup as the local path, so server rows get
                                // pay_card_name and remainMoney under the same conditions.
                                if (t_payflow.pay_card.ToString().Trim() != "" && t_payflow.pay_way == "SAV" && RetailGlobal.IsConnectonServer)
                                {
                                    EVMETOR.MODEL.t_rm_vip_info vipInfo = CommonMethod.GetVipInfo(t_payflow.pay_card, 0, "");
                                    if (vipInfo != null)
                                    {
                                        t_payflow.pay_card_name = vipInfo.vip_name;
                                        t_payflow.remainMoney = SIString.TryDec(vipInfo.residual_amt);
                                    }
                                }
                                t_rm_payflowList.Add(t_payflow);
                            }

                            dtPayFlows.Dispose();
                            dtPayFlows = null;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return t_rm_payflowList;
        }

        /// <summary>
        /// 获得已经完成罚单的流水号
        /// (最大或者最小下1笔小票)
        /// </summary>
        public string GetHistoryFlowNo(bool bMaxOrMin, string branchNo, string posId, string flowNo)
        {
            // true returns the largest flow_no below flowNo, false the smallest above it. With
            // flows 001, 002 and 003 and flowNo 002, true gives 001 and false gives 003; with an
            // empty flowNo they give the overall max and min.
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            sb.AppendFormat("select {0}(p.flow_no) from t_rm_payflow p ", bMaxOrMin ? "max" : "min");
            sb.Append("where p.branch_no = @branch_no ");
            // branchNo must be non-null, since Trim is called on it before any query runs.
            paramList.Add(new SQLiteParameter("@branch_no", branchNo.Trim()));
            if (!string.IsNullOrEmpty(flowNo))
            {
                sb.AppendFormat("and p.flow_no {0} @flow_no ", bMaxOrMin ? "<" : ">");
                paramList.Add(new SQLiteParameter("@flow_no", flowNo));
            }

            object obj = null;

            try
            {
                // Both branches run the same local query and differ only in how they detect an
                // empty answer. An aggregate over no rows yields DBNull; TryStr in the first
                // branch and DBNull's empty ToString in the second both send the request on to the
                // server when it answers.
                if (bMaxOrMin)
                {
                    SQLiteCommand cmd1 = new SQLiteCommand(sb.ToString(), dbPosSale);
                    cmd1.Parameters.AddRange(paramList.ToArray());
                    obj = cmd1.ExecuteScalar();
                    cmd1.Dispose();
                    if (SIString.TryStr(obj).Trim() == string.Empty && RetailGlobal.ServerBll.TestConnection())
                    {
                        // posId is used only by the server query; the local query filters by
                        // branch and flow number alone.
                        obj = RetailGlobal.ServerBll.GetHistoryFlowNo(bMaxOrMin, branchNo, posId, flowNo);
                    }
                }
                else
                {
                    SQLiteCommand cmd2 = new SQLiteCommand(sb.ToString(), dbPosSale);
                    cmd2.Parameters.AddRange(paramList.ToArray());
                    obj = cmd2.ExecuteScalar();
                    cmd2.Dispose();
                    if (Object.Equals(obj, null) || string.IsNullOrEmpty(obj.ToString()))
                    {
                        if (RetailGlobal.ServerBll.TestConnection())
                        {
                            obj = RetailGlobal.ServerBll.GetHistoryFlowNo(bMaxOrMin, branchNo, posId, flowNo);
                        }
                    }
                }
            }
            catch (SQLiteException Err)
            {
                // Only SQLiteException is rewrapped, keeping just its message; exceptions from
                // ServerBll pass through unchanged.
                throw new Exception(Err.Message);
            }




            // A null result (server not reached) and DBNull both come back as an empty string, so
            // callers test for "" to know no neighbouring flow exists.
            if (object.Equals(obj, null) || object.Equals(obj, System.DBNull.Value))
            {
                return "";
            }
            else
            {
                return obj.ToString().Trim();
            }
        }

        /// <summary>
        /// 按查询条件获取会员账单流水
        /// </summary>
        public DataTable GetVipBillFlow(string cardID, string startDate, string endDate, out string statusCode, string itemNo, string cbxConsumeType)
        {
            // The bill flow comes only from the server; the local store is not queried.
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                statusCode = "0";
                //获得远端会员账单
                dt = RetailGlobal.ServerBll.GetVipBillFlow(cardID, startDate, endDate, itemNo, cbxConsumeType);
                
                if (dt.Rows.Count > 0)
                {
                    // The first row's statusCode decides the out value: "1" and "2" are copied and
                    // anything else leaves "0".
                    if ("1".Equals(dt.Rows[0]["statusCode"].ToString()))
                    {
                        statusCode = "1";
                    }
                    if ("2".Equals(dt.Rows[0]["statusCode"].ToString()))
                    {
                        statusCode = "2";
                    }
                }
                // Under status "1" the first row is removed, so it never reaches the caller as a
                // bill line; under "2" it stays.
                if (statusCode.Equals("1"))
                {
                    dt.Rows.RemoveAt(0);
                }
                // Columns.Remove throws if the server table has no statusCode column, and the
                // exception is rethrown to the caller.
                dt.Columns.Remove("statusCode");
                // AcceptChanges sets every remaining row's state to Unchanged before the table is
                // handed back.
                dt.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }

        /// <summary>
        /// 取销售付款明细中的付款信息
        /// </summary>
        /// <param name="flowNO">退货流水</param>
        public DataTable GetSaleFlow(string flowNO)
        {
            // Returns all payment rows of one flow, with sale_amount negated for sell_way 'B': a
            // 'B' row stored as 50 comes back as -50.
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat(@"select a.com_no,a.flow_no,(case ifnull(rdm_no,'') when '' then flow_no else rdm_no end) as rdm_no,a.flow_id,a.branch_no,a.sell_way,
            (case a.sell_way when 'B' then -a.sale_amount else a.sale_amount end) sale_amount,
            a.pay_way,a.pay_card,a.coin_no,a.coin_rate,a.pay_amount,a.card_id,a.card_no,a.oper_date,
            a.oper_id,a.counter_no,a.sale_man,a.cashier_no,a.memo,a.voucher_no,a.shift_no,a.pay_flag,a.com_flag
            from t_rm_payflow a
            where 1=1 ");

            sb.Append(" and a.flow_no = @flow_no ");
            DataTable dt = new DataTable();

            using (SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale))
            {
                cmd.Parameters.Add(new SQLiteParameter("@flow_no", flowNO ?? string.Empty));
                SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);

                try
                {
                    sda.Fill(dt);

                    // ServerBll.GetPayFlow is asked only when no local row exists and
                    // TestConnection succeeds; otherwise the empty local table is returned.
                    if (dt.Rows.Count <= 0)
                    {
                        if (RetailGlobal.ServerBll.TestConnection())
                        {
                            dt = RetailGlobal.ServerBll.GetPayFlow(flowNO);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            // Runs on whichever table was returned, local or server, and does nothing if that
            // table already has a vip_name column.
            AddBillNames(dt);

            return dt;
        }

        /// <summary>
        /// 取销售付款明细中的最后一条付款信息
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="cashier_no">收银员编码</param>
        public DataTable GetSaleMaxFlow(string branchNo, string cashier_no)
        {

            // Returns at most one payment row, the one with the latest oper_date for this cashier
            // and branch prefix. The inner join keeps only flows that have sale lines, and
            // distinct merges the duplicates the join produces.
            StringBuilder sb = new StringBuilder();

            sb.Append(@"select distinct
                                p.com_no,p.flow_no,p.flow_id,p.branch_no,p.sell_way,
                                (case p.sell_way when 'B' then -p.sale_amount else p.sale_amount end) sale_amount,
                                p.pay_way,p.pay_card,p.coin_no,p.coin_rate,p.pay_amount,p.card_id,p.card_no,p.oper_date,
                                p.oper_id,p.counter_no,p.sale_man,p.cashier_no,p.memo,p.voucher_no,p.shift_no,p.pay_flag,
                                p.com_flag
                                from t_rm_payflow p
                                inner join t_rm_saleflow s on p.flow_no = s.flow_no
                                where p.branch_no like @branch_no and p.cashier_no=@cashier_no ");
            sb.Append(" order by p.oper_date desc limit 1 ");
            DataTable dt = new DataTable();
            using (SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale))
            {
                // The branch matches as a prefix, and a null cashier_no becomes '', which matches
                // only an empty cashier_no.
                cmd.Parameters.Add(new SQLiteParameter("@branch_no", branchNo + "%"));
                cmd.Parameters.Add(new SQLiteParameter("@cashier_no", cashier_no ?? string.Empty));
                SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);

                try
                {
                    sda.Fill(dt);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return dt;
        }

        /// <summary>
        /// 取销售付款明细中的所有该种类型的最后一条付款信息
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="cashier_no">收银员编码</param>
        public DataTable GetSaleMaxFlowAllId(string branchNo, string cashier_no)
        {

            // The subquery picks the flow_no of this cashier's latest payment row, and the outer
            // query returns every payment row of that flow. A flow paid two ways therefore gives
            // two rows, unlike GetSaleMaxFlow.
            StringBuilder sb = new StringBuilder();

            sb.Append(@"select distinct p.com_no,p.flow_no,(case ifnull(p.rdm_no,'') when '' then p.flow_no else p.rdm_no end) as rdm_no,p.flow_id,p.branch_no,p.sell_way,
                                    (case p.sell_way when 'B' then -p.sale_amount else p.sale_amount end) sale_amount,
                                    p.pay_way,p.pay_card,p.coin_no,p.coin_rate,p.pay_amount,p.card_id,p.card_no,p.oper_date,
                                    p.oper_id,p.counter_no,p.sale_man,p.cashier_no,p.memo,p.voucher_no,p.shift_no,p.pay_flag,p.com_flag
                                    from t_rm_payflow p inner join t_rm_saleflow s on p.flow_no = s.flow_no 
                                  where p.flow_no in
                                (select distinct pp.flow_no from t_rm_payflow pp
                                where pp.branch_no like @branch_no and pp.cashier_no=@cashier_no ");
            // The closing parenthesis ends the subquery here, so the ordering and limit 1 apply to
            // choosing the flow and not to the outer rows.
            sb.Append(" order by pp.oper_date desc limit 1) ");
            DataTable dt = new DataTable();
            using (SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale))
            {
                cmd.Parameters.Add(new SQLiteParameter("@branch_no", branchNo + "%"));
                cmd.Parameters.Add(new SQLiteParameter("@cashier_no", cashier_no ?? string.Empty));
                SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);

                try
                {
                    sda.Fill(dt);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            AddBillNames(dt);
            return dt;
        }

        /// <summary>
        /// 交易查询的列表另显示付款方式名称与会员姓名、手机(付款流水里只有编码)
        /// </summary>
        private void AddBillNames(DataTable dt)
        {
            // Returning early when vip_name already exists means a second call on the same table
            // adds nothing and does no lookups.
            if (dt == null || dt.Columns.Contains("vip_name")) return;
            // pay_name is added and filled only when it is absent, because a server table can
            // already carry it.
            bool payName = !dt.Columns.Contains("pay_name");
            if (payName) dt.Columns.Add("pay_name");
            // Columns added by name alone are string columns and start as DBNull in every row.
            dt.Columns.Add("vip_name");
            dt.Columns.Add("mobile");
            foreach (DataRow row in dt.Rows)
            {
                if (payName) row["pay_name"] = GetPayName(row["pay_way"].ToString().Trim());
                string cardId = row["card_id"].ToString().Trim();
                // A member lookup is made only for a non-empty card_id while IsConnectonServer is
                // set; otherwise vip_name and mobile stay DBNull.
                t_rm_vip_info vip = cardId != "" && RetailGlobal.IsConnectonServer ? CommonMethod.GetVipInfo(cardId, 0, RetailGlobal.VipdctType) : null;
                if (vip != null)
                {
                    row["vip_name"] = vip.vip_name;
                    row["mobile"] = vip.mobile;
                }
            }
        }

        /// <summary>
        /// 取销售付款明细中的最后一条付款信息
        /// </summary>
        /// <param name="branchNo">门店编码</param>
        /// <param name="cashier_no">收银员编码</param>
        public DataTable GetMaxSaleFlow(string branchNo, string cashier_no)
        {

            // Reads one sale line, the highest com_no for this branch prefix whose oper_id equals
            // cashier_no, not every line of that flow.
            StringBuilder sb = new StringBuilder();

            sb.Append(@"select * from t_rm_saleflow where branch_no like @branch_no and oper_id=@oper_id ");
            sb.Append(" order by com_no desc  limit 1 ");
            DataTable dt = new DataTable();
            using (SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale))
            {
                cmd.Parameters.Add(new SQLiteParameter("@branch_no", branchNo + "%"));
                cmd.Parameters.Add(new SQLiteParameter("@oper_id", cashier_no ?? string.Empty));
                SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);

                try
                {
                    sda.Fill(dt);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            return dt;
        }

        /// <summary>
        /// 销售明细中的商品信息
        /// </summary>
        /// <param name="flowNo">退货流水</param>
        public DataTable GetSaleFlowDetails(string flowNo)
        {
            // Line quantities and amounts are signed by sell_way: 'A' and 'C' stay positive, 'B'
            // and 'D' are negated, so a 'D' line of 3 units for 30 gives -3 and -30. Any other
            // sell_way yields NULL because the case has no else.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"select a.card_id,
            a.flow_no,item_no,source_price,sale_price , a.sale_man , 
            (case a.sell_way when 'A' then sale_qnty when 'B' then -(sale_qnty) when 'C' then sale_qnty when 'D' then -(sale_qnty) end) as sale_qnty,  
            (case a.sell_way when 'A' then sale_money when 'B' then -(sale_money) when 'C' then sale_money when 'D' then -(sale_money) end) as sale_money,
            item_barcode,item_sn ,a.memo 
            from t_rm_saleflow a 
            where a.flow_no = @flow_no ");

            StringBuilder sbRandomNum = new StringBuilder();
            // Matches flows whose payment row with flow_id 1 carries rdm_no equal to the given
            // number, so the number entered can be an rdm_no instead of a flow_no.
            sbRandomNum.Append(@"select  a.card_id,
            a.flow_no,item_no,source_price,sale_price , a.sale_man , 
            (case a.sell_way when 'A' then sale_qnty when 'B' then -(sale_qnty) when 'C' then sale_qnty when 'D' then -(sale_qnty) end) as sale_qnty,  
            (case a.sell_way when 'A' then sale_money when 'B' then -(sale_money) when 'C' then sale_money when 'D' then -(sale_money) end) as sale_money,
            item_barcode,item_sn ,a.memo 
            from t_rm_saleflow a left join t_rm_payflow b ON a.flow_no=b.flow_no AND b.flow_id=1
            where  b.rdm_no = @flow_no ");
            DataTable dt = new DataTable();

            #region 加强小票信息
            // Columns are created with types before Fill, so the local query fills decimal and
            // string columns matched by name instead of inferring their types from the rows.
            dt.Columns.Add("flow_no", typeof(string));
            dt.Columns.Add("item_no", typeof(string));
            dt.Columns.Add("source_price", typeof(decimal));
            dt.Columns.Add("sale_price", typeof(decimal));
            dt.Columns.Add("sale_man", typeof(string));
            dt.Columns.Add("sale_qnty", typeof(decimal));
            dt.Columns.Add("sale_money", typeof(decimal));
            dt.Columns.Add("item_barcode", typeof(string));
            dt.Columns.Add("item_sn", typeof(string));
            dt.Columns.Add("memo", typeof(string));
            dt.Columns.Add("card_id", typeof(string));
            #endregion

            // Becomes false only when the flow_no search found nothing and EnRandomNum is set,
            // which sends the search to rdm_no next.
            bool isOwn = true;
            using (SQLiteCommand cmd = new SQLiteCommand(sb.ToString(), dbPosSale))
            {
                cmd.Parameters.Add(new SQLiteParameter("@flow_no", flowNo ?? string.Empty));
                SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                try
                {
                    sda.Fill(dt);

                    // With EnRandomNum off, an empty flow_no result goes straight to the server;
                    // with it on, the server is asked only after the rdm_no search below also
                    // finds nothing.
                    if (dt.Rows.Count <= 0)//先本单号查询，查询不到换查询随机数
                    {
                        if (!RetailGlobal.EnRandomNum)
                        {
                            if (RetailGlobal.ServerBll.TestConnection())
                            {
                                // The server table replaces dt entirely, so its own columns and
                                // types are used instead of the ones prepared above.
                                dt = RetailGlobal.ServerBll.GetSealFlow(flowNo);
                            }
                        }
                        else
                        {
                            isOwn = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            if (!isOwn)
            {
                #region op_astoreturn_29
                using (SQLiteCommand cmd = new SQLiteCommand(sbRandomNum.ToString(), dbPosSale))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@flow_no", flowNo ?? string.Empty));
                    SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
                    try
                    {
                        // Fills the same still-empty dt, so the typed columns prepared earlier are
                        // reused for the rdm_no rows.
                        sda.Fill(dt);

                        if (dt.Rows.Count <= 0)
                        {
                            if (RetailGlobal.ServerBll.TestConnection())
                            {
                                dt = RetailGlobal.ServerBll.GetSealFlow(flowNo);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                #endregion
            }
            // 本地销售流水不存品名，查询界面按货号取
            if (dt != null && !dt.Columns.Contains("item_name"))
            {
                dt.Columns.Add("item_name");
                foreach (DataRow row in dt.Rows)
                    row["item_name"] = GetItemName(row["item_no"].ToString().Trim());
            }

            return dt;
        }

        /// <summary>
        /// 由销售员编码查找姓名
        /// </summary>
        public string GetSalerName(string saleMan)
        {
            try
            {
                // Only salesmen with sale_status '0' are found. The cast returns null when the
                // lookup yields null, and throws when it yields a value that isn't a string.
                string strSql = "SELECT sale_name FROM t_rm_saleman WHERE sale_id = @sale_id and sale_status='0'";
                return (string)dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@sale_id", saleMan));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 由商品编码查找单位编码
        /// </summary>
        public string GetItemUnit(string ItemNo)
        {
            try
            {
                string strSql = "SELECT unit_no FROM t_bd_item_info WHERE item_no = @item_no";
                object obj = dbPosItem.GetObjectSingle(strSql, new SQLiteParameter("@item_no", ItemNo));
                string strResult;
                // A null lookup result gives an empty string; any other result is converted
                // through SIString.TryStr.
                if (obj == null)
                {
                    strResult = "";
                }
                else
                {
                    strResult = SIString.TryStr(obj);
                }
                return strResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //查询该单品的合同号,返回合同编码集合
        public List<string> GetItemContract(string itemNo, string branchNo)
        {
            try
            {

                // Rows for the given branch and rows under branch '00' both qualify, and rows with
                // an empty contract_no are excluded by the length test.
                string strSql = " SELECT contract_no FROM t_bd_supcust_item "
                                + " WHERE item_no = @itemNo and (branch_no = @branchNo or branch_no = '00') "+" and length(contract_no) >0";
                string str_ContractNo = string.Empty;
                List<string> list_ContractNos = new List<string>();
                SQLiteDataReader dr = dbPosItem.QueryReader(strSql, new SQLiteParameter("@itemNo", itemNo), new SQLiteParameter("@branchNo", branchNo));
                // Only the first matching row is read, so the list holds zero or one contract
                // number.
                if (dr.Read())
                {
                    str_ContractNo = dr["contract_no"].ToString();
                    if (str_ContractNo != null)
                    {
                        list_ContractNos.Add(str_ContractNo);
                    }
                }
                // The reader from QueryReader is closed before the list is returned, on the path
                // where no exception occurs.
                dr.Close();
                return list_ContractNos;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
