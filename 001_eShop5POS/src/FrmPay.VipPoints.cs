/*
 * Computes the loyalty points a member earns or gives back on the current sale or return, records
 * them through InsertVipAccList and returns the figure. GetVipCurConsumeAccPos reads sale lines
 * from the first table of the data set and payment rows from the second. It then takes one rule
 * branch chosen by the card type's pos_consume_type setting: per-amount, fixed threshold,
 * per-item, per-class or per-brand. Two running totals pass through every step, one weighted by
 * per-item rule multipliers and one plain. Later steps scale both by the share paid through
 * point-earning pay ways, apply birthday and date multipliers, add gift points and cap the score.
 * Shared state comes from _frmMain.VipInfo, _frmMain.CurSaleWay and the RetailGlobal business
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Data;

using System.Globalization;

using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    public partial class FrmPay : FrmBase, EVMETOR.ESHOP5.Kezhi.IFrmPay
    {
        #region 储值卡卡支付金额是否计算积分没用

        /// <summary>
        /// 计算会员累计消费 接口：GetGiftScore
        /// 总销售额=收款金额，不含返券金额
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="isStore">门店终端</param>
        /// <returns></returns>
        decimal GetVipCurConsumeAccPos(DataSet ds, bool isStore)
        {
            // Result of the method. It is set only after the whole rule chain has run, and each
            // early return below leaves the method with 0 without reaching it.
            decimal vipscore = 0;
            try
            {
                #region  初始化
                // Table 0 holds the sale lines (item_no, sell_way, sale_money, sale_qnty, prices,
                // plan_no, spec_flag, shift_no) and table 1 holds the payment rows. Both are read
                // by index, so callers must build the data set in that order.
                DataTable dtSale = ds.Tables[0];
                DataTable dtSalePay = ds.Tables[1];
                // Voucher and flow numbers come from the first payment row only, and an empty
                // payment table throws here. The voucher keys the return rule rows and return
                // handling; the flow keys the sale rule rows and the recorded entry.
                string voucher = dtSalePay.Rows[0]["voucher_no"].ToString();
                string flow = dtSalePay.Rows[0]["flow_no"].ToString();
                #region 判断支付方式是否扣积分
                // Gathers every pay_way of the payment rows so that one Contains check can test
                // for the VIP pay way.
                List<string> pay_method = new List<string>();
                foreach (DataRow dr in dtSalePay.Rows)
                {
                    pay_method.Add(dr["pay_way"].ToString());
                }
                // When the system variable pos_accpay_flag is 1, any payment row with pay way VIP
                // cancels all points for the sale. This early return, like the two just below,
                // skips InsertVipAccList, so nothing is recorded for the sale.
                if (RetailGlobal.Bll.GetSystemVarValue("pos_accpay_flag") == "1")
                {
                    if (pay_method.Contains("VIP"))
                    {
                        return 0;
                    }
                }
                var sellway = _frmMain.CurSaleWay;
                decimal totalSale = 0;
                // These two accumulators are carried to the end. The first is weighted by the
                // per-item rule multipliers (var_value) and becomes the returned score. The second
                // uses plain amounts and is the base that the date multipliers scale.
                decimal vipCurConsumeByTiemNum = 0;//累计金额
                decimal vipCurConsumeByItemNum = 0;//累计数量
                foreach (DataRow dr in dtSale.Rows)
                {
                    totalSale = totalSale + Convert.ToDecimal(dr["sale_money"]);
                }
                // The card type selects every GetJfType setting read below. The card flow number
                // is only passed through to the recorded entry.
                string vipCardType = _frmMain.VipInfo.card_type;
                string vipCardFlowNo = _frmMain.VipInfo.card_flowno;
                string isAccu = _frmMain.VipInfo.acc_flag;
                // Members whose acc_flag is 0 earn nothing. Any other value, including empty, goes
                // on to the rules.
                if (isAccu == "0")
                {
                    return 0;
                }
                // pos_consume_type picks the rule branch. Values 1 and 2 share the amount loops, 3
                // counts points per item, 4 groups by item class and 9 groups by brand. Any other
                // non-empty value matches no branch, so both totals stay zero until the gift
                // points are added near the end.
                string jfType = RetailGlobal.Bll.GetJfType(vipCardType, "pos_consume_type");

                if (string.IsNullOrEmpty(jfType)) //未设置积分规则
                {
                    return 0;
                }
                //积分策略
                string vipPolicy = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_policy");
                // Each card-type setting read here falls back to a default when empty. An
                // unconfigured card type therefore gets policy 1, product setting 1, buy-gift
                // exclusion 1, price rule 0|0|0 and member no-score 0.
                if (string.IsNullOrEmpty(vipPolicy))
                {
                    vipPolicy = "1";
                }
                //积分商品设定
                string policySpec = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_policy_pc");
                if (string.IsNullOrEmpty(policySpec))
                {
                    policySpec = "1";
                }
                //买赠不计积分
                string posBuySendNoscore = RetailGlobal.Bll.GetJfType(vipCardType, "pos_buysend_noacc");
                if (string.IsNullOrEmpty(posBuySendNoscore))
                {
                    posBuySendNoscore = "1";
                }
                //组合积分
                string posPcAccFlag = RetailGlobal.Bll.GetJfType(vipCardType, "pos_item_jf");
                if (string.IsNullOrEmpty(posPcAccFlag))
                {
                    posPcAccFlag = "0|0|0";
                }
                // pos_vip_no_score set to 1 keeps lines whose spec_flag is pv out of the points in
                // every rule branch.
                string posVipNoScore = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_no_score");
                if (string.IsNullOrEmpty(posVipNoScore))
                {
                    posVipNoScore = "0";
                }
                //价格积分设置
                string posVipAccFlg = "0";//是否改变积分标记
                string posVipAccMint = "0";//改变积分最低折扣
                decimal posVipAccNum = 0;//积分基数
                // pos_item_jf holds three parts split by |: a switch, a comparison mode and a
                // percentage threshold. For example 1|0|80 gives flag 1, mode 0 and threshold 0.8.
                // A missing part keeps its default, and a non-numeric third part throws.
                string[] posVipAccs = posPcAccFlag.Split('|');
                if (posVipAccs.Length >= 1) posVipAccFlg = posVipAccs[0];
                if (posVipAccs.Length >= 2) posVipAccMint = posVipAccs[1];
                if (posVipAccs.Length >= 3) posVipAccNum = Convert.ToDecimal(posVipAccs[2]) / 100;

                // Item master rows, used by every branch for vip_acc_flag, vip_acc_num, item_clsno
                // and item_brand. Each lookup below takes the first matching row.
                DataTable dtItem = RetailGlobal.Bll.getItemVipAccFlag("");
                // Runs with the flow number before the rule rows for that flow are read a few
                // lines below.
                SpVipscoreruleItembz(flow, RetailGlobal.BranchNo, vipCardType, dtSale, dtItem);//按商品特设计积分规则
                decimal scoreAmt = 0;
                // Restarts the weighted total. From here it sums only sale lines (sell_way A),
                // each times its rule multiplier, while scoreAmt sums the same lines without the
                // multiplier.
                totalSale = 0;

                // Per-item multiplier rows (item_no, var_value). Sale lines look up theirs by flow
                // number and return lines by voucher number. An item with no row uses multiplier
                // 1.
                DataTable dtBy = RetailGlobal.Bll.GetScoreRuleSaleFlow(flow);
                DataTable dtRx = RetailGlobal.Bll.GetScoreRuleSaleFlow(voucher);
                // Sale lines (A) and return lines (B) go through separate loops. Lines with any
                // other sell_way take no part in the rule branches.
                DataRow[] drsA = dtSale.Select("sell_way = 'A' ");
                DataRow[] drsB = dtSale.Select("sell_way = 'B' ");
                #endregion
                #endregion
                // Types 1 and 2 share one pass. Sale lines add to the totals, and a deduction
                // table collects the amounts to take back out. The type then decides how the net
                // totals become points.
                if (jfType == "1" || jfType == "2")
                {
                    //按单品赠送或消费,累计商品金额 
                    DataTable dtByOnlyNum = new DataTable();
                    dtByOnlyNum.Columns.Add("sale_money", Type.GetType("System.Decimal"));
                    dtByOnlyNum.Columns.Add("com_no", Type.GetType("System.Decimal"));
                    dtByOnlyNum.Columns.Add("base_sale_money", Type.GetType("System.Decimal"));//享受基本积分的商品金额
                    //正销商品
                    foreach (DataRow dr in drsA)
                    {
                        DataRow[] drBy = dtBy.Select("item_no = '" + dr["item_no"].ToString() + "'");
                        // Multiplier from the flow's rule rows. For example, sale_money 50 with
                        // var_value 2 adds 100 to totalSale and 50 to scoreAmt.
                        decimal itemvalue = drBy.Length > 0 ? Convert.ToDecimal(drBy[0]["var_value"]) : 1;

                        totalSale += Convert.ToDecimal(dr["sale_money"]) * itemvalue;
                        scoreAmt += Convert.ToDecimal(dr["sale_money"]);//基本积分商品总数
                        //商品设置了不享受积分，商品行->积分测略：不享受积分
                        string item_vip_acc = dtItem.Select("item_no = '" + dr["item_no"].ToString() + "'")[0]["vip_acc_flag"].ToString();
                        string plan_no = dr["plan_no"] == null ? "" : dr["plan_no"].ToString();
                        string spec_flag = dr["spec_flag"] == null ? "" : dr["spec_flag"].ToString();
                        string shift_no = dr["shift_no"] == null ? "" : dr["shift_no"].ToString();
                        decimal saleprice = Convert.ToDecimal(dr["sale_price"]);
                        decimal sourceprice = Convert.ToDecimal(dr["source_price"]);
                        decimal inprice = Convert.ToDecimal(dr["in_price"]);
                        // Gross margin ratio: a sale price of 100 with in_price 60 gives 0.4. A
                        // zero sale price gives 0 instead of dividing.
                        decimal gross = saleprice == 0 ? 0 : (saleprice - inprice) / saleprice;
                        // Divisor for the price ratio: source_price, or sale_price when there is
                        // no source price, or 1 when both are zero. This keeps saleprice / dd from
                        // dividing by zero. With source 100 and sale 70 the ratio is 0.7, which
                        // fails a 0.8 threshold.
                        decimal dd = sourceprice == 0 ? (saleprice == 0 ? 1 : saleprice) : sourceprice;

                        // A sale line loses its points when any one test holds: item flag 0;
                        // policy 0 with a plan number or spec_flag vd; the no-score setting with
                        // pv; product setting 0 with pc or pd; buy-gift exclusion with a plan and
                        // shift_no C; or the price rule with ratio or margin under the threshold.
                        // Such lines go into the deduction table.
                        if (item_vip_acc == "0" || (vipPolicy == "0" && (plan_no.Length > 0 || spec_flag == "vd")
                           || (posVipNoScore == "1" && spec_flag == "pv")
                           || (policySpec == "0" && (spec_flag == "pc" || spec_flag == "pd"))     //关联积分和会员积分为0时商品行扣减商品积分
                           || (posBuySendNoscore == "1" && plan_no.Length > 0 && shift_no == "C")//买赠不计积分

                           || (posVipAccFlg == "1"
                                && ((posVipAccMint == "0" && saleprice / dd < posVipAccNum)
                                    || (posVipAccMint == "1" && gross < posVipAccNum)))           //价格积分

                        ))
                        {
                            //积分扣减 20160618 不是取相反数，取subtotal
                            DataRow dtRow = dtByOnlyNum.NewRow();
                            // The deduction stores the same weighted and plain amounts that the
                            // line added above, so subtracting it later cancels the line exactly.
                            dtRow["sale_money"] = Convert.ToDecimal(dr["sale_money"]) * itemvalue;
                            dtRow["com_no"] = 0;
                            dtRow["base_sale_money"] = Convert.ToDecimal(dr["sale_money"]);//为享受基本积分的商品金额
                            dtByOnlyNum.Rows.Add(dtRow);
                        }
                    }
                    //退货商品
                    foreach (DataRow dr in drsB)
                    {
                        // For return lines the multiplier comes from the rule rows stored under
                        // the voucher number, not the flow number.
                        DataRow[] drRx = dtRx.Select("item_no = '" + dr["item_no"].ToString() + "'");
                        decimal iReturn = drRx.Length > 0 ? Convert.ToDecimal(drRx[0]["var_value"]) : 1;

                        string item_vip_acc = dtItem.Select("item_no = '" + dr["item_no"].ToString() + "'")[0]["vip_acc_flag"].ToString();
                        string plan_no = dr["plan_no"] == null ? "" : dr["plan_no"].ToString();
                        string spec_flag = dr["spec_flag"] == null ? "" : dr["spec_flag"].ToString();
                        string shift_no = dr["shift_no"] == null ? "" : dr["shift_no"].ToString();
                        decimal saleprice = Convert.ToDecimal(dr["sale_price"]);
                        decimal sourceprice = Convert.ToDecimal(dr["source_price"]);
                        decimal inprice = Convert.ToDecimal(dr["in_price"]);
                        decimal gross = saleprice == 0 ? 0 : (saleprice - inprice) / saleprice;
                        decimal dd = sourceprice == 0 ? (saleprice == 0 ? 1 : saleprice) : sourceprice;

                        // These nested tests are the reverse of the sale exclusion test: a return
                        // line is collected only when it passes every rule that lets a line earn
                        // points. The totals summed only sale lines, so collecting a return line
                        // here means its amount is subtracted below.
                        if (item_vip_acc == "1")
                        {
                            if ((vipPolicy == "0" && plan_no.Length == 0 && spec_flag != "vd") || vipPolicy == "1")
                            {
                                if ((posVipNoScore == "1" && spec_flag != "pv") || posVipNoScore == "0")
                                {
                                    if (plan_no.Length == 0 || (plan_no.Length > 0 && (posBuySendNoscore == "0" || (posBuySendNoscore == "1" && shift_no != "C"))))
                                    {
                                        if ((policySpec == "0" && spec_flag != "pc" && spec_flag != "pd") || policySpec == "1")
                                        {
                                            // On returns, mode "0" compares the same price
                                            // ratio with the threshold as on sales.
                                            if ((posVipAccFlg == "0")
                     || (posVipAccFlg == "1" &&
                         ((posVipAccMint == "0" && saleprice / dd >= posVipAccNum)
                          || (posVipAccMint == "1" && gross >= posVipAccNum))))
                                            {
                                                //积分扣减
                                                DataRow dtRow = dtByOnlyNum.NewRow();
                                                // The stored weighted amount uses the voucher
                                                // multiplier iReturn, and the plain amount stays
                                                // unweighted.
                                                dtRow["sale_money"] = Convert.ToDecimal(dr["sale_money"]) * iReturn;
                                                dtRow["com_no"] = 0;
                                                dtRow["base_sale_money"] = Convert.ToDecimal(dr["sale_money"]);//为享受基本积分的商品金额
                                                dtByOnlyNum.Rows.Add(dtRow);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //年度商品大类汇总
                    foreach (DataRow dr in dtByOnlyNum.Rows)
                    {
                        // Every collected row is subtracted, whether it is an excluded sale line
                        // or an accepted return line. For example, sales of 300 with one excluded
                        // line of 40, all at multiplier 1, leave 260 in both totals.
                        totalSale -= Convert.ToDecimal(dr["sale_money"]);
                        scoreAmt -= Convert.ToDecimal(dr["base_sale_money"]);
                    }
                    // Type 1: points are each net total divided by pos_byonly_limit. A total of
                    // 250 over a limit of 10 gives 25. When the setting is empty or 0, both totals
                    // stay zero.
                    if (jfType == "1")
                    {
                        string vipByOnlyLimit = RetailGlobal.Bll.GetJfType(vipCardType, "pos_byonly_limit");
                        decimal vipOnly = (string.IsNullOrEmpty(vipByOnlyLimit)) ? 0 : Convert.ToDecimal(vipByOnlyLimit);
                        if (vipOnly != 0)
                        {
                            //按单品赠送或消费
                            vipCurConsumeByTiemNum = totalSale / vipOnly;//按单品赠送或消费
                            vipCurConsumeByItemNum = scoreAmt / vipOnly;//按单品赠送或消费
                        }

                    }
                    if (jfType == "2")
                    {
                        //按单品大类赠送或消费
                        string vipByTiemLimit = RetailGlobal.Bll.GetJfType(vipCardType, "pos_bytiem_limit");
                        decimal vipTime = (string.IsNullOrEmpty(vipByTiemLimit)) ? 0 : Convert.ToDecimal(vipByTiemLimit);
                        string vipByTiemScore = RetailGlobal.Bll.GetJfType(vipCardType, "pos_bytiem_score");
                        decimal vipTimeScore = (string.IsNullOrEmpty(vipByTiemScore)) ? 0 : Convert.ToDecimal(vipByTiemScore);
                        // Type 2 awards one fixed score once the absolute weighted total reaches
                        // pos_bytiem_limit, signed like the total. With limit 500 and score 50, a
                        // total of -600 gives -50. A total of exactly 0 gives nothing even when
                        // the limit is 0.
                        if (Math.Abs(totalSale) >= vipTime)
                        {
                            if (totalSale > 0)
                            {
                                vipCurConsumeByTiemNum = vipTimeScore;
                                vipCurConsumeByItemNum = vipTimeScore;
                            }
                            else if (totalSale < 0)
                            {
                                vipCurConsumeByTiemNum = -vipTimeScore;
                                vipCurConsumeByItemNum = -vipTimeScore;
                            }
                        }
                    }
                }
                else if (jfType == "3")
                {
                    // Type 3 counts points per unit: vip_acc_num of the line times sale_qnty, with
                    // the weighted total also times the rule multiplier. The Pc sums collect
                    // points to remove and are subtracted once after both loops.
                    decimal vipCurConsumeByPc = 0;
                    decimal vipCurConsumeByPcNum = 0;

                    //按商品算积分
                    foreach (DataRow dr in drsA)
                    {
                        DataRow[] drs = dtItem.Select("item_no = '" + dr["item_no"].ToString() + "'");
                        DataRow[] drsBy = dtBy.Select("item_no = '" + dr["item_no"].ToString() + "'");
                        decimal itemvalue = drsBy.Length > 0 ? Convert.ToDecimal(drsBy[0]["var_value"]) : 1;

                        // For example, 3 units with vip_acc_num 5 and multiplier 2 add 15 to the
                        // plain total and 30 to the weighted one.
                        vipCurConsumeByItemNum += (drs[0]["vip_acc_num"] == null ? 0 : Convert.ToDecimal(dr["vip_acc_num"])) * (Convert.ToDecimal(dr["sale_qnty"]));
                        vipCurConsumeByTiemNum += (drs[0]["vip_acc_num"] == null ? 0 : Convert.ToDecimal(dr["vip_acc_num"])) * (Convert.ToDecimal(dr["sale_qnty"])) * itemvalue;
                        string item_vip_acc = drs[0]["vip_acc_flag"].ToString();
                        string plan_no = dr["plan_no"] == null ? "" : dr["plan_no"].ToString();
                        string spec_flag = dr["spec_flag"] == null ? "" : dr["spec_flag"].ToString();
                        string shift_no = dr["shift_no"] == null ? "" : dr["shift_no"].ToString();
                        decimal saleprice = Convert.ToDecimal(dr["sale_price"]);
                        decimal sourceprice = Convert.ToDecimal(dr["source_price"]);
                        decimal inprice = Convert.ToDecimal(dr["in_price"]);
                        decimal gross = saleprice == 0 ? 0 : (saleprice - inprice) / saleprice;
                        decimal dd = sourceprice == 0 ? (saleprice == 0 ? 1 : saleprice) : sourceprice;
                        //积分扣减
                        if (item_vip_acc == "0" || (vipPolicy == "0" && (plan_no.Length > 0 || spec_flag == "vd")
                            || (posVipNoScore == "1" && spec_flag == "pv")
                              || (policySpec == "0" && (spec_flag == "pc" || spec_flag == "pd"))     //关联积分和会员积分为0时商品行扣减商品积分
                          || (posBuySendNoscore == "1" && plan_no.Length > 0 && shift_no == "C")   //买赠不计积分

                          || (posVipAccFlg == "1"
                              && ((posVipAccMint == "0" && saleprice / dd < posVipAccNum)
                                  || (posVipAccMint == "1" && gross < posVipAccNum)))           //价格积分
                          ))
                        {
                            // An excluded sale line feeds the removal sums with the same per-unit
                            // points it added above, so the line nets to zero.
                            vipCurConsumeByPc += Convert.ToDecimal(dr["sale_qnty"]) * (drs[0]["vip_acc_num"] == null ? 0 : Convert.ToDecimal(dr["vip_acc_num"])) * itemvalue;
                            vipCurConsumeByPcNum += Convert.ToDecimal(dr["sale_qnty"]) * (drs[0]["vip_acc_num"] == null ? 0 : Convert.ToDecimal(dr["vip_acc_num"]));
                        }
                    }
                    // Accepted return lines are also added to the removal sums, weighted by the
                    // voucher multiplier, so they reduce the totals when the sums are subtracted
                    // below.
                    foreach (DataRow dr in drsB)
                    {
                        DataRow[] drs = dtItem.Select("item_no = '" + dr["item_no"].ToString() + "'");
                        DataRow[] drsBy = dtRx.Select("item_no = '" + dr["item_no"].ToString() + "'");
                        decimal iReturn = drsBy.Length > 0 ? Convert.ToDecimal(drsBy[0]["var_value"]) : 1;

                        string item_vip_acc = drs[0]["vip_acc_flag"].ToString();
                        string plan_no = dr["plan_no"] == null ? "" : dr["plan_no"].ToString();
                        string spec_flag = dr["spec_flag"] == null ? "" : dr["spec_flag"].ToString();
                        string shift_no = dr["shift_no"] == null ? "" : dr["shift_no"].ToString();
                        decimal saleprice = Convert.ToDecimal(dr["sale_price"]);
                        decimal sourceprice = Convert.ToDecimal(dr["source_price"]);
                        decimal inprice = Convert.ToDecimal(dr["in_price"]);
                        decimal gross = saleprice == 0 ? 0 : (saleprice - inprice) / saleprice;
                        decimal dd = sourceprice == 0 ? (saleprice == 0 ? 1 : saleprice) : sourceprice;
                        //积分扣减
                        if (item_vip_acc == "1" && saleprice != 0)// 20160609 添加商品行销售金额为0时，不算积分
                        {
                            if ((vipPolicy == "0" && plan_no.Length == 0 && spec_flag != "vd") || vipPolicy == "1")
                            {
                                if ((posVipNoScore == "1" && spec_flag != "pv") || posVipNoScore == "0")
                                {
                                    if (plan_no.Length == 0 || (plan_no.Length > 0 && (posBuySendNoscore == "0" || (posBuySendNoscore == "1" && shift_no != "C"))))
                                    {
                                        if ((policySpec == "0" && spec_flag != "pc" && spec_flag != "pd") || policySpec == "1")
                                        {
                                            if ((posVipAccFlg == "0")
                     || (posVipAccFlg == "1" &&
                         ((posVipAccMint == "0" && saleprice / dd >= posVipAccNum)
                          || (posVipAccMint == "1" && gross >= posVipAccNum))))
                                            {
                                                vipCurConsumeByPc += (Convert.ToDecimal(dr["sale_qnty"]) * (drs[0]["vip_acc_num"] == null ? 0 : Convert.ToDecimal(dr["vip_acc_num"])) * iReturn);
                                                vipCurConsumeByPcNum += (Convert.ToDecimal(dr["sale_qnty"]) * (drs[0]["vip_acc_num"] == null ? 0 : Convert.ToDecimal(dr["vip_acc_num"])));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Removal is applied once, after both loops: plain removal comes off the plain
                    // total and weighted removal off the weighted total.
                    vipCurConsumeByTiemNum -= vipCurConsumeByPc;
                    vipCurConsumeByItemNum -= vipCurConsumeByPcNum;
                }
                else if (jfType == "4")
                {
                    #region 年度商品大类金额
                    // Type 4 groups amounts by item class. pos_consume_score is the fallback
                    // divisor for a class that has no amount step configured.
                    string vipCompoint = RetailGlobal.Bll.GetJfType(vipCardType, "pos_consume_score");
                    decimal vipCurCompoint = (string.IsNullOrEmpty(vipCompoint)) ? 0 : Convert.ToDecimal(vipCompoint);
                    // Two per-class tables. The first sums every sale line and is turned into
                    // points that are added. The second sums excluded sale lines and accepted
                    // return lines and is turned into points that are subtracted, so an excluded
                    // sale line contributes nothing net.
                    DataTable dtByOnlyNum = new DataTable();
                    dtByOnlyNum.Columns.Add("sale_money", Type.GetType("System.Decimal"));
                    dtByOnlyNum.Columns.Add("item_clsno", Type.GetType("System.String"));
                    dtByOnlyNum.Columns.Add("base_sale_money", Type.GetType("System.Decimal"));//享受基本积分的商品金额
                    DataTable dtByOnlyRetNum = new DataTable();
                    dtByOnlyRetNum.Columns.Add("sale_money", Type.GetType("System.Decimal"));
                    dtByOnlyRetNum.Columns.Add("item_clsno", Type.GetType("System.String"));
                    dtByOnlyRetNum.Columns.Add("base_sale_money", Type.GetType("System.Decimal"));//退货享受基本积分的商品金额
                    //正销商品
                    foreach (DataRow dr in drsA)
                    {
                        DataRow[] drBy = dtBy.Select("item_no = '" + dr["item_no"].ToString() + "'");
                        decimal itemvalue = drBy.Length > 0 ? Convert.ToDecimal(drBy[0]["var_value"]) : 1;

                        // Finds the line's class, then merges the line into that class's row by a
                        // linear scan, or appends a new row for a class not yet seen. The weighted
                        // amount takes the sale multiplier; the base amount does not.
                        string itemClsNo = dtItem.Select("item_no = '" + dr["item_no"].ToString() + "'")[0]["item_clsno"].ToString();
                        bool flag = false;
                        foreach (DataRow drByOnlyNum in dtByOnlyNum.Rows)
                        {
                            string itemClsNoByOnlyNum = drByOnlyNum["item_clsno"].ToString();
                            if (itemClsNoByOnlyNum == itemClsNo)
                            {
                                drByOnlyNum["sale_money"] = Convert.ToDecimal(drByOnlyNum["sale_money"]) + Convert.ToDecimal(dr["sale_money"]) * itemvalue;
                                drByOnlyNum["base_sale_money"] = Convert.ToDecimal(drByOnlyNum["base_sale_money"]) + Convert.ToDecimal(dr["sale_money"]);//为计算积分的商品金额
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            DataRow drNew = dtByOnlyNum.NewRow();
                            drNew["sale_money"] = Convert.ToDecimal(dr["sale_money"]) * itemvalue;
                            drNew["item_clsno"] = itemClsNo;
                            drNew["base_sale_money"] = Convert.ToDecimal(dr["sale_money"]);//为计算积分的商品金额
                            dtByOnlyNum.Rows.Add(drNew);
                        }
                        string item_vip_acc = dtItem.Select("item_no = '" + dr["item_no"].ToString() + "'")[0]["vip_acc_flag"].ToString();
                        string plan_no = dr["plan_no"] == null ? "" : dr["plan_no"].ToString();
                        //实际积分专柜积分都是否积分
                        string spec_flag = dr["spec_flag"] == null ? "" : dr["spec_flag"].ToString();
                        string shift_no = dr["shift_no"] == null ? "" : dr["shift_no"].ToString();
                        decimal saleprice = Convert.ToDecimal(dr["sale_price"]);
                        decimal sourceprice = Convert.ToDecimal(dr["source_price"]);
                        decimal inprice = Convert.ToDecimal(dr["in_price"]);
                        decimal gross = saleprice == 0 ? 0 : (saleprice - inprice) / saleprice;
                        decimal dd = sourceprice == 0 ? (saleprice == 0 ? 1 : saleprice) : sourceprice;

                        if (item_vip_acc == "0" || (vipPolicy == "0" && (plan_no.Length > 0 || spec_flag == "vd")
                          || (posVipNoScore == "1" && spec_flag == "pv")
                          || (policySpec == "0" && (spec_flag == "pc" || spec_flag == "pd"))     //关联积分和会员积分为0时商品行扣减商品积分
                          || (posBuySendNoscore == "1" && plan_no.Length > 0 && shift_no == "C")// 买赠不计积分
                          || (posVipAccFlg == "1"
                              && ((posVipAccMint == "0" && saleprice / dd < posVipAccNum)
                                  || (posVipAccMint == "1" && gross < posVipAccNum)))           //价格积分
                          ))
                        {
                            // flag is reused for the scan of the second table. It must be reset
                            // here, or a match found in the first table would stop a new class row
                            // from being appended.
                            flag = false;
                            foreach (DataRow drByOnlyNum in dtByOnlyRetNum.Rows)
                            {
                                string itemClsNoByOnlyNum = drByOnlyNum["item_clsno"].ToString();
                                if (itemClsNoByOnlyNum == itemClsNo)
                                {
                                    drByOnlyNum["sale_money"] = Convert.ToDecimal(drByOnlyNum["sale_money"]) + Convert.ToDecimal(dr["sale_money"]) * itemvalue;
                                    drByOnlyNum["base_sale_money"] = Convert.ToDecimal(drByOnlyNum["base_sale_money"]) + Convert.ToDecimal(dr["sale_money"]);//为计算积分的商品金额
                                    flag = true;
                                    break;
                                }
                            }
                            if (!flag)
                            {
                                DataRow drNew = dtByOnlyRetNum.NewRow();
                                drNew["sale_money"] = Convert.ToDecimal(dr["sale_money"]) * itemvalue;
                                drNew["item_clsno"] = itemClsNo;
                                drNew["base_sale_money"] = Convert.ToDecimal(dr["sale_money"]);//为计算积分的商品金额
                                dtByOnlyRetNum.Rows.Add(drNew);
                            }
                        }
                    }
                    //退货商品
                    foreach (DataRow dr in drsB)
                    {
                        // Return lines take both class and flag from one item lookup and
                        // accumulate only into the subtraction table, weighted by the voucher
                        // multiplier.
                        DataRow[] drs = dtItem.Select("item_no = '" + dr["item_no"].ToString() + "'");
                        DataRow[] drsRx = dtRx.Select("item_no = '" + dr["item_no"].ToString() + "'");
                        decimal iReturn = drsRx.Length > 0 ? Convert.ToDecimal(drsRx[0]["var_value"]) : 1;
                        string itemClsNo = drs[0]["item_clsno"].ToString();
                        string item_vip_acc = drs[0]["vip_acc_flag"].ToString();
                        string plan_no = dr["plan_no"] == null ? "" : dr["plan_no"].ToString();
                        string spec_flag = dr["spec_flag"] == null ? "" : dr["spec_flag"].ToString();
                        string shift_no = dr["shift_no"] == null ? "" : dr["shift_no"].ToString();
                        decimal saleprice = Convert.ToDecimal(dr["sale_price"]);
                        decimal sourceprice = Convert.ToDecimal(dr["source_price"]);
                        decimal inprice = Convert.ToDecimal(dr["in_price"]);
                        decimal gross = saleprice == 0 ? 0 : (saleprice - inprice) / saleprice;
                        decimal dd = sourceprice == 0 ? (saleprice == 0 ? 1 : saleprice) : sourceprice;
                        if (item_vip_acc == "1" && saleprice != 0)// 20160609 添加商品行销售金额为0时，不算积分
                        {
                            if ((vipPolicy == "0" && plan_no.Length == 0 && spec_flag != "vd") || vipPolicy == "1")
                            {
                                if ((posVipNoScore == "1" && spec_flag != "pv") || posVipNoScore == "0")
                                {
                                    if (plan_no.Length == 0 || (plan_no.Length > 0 && (posBuySendNoscore == "0" || (posBuySendNoscore == "1" && shift_no != "C"))))
                                    {
                                        if ((policySpec == "0" && spec_flag != "pc" && spec_flag != "pd") || policySpec == "1")
                                        {
                                            if ((posVipAccFlg == "0")
                  || (posVipAccFlg == "1" &&
                      ((posVipAccMint == "0" && saleprice / dd >= posVipAccNum)
                       || (posVipAccMint == "1" && gross >= posVipAccNum))))
                                            {
                                                bool flag = false;
                                                foreach (DataRow drByOnlyNum in dtByOnlyRetNum.Rows)
                                                {
                                                    string itemClsNoByOnlyNum = drByOnlyNum["item_clsno"].ToString();
                                                    if (itemClsNoByOnlyNum == itemClsNo)
                                                    {
                                                        drByOnlyNum["sale_money"] = Convert.ToDecimal(drByOnlyNum["sale_money"]) + Convert.ToDecimal(dr["sale_money"]) * iReturn;
                                                        drByOnlyNum["base_sale_money"] = Convert.ToDecimal(drByOnlyNum["base_sale_money"]) + Convert.ToDecimal(dr["sale_money"]);//为计算积分的商品金额
                                                        flag = true;
                                                        break;
                                                    }
                                                }
                                                if (!flag)
                                                {
                                                    DataRow drNew = dtByOnlyRetNum.NewRow();
                                                    drNew["sale_money"] = Convert.ToDecimal(dr["sale_money"]) * iReturn;
                                                    drNew["item_clsno"] = itemClsNo;
                                                    drNew["base_sale_money"] = Convert.ToDecimal(dr["sale_money"]);//为计算积分的商品金额
                                                    dtByOnlyRetNum.Rows.Add(drNew);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    #endregion
                    #region 计算积分
                    // Points per class row. GetMinVipAmt gives the amount step for the card type
                    // and class. When GetMaxVipCls returns a level, the first GetVipSet row
                    // replaces the step with its vip_amt, and vip_num is the number of points per
                    // step. For example, 300 at a step of 100 with 5 points per step gives 15.
                    foreach (DataRow drByOnlyNum in dtByOnlyNum.Rows)
                    {
                        decimal num = 0;//vip大于0
                        int vipAmt = 0;
                        decimal onetie = 0;
                        decimal onetie_base = 0;//需要享受基本积分的积分
                        decimal tieb = Convert.ToDecimal(drByOnlyNum["sale_money"]);
                        decimal tieb_base = Convert.ToDecimal(drByOnlyNum["base_sale_money"]);//需要享受基本积分的商品金额
                        string mtie = drByOnlyNum["item_clsno"].ToString();

                        num = RetailGlobal.Bll.GetMinVipAmt(vipCardType, mtie, jfType, true);

                        if (num != 0)
                        {
                            string maxClsLvl = RetailGlobal.Bll.GetMaxVipCls(vipCardType, mtie, jfType);
                            DataTable dtVipSet = RetailGlobal.Bll.GetVipSet(vipCardType, mtie, maxClsLvl, num, jfType);
                            if (!string.IsNullOrEmpty(maxClsLvl))
                            {
                                num = (dtVipSet.Rows.Count > 0 ? Convert.ToInt32(dtVipSet.Rows[0]["vip_amt"]) : 0);
                            }
                            vipAmt = dtVipSet.Rows.Count > 0 ? Convert.ToInt32(dtVipSet.Rows[0]["vip_num"]) : 0;
                            onetie = (tieb / num) * vipAmt;
                            onetie_base = (tieb_base / num) * vipAmt;//会员基础积分
                        }
                        else if (vipCurCompoint != 0)
                        {
                            // With no class step configured, the card-wide divisor applies
                            // instead: 300 over 10 gives 30 points. When that divisor is also
                            // zero, the class adds nothing.
                            onetie = (tieb / vipCurCompoint);
                            onetie_base = (tieb_base / vipCurCompoint);//会员基础积分
                        }
                        // Class points add to both totals. The weighted total uses the multiplied
                        // amounts and the plain total the base amounts.
                        vipCurConsumeByTiemNum += onetie;
                        vipCurConsumeByItemNum += onetie_base;//会员基础积分
                    }


                    // The subtraction table goes through the same lookups and formula, and its
                    // points are taken away from both totals.
                    foreach (DataRow drByOnlyRetNum in dtByOnlyRetNum.Rows)
                    {
                        decimal num = 0;//vip大于0
                        int vipAmt = 0;
                        decimal onetie = 0;
                        decimal onetie_base = 0;//会员基础积分
                        decimal tieb = Convert.ToDecimal(drByOnlyRetNum["sale_money"]);
                        decimal tieb_base = Convert.ToDecimal(drByOnlyRetNum["base_sale_money"]);//会员基础积分
                        string mtie = drByOnlyRetNum["item_clsno"].ToString();
                        num = RetailGlobal.Bll.GetMinVipAmt(vipCardType, mtie, jfType, true);
                        if (num != 0)
                        {
                            string maxClsLvl = RetailGlobal.Bll.GetMaxVipCls(vipCardType, mtie, jfType);
                            DataTable dtVipSet = RetailGlobal.Bll.GetVipSet(vipCardType, mtie, maxClsLvl, num, jfType);
                            if (!string.IsNullOrEmpty(maxClsLvl))
                            {
                                num = (dtVipSet.Rows.Count > 0 ? Convert.ToInt32(dtVipSet.Rows[0]["vip_amt"]) : 0);
                            }
                            vipAmt = dtVipSet.Rows.Count > 0 ? Convert.ToInt32(dtVipSet.Rows[0]["vip_num"]) : 0;
                            onetie = (tieb / num) * vipAmt;
                            onetie_base = (tieb_base / num) * vipAmt;//会员基础积分
                        }
                        else if (vipCurCompoint != 0)
                        {
                            onetie = (tieb / vipCurCompoint);
                            onetie_base = (tieb_base / vipCurCompoint);//会员基础积分
                        }
                        vipCurConsumeByTiemNum -= onetie;
                        vipCurConsumeByItemNum -= onetie_base;//会员基础积分

                    }
                    #endregion
                }
                else if (jfType == "9") //品牌1级类型积分计算
                {
                    #region 年度商品大类金额
                    // Type 9 follows the same steps as type 4, but it groups by item_brand and
                    // takes its fallback divisor from pos_ppconsume_score.
                    string vipCompoint = RetailGlobal.Bll.GetJfType(vipCardType, "pos_ppconsume_score");
                    decimal vipCurCompoint = (string.IsNullOrEmpty(vipCompoint)) ? 0 : Convert.ToDecimal(vipCompoint);

                    DataTable dtByOnlyNum = new DataTable();
                    dtByOnlyNum.Columns.Add("sale_money", Type.GetType("System.Decimal"));
                    dtByOnlyNum.Columns.Add("item_brand", Type.GetType("System.String"));
                    dtByOnlyNum.Columns.Add("base_sale_money", Type.GetType("System.Decimal"));//享受基本积分的商品金额
                    DataTable dtByOnlyRetNum = new DataTable();
                    dtByOnlyRetNum.Columns.Add("sale_money", Type.GetType("System.Decimal"));
                    dtByOnlyRetNum.Columns.Add("item_brand", Type.GetType("System.String"));
                    dtByOnlyRetNum.Columns.Add("base_sale_money", Type.GetType("System.Decimal"));//退货享受基本积分的商品金额
                    //正销商品
                    foreach (DataRow dr in drsA)
                    {
                        DataRow[] drBy = dtBy.Select("item_no = '" + dr["item_no"].ToString() + "'");
                        decimal itemvalue = drBy.Length > 0 ? Convert.ToDecimal(drBy[0]["var_value"]) : 1;

                        // The brand comes from the first matching item row. The merge scan and the
                        // weighted and base sums work as in the class branch.
                        string itemBrand = dtItem.Select("item_no = '" + dr["item_no"].ToString() + "'")[0]["item_brand"].ToString();
                        bool flag = false;
                        foreach (DataRow drByOnlyNum in dtByOnlyNum.Rows)
                        {
                            string itemBrandNoByOnlyNum = drByOnlyNum["item_brand"].ToString();
                            if (itemBrandNoByOnlyNum == itemBrand)
                            {
                                drByOnlyNum["sale_money"] = Convert.ToDecimal(drByOnlyNum["sale_money"]) + Convert.ToDecimal(dr["sale_money"]) * itemvalue;
                                drByOnlyNum["base_sale_money"] = Convert.ToDecimal(drByOnlyNum["base_sale_money"]) + Convert.ToDecimal(dr["sale_money"]);//品牌小类为计算积分的商品金额
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                        {
                            DataRow drNew = dtByOnlyNum.NewRow();
                            drNew["sale_money"] = Convert.ToDecimal(dr["sale_money"]) * itemvalue;
                            drNew["item_brand"] = itemBrand;
                            drNew["base_sale_money"] = Convert.ToDecimal(dr["sale_money"]);
                            dtByOnlyNum.Rows.Add(drNew);
                        }

                        string item_vip_acc = dtItem.Select("item_no = '" + dr["item_no"].ToString() + "'")[0]["vip_acc_flag"].ToString();
                        string plan_no = dr["plan_no"] == null ? "" : dr["plan_no"].ToString();
                        string spec_flag = dr["spec_flag"] == null ? "" : dr["spec_flag"].ToString();
                        string shift_no = dr["shift_no"] == null ? "" : dr["shift_no"].ToString();
                        decimal saleprice = Convert.ToDecimal(dr["sale_price"]);
                        decimal sourceprice = Convert.ToDecimal(dr["source_price"]);
                        decimal inprice = Convert.ToDecimal(dr["in_price"]);
                        decimal gross = saleprice == 0 ? 0 : (saleprice - inprice) / saleprice;
                        decimal dd = sourceprice == 0 ? (saleprice == 0 ? 1 : saleprice) : sourceprice;

                        if (item_vip_acc == "0" || (vipPolicy == "0" && (plan_no.Length > 0 || spec_flag == "vd")
                            || (posVipNoScore == "1" && spec_flag == "pv")
                            || (policySpec == "0" && (spec_flag == "pc" || spec_flag == "pd"))     //关联积分和会员积分为0时商品行扣减商品积分
                            || (posBuySendNoscore == "1" && plan_no.Length > 0 && shift_no == "C")// 买赠不计积分
                            || (posVipAccFlg == "1"
                                && ((posVipAccMint == "0" && saleprice / dd < posVipAccNum)
                                    || (posVipAccMint == "1" && gross < posVipAccNum)))           //价格积分
                       ))
                        {
                            // Reset so that the scan of the subtraction table starts fresh for
                            // this line.
                            flag = false;
                            foreach (DataRow drByOnlyNum in dtByOnlyRetNum.Rows)
                            {
                                string itemBrandNoByOnlyNum = drByOnlyNum["item_brand"].ToString();
                                if (itemBrandNoByOnlyNum == itemBrand)
                                {
                                    drByOnlyNum["sale_money"] = Convert.ToDecimal(drByOnlyNum["sale_money"]) + Convert.ToDecimal(dr["sale_money"]) * itemvalue;
                                    drByOnlyNum["base_sale_money"] = Convert.ToDecimal(drByOnlyNum["base_sale_money"]) + Convert.ToDecimal(dr["sale_money"]);//品牌小类为计算积分的商品金额
                                    flag = true;
                                    break;
                                }
                            }
                            if (!flag)
                            {
                                DataRow drNew = dtByOnlyRetNum.NewRow();
                                drNew["sale_money"] = Convert.ToDecimal(dr["sale_money"]) * itemvalue;
                                drNew["item_brand"] = itemBrand;
                                drNew["base_sale_money"] = Convert.ToDecimal(dr["sale_money"]);
                                dtByOnlyRetNum.Rows.Add(drNew);
                            }
                        }
                    }

                    //退货商品
                    foreach (DataRow dr in drsB)
                    {
                        // Return lines look up the item twice, once for the flag and once for the
                        // brand, and each lookup takes the first matching row.
                        DataRow[] drs = dtItem.Select("item_no = '" + dr["item_no"].ToString() + "'");
                        DataRow[] drsRx = dtRx.Select("item_no = '" + dr["item_no"].ToString() + "'");
                        decimal iReturn = drsRx.Length > 0 ? Convert.ToDecimal(drsRx[0]["var_value"]) : 1;
                        string itemBrand = dtItem.Select("item_no = '" + dr["item_no"].ToString() + "'")[0]["item_brand"].ToString();
                        string item_vip_acc = drs[0]["vip_acc_flag"].ToString();
                        string plan_no = dr["plan_no"] == null ? "" : dr["plan_no"].ToString();
                        string spec_flag = dr["spec_flag"] == null ? "" : dr["spec_flag"].ToString();
                        string shift_no = dr["shift_no"] == null ? "" : dr["shift_no"].ToString();
                        decimal saleprice = Convert.ToDecimal(dr["sale_price"]);
                        decimal sourceprice = Convert.ToDecimal(dr["source_price"]);
                        decimal inprice = Convert.ToDecimal(dr["in_price"]);
                        decimal gross = saleprice == 0 ? 0 : (saleprice - inprice) / saleprice;
                        decimal dd = sourceprice == 0 ? (saleprice == 0 ? 1 : saleprice) : sourceprice;
                        if (item_vip_acc == "1" && saleprice != 0)// 20160609 添加商品行销售金额为0时，不算积分
                        {
                            if ((vipPolicy == "0" && plan_no.Length == 0 && spec_flag != "vd") || vipPolicy == "1")
                            {
                                if ((posVipNoScore == "1" && spec_flag != "pv") || posVipNoScore == "0")
                                {
                                    if (plan_no.Length == 0 || (plan_no.Length > 0 && (posBuySendNoscore == "0" || (posBuySendNoscore == "1" && shift_no != "C"))))
                                    {
                                        if ((policySpec == "0" && spec_flag != "pc" && spec_flag != "pd") || policySpec == "1")
                                        {
                                            if ((posVipAccFlg == "0")
                   || (posVipAccFlg == "1" &&
                       ((posVipAccMint == "0" && saleprice / dd >= posVipAccNum)
                        || (posVipAccMint == "1" && gross >= posVipAccNum))))
                                            {
                                                bool flag = false;
                                                foreach (DataRow drByOnlyNum in dtByOnlyRetNum.Rows)
                                                {
                                                    string itemClsBrandByOnlyNum = drByOnlyNum["item_brand"].ToString();
                                                    if (itemClsBrandByOnlyNum == itemBrand)
                                                    {
                                                        drByOnlyNum["sale_money"] = Convert.ToDecimal(drByOnlyNum["sale_money"]) + Convert.ToDecimal(dr["sale_money"]) * iReturn;
                                                        drByOnlyNum["base_sale_money"] = Convert.ToDecimal(drByOnlyNum["base_sale_money"]) + Convert.ToDecimal(dr["sale_money"]);//品牌小类为计算积分的商品金额
                                                        flag = true;
                                                        break;
                                                    }
                                                }
                                                if (!flag)
                                                {
                                                    DataRow drNew = dtByOnlyRetNum.NewRow();
                                                    drNew["sale_money"] = Convert.ToDecimal(dr["sale_money"]) * iReturn;
                                                    drNew["item_brand"] = itemBrand;
                                                    drNew["base_sale_money"] = Convert.ToDecimal(dr["sale_money"]);
                                                    dtByOnlyRetNum.Rows.Add(drNew);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // brand_one_level_6bit decides how a brand is rated. Empty or 0 sets
                    // isBrandOne: true goes to GetMinVipAmt, and the step and points come from
                    // GetMaxVipCls and GetVipSet. Any other value passes false and reads vip_num
                    // from GetVipSetBrand, keeping the step that GetMinVipAmt returned.
                    string vIsOneLv6ClsBrand = RetailGlobal.Bll.GetSystemVarValue("brand_one_level_6bit");
                    bool isBrandOne = (string.IsNullOrEmpty(vIsOneLv6ClsBrand) || (vIsOneLv6ClsBrand == "0")) ? true : false;
                    #endregion
                    #region 计算积分
                    // Brand rows are rated like class rows. Points from the first table are added
                    // and points from the second are subtracted.
                    foreach (DataRow drByOnlyNum in dtByOnlyNum.Rows)
                    {
                        decimal num = 0;
                        int vipAmt = 0;
                        decimal onetie = 0;
                        decimal onetie_base = 0;//会员基础积分
                        decimal tieb = Convert.ToDecimal(drByOnlyNum["sale_money"]);
                        decimal tieb_base = Convert.ToDecimal(drByOnlyNum["base_sale_money"]);//会员基础积分
                        string mtie = drByOnlyNum["item_brand"].ToString();

                        if (isBrandOne)
                        {
                            num = RetailGlobal.Bll.GetMinVipAmt(vipCardType, mtie, jfType, true);
                        }
                        else
                        {
                            num = RetailGlobal.Bll.GetMinVipAmt(vipCardType, mtie, jfType, false);
                        }
                        if (num != 0)
                        {
                            if (isBrandOne)
                            {
                                string maxClsLvl = RetailGlobal.Bll.GetMaxVipCls(vipCardType, mtie, jfType);
                                DataTable dtVipSet = RetailGlobal.Bll.GetVipSet(vipCardType, mtie, maxClsLvl, num, jfType);
                                if (!string.IsNullOrEmpty(maxClsLvl))
                                {
                                    num = (dtVipSet.Rows.Count > 0 ? Convert.ToInt32(dtVipSet.Rows[0]["vip_amt"]) : 0);
                                }
                                vipAmt = dtVipSet.Rows.Count > 0 ? Convert.ToInt32(dtVipSet.Rows[0]["vip_num"]) : 0;
                            }
                            else
                            {
                                // In this mode only the points per step come from the brand table,
                                // so the divisor stays the value of num found above.
                                DataTable dtVipSetBrand = RetailGlobal.Bll.GetVipSetBrand(vipCardType, mtie, num, jfType);
                                vipAmt = dtVipSetBrand.Rows.Count > 0 ? Convert.ToInt32(dtVipSetBrand.Rows[0]["vip_num"]) : 0;
                            }
                            onetie = (tieb / num) * vipAmt;
                            onetie_base = (tieb_base / num) * vipAmt;//会员基础积分
                        }
                        else if (vipCurCompoint != 0)
                        {
                            onetie = (tieb / vipCurCompoint);
                            onetie_base = (tieb_base / vipCurCompoint);//会员基础积分
                        }
                        vipCurConsumeByTiemNum += onetie;
                        vipCurConsumeByItemNum += onetie_base;//会员基础积分
                    }


                    foreach (DataRow drByOnlyRetNum in dtByOnlyRetNum.Rows)
                    {
                        decimal num = 0;
                        int vipAmt = 0;
                        decimal onetie = 0;
                        decimal onetie_base = 0;//会员基础积分
                        decimal tieb = Convert.ToDecimal(drByOnlyRetNum["sale_money"]);
                        decimal tieb_base = Convert.ToDecimal(drByOnlyRetNum["base_sale_money"]);//会员基础积分
                        string mtie = drByOnlyRetNum["item_brand"].ToString();

                        if (isBrandOne)
                        {
                            num = RetailGlobal.Bll.GetMinVipAmt(vipCardType, mtie, jfType, true);
                        }
                        else
                        {
                            num = RetailGlobal.Bll.GetMinVipAmt(vipCardType, mtie, jfType, false);
                        }
                        if (num != 0)
                        {
                            if (isBrandOne)
                            {
                                string maxClsLvl = RetailGlobal.Bll.GetMaxVipCls(vipCardType, mtie, jfType);
                                DataTable dtVipSet = RetailGlobal.Bll.GetVipSet(vipCardType, mtie, maxClsLvl, num, jfType);
                                if (!string.IsNullOrEmpty(maxClsLvl))
                                {
                                    num = (dtVipSet.Rows.Count > 0 ? Convert.ToInt32(dtVipSet.Rows[0]["vip_amt"]) : 0);
                                }
                                vipAmt = dtVipSet.Rows.Count > 0 ? Convert.ToInt32(dtVipSet.Rows[0]["vip_num"]) : 0;
                            }
                            else
                            {
                                DataTable dtVipSetBrand = RetailGlobal.Bll.GetVipSetBrand(vipCardType, mtie, num, jfType);
                                vipAmt = dtVipSetBrand.Rows.Count > 0 ? Convert.ToInt32(dtVipSetBrand.Rows[0]["vip_num"]) : 0;
                            }
                            onetie = (tieb / num) * vipAmt;
                            onetie_base = (tieb_base / num) * vipAmt;//会员基础积分
                        }
                        else if (vipCurCompoint != 0)
                        {
                            onetie = (tieb / vipCurCompoint);
                            onetie_base = (tieb_base / vipCurCompoint);//会员基础积分
                        }
                        vipCurConsumeByTiemNum -= onetie;
                        vipCurConsumeByItemNum -= onetie_base;//会员基础积分
                    }
                    #endregion
                }

                // Settings for the later steps, each read per card type. Several pass through ??
                // so that a null result becomes 0 or an empty string.
                string vipRecordVip = RetailGlobal.Bll.GetJfType(vipCardType, "pos_record_vip");
                string vipAccInteger = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_acc_int") ?? "0";
                string jfPetArea = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vipitem_point");//针对积分
                string vipBirthDay = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_birthday") ?? "";
                string vipBirthdayNum = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_birthday_num") ?? "";
                string vipMultiple = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_multiple") ?? "";
                string vipDayWeek = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_week") ?? "";
                string vipIsFatherPoint = RetailGlobal.Bll.GetJfType(vipCardType, "pos_father_jf"); //关联积分
                decimal vipLdEamt = 0;
                decimal vipNoLdEamt = 0;
                // Pay ways with jf_flag 1 form the list whose payments count toward points. Every
                // other pay way counts in the second sum.
                List<t_bd_payment_info> dtPayment = RetailGlobal.Bll.GetPaymentInfo("jf_flag='1'");
                List<String> listPayment = new List<string>();//获取非积分支付方式

                foreach (t_bd_payment_info pt in dtPayment)
                {
                    listPayment.Add(pt.pay_way);
                }

                // Only payment rows whose sell_way is A or B are summed.
                foreach (DataRow dr in dtSalePay.Select("sell_way='A' or sell_way='B'"))
                {

                    string payName = dr["pay_way"].ToString();
                    string memo = dr["memo"].ToString();
                    decimal payAmt = Convert.ToDecimal(dr["pay_amount"]);
                    if (listPayment.Contains(payName))
                    {
                        vipLdEamt += payAmt;
                        // A zero-amount row with this memo sets the earning sum to 1 and the other
                        // sum to 0 and stops the scan. That leaves both totals unscaled below.
                        if (memo == "外送零钱" && payAmt == 0)
                        {
                            vipLdEamt = 1;
                            vipNoLdEamt = 0;
                            break;
                        }
                    }
                    else
                    {
                        vipNoLdEamt += payAmt;
                    }
                }

                // When no payment went through a point-earning pay way, the sale earns no points
                // at all.
                if (vipLdEamt == 0)
                {
                    vipCurConsumeByItemNum = 0;
                    vipCurConsumeByTiemNum = 0;
                }
                else
                {
                    // Otherwise both totals shrink to the earning share of the payment. For
                    // example, 80 earning and 20 other turn 50 points into 80 / 100 × 50 = 40.
                    // When every payment earns, the totals stay as computed.
                    if (vipNoLdEamt != 0)
                    {
                        vipCurConsumeByItemNum = vipLdEamt / (vipLdEamt + vipNoLdEamt) * vipCurConsumeByItemNum;
                        vipCurConsumeByTiemNum = vipLdEamt / (vipLdEamt + vipNoLdEamt) * vipCurConsumeByTiemNum;

                    }
                }



                // The lunar year, month and day are joined into a yyyy-MM-dd string used for lunar
                // birthdays.
                DateTime curdate = DateTime.Now;
                ChineseLunisolarCalendar cc = new ChineseLunisolarCalendar();
                int year = cc.GetYear(curdate);
                int month = cc.GetMonth(curdate);
                int leap = cc.GetLeapMonth(year);
                // GetLeapMonth gives the position of the leap month in the year's sequence of
                // months, so months from that position on read one higher than their usual number.
                // With the leap month at position 5, the leap month reads as 4 after this step and
                // position 6 reads as 5.
                if (leap > 0 && month >= leap) month--;
                int day = cc.GetDayOfMonth(curdate);

                // Member row fetched by card id. bth_flag picks lunar or Gregorian birthday
                // matching, and the birthday is formatted yyyy-MM-dd. When no row exists for the
                // card, this throws.
                DataTable vipTable = RetailGlobal.Bll.GetVipInfoByID(_frmMain.VipInfo.card_id);
                string ts_vip_birthtype = vipTable.Rows[0]["bth_flag"].ToString();
                string ts_vip_birthday = (vipTable.Rows[0]["birthday"] == DBNull.Value) ? "1900-00-00" : Convert.ToDateTime(vipTable.Rows[0]["birthday"]).ToString("yyyy-MM-dd");
                string ts_now = DateTime.Now.ToString("yyyy-MM-dd");
                string cu_birthday = year.ToString() + "-" + month.ToString("00") + "-" + day.ToString("00");
                string v_father_card = vipTable.Rows[0]["father_card"].ToString();
                // pos_vip_acc_int 1 truncates both totals toward zero before the date multipliers
                // apply: 12.7 becomes 12 and -3.4 becomes -3.
                if (vipAccInteger == "1")
                {
                    vipCurConsumeByItemNum = (int)vipCurConsumeByItemNum;
                    vipCurConsumeByTiemNum = (int)vipCurConsumeByTiemNum;
                }

                // The date multipliers scale the plain total. vippoint2 keeps the result of the
                // last matching rule, because each of the four blocks below overwrites it.
                decimal vippoint = vipCurConsumeByItemNum;
                decimal vippoint2 = 0;
                decimal mulit = 0;

                #region 生日
                mulit = 0;
                // Setting form: a first character of 1 turns the rule on, and the text from index
                // 2 on is the multiplier, where 0 means 1. For example, 1|3 triples the points on
                // the birthday.
                if (!string.IsNullOrEmpty(vipBirthDay) && (vipBirthDay.Substring(0, 1) == "1"))
                {
                    mulit = vipBirthDay.Substring(2, vipBirthDay.Length - 2) == "0" ? 1 : Convert.ToDecimal(vipBirthDay.Substring(2, vipBirthDay.Length - 2));
                    // bth_flag "1" compares against the lunar date built above, and "0" compares
                    // against today's Gregorian date. Both compare from position 5 of the string
                    // onward. A member with no birthday never matches.
                    if ((ts_vip_birthtype == "1" && ts_vip_birthday.Substring(5) == cu_birthday.Substring(5))
                       || (ts_vip_birthtype == "0" && ts_vip_birthday.Substring(5) == ts_now.Substring(5)))
                    {
                        // A birthday match sets the multiplied plain points. A later block that
                        // matches replaces this value rather than adding to it.
                        vippoint2 = vippoint * mulit;
                    }
                }
                #endregion
                #region 生日当月
                mulit = 0;
                if (!string.IsNullOrEmpty(vipBirthdayNum) && (vipBirthdayNum.Substring(0, 1) == "1"))
                {
                    // Same setting form, but only the month part of the birthday, two characters
                    // from index 5, must equal the current month, lunar or Gregorian as bth_flag
                    // says.
                    mulit = vipBirthdayNum.Substring(2, vipBirthdayNum.Length - 2) == "0" ? 1 : Convert.ToDecimal(vipBirthdayNum.Substring(2, vipBirthdayNum.Length - 2));
                    if ((ts_vip_birthtype == "1" && ts_vip_birthday.Substring(5, 2) == cu_birthday.Substring(5, 2))
                        || (ts_vip_birthtype == "0" && ts_vip_birthday.Substring(5, 2) == ts_now.Substring(5, 2)))
                    {
                        // This block runs after the birthday block, so when both match, the
                        // birthday-month multiplier is the one kept.
                        vippoint2 = vippoint * mulit;
                    }
                }
                #endregion

                #region 特殊日期
                 mulit = 0;
                if (!string.IsNullOrEmpty(vipMultiple) && (vipMultiple.Substring(0, 1) == "1"))
                {
                    string sMonthAndDate = vipMultiple.Substring(2);//1月|2月    2|4    1|02|10|2|06|08|11|12|3|6 |4|7|10  1|3  1|2|3|4|6|8|10|11|12

                    // Without a |, the multiplier defaults to 2. Otherwise the text after the
                    // first | is the multiplier and the text before it is the day list. For
                    // example, 1|5,15|3 gives multiplier 3 and the list ,5,15, which matches on
                    // the 15th.
                    mulit = sMonthAndDate.IndexOf("|") < 0 ? 2 : Convert.ToDecimal(sMonthAndDate.Substring(sMonthAndDate.IndexOf("|") + 1));
                    string ms = "";
                    if (sMonthAndDate.IndexOf("|") > 0)
                    {
                        ms = "," + sMonthAndDate.Substring(0, sMonthAndDate.IndexOf("|")) + ",";
                    }
                    else
                    {
                        ms = "," + sMonthAndDate + ",";
                    }
                    // The match key is today's Gregorian day of the month wrapped in commas, for
                    // example ",31,". It is searched for inside the comma-wrapped list taken from
                    // the setting.
                    string monthAndDate = "," + System.DateTime.Now.Day.ToString() + ",";
                    if (ms.IndexOf(monthAndDate) > -1)
                    {
                        // A matching day replaces any birthday or birthday-month result computed
                        // above.
                        vippoint2 = vippoint * mulit;
                    }
                }
                #endregion
                #region 一周特定一天
                 mulit = 0;
                if (!string.IsNullOrEmpty(vipDayWeek) && (vipDayWeek.Substring(0, 1) == "1"))
                {
                    // For example, 1|6,7|2 splits into 1, 6,7 and 2, giving multiplier 2 and the
                    // day list 6,7, to search in. Days are numbered from 1 for Monday, with Sunday
                    // turned into 7, so a Saturday (6,) matches.
                    string sWeekDay = vipDayWeek + "|";
                    string[] dss = sWeekDay.Split('|');
                    mulit = Convert.ToDecimal(dss[2]);
                    string ms = dss[1] + ",";
                    string dateTime = ((int)System.DateTime.Now.DayOfWeek) == 0 ? "7" : Convert.ToInt32(System.DateTime.Now.DayOfWeek) + ",";
                    if (ms.IndexOf(dateTime) > -1)
                    {
                        // The week-day rule runs last, so its multiplier wins when several rules
                        // match on the same day.
                        vippoint2 = vippoint * mulit;
                    }
                }
                #endregion
                string pointFlag = string.Empty;
                // The multiplied value replaces the plain total only when the total is non-zero
                // and the multiplied value is larger in size. For example, 20 base points with
                // multiplier 3 become 60. A zero total, no matching rule, or a multiplier of 1 or
                // less leaves the total as it is.
                if (Math.Abs(vipCurConsumeByItemNum) > 0 && Math.Abs(vipCurConsumeByItemNum) < Math.Abs(vippoint2))
                {
                    vipCurConsumeByItemNum = vippoint2;
                    pointFlag = "1";
                }
                // When a multiplier applied, the weighted total takes the same multiplied plain
                // value and so loses its rule-multiplier weighting.
                if (pointFlag == "1")
                {
                    vipCurConsumeByTiemNum = vipCurConsumeByItemNum;
                }

                decimal plusPointByItem = 0;//按年度商品大类确定积分
                // Builds a quoted item list for GetGiftScore: items A1 and B2 give 'A1','B2',''
                // with an empty entry closing the list. sell_way keeps the last line's value, and
                // amounts and quantities are summed over the A and B lines.
                string item_nos = "'";
                string sell_way = string.Empty;
                decimal sale_money = 0;
                decimal sale_qnty = 0;
                foreach (DataRow dr in dtSale.Select("sell_way in ('A','B')"))
                {
                    string item_no = dr["item_no"].ToString();
                    item_nos = item_nos + item_no + "','";
                    sell_way = dr["sell_way"].ToString();
                    sale_money += Convert.ToDecimal(dr["sale_money"]);
                    sale_qnty += Convert.ToDecimal(dr["sale_qnty"]);
                }
                item_nos += "'";
                // Gift points are looked up twice, once by total amount (mode 0) and once by total
                // quantity (mode 1). They are added to the weighted total after every other
                // adjustment, so the payment share and the date multipliers never scale them.
                plusPointByItem += RetailGlobal.Bll.GetGiftScore(item_nos, RetailGlobal.BranchNo, vipCardType, sell_way, sale_money, "0");
                plusPointByItem += RetailGlobal.Bll.GetGiftScore(item_nos, RetailGlobal.BranchNo, vipCardType, sell_way, sale_qnty, "1");//香港：金额，数量分开取
                vipCurConsumeByTiemNum += plusPointByItem;
                // The score is the weighted total plus gift points; the plain total is not
                // returned.
                vipscore = vipCurConsumeByTiemNum;

                // one_highest_score caps the score for one order. Empty or 0 means no cap;
                // otherwise a first character of 1 turns the cap on and the text from index 2 is
                // its value. With 1|200, a score of 350 is cut to 200. Negative scores are never
                // raised by the cap.
                string one_highest_score = RetailGlobal.Bll.GetSystemVarValue("one_highest_score");
                one_highest_score = one_highest_score == "" ? "0" : one_highest_score;
                decimal vipOrderScore = 0;
                if (one_highest_score != "0")
                {
                    string vipMoldOne = one_highest_score.Substring(0, 1);
                    if (vipMoldOne == "1")
                    {
                        vipOrderScore = Convert.ToDecimal(one_highest_score.Substring(2));
                    }
                }
                if (vipOrderScore > 0)
                {
                    if (vipscore > vipOrderScore)
                    {
                        vipscore = vipOrderScore;
                    }
                }

                // Signed amount for the recorded entry: the first payment row's sale_amount,
                // negated when that row is a return (B).
                decimal absValue = 0;
                if (dtSalePay.Rows[0]["sell_way"].ToString() == "B")
                {
                    absValue = -Convert.ToDecimal(dtSalePay.Rows[0]["sale_amount"]);
                }
                else
                {
                    absValue = Convert.ToDecimal(dtSalePay.Rows[0]["sale_amount"]);
                }

                // The entry date is the sale's oper_date when present, otherwise the current time
                // as yyyy-MM-dd HH:mm:ss.
                string strDate = dtSalePay.Rows[0]["oper_date"] != DBNull.Value ? dtSalePay.Rows[0]["oper_date"].ToString() : DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // In return mode, server-side rules may replace the computed score, and the cap
                // above does not apply to their values. vipacc_rebyorder is checked before
                // vipacc_rebyrate, and both need a non-empty voucher.
                if (_frmMain.CurSaleWay == PosSaleWay.Return) //退货
                {
                    if (RetailGlobal.Bll.GetSystemVarValue("vipacc_rebyorder") == "1")
                    {
                        //退单退回积分
                        if (!string.IsNullOrEmpty(voucher))
                        {
                            //退单退回积分
                            bool isreturn = false;
                            // Asks for the points to give back for the original order. The score
                            // changes only when the call sets isreturn to true; otherwise the
                            // computed score stands.
                            decimal plustBonus = RetailGlobal.ServerBll.VipaccRebyOrder(voucher, _frmMain.VipInfo.card_id, dtSale, ref isreturn);
                            if (isreturn)
                            {
                                vipscore = plustBonus;
                            }
                        }
                    }
                    else if (RetailGlobal.Bll.GetSystemVarValue("vipacc_rebyrate") == "1")
                    {
                        //退单按退货折扣退回积分
                        if (!string.IsNullOrEmpty(voucher))
                        {
                            // The rate-based result replaces the score whenever a voucher is
                            // present, with no further check.
                            vipscore = RetailGlobal.ServerBll.VipaccRebyRate(voucher, _frmMain.VipInfo.card_id, dtSalePay);
                        }
                    }
                }
                // Records the final score with card, flow, cashier, date and signed amount. It is
                // reached only when no early return fired, so a zero produced by the rule branches
                // is still written as an entry.
                RetailGlobal.ServerBll.InsertVipAccList(_frmMain.VipInfo.card_id, vipCardFlowNo, vipCardType, RetailGlobal.BranchNo, flow, vipscore, RetailGlobal.CashierNo, strDate, absValue);
            }
            catch (Exception ex)
            {
                // Any exception, from a missing item row or a bad config number to a failed
                // insert, makes the method return 0. The error is written to the error log.
                Gfunc.WriteErrorLog("计算会员积分失败:" + ex.ToString());
                vipscore = 0;
            }
            // Returns the same score that was recorded, or 0 after the catch block.
            return vipscore;
        }

        #endregion
    }
}
