/*
 * Loads what a POS return needs: the payment lines and the still-returnable sale lines of an
 * earlier bill, plus the JC sheet lines and their remaining quantities. Data comes from the local
 * SQLite sale database (dbPosSale), from the item database (dbPosItem) or from
 * RetailGlobal.ServerBll after a TestConnection check. The order varies: payments try the server
 * first and fall back to local rows, sale lines try local rows first and fall back to the server,
 * and the JC methods read only from the server. The flags RetailGlobal.PosBackitemCrossBranch and
 * RetailGlobal.PosPromotionGoods decide whether queries are limited by branch and where returned
 * quantities are subtracted. Result rows are copied into t_rm_payflow, t_rm_saleflow or
 * t_rm_saleflow_jc lists, and the source tables are disposed once copied.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using eShop5POS.MODEL;
using EVMETOR.MODEL;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// 取得退货的单据支付方式
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public List<t_rm_payflow> GetReturnPay(string branchNo, string billNo,ref string returnSrcFlowNo)
        {
            // Builds the payment lines of the bill being returned, asking the server first. The
            // local query runs only when the server list is empty, which happens when
            // TestConnection fails, when the server returns null, or when it returns no rows. The
            // result is empty only when neither source has a match. returnSrcFlowNo is set only
            // when the server table has that column and at least one row; otherwise the caller's
            // value stays as passed in.
            List<t_rm_payflow> payList = new List<t_rm_payflow>();
            if (RetailGlobal.ServerBll.TestConnection())
            {
                DataTable dt = RetailGlobal.ServerBll.GetReturnPay(branchNo, billNo);
                if (dt != null)
                {
                    DataColumnCollection cols = dt.Columns;
                    // The source flow number is read from the first row only; values in later rows
                    // are not read.
                    if (cols.Contains("ReturnSrcFlowNo") && dt.Rows.Count > 0)
                    {
                        returnSrcFlowNo = SIString.TryStr(dt.Rows[0]["ReturnSrcFlowNo"]);
                    }
                    // shift_no may be absent from server results, so its presence is checked once
                    // before the loop. Indexing a missing column on a DataRow throws
                    // ArgumentException, which would abort the whole list.
                    bool existShiftNo = cols.Contains("shift_no");
                    foreach (DataRow dr in dt.Rows)
                    {
                        var pay = new t_rm_payflow();
                        pay.flow_no = dr["flow_no"].ToString();
                        pay.branch_no = dr["branch_no"].ToString();
                        pay.pay_way = dr["pay_way"].ToString();
                        pay.sell_way = Convert.ToChar(dr["sell_way"].ToString());
                        pay.voucher_no = dr["voucher_no"].ToString();
                        // vip_no and pay_card are both taken from the pay_card column. card_no is
                        // not filled on this server path, whereas the local path below fills it.
                        pay.vip_no = dr["pay_card"].ToString();
                        pay.card_id = dr["card_id"].ToString();
                        pay.pay_amount = SIString.TryDec(dr["pay_amount"].ToString());
                        pay.pay_card = SIString.TryStr(dr["pay_card"]);
                        pay.memo = dr["memo"].ToString();
                        pay.other1 = SIString.TryStr(dr["other1"]);
                        // DateTime.Parse throws FormatException on an unparseable oper_date, and
                        // that stops the whole method rather than skipping the row.
                        pay.oper_date = DateTime.Parse(dr["oper_date"].ToString());
                        pay.kz_no = SIString.TryStr(dr["kz_no"]);
                        pay.record_no = SIString.TryStr(dr["record_no"]);
                        if (existShiftNo)
                        {
                            pay.shift_no = SIString.TryStr(dr["shift_no"]);
                        }
                        payList.Add(pay);
                    }
                }
            }
            // Local fallback. It also runs when the server was reachable but had no rows for this
            // bill.
            if (payList.Count == 0)
            {
                DataTable dt = new DataTable("t_rm_payflow");
                StringBuilder strSql = new StringBuilder();
                // The bill is matched either as its own flow_no or as the voucher_no of other
                // flows, so rows of flows that point back to this bill are returned too. Only
                // sell_way 'A' and 'B' rows are included.
                strSql.Append("select flow_no,sell_way,voucher_no,branch_no,pay_card,pay_way,card_id,card_no,pay_amount,memo,other1,shift_no,oper_date,kz_no,record_no from t_rm_payflow where (flow_no=@billNo or voucher_no=@billNo) and (sell_way='A' or sell_way='B') ");
                // With cross-branch returns off, branch_no must start with branchNo, using a
                // prefix LIKE built with SQLite's || operator; for example branchNo "0001" matches
                // "000101". The parameter is added under the same condition below, so the query
                // text and its parameters stay in step.
                if (!RetailGlobal.PosBackitemCrossBranch)
                {
                    strSql.Append(" and branch_no like @branchNo || '%' ");
                }
                SQLiteDataAdapter da = new SQLiteDataAdapter(strSql.ToString(), dbPosSale);
                // A null bill number is bound as an empty string, so the query still runs and
                // normally finds nothing.
                da.SelectCommand.Parameters.AddWithValue("@billNo", billNo ?? string.Empty);
                if (!RetailGlobal.PosBackitemCrossBranch)
                {
                    da.SelectCommand.Parameters.AddWithValue("@branchNo", branchNo ?? string.Empty);
                }
                da.Fill(dt);
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        var pay = new t_rm_payflow();
                        pay.flow_no = dr["flow_no"].ToString();
                        pay.branch_no = dr["branch_no"].ToString();
                        pay.pay_way = dr["pay_way"].ToString();
                        pay.sell_way = Convert.ToChar(dr["sell_way"].ToString());
                        pay.voucher_no = dr["voucher_no"].ToString();
                        pay.vip_no = dr["pay_card"].ToString();
                        pay.card_id = dr["card_id"].ToString();
                        pay.card_no = SIString.TryStr(dr["card_no"]);
                        pay.pay_amount = SIString.TryDec(dr["pay_amount"].ToString());
                        pay.pay_card = SIString.TryStr(dr["pay_card"]);
                        pay.memo = dr["memo"].ToString();
                        pay.other1 = SIString.TryStr(dr["other1"]);
                        pay.shift_no = SIString.TryStr(dr["shift_no"]);
                        pay.oper_date = DateTime.Parse(dr["oper_date"].ToString());
                        pay.kz_no = SIString.TryStr(dr["kz_no"]);
                        pay.record_no = SIString.TryStr(dr["record_no"]);
                        payList.Add(pay);
                    }
                }
            }
            // Server rows and local rows are never mixed: the list holds one source or the other.
            return payList;
        }
        /// <summary>
        /// 取消礼品券
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public bool CanalGiftTempNo(string flowNo)
        {
            // Passes straight to the server without the TestConnection check used elsewhere in
            // this class, and returns the server's bool unchanged.
            return RetailGlobal.ServerBll.CanalGiftTempNo(flowNo);
        }
        /// <summary>
        /// 获取销售单据信息
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public List<t_rm_saleflow> GetSaleReturnList(string branchNo, string flowNo)
        {
            // Builds the still-returnable lines of sale flowNo, one per original flow_id, reading
            // local rows first and server rows if none are found locally. The remaining quantity
            // is the sold quantity minus the sell_way 'B' quantity on flows whose payflow
            // voucher_no is flowNo. That subtraction is done in SQL when PosPromotionGoods is off,
            // and in C# after the query when it is on. Lines left with zero or negative quantity
            // are dropped.
            List<t_rm_saleflow> saleFlow = new List<t_rm_saleflow>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                string branchFilter = string.Empty;
                // branchFilter is set only when cross-branch returns are off and the first four
                // characters of branchNo differ from RetailGlobal.BranchNo; branchNo must
                // therefore have at least four characters. The same text is spliced into the
                // subqueries, and the outer WHERE repeats the test below. @branchNo is bound only
                // when branchFilter is non-empty, which keeps the SQL and its parameters
                // consistent.
                if (!RetailGlobal.PosBackitemCrossBranch && branchNo.Substring(0, 4)!=RetailGlobal.BranchNo)
                {
                    branchFilter = " and branch_no = @branchNo ";
                }
                // max() picks one value per group for card, shift, spec and plan columns that are
                // not in the GROUP BY.
                strSql.Append("select flow_no,flow_id,branch_no,item_no,source_price,sale_price,item_barcode,produce_date,valid_date,max(card_id) as card_id,max(card_no) as card_no,max(shift_no) as shift_no,max(spec_flag) as spec_flag,max(plan_no) as plan_no, maf_price_memo,maf_add_price,suit_flag,suit_no,suit_item_no,suit_item_qty,add_price,parent_flowid,");
                strSql.AppendFormat("(sum(sale_qnty) ");
                // The quantity earlier flows point back at this bill is subtracted here. Lines
                // without a barcode match it on item_no and sale_price; barcoded lines must also
                // match item_barcode. Example: 5 sold at 9.90 with 2 recorded back at 9.90 gives
                // sale_qnty 3.
                if (!RetailGlobal.PosPromotionGoods)
                {
                    strSql.AppendFormat("  + 0.00 - (case when a.item_barcode is null then ");
                    strSql.AppendFormat("      ifnull((select sum(sale_qnty) from t_rm_saleflow where flow_no in (select distinct flow_no from t_rm_payflow where voucher_no = @flowNo {0}) and item_no = a.item_no and sale_price=a.sale_price and sell_way='B'), 0)", branchFilter);
                    strSql.AppendFormat("      else");
                    strSql.AppendFormat("      ifnull((select sum(sale_qnty) from t_rm_saleflow where flow_no in (select distinct flow_no from t_rm_payflow where voucher_no = @flowNo {0}) and item_no = a.item_no and sale_price=a.sale_price and sell_way='B' and item_barcode=a.item_barcode), 0)", branchFilter);
                    strSql.AppendFormat("      end");
                    strSql.AppendFormat("   )");
                }
                // Adding 0.00 makes SQLite return a real value even when the stored quantities and
                // amounts are integers.
                strSql.AppendFormat(" )as sale_qnty,sum(sale_money) + 0.00 as sale_money,sale_man as sale_man,max(memo) as memo");
                // source_qnty keeps the sold total before any subtraction. It is later compared
                // with sale_qnty to tell whether anything was deducted.
                strSql.Append("  ,sum(sale_qnty)  as source_qnty ");
                strSql.Append(" ,item_sn,sell_way,vip_price");
                strSql.Append(" from t_rm_saleflow a where flow_no = @flowNo and sell_way<>'B' ");
                if (!RetailGlobal.PosBackitemCrossBranch && branchNo.Substring(0, 4) != RetailGlobal.BranchNo)
                {
                    strSql.Append(" and branch_no = @branchNo ");
                }
                // flow_id is part of the grouping, so each original sale line stays a separate
                // row. The ORDER BY then keeps the original line order.
                strSql.AppendFormat(" group by flow_no,branch_no,item_no,sale_man,source_price,sale_price,item_barcode,produce_date,valid_date, ifnull(parent_flowid,0),flow_id ");
                strSql.Append(" ,item_sn,sell_way,vip_price");
                strSql.Append("           order by flow_id asc  ");
                DataTable dtSaleFlow = new DataTable("GetListSaleFlow");
                SQLiteDataAdapter dpSaleFlow = new SQLiteDataAdapter(strSql.ToString(), dbPosSale);
                dpSaleFlow.SelectCommand.Parameters.AddWithValue("@flowNo", flowNo ?? string.Empty);
                if (branchFilter != string.Empty)
                {
                    dpSaleFlow.SelectCommand.Parameters.AddWithValue("@branchNo", branchNo);
                }
                dpSaleFlow.Fill(dtSaleFlow);
                // The server is asked only when the local query found nothing. Its table then
                // replaces the local one and goes through the same allocation and copy steps.
                if (dtSaleFlow == null || dtSaleFlow.Rows.Count==0)
                {
                    if (RetailGlobal.ServerBll.TestConnection())//调用服务器端BLL方法
                    {
                        dtSaleFlow = RetailGlobal.ServerBll.GetSaleReturnList(branchNo, flowNo);
                    }
                }
                if (dtSaleFlow != null && dtSaleFlow.Rows.Count > 0)
                {
                    // In promotion mode, quantities recorded back against this bill are totalled
                    // per item_no only, ignoring price and barcode. Each total is then spread over
                    // that item's lines, highest sale_price first.
                    if (RetailGlobal.PosPromotionGoods)
                    {
                        //找出所有的负零买数量
                        StringBuilder strBuy = new StringBuilder();
                        strBuy.Append("select item_no, sum(sale_qnty) as sale_qnty  ");
                        strBuy.Append("from t_rm_saleflow  ");
                        strBuy.Append("where flow_no in  ");
                        strBuy.Append("( ");
                        strBuy.Append("	select distinct flow_no  ");
                        strBuy.Append("	from t_rm_payflow  ");
                        strBuy.AppendFormat("	where voucher_no = @flowNo {0}  ", branchFilter);
                        strBuy.Append(") and sell_way='B' ");
                        strBuy.Append("group by item_no ");
                        DataTable dtBuyItem = new DataTable("GetListSaleFlowR");
                        SQLiteDataAdapter daBuyItem = new SQLiteDataAdapter(strBuy.ToString(), dbPosSale);
                        daBuyItem.SelectCommand.Parameters.AddWithValue("@flowNo", flowNo ?? string.Empty);
                        if (branchFilter != string.Empty)
                        {
                            daBuyItem.SelectCommand.Parameters.AddWithValue("@branchNo", branchNo);
                        }
                        daBuyItem.Fill(dtBuyItem);
                        if (dtBuyItem == null || dtBuyItem.Rows.Count == 0)
                        {
                            if (RetailGlobal.ServerBll.TestConnection())//调用服务器端BLL方法
                            {
                                dtBuyItem = RetailGlobal.ServerBll.GetSaleReturnedList(branchNo, flowNo);
                            }
                        }
                        if (dtBuyItem != null && dtBuyItem.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtBuyItem.Rows)
                            {
                                decimal decQtyBuy = SIString.TryDec(dr["sale_qnty"]);
                                // Lines of the same item are ordered by sale_price descending, so
                                // the deduction empties the dearest lines first.
                                DataRow[] drSaleFlow = dtSaleFlow.Select("item_no='" + dr["item_no"].ToString().Trim() + "'", "sale_price desc");
                                foreach (DataRow drSaleItem in drSaleFlow)
                                {
                                    // Example: 3 recorded back against lines of 2 at 12.00 and 5
                                    // at 10.00. The first line drops to 0, leaving 1 to deduct.
                                    // The second line drops to 4 and the loop stops.
                                    if (decQtyBuy <= 0) break;
                                    decimal decQtyPay = SIString.TryDec(drSaleItem["sale_qnty"]);
                                    if (decQtyBuy >= decQtyPay)
                                    {
                                        drSaleItem["sale_qnty"] = 0;
                                        decQtyBuy = decQtyBuy - decQtyPay;
                                    }
                                    else if (decQtyBuy < decQtyPay)
                                    {
                                        drSaleItem["sale_qnty"] = decQtyPay - decQtyBuy;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Only lines with a positive remaining quantity become result items, so fully
                    // deducted lines vanish from the list.
                    foreach (DataRow dr in dtSaleFlow.Rows)
                    {
                        if (SIString.TryDec(dr["sale_qnty"]) > 0)
                        {
                            var sa = new t_rm_saleflow();
                            sa.flow_id = SIString.TryInt(dr["flow_id"]);
                            // flow_no comes from the argument rather than the row, so server rows
                            // are labelled with the requested bill number.
                            sa.flow_no = flowNo;
                            sa.branch_no = dr["branch_no"].ToString().Trim();
                            sa.item_no = dr["item_no"].ToString().Trim();
                            sa.source_price = SIString.TryDec(dr["source_price"]);
                            sa.sale_price = SIString.TryDec(dr["sale_price"]);
                            sa.sale_qnty = SIString.TryDec(dr["sale_qnty"]);
                            sa.source_qnty = sa.sale_qnty;
                            // When nothing was deducted, the stored total sale_money is kept,
                            // because quantity times unit price can differ from it. Example: 3
                            // units at 3.33 stored as 10.00 would otherwise become 9.99. Once
                            // quantity was deducted, money is recomputed as remaining quantity
                            // times sale_price.
                            if (SIString.TryDec(dr["sale_qnty"]) != SIString.TryDec(dr["source_qnty"]))
                            {
                                sa.sale_money = sa.sale_qnty * sa.sale_price;
                            }
                            else
                            {
                                sa.sale_money = SIString.TryDec(dr["sale_money"]);//退货时，根据总数量和商品原价计算金额往往与原金额不等
                            }
                            // source_money is always recomputed from the remaining quantity,
                            // unlike sale_money above.
                            sa.source_money = sa.sale_qnty * sa.source_price;
                            sa.sale_man = dr["sale_man"].ToString().Trim();
                            sa.shift_no = dr["shift_no"].ToString().Trim();
                            sa.card_id = dr["card_id"].ToString().Trim();
                            sa.card_no = SIString.TryStr(dr["card_no"]);
                            sa.spec_flag = dr["spec_flag"].ToString().Trim();
                            sa.spec_sheet_no = dr["plan_no"].ToString().Trim();
                            sa.maf_price_memo = dr["maf_price_memo"].ToString().Trim();
                            sa.maf_add_price = SIString.TryDec(dr["maf_add_price"]);
                            sa.suit_flag = SIString.TryStr(dr["suit_flag"]);
                            sa.suit_no = SIString.TryInt(dr["suit_no"]);
                            sa.suit_item_no = SIString.TryStr(dr["suit_item_no"]);
                            sa.suit_item_qty = SIString.TryDec(dr["suit_item_qty"]);
                            sa.add_price = SIString.TryDec(dr["add_price"]);
                            sa.parent_flowid = SIString.TryInt(dr["parent_flowid"]);
                            sa.item_name = GetItemName(sa.item_no);
                            sa.item_barcode = dr["item_barcode"].ToString().Trim();
                            sa.memo = dr["memo"].ToString();
                            // "A" maps to 'A', "C" maps to 'C', and any other value, including "B"
                            // or empty, maps to 'B'.
                            sa.sell_way = dr["sell_way"].ToString() == "A"
                                ? 'A'
                                : dr["sell_way"].ToString() == "C" ? 'C' : 'B';
                            sa.vip_price = SIString.TryDec(dr["vip_price"]);
                            sa.Item_Sn_No = SIString.TryStr(dr["item_sn"]);
                            // Dates are parsed only for lines with a non-empty barcode, and those
                            // lines get stock_type "P". Convert.ToDateTime throws on an
                            // unparseable date, which aborts the whole list.
                            if (sa.item_barcode != "")
                            {
                                sa.produce_date = Convert.ToDateTime(dr["produce_date"].ToString().Trim());
                                sa.valid_date = Convert.ToDateTime(dr["valid_date"].ToString().Trim());
                                sa.stock_type = "P";
                            }
                            // In promotion mode, tempStr keeps the sale price as text. Class,
                            // brand, discount and price-change flags are loaded from the item
                            // table, with single quotes in item_no doubled inside the literal.
                            // When the item is not found, these fields stay unset.
                            if (RetailGlobal.PosPromotionGoods)
                            {
                                sa.tempStr = sa.sale_price.ToString();
                                StringBuilder strGoodsInfo = new StringBuilder();
                                strGoodsInfo.AppendFormat("select item_clsno,item_brand,en_dis,change_price from t_bd_item_info where item_no='{0}'", sa.item_no.Replace("'", "''"));
                                DataTable dtGoodsInfo = dbPosItem.GetData(strGoodsInfo.ToString());
                                if (dtGoodsInfo.Rows.Count > 0)
                                {
                                    sa.item_clsno = dtGoodsInfo.Rows[0]["item_clsno"].ToString().Trim();
                                    sa.item_brand = dtGoodsInfo.Rows[0]["item_brand"].ToString().Trim();
                                    sa.allowDiscount = dtGoodsInfo.Rows[0]["en_dis"].ToString().Trim();
                                    sa.allowChgPrice = dtGoodsInfo.Rows[0]["change_price"].ToString().Trim();
                                }
                            }
                            saleFlow.Add(sa);
                        }
                    }
                }
                // The source table is released only after every row has been copied into the list.
                if (dtSaleFlow != null)
                {
                    dtSaleFlow.Dispose();
                    dtSaleFlow = null;
                }
            }
            catch (Exception ex)
            {
                // Any failure from the queries, the server or parsing reaches the caller.
                throw ex;
            }
            return saleFlow;
        }
        public List<t_rm_saleflow> GetListRetSaleFlow(string branchNo, string flowNo)
        {
            // Builds the returnable lines of flowNo like GetSaleReturnList but with fixed rules.
            // The branch filter always applies, in the outer query and in both subqueries. The
            // returned quantity is always subtracted in SQL, with no promotion-mode allocation. A
            // null flowNo or branchNo is bound as an empty string.
            List<t_rm_saleflow> saleFlow = new List<t_rm_saleflow>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                // date() cuts the time part from produce_date and valid_date, so lines differing
                // only in time fall into one group.
                strSql.Append("select flow_no,branch_no,item_no,source_price,sale_price,sale_man,card_id,card_no,shift_no,spec_flag,plan_no,item_barcode,date(produce_date) as produce_date,date(valid_date) as valid_date,");
                strSql.AppendFormat("(sum(sale_qnty) + 0.00 - ");
                strSql.AppendFormat("  (case when a.item_barcode is null then ");
                strSql.Append("      ifnull((select sum(sale_qnty) from t_rm_saleflow where flow_no in (select distinct flow_no from t_rm_payflow where voucher_no = @flowNo and branch_no=@branchNo) and item_no = a.item_no and sale_price=a.sale_price and sell_way='B'), 0)");
                strSql.AppendFormat("      else");
                strSql.Append("      ifnull((select sum(sale_qnty) from t_rm_saleflow where flow_no in (select distinct flow_no from t_rm_payflow where voucher_no = @flowNo and branch_no=@branchNo) and item_no = a.item_no and sale_price=a.sale_price and sell_way='B' and item_barcode=a.item_barcode), 0)");
                strSql.AppendFormat("      end");
                strSql.AppendFormat("   )");
                strSql.AppendFormat(" )as sale_qnty,memo");
                strSql.Append(" ,item_sn");
                strSql.Append(" from t_rm_saleflow a where flow_no = @flowNo and branch_no = @branchNo and sell_way<>'B' ");
                // Card, shift, spec, plan and memo are grouped on rather than aggregated, so lines
                // differing in any of them stay separate.
                strSql.AppendFormat(" group by flow_no,branch_no,item_no,source_price,sale_price,sale_man,card_id,card_no,shift_no,spec_flag,plan_no,item_barcode,produce_date,valid_date,memo ");
                strSql.Append(" ,item_sn");
                DataTable dtSaleFlow = new DataTable("GetListSaleFlow");
                SQLiteDataAdapter dpSaleFlow = new SQLiteDataAdapter(strSql.ToString(), dbPosSale);
                dpSaleFlow.SelectCommand.Parameters.AddWithValue("@flowNo", flowNo ?? string.Empty);
                dpSaleFlow.SelectCommand.Parameters.AddWithValue("@branchNo", branchNo ?? string.Empty);
                dpSaleFlow.Fill(dtSaleFlow);
                // The server is used only when the local query returned no rows.
                if (dtSaleFlow == null || dtSaleFlow.Rows.Count == 0)
                {
                    if (RetailGlobal.ServerBll.TestConnection())//调用服务器端BLL方法
                    {
                        dtSaleFlow = RetailGlobal.ServerBll.GetListRetSaleFlow(branchNo, flowNo);
                    }
                }

                if (dtSaleFlow != null && dtSaleFlow.Rows.Count > 0)
                {
                    int id = 0;
                    foreach (DataRow dr in dtSaleFlow.Rows)
                    {
                        if (SIString.TryDec(dr["sale_qnty"]) > 0)
                        {
                            var sa = new t_rm_saleflow();
                            // flow_id is renumbered from 1 over kept lines only, not taken from
                            // the source. Example: three rows whose second has remaining quantity
                            // 0 give ids 1 and 2.
                            sa.flow_id = ++id;
                            sa.flow_no = flowNo;
                            sa.branch_no = dr["branch_no"].ToString().Trim();
                            sa.item_no = dr["item_no"].ToString().Trim();
                            sa.source_price = SIString.TryDec(dr["source_price"]);
                            sa.sale_price = SIString.TryDec(dr["sale_price"]);
                            sa.sale_qnty = SIString.TryDec(dr["sale_qnty"]);
                            sa.source_qnty = sa.sale_qnty;
                            // sale_money is always quantity times sale_price here. A stored
                            // rounded total is never kept, unlike in GetSaleReturnList.
                            sa.sale_money = sa.sale_qnty * sa.sale_price;
                            sa.source_money = sa.sale_qnty * sa.source_price;
                            sa.sale_man = dr["sale_man"].ToString().Trim();
                            sa.shift_no = dr["shift_no"].ToString().Trim();
                            sa.card_id = dr["card_id"].ToString().Trim();
                            sa.card_no = SIString.TryStr(dr["card_no"]);
                            sa.spec_flag = dr["spec_flag"].ToString().Trim();
                            sa.spec_sheet_no = dr["plan_no"].ToString().Trim();
                            sa.item_name = GetItemName(sa.item_no);
                            sa.item_barcode = dr["item_barcode"].ToString().Trim();
                            sa.memo = dr["memo"].ToString();
                            sa.Item_Sn_No = SIString.TryStr(dr["item_sn"]);
                            if (sa.item_barcode != "")
                            {
                                // A blank date gives new DateTime(), which is 0001-01-01, instead
                                // of a parse exception; a non-blank but malformed date still
                                // throws.
                                string produceDate = SIString.TryStr(dr["produce_date"]);
                                if (!string.IsNullOrWhiteSpace(produceDate))
                                {
                                    sa.produce_date = Convert.ToDateTime(produceDate);
                                }
                                else
                                {
                                    sa.produce_date = new DateTime();
                                }
                                string validDate = SIString.TryStr(dr["valid_date"]);
                                if (!string.IsNullOrWhiteSpace(validDate))
                                {
                                    sa.valid_date = Convert.ToDateTime(validDate);
                                }
                                else
                                {
                                    sa.valid_date = new DateTime();
                                }
                                sa.stock_type = "P";
                            }
                            saleFlow.Add(sa);
                        }
                    }
                }
                if (dtSaleFlow != null)
                {
                    dtSaleFlow.Dispose();
                    dtSaleFlow = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return saleFlow;
        }

        /// <summary>
        /// 获取总部集采单的单号
        /// </summary>
        /// <param name="storeNo"></param>
        /// <returns></returns>
        public DataTable IsJCSheetNO(string storeNo, string flowNo, bool isrdmNo)
        {
            // Reads only from the server. When TestConnection fails, an empty new table is
            // returned instead, so the caller cannot tell "unreachable" from "no rows" by the
            // return value alone.
            DataTable dt = new DataTable();
            try
            {
                if (RetailGlobal.ServerBll.TestConnection())//调用服务器端BLL方法
                {
                    dt = RetailGlobal.ServerBll.IsJCSheetNO(storeNo, flowNo, isrdmNo);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dt;
        }
        /// <summary>
        /// 获取商品类型
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string GetGoodsType(string itemNo)
        {
            string type = "";
            DataTable dt = new DataTable();
            // Single quotes in itemNo are doubled so the value stays inside the SQL literal. A
            // null itemNo becomes an empty literal.
            string strSql = "select combine_sta from t_bd_item_info where item_no='" + (itemNo ?? "").Replace("'", "''") + "'";
            dt = dbPosItem.GetData(strSql);
            // Returns the trimmed combine_sta of the first matching row, or "" when the item is
            // not found.
            if (dt.Rows.Count > 0)
            {
                type = dt.Rows[0][0].ToString().Trim();
            }
            return type;
        }
        /// <summary>
        /// 查看单据已退货商品的数量
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetTHData(string flowNo)
        {
            // Totals, per item, barcode, prices and serial number, the sell_way 'B' quantity of
            // flows whose payflow voucher_no is flowNo. The query is local only and has no branch
            // filter. A null barcode is output as '', but grouping uses the raw column.
            DataTable dt = new DataTable();
            string strSql = @"select distinct b.item_no,ifnull(b.item_barcode,'') as item_barcode,sum(b.sale_qnty) as qty,b.source_price,b.sale_price,item_sn
                                from t_rm_payflow a
                                inner join t_rm_saleflow b on a.flow_no=b.flow_no and b.sell_way='B'
                                where a.voucher_no=@flowNo 
                                group by b.item_no,b.item_barcode,b.source_price,sale_price,item_sn";
            using (SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale))
            {
                cmd.Parameters.AddWithValue("@flowNo", flowNo ?? string.Empty);
                using (SQLiteDataAdapter dpr = new SQLiteDataAdapter(cmd))
                {
                    try
                    {
                        // Both catch blocks rethrow, so fill errors reach the caller unchanged in
                        // type.
                        dpr.Fill(dt);
                    }
                    catch (SQLiteException ex)
                    {
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            return dt;
        }
        /// <summary>
        ///  查看退货的集采单原有的信息
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public DataTable GetJCData(string flowNo)
        {
            // Sums the local sell_way 'A' and 'C' lines of flowNo per item, prices, barcode and
            // serial number. item_name is an empty column and item_flag a constant '0', both left
            // for the caller to fill. save_qnty starts equal to sale_qnty.
            DataTable dt = new DataTable();
            string strSql = @"select flow_no,branch_no,item_no,'' as item_name,sum(sale_qnty) as sale_qnty,sum(sale_qnty) as save_qnty,item_sn,sale_price,source_price,'0' as item_flag,sale_man,card_id,card_no,item_barcode,produce_date,valid_date,item_barcode,date(produce_date) as produce_date,date(valid_date) as valid_date
                            from t_rm_saleflow 
                            where flow_no=@flowNo and sell_way in ('A','C')
                            group by branch_no,item_no,item_name,source_price,sale_price,item_barcode,item_sn";
            using (SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale))
            {
                cmd.Parameters.AddWithValue("@flowNo", flowNo ?? string.Empty);
                using (SQLiteDataAdapter dpr = new SQLiteDataAdapter(cmd))
                {
                    try
                    {
                        dpr.Fill(dt);
                    }
                    catch (SQLiteException ex)
                    {
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
            return dt;
        }
        /// <summary>
        /// 获取总部集采单的原始数据
        /// </summary>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public List<t_rm_saleflow_jc> GetListJCSaleFlow(string branchNo, string flowNo, bool isrdmNo)
        {
            // Reads JC lines from the server only, for this branch, flow and isrdmNo choice. An
            // unreachable server yields an empty list. Only rows with positive limit_qty are kept,
            // and they are numbered from 1 in server order.
            List<t_rm_saleflow_jc> saleFlow = new List<t_rm_saleflow_jc>();
            try
            {
                DataTable dtSaleFlow = new DataTable("GetListJCSaleFlow");
                if (RetailGlobal.ServerBll.TestConnection())//调用服务器端BLL方法
                {
                    dtSaleFlow = RetailGlobal.ServerBll.GetListJCSaleFlow(branchNo, flowNo, isrdmNo);
                }
                if (dtSaleFlow != null && dtSaleFlow.Rows.Count > 0)
                {
                    int id = 0;
                    foreach (DataRow dr in dtSaleFlow.Rows)
                    {
                        if (SIString.TryDec(dr["limit_qty"]) > 0)
                        {
                            var sa = new t_rm_saleflow_jc();
                            sa.flow_id = ++id;
                            sa.flow_no = dr["flow_no"].ToString().Trim();
                            sa.branch_no = dr["branch_no"].ToString().Trim();
                            sa.item_no = dr["item_no"].ToString().Trim();
                            // The remaining quantity from limit_qty seeds sale_qnty, source_qnty
                            // and BarcodeQty alike, so all three start equal.
                            sa.sale_qnty = SIString.TryDec(dr["limit_qty"]);//剩余数量
                            sa.source_qnty = sa.sale_qnty;
                            sa.source_price = SIString.TryDec(dr["source_price"]);
                            sa.sale_price = SIString.TryDec(dr["sale_price"]);
                            sa.card_id = dr["card_id"].ToString().Trim();
                            sa.item_name = GetItemName(sa.item_no);
                            sa.sale_man = dr["sale_man"].ToString().Trim();
                            // oper_id and sale_man both come from the sale_man column, while
                            // pro_id takes stock_flag and tempStr takes com_no.
                            sa.oper_id = dr["sale_man"].ToString().Trim();
                            sa.BarcodeQty = sa.sale_qnty;
                            sa.pro_id = dr["stock_flag"].ToString().Trim();
                            sa.combine_sta = dr["combine_sta"].ToString().Trim();
                            sa.item_stock = dr["item_stock"].ToString().Trim();
                            sa.item_barcode = dr["item_barcode"].ToString().Trim();
                            sa.tempStr = dr["com_no"].ToString().Trim();
                            sa.cust_name = dr["cust_name"].ToString().Trim();
                            sa.cust_tel = dr["cust_tel"].ToString().Trim();
                            sa.Item_Sn_No = SIString.TryStr(dr["item_sn"]);
                            // Lines without a barcode get stock_type "B"; barcoded lines get "P".
                            sa.stock_type = dr["item_barcode"].ToString().Trim() == "" ? "B" : "P";
                            saleFlow.Add(sa);
                        }
                    }
                }
                if (dtSaleFlow != null)
                {
                    dtSaleFlow.Dispose();
                    dtSaleFlow = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return saleFlow;
        }
        /// <summary>
        /// 取得指定操作员的单据明细
        /// </summary>
        /// <param name="saleflow"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public List<t_rm_saleflow> GetJCSaleFlowOnly(List<t_rm_saleflow> saleflow, String operId)
        {
            List<t_rm_saleflow> listSaleFlow;
            try
            {
                // Returns a new list of the lines whose card_id equals operId by ordinary string
                // equality, so a null card_id matches only a null operId. saleflow must not be
                // null.
                listSaleFlow = saleflow.FindAll(p => p.card_id == operId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return listSaleFlow;
        }

        /// <summary>
        /// 获取总部集采权限
        /// </summary>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public List<t_rm_saleflow_jc> GetListJCSaleFlowNLimitBranchNo(string flowNo, ref bool isValid, bool isrdmNo)
        {
            // Same server-only JC load as GetListJCSaleFlow, but without a branch number, so the
            // server call is not limited to one branch. Rows with non-positive limit_qty are
            // skipped and kept rows are numbered from 1. Unlike GetListJCSaleFlow, stock_type is
            // not set on the lines.
            List<t_rm_saleflow_jc> saleFlow = new List<t_rm_saleflow_jc>();
            try
            {
                DataTable dtSaleFlow = new DataTable("GetListJCSaleFlowNoNLimitBranchNo");
                if (RetailGlobal.ServerBll.TestConnection()) //调用服务器端BLL方法
                {
                    dtSaleFlow = RetailGlobal.ServerBll.GetListJCSaleFlowNoNLimitBranchNo(flowNo, isrdmNo);
                }
                if (dtSaleFlow != null && dtSaleFlow.Rows.Count > 0)
                {
                    int id = 0;
                    foreach (DataRow dr in dtSaleFlow.Rows)
                    {
                        if (SIString.TryDec(dr["limit_qty"]) > 0)
                        {
                            var sa = new t_rm_saleflow_jc();
                            sa.flow_id = ++id;
                            sa.flow_no = dr["flow_no"].ToString().Trim();
                            sa.branch_no = dr["branch_no"].ToString().Trim();
                            sa.item_no = dr["item_no"].ToString().Trim();
                            // sale_qnty, source_qnty and BarcodeQty all start from limit_qty.
                            sa.sale_qnty = SIString.TryDec(dr["limit_qty"]); //剩余数量
                            sa.source_qnty = sa.sale_qnty;
                            sa.source_price = SIString.TryDec(dr["source_price"]);
                            sa.sale_price = SIString.TryDec(dr["sale_price"]);
                            sa.card_id = dr["card_id"].ToString().Trim();
                            sa.item_name = GetItemName(sa.item_no);
                            sa.sale_man = dr["sale_man"].ToString().Trim();
                            sa.oper_id = dr["sale_man"].ToString().Trim();
                            sa.BarcodeQty = sa.sale_qnty;
                            sa.pro_id = dr["stock_flag"].ToString().Trim();
                            sa.combine_sta = dr["combine_sta"].ToString().Trim();
                            sa.item_stock = dr["item_stock"].ToString().Trim();
                            sa.item_barcode = dr["item_barcode"].ToString().Trim();
                            sa.tempStr = dr["com_no"].ToString().Trim();
                            sa.cust_name = dr["cust_name"].ToString().Trim();
                            sa.cust_tel = dr["cust_tel"].ToString().Trim();
                            sa.Item_Sn_No = SIString.TryStr(dr["item_sn"]);
                            saleFlow.Add(sa);
                        }
                    }
                }
                if (dtSaleFlow != null)
                {
                    dtSaleFlow.Dispose();
                    dtSaleFlow = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return saleFlow;
        }
        /// <summary>
        /// 获取已扫描过的商品
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public List<t_rm_saleflow> GetPrintJC(string branchNo, string flowNo)
        {
            // Reads the scanned JC lines of a branch and flow from the server only, and returns an
            // empty list when it cannot be reached. Every row is kept, with no check on its
            // quantities, and the rows are numbered from 1.
            List<t_rm_saleflow> saleFlow = new List<t_rm_saleflow>();
            try
            {
                DataTable dtSaleFlow = new DataTable("GetPrintJC");
                if (RetailGlobal.ServerBll.TestConnection())//调用服务器端BLL方法
                {
                    dtSaleFlow = RetailGlobal.ServerBll.GetPrintJC(branchNo, flowNo);
                }
                if (dtSaleFlow != null && dtSaleFlow.Rows.Count > 0)
                {
                    int id = 0;
                    foreach (DataRow dr in dtSaleFlow.Rows)
                    {
                        var sa = new t_rm_saleflow();
                        sa.flow_id = ++id;
                        sa.flow_no = dr["flow_no"].ToString().Trim();
                        sa.branch_no = dr["branch_no"].ToString().Trim();
                        sa.item_no = dr["item_no"].ToString().Trim();
                        // sale_qnty carries remain_qty while source_qnty carries limit_qty, so the
                        // two can differ, unlike the JC loads above.
                        sa.sale_qnty = SIString.TryDec(dr["remain_qty"]);
                        sa.source_qnty = SIString.TryDec(dr["limit_qty"]);
                        sa.item_name = GetItemName(sa.item_no);
                        saleFlow.Add(sa);
                    }
                }
                if (dtSaleFlow != null)
                {
                    dtSaleFlow.Dispose();
                    dtSaleFlow = null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return saleFlow;
        }
    }
}
