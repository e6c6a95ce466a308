/*
 * Writes point-of-sale bill data into a local SQLite database through the dbPosSale connection,
 * and lists and removes rows of a payment error table. SavePosBill inserts every sale line and
 * then every payment line. It reuses one command per statement and, when given, enlists each in
 * the caller's transaction; PrepareCommandForPayRow refills the payment parameters for each row.
 * SaveFJYBill and SaveDepositCollect each insert a single payment row into t_rm_payflow, and
 * SavErrorPayBill writes the same row shape into t_rm_payflow_error. GetErrorPayBill reads those
 * error rows back with payment names looked up on dbPosItem, and BackErrorPayBill deletes matching
 * error rows. Database errors propagate to the caller.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using eShop5POS.MODEL;

using System.Data.SQLite;
using EVMETOR.MODEL;
using EVMETOR.Common;
using eShop5POS.Common;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// Fills the parameter set of a reusable command with one payment row, matching the
        /// placeholders of the t_rm_payflow insert built in SavePosBill. Most text values pass
        /// through SIString.TryStr and are trimmed, and amounts and rates pass through
        /// SIString.TryDec. The caller sets CommandText and runs the command after this returns.
        /// </summary>
        private void PrepareCommandForPayRow(SQLiteCommand cmd, t_rm_payflow payFlow)
        {
            // The same command object is reused for every payment row, and in SavePosBill it first
            // carried the sale-row parameters. Clearing here stops earlier rows' values from
            // building up in the collection.
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SQLiteParameter("@pay_flag", "1"));
            cmd.Parameters.Add(new SQLiteParameter("@flow_id", payFlow.flow_id));
            cmd.Parameters.Add(new SQLiteParameter("@flow_no", SIString.TryStr(payFlow.flow_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@branch_no", SIString.TryStr(payFlow.branch_no).Trim()));
            // sell_way is a char on the model and is stored as its one-character string form.
            cmd.Parameters.Add(new SQLiteParameter("@sell_way", payFlow.sell_way.ToString()));
            cmd.Parameters.Add(new SQLiteParameter("@sale_amount", SIString.TryDec(payFlow.sale_amount)));
            cmd.Parameters.Add(new SQLiteParameter("@pay_way", SIString.TryStr(payFlow.pay_way).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@pay_card", SIString.TryStr(payFlow.pay_card).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@coin_no", SIString.TryStr(payFlow.coin_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@coin_rate", SIString.TryDec(payFlow.coin_rate)));
            cmd.Parameters.Add(new SQLiteParameter("@pay_amount", SIString.TryDec(payFlow.pay_amount)));
            cmd.Parameters.Add(new SQLiteParameter("@card_id", SIString.TryStr(payFlow.card_id).Trim()));
            // The card_no column is filled from the model's vip_no, not from its card_no.
            // GetErrorPayBill reads vip_no back from the same column.
            cmd.Parameters.Add(new SQLiteParameter("@card_no", SIString.TryStr(payFlow.vip_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@oper_date", payFlow.oper_date));
            cmd.Parameters.Add(new SQLiteParameter("@oper_id", SIString.TryStr(payFlow.oper_id).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@counter_no", SIString.TryStr(payFlow.counter_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@sale_man", SIString.TryStr(payFlow.sale_man).Trim()));
            // cashier_no takes the operator id, so both the oper_id and cashier_no columns hold
            // the same value for each row written here.
            cmd.Parameters.Add(new SQLiteParameter("@cashier_no", SIString.TryStr(payFlow.oper_id).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@memo", SIString.TryStr(payFlow.memo).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@other1", SIString.TryStr(payFlow.other1).Trim()));            
            cmd.Parameters.Add(new SQLiteParameter("@kz_no", SIString.TryStr(payFlow.kz_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@voucher_no", SIString.TryStr(payFlow.voucher_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@shift_no", SIString.TryStr(payFlow.shift_no).Trim()));
            cmd.Parameters.Add(new SQLiteParameter("@pay_flag", "1"));
            cmd.Parameters.Add(new SQLiteParameter("@upcert_flag", SIString.TryStr(payFlow.upcert_flag).Trim()));
            // rdm_no and record_no are passed as they are, without the string conversion and
            // trimming applied to the other text fields.
            cmd.Parameters.Add(new SQLiteParameter("@rdm_no", payFlow.rdm_no));
            cmd.Parameters.Add(new SQLiteParameter("@record_no", payFlow.record_no));
        }

        /// <summary>
        /// 保存销售、付款流水数据（订金领货和补单缴费针对POS本地数据库操作）
        /// </summary>
        /// <param name="listSaleflow">销售流水</param>
        /// <param name="listPayflow">付款流水</param>
        /// <param name="objTrans">事务</param>
        public void SavePosBill(List<EVMETOR.MODEL.t_rm_saleflow> listSaleflow, List<eShop5POS.MODEL.t_rm_payflow> listPayflow, IDbTransaction objTrans)
        {
            //写销售流水
            StringBuilder sb = new StringBuilder();
            // Full sale insert, used for every row whose stock_type is not "B". It is the only one
            // of the two statements that writes item_barcode, produce_date and valid_date.
            sb.Append(" Insert into t_rm_saleflow( ");
            sb.Append(" flow_id, flow_no, branch_no, item_no,sale_qnty, source_price, sale_price, kz_flag, update_date, ");
            sb.Append(" discount, sale_money, sell_way, oper_id, sale_man, sale_rate,oper_date,shift_no,item_flag,spec_flag, ");
            sb.Append(" pref_amt , vip_price, in_price , cost_price, acc_num ,dec_rate,card_id,card_no,pro_id,plan_no,memo,item_sn,vip_acc,item_barcode,produce_date,valid_date,giftcert_no,record_no,maf_price_memo,maf_add_price,suit_flag,suit_no,suit_item_no,parent_flowid,add_price,suit_item_qty ) values ( ");
            sb.Append(" @flow_id, @flow_no, @branch_no, @item_no, @sale_qnty,@source_price, @sale_price, @kz_flag, @update_date, ");
            sb.Append(" @discount, @sale_money, @sell_way, @oper_id, @sale_man, @sale_rate,@oper_date,@shift_no,@item_flag,@spec_flag, ");
            sb.Append(" @pref_amt, @vip_price, @in_price, @cost_price, @acc_num ,@dec_rate,@card_id,@card_no,@pro_id,@plan_no,@memo,@item_sn,@vip_acc,@item_barcode,@produce_date,@valid_date,@giftcert_no,@record_no,@maf_price_memo,@maf_add_price ,@suit_flag ,@suit_no ,@suit_item_no,@parent_flowid,@add_price,@suit_item_qty )");

            
            // Second sale insert, identical to the one above except that it leaves out
            // item_barcode, produce_date and valid_date. It is chosen for rows whose stock_type is
            // "B", so those three columns are not written for such rows.
            StringBuilder sb_kz = new StringBuilder();
            sb_kz.Append(" Insert into t_rm_saleflow( ");
            sb_kz.Append(" flow_id, flow_no, branch_no, item_no,sale_qnty, source_price, sale_price, kz_flag, update_date, ");
            sb_kz.Append(" discount, sale_money, sell_way, oper_id, sale_man, sale_rate,oper_date,shift_no,item_flag,spec_flag, ");
            sb_kz.Append(" pref_amt , vip_price, in_price , cost_price, acc_num ,dec_rate,card_id,card_no,pro_id,plan_no,memo,item_sn,vip_acc,giftcert_no,record_no,maf_price_memo,maf_add_price,suit_flag,suit_no,suit_item_no,parent_flowid,add_price,suit_item_qty ) values ( ");
            sb_kz.Append(" @flow_id, @flow_no, @branch_no, @item_no, @sale_qnty,@source_price, @sale_price, @kz_flag, @update_date, ");
            sb_kz.Append(" @discount, @sale_money, @sell_way, @oper_id, @sale_man, @sale_rate,@oper_date,@shift_no,@item_flag,@spec_flag, ");
            sb_kz.Append(" @pref_amt, @vip_price, @in_price, @cost_price, @acc_num ,@dec_rate,@card_id,@card_no,@pro_id,@plan_no,@memo,@item_sn,@vip_acc,@giftcert_no,@record_no,@maf_price_memo,@maf_add_price ,@suit_flag ,@suit_no ,@suit_item_no,@parent_flowid,@add_price,@suit_item_qty )");

            //付款流水sql
            StringBuilder PaySql = new StringBuilder();
            // Payment insert, whose placeholders are filled for each row by
            // PrepareCommandForPayRow. Unlike the single-row inserts further down, it writes
            // kz_no, upcert_flag and record_no and does not write com_flag.
            PaySql.Append(" Insert into t_rm_payflow ( ");
            PaySql.Append(" flow_id, flow_no, branch_no, sell_way,sale_amount,pay_way,pay_card, ");
            PaySql.Append(" coin_no, coin_rate, pay_amount, card_id, card_no, oper_date , oper_id, kz_no, ");
            PaySql.Append(" counter_no, sale_man, cashier_no,memo, voucher_no, shift_no, pay_flag,upcert_flag,other1,rdm_no,record_no) ");
            PaySql.Append(" values ( ");
            PaySql.Append(" @flow_id, @flow_no, @branch_no, @sell_way, @sale_amount, @pay_way,@pay_card, ");
            PaySql.Append(" @coin_no, @coin_rate, @pay_amount, @card_id, @card_no, @oper_date, @oper_id, @kz_no, ");
            PaySql.Append(" @counter_no, @sale_man, @cashier_no, @memo,@voucher_no, @shift_no, @pay_flag,@upcert_flag,@other1,@rdm_no,@record_no) ");

            ////记录 myflowno 生成销售流水的开始和结束时间
            string myflowno = Gfunc.GetFlowNo(false);
            // myflowno is used only as the sheet key of these log entries. It ties together the
            // start, after-sales, after-payments and failure entries of one save call.
            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = myflowno, operType = OperType.TOT.ToString(), money = 0, strMemo = "保存销售付款数据开始", operId = RetailGlobal.CashierNo,itemNo="",salePrice=0,isGenFlowNo = false });

            // Sales are all inserted before any payment. If the caller passed a transaction, it
            // can roll back every row written here when an exception escapes. Without one, the
            // rows inserted before a failure stay in the table.
            try
            {
                // Separate command for the "B" rows, so that each of the two sale statements keeps
                // its own CommandText across the loop instead of being switched per row.
                SQLiteCommand cmdSale = new SQLiteCommand();
                cmdSale.Connection = dbPosSale;
                if (objTrans != null)
                {
                    // The "as" cast yields null when objTrans is not an SQLiteTransaction. In that
                    // case the command runs outside any transaction.
                    cmdSale.Transaction = objTrans as SQLiteTransaction; //保存销售流水
                }
                cmdSale.CommandText = sb_kz.ToString();

                // This command inserts the non-"B" sale rows first. It is then reused below for
                // the payment rows after its CommandText is replaced.
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = dbPosSale;
                if (objTrans != null)
                {
                    cmd.Transaction = objTrans as SQLiteTransaction; //保存销售流水
                }
                cmd.CommandText = sb.ToString();                
                // An empty sale list skips this loop, yet the after-sales log entry is still
                // written. A null list throws and lands in the general catch below.
                foreach (var saleDetail in listSaleflow)
                {
                    // The comparison is exact and case-sensitive: only the string "B" selects the
                    // shorter insert, and a null stock_type goes to the full insert.
                    if (saleDetail.stock_type == "B")
                    {
                        // PrepareCommandForSaleRow is expected to reset and fill the parameters
                        // for one sale row before each execution, just as PrepareCommandForPayRow
                        // does for payments.
                        PrepareCommandForSaleRow(cmdSale, saleDetail);
                        cmdSale.ExecuteNonQuery();
                    }
                    else
                    {
                        PrepareCommandForSaleRow(cmd, saleDetail);
                        cmd.ExecuteNonQuery();
                    }
                }
                ////记录 myflowno 生成销售流水的开始和结束时间
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = myflowno, operType = OperType.TOT.ToString(), money = 0, strMemo = "保存销售流水完成", operId = RetailGlobal.CashierNo,itemNo="",salePrice = 0,isGenFlowNo = false });

                // Reuses the sale command for payments. PrepareCommandForPayRow clears the sale
                // parameters left on it before adding the payment ones.
                cmd.CommandText = PaySql.ToString();                
                foreach (var payFlow in listPayflow) //保存付款流水
                {
                    // Each payment row gets its own parameter refill and its own INSERT. With n
                    // payments that means n separate executions within the same transaction, if
                    // one was given.
                    PrepareCommandForPayRow(cmd, payFlow);
                    cmd.ExecuteNonQuery();
                }
                ////记录 myflowno 生成付款流水的开始和结束时间
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = myflowno, operType = OperType.TOT.ToString(), money = 0, strMemo = "保存付款流水完成", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
            }
            catch (System.Data.SQLite.SQLiteException ex)
            {
                ////记录 myflowno 生成销售流水的开始和结束时间
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = myflowno, operType = OperType.TOT.ToString(), money = 0, strMemo = "保存销售数据本地sqlite异常失败", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                // SQLiteException is caught ahead of the general handler only so that the log memo
                // tells a SQLite failure apart from any other failure. Both branches throw a new
                // Exception whose message is the localized text for "#0096" followed by the
                // original message.
                throw new Exception(Language.GetString("#0096") + ex.Message);                
            }
            catch (Exception ex)
            {
                ////记录 myflowno 生成销售流水的开始和结束时间
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = myflowno, operType = OperType.TOT.ToString(), money = 0, strMemo = "保存销售数据异常失败", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                // Catches any other failure, including one raised while preparing a row. It logs
                // it and rethrows it in the same wrapped form as the SQLite branch.
                throw new Exception(Language.GetString("#0096") + ex.Message);                
            }
        }

        /// <summary>
        /// 订金领货保存主账号付款流水
        /// </summary>
        /// <param name="model"></param>
        public void SaveFJYBill(t_rm_payflow model)
        {
            // Same column list as the payment insert in SavePosBill, except that com_flag replaces
            // kz_no, upcert_flag and record_no.
            StringBuilder PaySql = new StringBuilder();
            PaySql.Append(" Insert into t_rm_payflow ( ");
            PaySql.Append(" flow_id, flow_no, branch_no, sell_way,sale_amount,pay_way,pay_card, ");
            PaySql.Append(" coin_no, coin_rate, pay_amount, card_id, card_no, oper_date , oper_id, ");
            PaySql.Append(" counter_no, sale_man, cashier_no,memo, voucher_no, shift_no, pay_flag,com_flag,other1,rdm_no ) ");
            PaySql.Append(" values ( ");
            PaySql.Append(" @flow_id, @flow_no, @branch_no, @sell_way, @sale_amount, @pay_way,@pay_card, ");
            PaySql.Append(" @coin_no, @coin_rate, @pay_amount, @card_id, @card_no, @oper_date, @oper_id, ");
            PaySql.Append(" @counter_no, @sale_man, @cashier_no, @memo,@voucher_no, @shift_no, @pay_flag,@com_flag,@other1,@rdm_no ) ");

            // Runs on dbPosSale without a transaction, so the row is committed as soon as
            // ExecuteNonQuery returns.
            try
            {
                // Each field is bound straight from the model without TryStr or trimming. Nulls
                // and surrounding spaces are therefore passed as they are, unlike in
                // PrepareCommandForPayRow.
                SQLiteCommand cmd = new SQLiteCommand(PaySql.ToString(), dbPosSale);
                // Several values ignore the model. coin_no is always "RMB", voucher_no is always
                // empty, shift_no comes from RetailGlobal.ShiftNumber instead of model.shift_no,
                // and pay_flag and com_flag are both "1". card_no is taken from vip_no, and
                // cashier_no repeats oper_id.
                SQLiteParameter[] Params = { 
                                               new SQLiteParameter("@flow_id", model.flow_id ),
                                               new SQLiteParameter("@flow_no", model.flow_no), 
                                               new SQLiteParameter("@branch_no", model.branch_no), 
                                               new SQLiteParameter("@sell_way", model.sell_way.ToString()), 
                                               new SQLiteParameter("@sale_amount", model.sale_amount), 
                                               new SQLiteParameter("@pay_way", model.pay_way), 
                                               new SQLiteParameter("@pay_card", model.pay_card), 
                                               new SQLiteParameter("@coin_no", "RMB"), 
                                               new SQLiteParameter("@coin_rate",  model.coin_rate), 
                                               new SQLiteParameter("@pay_amount", model.pay_amount), 
                                               new SQLiteParameter("@card_id", model.card_id), 
                                               new SQLiteParameter("@card_no", model.vip_no), 
                                               new SQLiteParameter("@oper_date", model.oper_date), 
                                               new SQLiteParameter("@oper_id", model.oper_id), 
                                               new SQLiteParameter("@counter_no", model.counter_no),
                                               new SQLiteParameter("@sale_man", model.sale_man),
                                               new SQLiteParameter("@cashier_no", model.oper_id), 
                                               new SQLiteParameter("@memo",  model.memo),
                                               new SQLiteParameter("@voucher_no", "" ),  
                                               new SQLiteParameter("@shift_no", RetailGlobal.ShiftNumber), 
                                               new SQLiteParameter("@pay_flag","1"), 
                                               new SQLiteParameter("@com_flag","1"),
                                               new SQLiteParameter("@other1", model.other1),
                                               new SQLiteParameter("@rdm_no", model.rdm_no)
                                           };
                // The parameter names match the placeholders one to one, so each of the 24 columns
                // receives exactly one value.
                cmd.Parameters.AddRange(Params);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                cmd = null;
                Params = null;
              
            }
            catch (Exception ex)
            {               
                // No handling happens here; any failure from building or running the insert goes
                // back to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 保存异常流水数据（目前用于收银员解除配置服务异常时，即时支付的相关数据）
        /// </summary>
        /// <param name="model"></param>
        public void SavErrorPayBill(t_rm_payflow model)
        {
            // Writes the same row shape and parameter values as SaveFJYBill into
            // t_rm_payflow_error. GetErrorPayBill later lists these rows and BackErrorPayBill
            // removes them.
            StringBuilder PaySql = new StringBuilder();
            PaySql.Append(" Insert into t_rm_payflow_error ( ");
            PaySql.Append(" flow_id, flow_no, branch_no, sell_way,sale_amount,pay_way,pay_card, ");
            PaySql.Append(" coin_no, coin_rate, pay_amount, card_id, card_no, oper_date , oper_id, ");
            PaySql.Append(" counter_no, sale_man, cashier_no,memo, voucher_no, shift_no, pay_flag,com_flag,other1,rdm_no ) ");
            PaySql.Append(" values ( ");
            PaySql.Append(" @flow_id, @flow_no, @branch_no, @sell_way, @sale_amount, @pay_way,@pay_card, ");
            PaySql.Append(" @coin_no, @coin_rate, @pay_amount, @card_id, @card_no, @oper_date, @oper_id, ");
            PaySql.Append(" @counter_no, @sale_man, @cashier_no, @memo,@voucher_no, @shift_no, @pay_flag,@com_flag,@other1,@rdm_no ) ");

            try
            {
                // Runs without a transaction, so a successful insert is committed before the
                // checkout log below is written.
                SQLiteCommand cmd = new SQLiteCommand(PaySql.ToString(), dbPosSale);
                // The bindings are the same as in SaveFJYBill: fixed "RMB" currency, empty
                // voucher_no, the current RetailGlobal.ShiftNumber, and flags set to "1".
                SQLiteParameter[] Params = { 
                                               new SQLiteParameter("@flow_id", model.flow_id ),
                                               new SQLiteParameter("@flow_no", model.flow_no), 
                                               new SQLiteParameter("@branch_no", model.branch_no), 
                                               new SQLiteParameter("@sell_way", model.sell_way.ToString()), 
                                               new SQLiteParameter("@sale_amount", model.sale_amount), 
                                               new SQLiteParameter("@pay_way", model.pay_way), 
                                               new SQLiteParameter("@pay_card", model.pay_card), 
                                               new SQLiteParameter("@coin_no", "RMB"), 
                                               new SQLiteParameter("@coin_rate",  model.coin_rate), 
                                               new SQLiteParameter("@pay_amount", model.pay_amount), 
                                               new SQLiteParameter("@card_id", model.card_id), 
                                               new SQLiteParameter("@card_no", model.vip_no), 
                                               new SQLiteParameter("@oper_date", model.oper_date), 
                                               new SQLiteParameter("@oper_id", model.oper_id), 
                                               new SQLiteParameter("@counter_no", model.counter_no),
                                               new SQLiteParameter("@sale_man", model.sale_man),
                                               new SQLiteParameter("@cashier_no", model.oper_id), 
                                               new SQLiteParameter("@memo",  model.memo),
                                               new SQLiteParameter("@voucher_no", "" ),  
                                               new SQLiteParameter("@shift_no", RetailGlobal.ShiftNumber), 
                                               new SQLiteParameter("@pay_flag","1"), 
                                               new SQLiteParameter("@com_flag","1"),
                                               new SQLiteParameter("@other1", model.other1),
                                               new SQLiteParameter("@rdm_no", model.rdm_no)
                                           };
                cmd.Parameters.AddRange(Params);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                cmd = null;
                Params = null;

                // Written only after a successful insert. It records the flow number, payment way,
                // amount and memo so the stored error row can be traced in the checkout log.
                RetailGlobal.Bll.LogCheckout($"记录异常付款记录： flow_no :{model.flow_no}  pay_way:{model.pay_way}  pay_amount:{model.pay_amount}  memo: {model.memo}");
            }
            catch(Exception ex)
            {
                // On failure the log keeps both the exception text and the whole model serialized
                // as JSON with Newtonsoft.Json, so the unsaved payment can be rebuilt from the log
                // before the exception is rethrown.
                RetailGlobal.Bll.LogCheckout($"记录异常付款记录发生异常： {ex.ToString()}  \r\n 异常数据：{Newtonsoft.Json.JsonConvert.SerializeObject(model)}");
                throw ex;
            }
        }

        /// <summary>
        /// Returns the rows of t_rm_payflow_error, newest first, optionally filtered by a search
        /// string. Each row is enriched with a rounded converted amount, a payment name from
        /// dbPosItem, and, for online stored-value card payments, the card holder's name and
        /// balance.
        /// </summary>
        public List<t_rm_payflow> GetErrorPayBill(string search)
        {
            // Stays empty and is returned as is when the table has no matching rows.
            List<t_rm_payflow> list = new List<t_rm_payflow>();
            try
            {

                // The CASE yields rdm_no when it has a value and falls back to flow_no when rdm_no
                // is NULL or empty. The result is returned under the rdm_no alias.
                string sql = @"select flow_id,sale_amount,branch_no,pay_way,(case ifnull(rdm_no,'') when '' then flow_no else rdm_no end) as rdm_no,sell_way,pay_card,card_no,card_id,coin_no,coin_rate,pay_amount,oper_date,oper_id,counter_no,sale_man,other1,memo,voucher_no,shift_no from t_rm_payflow_error ";
                if (!string.IsNullOrEmpty(search))
                {
                    // One parameter is matched against three columns. Any row whose flow number,
                    // memo or card id contains the search text is returned.
                    sql = sql + @" where flow_no like @flowNo or memo like @flowNo or card_id like @flowNo";
                }

                // Appended last so that it follows the optional WHERE clause.
                sql += " order by oper_date desc  ";
                //取支付流水 
                     SQLiteCommand cmd = new SQLiteCommand(sql, dbPosSale);
                     // Wraps the search text in % wildcards for a contains match. For example,
                     // "123" becomes "%123%", which matches a flow_no of "A0123X".
                     SQLiteParameter[] Params ={new SQLiteParameter("@flowNo","%"+search+"%")};
                     cmd.Parameters.AddRange(Params);
                     SQLiteDataReader dr = cmd.ExecuteReader();
                     Params = null;


                    // When no row matches, the loop and the name lookup are both skipped.
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            t_rm_payflow model = new t_rm_payflow();
                            // flow_id must be convertible to an int. A NULL there makes
                            // Convert.ToInt32 throw, and the catch rethrows it.
                            model.flow_id = System.Convert.ToInt32(dr["flow_id"]);
                            model.rdm_no = SIString.TryStr(dr["rdm_no"]);
                            // flow_no is overwritten with the CASE result. Rows that have an
                            // rdm_no therefore show that value as their flow number, while other
                            // rows keep their original flow_no.
                            model.flow_no = model.rdm_no;

                            model.sale_amount = SIString.TryDec(dr["sale_amount"]);
                            model.pay_way = SIString.TryStr(dr["pay_way"]);
                            model.branch_no = SIString.TryStr(dr["branch_no"]);
                            // Convert.ToChar requires sell_way to be a single character. An empty
                            // or longer string throws.
                            model.sell_way = Convert.ToChar(dr["sell_way"]);
                            model.card_no = SIString.TryStr(dr["card_no"]);
                            model.pay_card = SIString.TryStr(dr["pay_card"]);
                            // vip_no is read from the card_no column, matching how the insert
                            // maps vip_no into card_no.
                            model.vip_no = SIString.TryStr(dr["card_no"]);
                            model.coin_no = SIString.TryStr(dr["coin_no"]);
                            model.coin_rate = SIString.TryDec(dr["coin_rate"]);
                            model.pay_amount = SIString.TryDec(dr["pay_amount"]);
                            // oper_date must be a value Convert.ToDateTime can parse, or the whole
                            // read fails.
                            model.oper_date = Convert.ToDateTime(dr["oper_date"]);
                            model.oper_id = SIString.TryStr(dr["oper_id"]);
                            model.counter_no = SIString.TryStr(dr["counter_no"]);
                            model.sale_man = SIString.TryStr(dr["sale_man"]);                            
                            model.memo = SIString.TryStr(dr["memo"]);
                            model.voucher_no = SIString.TryStr(dr["voucher_no"]);
                            model.shift_no = SIString.TryStr(dr["shift_no"]);
                            model.other1 = SIString.TryStr(dr["other1"]).Trim();
                            // The number of decimals is the second character of
                            // RetailGlobal.PosSaleAmtPointF. For example, if it holds "F2", then
                            // pay_amount 12.345 times coin_rate 1 gives 12.34, since Math.Round on
                            // decimal rounds half to even. Only one digit is read, so at most 9
                            // decimals are possible.
                            model.convert_amt = Math.Round(model.pay_amount * model.coin_rate, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            //读取会员卡内余额，给支付溢余计算提供依据
                            if (model.pay_card.ToString().Trim() != "" && model.pay_way == "SAV" && RetailGlobal.IsConnectonServer)
                            {
                                // This fetch runs once for each qualifying row, and only while
                                // RetailGlobal.IsConnectonServer is true. Offline, the card name
                                // and balance stay at their defaults.
                                t_rm_vip_info vipInfo = eShop5POS.Commen.CommonMethod.GetVipInfo(model.pay_card, 0, "");
                                if (vipInfo != null)
                                {
                                    model.pay_card_name = vipInfo.vip_name;
                                    model.remainMoney = SIString.TryDec(vipInfo.residual_amt);
                                }
                            }
                            list.Add(model);
                        }
                        // The reader is closed before the per-row name queries below, which go to
                        // a different connection, dbPosItem.
                        dr.Close();

                        //整理paywayname
                        if (list.Count > 0)
                        {

                            object paywayname = null;
                            for (var i = 0; i < list.Count; i++)
                            {
                                // The code "LEV" is looked up among rows with pay_flag '1'; every
                                // other code is looked up among rows with pay_flag '0'.
                                if (list[i].pay_way == "LEV")
                                {
                                    sql = "select pay_name from t_bd_payment_info where pay_flag='1' and pay_way = @pay_way";
                                }
                                else
                                {
                                    sql = "select pay_name from t_bd_payment_info where pay_flag='0' and pay_way = @pay_way";
                                }

                                SQLiteParameter[] Params1 = { 
                                               new SQLiteParameter("@pay_way", list[i].pay_way)
                                           };
                                paywayname = dbPosItem.GetObjectSingle(sql, Params1);
                                Params1 = null;
                                // Falls back to the raw code when the lookup finds nothing or gets
                                // a NULL. For example, a "SAV" row with no matching name row shows
                                // "SAV" as its pay_name.
                                list[i].pay_name = (object.Equals(paywayname, null) || object.Equals(paywayname, DBNull.Value)) ? list[i].pay_way : paywayname.ToString().Trim();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the query, the conversions, the card lookup or the name
                    // lookup reaches the caller, and no partial list is returned.
                    throw ex;
                }

            return list;
        }

        /// <summary>
        /// Deletes error payment rows for a flow number and amount. It first tries to match
        /// oper_date to the second as well, and falls back to matching only the number and amount.
        /// It returns true once a delete has run; when nothing matches it throws instead of
        /// returning false.
        /// </summary>
        public bool BackErrorPayBill(string flowno,decimal amt,DateTime operdate)
        {
            // Formatted to whole seconds. Combined with SQLite's datetime() on both sides, a
            // stored time with fractional seconds still compares equal to this text.
            string operDateText = operdate.ToString("yyyy-MM-dd HH:mm:ss");
            string sql = "select count(1) from t_rm_payflow_error where flow_no = @flow_no and pay_amount = @pay_amount and datetime(oper_date) = datetime(@oper_date)";
            SQLiteCommand cmd = new SQLiteCommand(sql,dbPosSale);
            // A null flow number is bound as an empty string, so it only ever matches rows whose
            // flow_no is empty.
            cmd.Parameters.Add(new SQLiteParameter("@flow_no", flowno ?? ""));
            cmd.Parameters.Add(new SQLiteParameter("@pay_amount", amt));
            cmd.Parameters.Add(new SQLiteParameter("@oper_date", operDateText));
                    object result = cmd.ExecuteScalar();
                    int n = SIString.TryInt(result);
                    bool matchDate = true;
                    // No row matched on the exact second, so the search is repeated without the
                    // time. This covers rows whose stored oper_date differs from the passed one.
                    if (n == 0)
                    {
                        sql = "select count(1) from t_rm_payflow_error where flow_no = @flow_no and pay_amount = @pay_amount ";
                        cmd = new SQLiteCommand(sql, dbPosSale);
                        cmd.Parameters.Add(new SQLiteParameter("@flow_no", flowno ?? ""));
                        cmd.Parameters.Add(new SQLiteParameter("@pay_amount", amt));
                        result = cmd.ExecuteScalar();
                        n = SIString.TryInt(result);
                        if (n == 0)
                        {
                            cmd.Dispose();
                            cmd = null;
                            // Neither query found the number and amount pair, so nothing is
                            // deleted and the caller gets an exception naming both values.
                            throw new Exception($"未找到对应的单号：{flowno}  金额:{amt} 对应的异常数据");
                        }

                        // This looser delete removes every row with this flow number and amount.
                        // Several error rows for the same payment are all removed together.
                        sql = " delete  from t_rm_payflow_error where flow_no = @flow_no and pay_amount = @pay_amount ";
                        matchDate = false;
                    }
                    else
                    {
                        // At least one row matched on time, so only rows with the same second are
                        // removed. Same-number, same-amount rows at other times are left in place.
                        sql = " delete  from t_rm_payflow_error where flow_no = @flow_no and pay_amount = @pay_amount and  datetime(oper_date) = datetime(@oper_date) ";
                    }

            // A fresh command is built for the chosen delete. @oper_date is bound only when the
            // SQL text contains it.
            cmd = new SQLiteCommand(sql,dbPosSale);
            cmd.Parameters.Add(new SQLiteParameter("@flow_no", flowno ?? ""));
            cmd.Parameters.Add(new SQLiteParameter("@pay_amount", amt));
            if (matchDate)
            {
                cmd.Parameters.Add(new SQLiteParameter("@oper_date", operDateText));
            }
                    // Runs without a transaction. Because the earlier count and this delete are
                    // separate statements, the number of rows deleted can differ from the count
                    // already read.
                    cmd.ExecuteNonQuery();
            cmd.Dispose();
            cmd = null;
            return true;
        }

        /// <summary>
        /// 微信支付宝付款流水存到t_rm_payflow
        /// </summary>
        /// <param name="model"></param>
        public void SaveDepositCollect(t_rm_payflow model)
        {
            // Identical in columns and bindings to SaveFJYBill. The row goes into t_rm_payflow
            // with com_flag "1" and pay_flag "1".
            StringBuilder PaySql = new StringBuilder();
            PaySql.Append(" Insert into t_rm_payflow ( ");
            PaySql.Append(" flow_id, flow_no, branch_no, sell_way,sale_amount,pay_way,pay_card, ");
            PaySql.Append(" coin_no, coin_rate, pay_amount, card_id, card_no, oper_date , oper_id, ");
            PaySql.Append(" counter_no, sale_man, cashier_no,memo, voucher_no, shift_no, pay_flag,com_flag,other1,rdm_no ) ");
            PaySql.Append(" values ( ");
            PaySql.Append(" @flow_id, @flow_no, @branch_no, @sell_way, @sale_amount, @pay_way,@pay_card, ");
            PaySql.Append(" @coin_no, @coin_rate, @pay_amount, @card_id, @card_no, @oper_date, @oper_id, ");
            PaySql.Append(" @counter_no, @sale_man, @cashier_no, @memo,@voucher_no, @shift_no, @pay_flag,@com_flag,@other1,@rdm_no ) ");

            try
            {
                // Runs without a transaction on dbPosSale, so the row is committed as soon as
                // ExecuteNonQuery returns.
                SQLiteCommand cmd = new SQLiteCommand(PaySql.ToString(), dbPosSale);
                // coin_no is always "RMB", voucher_no is empty, and shift_no is the current
                // RetailGlobal.ShiftNumber rather than model.shift_no. card_no is filled from
                // vip_no, and cashier_no repeats oper_id.
                SQLiteParameter[] Params = { 
                                               new SQLiteParameter("@flow_id", model.flow_id ),
                                               new SQLiteParameter("@flow_no", model.flow_no), 
                                               new SQLiteParameter("@branch_no", model.branch_no), 
                                               new SQLiteParameter("@sell_way", model.sell_way.ToString()), 
                                               new SQLiteParameter("@sale_amount", model.sale_amount), 
                                               new SQLiteParameter("@pay_way", model.pay_way), 
                                               new SQLiteParameter("@pay_card", model.pay_card), 
                                               new SQLiteParameter("@coin_no", "RMB"), 
                                               new SQLiteParameter("@coin_rate",  model.coin_rate), 
                                               new SQLiteParameter("@pay_amount", model.pay_amount), 
                                               new SQLiteParameter("@card_id", model.card_id), 
                                               new SQLiteParameter("@card_no", model.vip_no), 
                                               new SQLiteParameter("@oper_date", model.oper_date), 
                                               new SQLiteParameter("@oper_id", model.oper_id), 
                                               new SQLiteParameter("@counter_no", model.counter_no),
                                               new SQLiteParameter("@sale_man", model.sale_man),
                                               new SQLiteParameter("@cashier_no", model.oper_id), 
                                               new SQLiteParameter("@memo",  model.memo),
                                               new SQLiteParameter("@voucher_no", "" ),  
                                               new SQLiteParameter("@shift_no", RetailGlobal.ShiftNumber), 
                                               new SQLiteParameter("@pay_flag","1"), 
                                               new SQLiteParameter("@com_flag","1"),
                                               new SQLiteParameter("@other1", model.other1),
                                               new SQLiteParameter("@rdm_no", model.rdm_no)
                                           };
                cmd.Parameters.AddRange(Params);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                cmd = null;
                Params = null;
            }
            catch (Exception ex)
            {
                // No local handling or logging; a failed insert surfaces to the caller.
                throw ex;
            }
        }
    }
}
