/*
 * Calculates the loyalty points a member earns or loses on a finished POS sale and writes them to
 * the member's points record. The method reads sale rows from ds.Tables[0] and pay rows from
 * ds.Tables[1], and takes per-card-type settings through RetailGlobal.Bll.GetJfType. The card
 * type's consume type picks the scoring mode: points by money, a flat score once a money threshold
 * is met, points by quantity, or money grouped by item_clsno or item_brand. The total is then
 * prorated by points-eligible payments, optionally truncated, raised by date-based multipliers,
 * increased by gift points and capped. For returns it may also be replaced by server-computed
 * values. The result is passed to ServerBll.InsertVipAccList and returned, and any exception
 * yields 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Web.Services;
using System.Windows.Forms;
using AutoPosAPI;
using eShop5POS.MODEL;
using Newtonsoft.Json;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;


namespace eShop5POS
{
    public partial class FrmPayNew : FrmBase, IFrmPay
    {
        /// <summary>
        /// Calculates and records this sale's loyalty points for the current member. It returns the
        /// recorded value, which is negative when returns outweigh sales. It returns 0 with no points
        /// written when points do not apply or the calculation fails; a failure goes to the error log.
        /// </summary>
        private decimal GetVipCurConsumeAccPos(DataSet ds, bool isStore)
        {
            // Running total of points after each sale-level rule. It is the value that gets
            // capped, written and returned. On the early return paths it is still 0, and the catch
            // also sets it back to 0.
            decimal vipaccnum = 0;
            try
            {
                #region 初始数据
                //初始数据
                DataTable dt_sale = ds.Tables[0];
                DataTable dt_pay = ds.Tables[1];
                // Both keys come from the first pay row only, so ds.Tables[1] needs at least one
                // row. flow_no selects the score-rule factors used for sale rows, while voucher_no
                // selects the factors used for return rows further down.
                string voucher_no = dt_pay.Rows[0]["voucher_no"].ToString();
                string flow_no = dt_pay.Rows[0]["flow_no"].ToString();

                //收款方式
                List<string> list_pay_way = new List<string>();
                // Collects every pay_way of the sale so the check below can see whether any
                // payment used the VIP way. Duplicates do no harm because only Contains is used on
                // the list.
                foreach (DataRow dr_pay in dt_pay.Rows)
                {
                    list_pay_way.Add(dr_pay["pay_way"].ToString());
                }

                // 新增参数
                if (RetailGlobal.Bll.GetSystemVarValue("pos_accpay_flag") == "1" && list_pay_way.Contains("VIP"))
                {
                    // When the pos_accpay_flag system setting is "1" and any payment row has
                    // pay_way VIP, the sale earns nothing. No points setting is read and no points
                    // record is written.
                    return 0;       
                }

                // vipaccnum1 runs alongside vipaccnum but uses base sale money without the
                // score-rule factor; in quantity mode it is quantity times per-item points without
                // the factor, and in flat-score mode it equals vipaccnum. It feeds the date-based
                // bonus and can replace vipaccnum when the bonus wins.
                decimal vipaccmoney = 0, vipaccnum1 = 0;

                foreach (DataRow dr_sale in dt_sale.Rows)
                {
                    vipaccmoney = vipaccmoney + Convert.ToDecimal(dr_sale["sale_money"]);
                }

                // The card type drives every GetJfType lookup below. The card flow number is used
                // only when the record is inserted.
                string vipCardType = _frmMain.VipInfo.card_type;
                string vipCardNo = _frmMain.VipInfo.card_flowno;
                string vipAccFlag = _frmMain.VipInfo.acc_flag;
                // A member whose acc_flag is "0" never accumulates. The method returns 0 before
                // reading any points setting and writes no record.
                if (vipAccFlag == "0")
                {
                    return 0;
                }
                #endregion

                #region  获取积分参数
               
                //获取积分类型
                string jflx = RetailGlobal.Bll.GetJfType(vipCardType, "pos_consume_type");
                // An empty consume type means the card type has no points scheme, so nothing is
                // recorded. Otherwise the value picks the mode below: "1" or "2" by money, "3" by
                // quantity, "4" grouped by item_clsno, "9" grouped by item_brand. Any other value
                // adds no rule points but still goes through proration, gift points, the cap and
                // the record insert.
                if (string.IsNullOrEmpty(jflx))
                {
                    return 0;
                }
                else
                {
                    //获取积分政策
                    string JfRate = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_policy");
                    if (string.IsNullOrEmpty(JfRate))
                    {
                        // An empty setting means "1", which leaves rows with a plan_no or
                        // spec_flag vd in the count. "0" excludes such sale rows and stops such
                        // return rows from counting.
                        JfRate = "1";
                    }

                    //获取积分政策
                    string JfRatePc = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_policy_pc");
                    if (string.IsNullOrEmpty(JfRatePc))
                    {
                        // Defaults to "1", so spec_flag pc and pd rows count. "0" drops them in
                        // every mode.
                        JfRatePc = "1";
                    }

                    string JfNoAcc = RetailGlobal.Bll.GetJfType(vipCardType, "pos_buysend_noacc");
                    if (string.IsNullOrEmpty(JfNoAcc))
                    {
                        // Defaults to "1", under which a row carrying a plan_no together with
                        // shift_no C is excluded. "0" lets such rows count.
                        JfNoAcc = "1";
                    }

                    string limitprice = RetailGlobal.Bll.GetJfType(vipCardType, "pos_item_jf");
                    if (string.IsNullOrEmpty(limitprice))
                    {
                        // The default "0|0|0" turns the price limit off, since only a first field
                        // of "1" enables it.
                        limitprice = "0|0|0";
                    }

                    string actvip = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_no_score");
                    if (string.IsNullOrEmpty(actvip))
                    {
                        // Defaults to "0". With "1", rows whose spec_flag is pv are excluded.
                        actvip = "0";
                    }

                    string limitPriceFlag = "0";
                    string limitPriceValueType = "0";
                    decimal limitPrice = 0;
                    // The limit setting is split into flag, value type and percent. For "1|0|80"
                    // the flag is on, the type is price ratio and limitPrice becomes 0.8. Missing
                    // trailing fields keep their defaults, and a non-numeric third field throws
                    // into the catch.
                    string[] jfxzValue = limitprice.Split('|');
                    if (jfxzValue.Length >= 1)
                    {
                        limitPriceFlag = jfxzValue[0];
                    }
                    if (jfxzValue.Length >= 2)
                    {
                        limitPriceValueType = jfxzValue[1];
                    }
                    if (jfxzValue.Length >= 3)
                    {
                        limitPrice = Convert.ToDecimal(jfxzValue[2]) / 100; 
                    }

                    // Item table read once for the whole sale. It supplies vip_acc_flag,
                    // vip_acc_num, item_clsno and item_brand, and the loops index [0] of every
                    // Select on it.
                    DataTable dt_itemsVipAccFlag = RetailGlobal.Bll.getItemVipAccFlag("");
                    // Takes the same flow_no, the branch, the card type, the sale rows and the
                    // item flags, and runs before the score rules for that flow_no are read two
                    // lines down.
                    SpVipscoreruleItembz(flow_no, RetailGlobal.BranchNo, vipCardType, dt_sale, dt_itemsVipAccFlag);
                    decimal itemSaleMoney = 0;
                    // Reset so that each mode below starts from zero.
                    vipaccmoney = 0;
                    // Per-item factors in var_value for this sale's flow. An item without a row
                    // gets factor 1, so its money counts in full. Example: sale_money 100 with
                    // var_value 0.5 adds 50 to the weighted total.
                    DataTable dt_scorerule = RetailGlobal.Bll.GetScoreRuleSaleFlow(flow_no);

                    #region 经办金额
                    //经办金额
                    DataTable dt_scorerule_jm = RetailGlobal.Bll.GetScoreRuleSaleFlow(voucher_no);
                    // Sale rows (sell_way A) and return rows (sell_way B) are handled separately,
                    // and rows with any other sell_way are ignored by every mode. Return rows take
                    // their factors from dt_scorerule_jm, which is read by voucher_no.
                    DataRow[] dr_sales = dt_sale.Select("sell_way = 'A'");
                    DataRow[] dr_returns = dt_sale.Select("sell_way = 'B'");
                    // Money modes. All sale rows are added to vipaccmoney (weighted) and to
                    // itemSaleMoney (unweighted). Sale rows that the settings exclude, and return
                    // rows that qualify, are gathered in dtSaleMoney and then subtracted from both
                    // totals in one pass.
                    if (jflx == "1" || jflx == "2")
                    {
                        DataTable dtSaleMoney = new DataTable();
                        dtSaleMoney.Columns.Add("sale_money", typeof(decimal));
                        dtSaleMoney.Columns.Add("com_no", typeof(decimal));
                        dtSaleMoney.Columns.Add("base_sale_money", typeof(decimal));

                        foreach (DataRow dr_sale in dr_sales)
                        {
                            //获取折扣系数信息
                            DataRow[] drs = dt_scorerule.Select("item_no = '" + dr_sale["item_no"].ToString() + "'");
                            decimal scoreVarValue = drs.Length > 0 ? Convert.ToDecimal(drs[0]["var_value"]) : 1;

                            vipaccmoney = vipaccmoney + (Convert.ToDecimal(dr_sale["sale_money"])) * scoreVarValue;
                            itemSaleMoney = itemSaleMoney + Convert.ToDecimal(dr_sale["sale_money"]);
                            // acctag "0" marks an item that never earns points. It is the first
                            // clause of the exclusion test below.
                            string acctag = dt_itemsVipAccFlag.Select("item_no = '" + dr_sale["item_no"].ToString() + "'")[0]["vip_acc_flag"].ToString(); //商品积分规则
                            string plan_no = dr_sale["plan_no"] == null ? "" : dr_sale["plan_no"].ToString();//方案代码
                            string spec_flag = dr_sale["spec_flag"] == null ? "" : dr_sale["spec_flag"].ToString();//特价标志
                            string shift_no = dr_sale["shift_no"] == null ? "" : dr_sale["shift_no"].ToString();//券类型
                            decimal salePrice = Convert.ToDecimal(dr_sale["sale_price"]);
                            decimal sourcePrice = Convert.ToDecimal(dr_sale["source_price"]);
                            decimal inprice = Convert.ToDecimal(dr_sale["in_price"]);
                            // Margin of sale price over in_price as a fraction. A zero sale price
                            // gives 0 instead of dividing by zero. Example: sale 100 and in 85
                            // give 0.15, which is compared with limitPrice when the value type is
                            // "1".
                            decimal discountRate = salePrice == 0 ? 0 : ((salePrice - inprice) / salePrice);
                            // Denominator for the price ratio: source_price, or sale_price when
                            // the source is 0, or 1 when both are 0. Example: sale 70 and source
                            // 100 give 0.7, which under "1|0|80" is below 0.8 and excludes the
                            // row.
                            decimal disnow = sourcePrice == 0 ? (salePrice == 0 ? 1 : salePrice) : sourcePrice;

                            // A sale row is excluded when any one clause holds: its item flag is
                            // "0", or a setting above is switched on and the row's plan_no,
                            // spec_flag, shift_no or price matches it. Only the exact setting
                            // values tested here trigger a clause, so other values never exclude a
                            // sale row.
                            if (acctag == "0"
                                || (JfRate == "0"
                                    && ((plan_no.Length > 0) || (spec_flag == "vd")))
                                || (actvip == "1"
                                    && (spec_flag == "pv"))
                                || (JfRatePc == "0"
                                    && ((spec_flag == "pc") || (spec_flag == "pd")))
                                || (JfNoAcc == "1"
                                    && (plan_no.Length > 0)
                                    && (shift_no == "C"))
                                || (limitPriceFlag == "1"
                                   && ((limitPriceValueType == "0" && (salePrice / disnow) < limitPrice) || ((limitPriceValueType == "1" && discountRate < limitPrice)))))
                            {
                                // The excluded row's weighted money and base money are stored so
                                // that the loop further down takes them back out of the totals
                                // already added.
                                DataRow drSaleMoney = dtSaleMoney.NewRow();
                                drSaleMoney["sale_money"] = Convert.ToDecimal(dr_sale["sale_money"]) * scoreVarValue;
                                drSaleMoney["com_no"] = 0;
                                drSaleMoney["base_sale_money"] = Convert.ToDecimal(dr_sale["sale_money"]);
                                dtSaleMoney.Rows.Add(drSaleMoney);
                            }
                        }
                        // Return rows add nothing up front. A return row enters dtSaleMoney, and
                        // so lowers the totals, only when it passes every nested test below.
                        foreach (DataRow dr_return in dr_returns)
                        {
                            //获取折扣系数信息
                            DataRow[] drs = dt_scorerule_jm.Select("item_no = '" + dr_return["item_no"].ToString() + "'");
                            decimal scoreVarValue = drs.Length > 0 ? Convert.ToDecimal(drs[0]["var_value"]) : 1;

                            string acctag = dt_itemsVipAccFlag.Select("item_no = '" + dr_return["item_no"].ToString() + "'")[0]["vip_acc_flag"].ToString(); //商品积分规则
                            string plan_no = dr_return["plan_no"] == null ? "" : dr_return["plan_no"].ToString();//方案代码
                            string spec_flag = dr_return["spec_flag"] == null ? "" : dr_return["spec_flag"].ToString();//特价标志
                            string shift_no = dr_return["shift_no"] == null ? "" : dr_return["shift_no"].ToString();//券类型
                            decimal salePrice = Convert.ToDecimal(dr_return["sale_price"]);
                            decimal sourcePrice = Convert.ToDecimal(dr_return["source_price"]);
                            decimal inprice = Convert.ToDecimal(dr_return["in_price"]);
                            decimal discountRate = salePrice == 0 ? 0 :((salePrice - inprice) / salePrice);
                            decimal disnow = sourcePrice == 0 ? (salePrice == 0 ? 1 : salePrice) : sourcePrice;
                            // These nested tests mirror the sale exclusion but use exact "0"/"1"
                            // checks. The item flag must be "1", and a setting holding any other
                            // value fails its test, so the return row is then not counted at all.
                            if (acctag == "1")
                            {
                                if (JfRate == "0" && plan_no.Length == 0 && spec_flag != "vd"
                                    || JfRate == "1")
                                {
                                    if (actvip == "1" && spec_flag != "pv"
                                        || actvip == "0")
                                    {
                                        if (plan_no.Length == 0 || (plan_no.Length > 0 && (JfNoAcc == "0" || (JfNoAcc == "1" && shift_no != "C"))))
                                        {
                                            if (JfRatePc == "0" && spec_flag != "pc" && spec_flag != "pd"
                                                 || JfRatePc == "1")
                                            {
                                                // With the limit on, a return row counts only when
                                                // its ratio or margin reaches limitPrice. An equal
                                                // value counts, which matches the strict less-than
                                                // used to exclude sale rows.
                                                if (limitPriceFlag == "0" || limitPriceFlag == "1" && ((limitPriceValueType == "0" && (salePrice / disnow) >= limitPrice) || (limitPriceValueType == "1" && discountRate >= limitPrice)))
                                                {
                                                    DataRow drSaleMoney = dtSaleMoney.NewRow();
                                                    drSaleMoney["sale_money"] = Convert.ToDecimal(dr_return["sale_money"]) * scoreVarValue;
                                                    drSaleMoney["com_no"] = 0;
                                                    drSaleMoney["base_sale_money"] = Convert.ToDecimal(dr_return["sale_money"]);
                                                    dtSaleMoney.Rows.Add(drSaleMoney);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Subtracts excluded sale money and counted return money. Example: sales
                        // weighted at 300, one excluded row of 50 and a counted return of 30 leave
                        // vipaccmoney at 220.
                        foreach (DataRow dr in dtSaleMoney.Rows)
                        {
                            vipaccmoney = vipaccmoney - Convert.ToDecimal(dr["sale_money"]);
                            itemSaleMoney = itemSaleMoney - Convert.ToDecimal(dr["base_sale_money"]);
                        }
                        if (jflx == "1")
                        {
                            string byonly = RetailGlobal.Bll.GetJfType(vipCardType, "pos_byonly_limit");
                            // An empty pos_byonly_limit yields 0, and a zero divisor leaves both
                            // point totals at 0 instead of dividing.
                            decimal byoplyLimit = string.IsNullOrEmpty(byonly) ? 0 : Convert.ToDecimal(byonly);
                            if (byoplyLimit != 0)
                            {
                                // Points are money divided by the divisor, with no rounding at
                                // this step. Example: vipaccmoney 250, itemSaleMoney 260 and
                                // divisor 10 give 25 and 26.
                                vipaccnum = vipaccmoney / byoplyLimit;
                                vipaccnum1 = itemSaleMoney / byoplyLimit;
                            }
                        }

                        if (jflx == "2")
                        {
                            string bytiem = RetailGlobal.Bll.GetJfType(vipCardType, "pos_bytiem_limit");
                            decimal bytiemLimit = string.IsNullOrEmpty(bytiem) ? 0 : Convert.ToDecimal(bytiem);

                            string bytiemscore = RetailGlobal.Bll.GetJfType(vipCardType, "pos_bytiem_score");
                            decimal bytiemscores = string.IsNullOrEmpty(bytiemscore) ? 0 : Convert.ToDecimal(bytiemscore);

                            // Mode "2" gives a fixed score per transaction once the absolute net
                            // money reaches pos_bytiem_limit, and the net money's sign sets the
                            // score's sign. Example: with limit 100 and score 5, a net of -120
                            // gives -5 and a net of 80 gives 0. A net of exactly 0 gives 0 even
                            // with a zero limit.
                            if (Math.Abs(vipaccmoney) >= bytiemLimit)
                            {
                                if (vipaccmoney > 0)
                                {
                                    vipaccnum = bytiemscores;
                                    vipaccnum1 = bytiemscores;
                                }
                                else if (vipaccmoney < 0)
                                {
                                    vipaccnum = -bytiemscores;
                                    vipaccnum1 = -bytiemscores;
                                }
                            }
                        }
                    }
                    else if (jflx == "3")//按数量累积
                    {
                        // Quantity mode. For each sale row, sale_qnty times the row's vip_acc_num
                        // times the factor goes into vipaccnum, and the same without the factor
                        // goes into vipaccnum1. The two return_ totals gather excluded sale rows
                        // and counted return rows, and they are subtracted at the end.
                        decimal return_vipaccmoney = 0;
                        decimal return_vipaccmoney1 = 0;
                        foreach (DataRow dr_sale in dr_sales)
                        {
                            DataRow[] base_ItemsRow = dt_itemsVipAccFlag.Select("item_no = '" + dr_sale["item_no"].ToString() + "'");
                            DataRow[] contara = dt_scorerule.Select("item_no = '" + dr_sale["item_no"].ToString() + "'");
                            //获取折扣系数信息
                            decimal scoreVarValue = contara.Length > 0 ? Convert.ToDecimal(contara[0]["var_value"]) : 1;

                            decimal vipAccNum = base_ItemsRow[0]["vip_acc_num"] == null ? 0 : Convert.ToDecimal(dr_sale["vip_acc_num"]);
                            decimal saleqnty = Convert.ToDecimal(dr_sale["sale_qnty"]);
                            // Example: quantity 3, vip_acc_num 2 and factor 1.5 add 9 to vipaccnum
                            // and 6 to vipaccnum1.
                            vipaccnum = vipaccnum + (saleqnty * vipAccNum * scoreVarValue);
                            vipaccnum1 = vipaccnum1 + (saleqnty * vipAccNum);

                            string acctag = base_ItemsRow[0]["vip_acc_flag"].ToString(); //商品积分规则
                            string plan_no = dr_sale["plan_no"] == null ? "" : dr_sale["plan_no"].ToString();//方案代码
                            string spec_flag = dr_sale["spec_flag"] == null ? "" : dr_sale["spec_flag"].ToString();//特价标志
                            string shift_no = dr_sale["shift_no"] == null ? "" : dr_sale["shift_no"].ToString();//券类型
                            decimal salePrice = Convert.ToDecimal(dr_sale["sale_price"]);
                            decimal sourcePrice = Convert.ToDecimal(dr_sale["source_price"]);
                            decimal inprice = Convert.ToDecimal(dr_sale["in_price"]);
                            decimal discountRate = salePrice == 0 ? 0 : ((salePrice - inprice) / salePrice);
                            decimal disnow = sourcePrice == 0 ? (salePrice == 0 ? 1 : salePrice) : sourcePrice;
                            if (acctag == "0"
                                    || (JfRate == "0"
                                        && ((plan_no.Length > 0) || spec_flag == "vd"))
                                    || (actvip == "1"
                                        && spec_flag == "pv")
                                    || (JfRatePc == "0"
                                        && (spec_flag == "pc" || spec_flag == "pd"))
                                    || (JfNoAcc == "1"
                                        && (plan_no.Length > 0)
                                        && (shift_no == "C"))
                                    || (limitPriceFlag == "1"
                                       && ((limitPriceValueType == "0" && (salePrice / disnow) < limitPrice) || ((limitPriceValueType == "1" && discountRate < limitPrice)))))
                            {
                                // The same amounts just added are queued for subtraction, so an
                                // excluded sale row nets to zero.
                                return_vipaccmoney = return_vipaccmoney + (saleqnty * vipAccNum * scoreVarValue);
                                return_vipaccmoney1 = return_vipaccmoney1 + (saleqnty * vipAccNum);
                            }
                        }
                        foreach (DataRow dr_return in dr_returns)
                        {
                            //获取折扣系数信息
                            DataRow[] base_ItemsRow = dt_itemsVipAccFlag.Select("item_no = '" + dr_return["item_no"].ToString() + "'");
                            DataRow[] contara = dt_scorerule_jm.Select("item_no = '" + dr_return["item_no"].ToString() + "'");
                            decimal scoreVarValue = contara.Length > 0 ? Convert.ToDecimal(contara[0]["var_value"]) : 1;

                            decimal vipAccNum = base_ItemsRow[0]["vip_acc_num"] == null ? 0 : Convert.ToDecimal(dr_return["vip_acc_num"]);
                            decimal saleqnty = Convert.ToDecimal(dr_return["sale_qnty"]);
                            string acctag = base_ItemsRow[0]["vip_acc_flag"].ToString(); //商品积分规则
                            string plan_no = dr_return["plan_no"] == null ? "" : dr_return["plan_no"].ToString();//方案代码
                            string spec_flag = dr_return["spec_flag"] == null ? "" : dr_return["spec_flag"].ToString();//特价标志
                            string shift_no = dr_return["shift_no"] == null ? "" : dr_return["shift_no"].ToString();//券类型
                            decimal salePrice = Convert.ToDecimal(dr_return["sale_price"]);
                            decimal sourcePrice = Convert.ToDecimal(dr_return["source_price"]);
                            decimal inprice = Convert.ToDecimal(dr_return["in_price"]);
                            decimal discountRate = salePrice == 0 ? 0 : ((salePrice - inprice) / salePrice);
                            decimal disnow = sourcePrice == 0 ? (salePrice == 0 ? 1 : salePrice) : sourcePrice;
                            // Besides the same nested tests as the money modes, a return row in
                            // this mode and in the grouped modes also needs a nonzero sale_price
                            // to count.
                            if (acctag == "1" && salePrice != 0)
                            {
                                if (JfRate == "0" && plan_no.Length == 0 && spec_flag != "vd"
                                    || JfRate == "1")
                                {
                                    if (actvip == "1" && spec_flag != "pv"
                                        || actvip == "0")
                                    {
                                        if (plan_no.Length == 0 || (plan_no.Length > 0 && (JfNoAcc == "0" || (JfNoAcc == "1" && shift_no != "C"))))
                                        {
                                            if (JfRatePc == "0" && spec_flag != "pc" && spec_flag != "pd"
                                                 || JfRatePc == "1")
                                            {
                                                if (limitPriceFlag == "0" || limitPriceFlag == "1" && ((limitPriceValueType == "0" && (salePrice / disnow) >= limitPrice) || (limitPriceValueType == "1" && discountRate >= limitPrice)))
                                                {
                                                    return_vipaccmoney = return_vipaccmoney + (saleqnty * vipAccNum * scoreVarValue);
                                                    return_vipaccmoney1 = return_vipaccmoney1 + (saleqnty * vipAccNum);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Net quantity points: sale rows minus excluded sale rows minus counted
                        // return rows.
                        vipaccnum = vipaccnum - return_vipaccmoney;
                        vipaccnum1 = vipaccnum1 - return_vipaccmoney1;
                    }
                    else if (jflx == "4")//按品牌累积
                    {
                        string spb = RetailGlobal.Bll.GetJfType(vipCardType, "pos_consume_score");
                        // Fallback divisor for a group with no matching points set. An empty
                        // setting gives 0, and then such a group earns nothing.
                        decimal spbmj = string.IsNullOrEmpty(spb) ? 0 : Convert.ToDecimal(spb);

                        //按金额累积
                        DataTable dtSaleMoney = new DataTable();
                        // dtSaleMoney holds one row per item_clsno with the weighted and base
                        // money of all sale rows. dtReturnMoney holds, per item_clsno, the money
                        // of excluded sale rows and counted return rows, and is subtracted at the
                        // end.
                        dtSaleMoney.Columns.Add("sale_money", typeof(decimal));
                        dtSaleMoney.Columns.Add("item_clsno", typeof(string));
                        dtSaleMoney.Columns.Add("base_sale_money", typeof(decimal));
                        DataTable dtReturnMoney = new DataTable();
                        dtReturnMoney.Columns.Add("sale_money", typeof(decimal));
                        dtReturnMoney.Columns.Add("item_clsno", typeof(string));
                        dtReturnMoney.Columns.Add("base_sale_money", typeof(decimal));

                        foreach (DataRow dr_sale in dr_sales)
                        {
                            //获取折扣系数信息
                            DataRow[] drs = dt_scorerule.Select("item_no = '" + dr_sale["item_no"].ToString() + "'");
                            decimal scoreVarValue = drs.Length > 0 ? Convert.ToDecimal(drs[0]["var_value"]) : 1;

                            string base_ItemsRow = dt_itemsVipAccFlag.Select("item_no = '" + dr_sale["item_no"].ToString() + "'")[0]["item_clsno"].ToString();
                            bool br = false;
                            // A linear search merges this row into an existing item_clsno group. A
                            // new group row is added only when none matches, so each item_clsno
                            // appears once per table.
                            foreach (DataRow dr in dtSaleMoney.Rows)
                            {
                                string brand = dr["item_clsno"].ToString();
                                if (brand == base_ItemsRow)
                                {
                                    // Weighted money and base money are both summed into the
                                    // group, so ssmoney and ssmoney1 later differ only by the
                                    // factors.
                                    dr["sale_money"] = Convert.ToDecimal(dr["sale_money"]) + Convert.ToDecimal(dr_sale["sale_money"]) * scoreVarValue;
                                    dr["base_sale_money"] = Convert.ToDecimal(dr["base_sale_money"]) + Convert.ToDecimal(dr_sale["sale_money"]);
                                    br = true;
                                    break;
                                }
                            }
                            if (!br)
                            {
                                DataRow dr = dtSaleMoney.NewRow();
                                dr["sale_money"] = Convert.ToDecimal(dr_sale["sale_money"]) * scoreVarValue;
                                dr["item_clsno"] = base_ItemsRow;
                                dr["base_sale_money"] = Convert.ToDecimal(dr_sale["sale_money"]);
                                dtSaleMoney.Rows.Add(dr);
                            }

                            string acctag = dt_itemsVipAccFlag.Select("item_no = '" + dr_sale["item_no"].ToString() + "'")[0]["vip_acc_flag"].ToString(); //商品积分规则
                            string plan_no = dr_sale["plan_no"] == null ? "" : dr_sale["plan_no"].ToString();//方案代码
                            string spec_flag = dr_sale["spec_flag"] == null ? "" : dr_sale["spec_flag"].ToString();//特价标志
                            string shift_no = dr_sale["shift_no"] == null ? "" : dr_sale["shift_no"].ToString();//券类型
                            //新增金额
                            decimal salePrice = Convert.ToDecimal(dr_sale["sale_price"]);
                            decimal sourcePrice = Convert.ToDecimal(dr_sale["source_price"]);
                            decimal inprice = Convert.ToDecimal(dr_sale["in_price"]);
                            decimal discountRate = salePrice == 0 ? 0 : ((salePrice - inprice) / salePrice);
                            decimal disnow = sourcePrice == 0 ? (salePrice == 0 ? 1 : salePrice) : sourcePrice;

                            if (acctag == "0"
                                || (JfRate == "0"
                                    && ((plan_no.Length > 0) || (spec_flag == "vd")))
                                || (actvip == "1"
                                    && (spec_flag == "pv"))
                                || (JfRatePc == "0"
                                    && ((spec_flag == "pc") || (spec_flag == "pd")))
                                || (JfNoAcc == "1"
                                    && (plan_no.Length > 0)
                                    && (shift_no == "C"))
                                || (limitPriceFlag == "1"
                                        && ((limitPriceValueType == "0" && (salePrice / disnow) < limitPrice) || ((limitPriceValueType == "1" && discountRate < limitPrice))))
                                )
                            {
                                //执行折算规则并返回合并后的表格
                                bool re = false;
                                // Excluded sale money goes into the same item_clsno group of
                                // dtReturnMoney that counted return rows use, so both are
                                // subtracted together per group.
                                foreach (DataRow dr in dtReturnMoney.Rows)
                                {
                                    string brand = dr["item_clsno"].ToString();
                                    if (brand == base_ItemsRow)
                                    {

                                        dr["sale_money"] = Convert.ToDecimal(dr["sale_money"]) + Convert.ToDecimal(dr_sale["sale_money"]) * scoreVarValue;
                                        dr["base_sale_money"] = Convert.ToDecimal(dr["base_sale_money"]) + Convert.ToDecimal(dr_sale["sale_money"]);
                                        re = true;

                                        break;
                                    }
                                }
                                if (!re)
                                {
                                    DataRow tdr = dtReturnMoney.NewRow();
                                    tdr["sale_money"] = Convert.ToDecimal(dr_sale["sale_money"]) * scoreVarValue;
                                    tdr["item_clsno"] = base_ItemsRow;
                                    tdr["base_sale_money"] = Convert.ToDecimal(dr_sale["sale_money"]);
                                    dtReturnMoney.Rows.Add(tdr);
                                }
                            }
                        }

                        foreach (DataRow dr_return in dr_returns)
                        {
                            //获取折扣系数信息
                            DataRow[] base_ItemsRow = dt_itemsVipAccFlag.Select("item_no = '" + dr_return["item_no"].ToString() + "'");
                            DataRow[] contarb = dt_scorerule_jm.Select("item_no = '" + dr_return["item_no"].ToString() + "'");
                            decimal scoreVarValue = contarb.Length > 0 ? Convert.ToDecimal(contarb[0]["var_value"]) : 1;

                            string brand = base_ItemsRow[0]["item_clsno"].ToString();

                            string acctag = base_ItemsRow[0]["vip_acc_flag"].ToString(); //商品积分规则
                            string plan_no = dr_return["plan_no"] == null ? "" : dr_return["plan_no"].ToString();//方案代码
                            string spec_flag = dr_return["spec_flag"] == null ? "" : dr_return["spec_flag"].ToString();//特价标志
                            string shift_no = dr_return["shift_no"] == null ? "" : dr_return["shift_no"].ToString();//券类型
                                                                                                                    //新增金额
                            decimal salePrice = Convert.ToDecimal(dr_return["sale_price"]);
                            decimal sourcePrice = Convert.ToDecimal(dr_return["source_price"]);
                            decimal inprice = Convert.ToDecimal(dr_return["in_price"]);
                            decimal discountRate = salePrice == 0 ? 0 : ((salePrice - inprice) / salePrice);
                            decimal disnow = sourcePrice == 0 ? (salePrice == 0 ? 1 : salePrice) : sourcePrice;
                            if (acctag == "1" && salePrice != 0)
                            {
                                if (JfRate == "0" && plan_no.Length == 0 && spec_flag != "vd"
                                    || JfRate == "1")
                                {
                                    if (actvip == "1" && spec_flag != "pv"
                                        || actvip == "0")
                                    {
                                        if (plan_no.Length == 0 || (plan_no.Length > 0 && (JfNoAcc == "0" || (JfNoAcc == "1" && shift_no != "C"))))
                                        {
                                            if (JfRatePc == "0" && spec_flag != "pc" && spec_flag != "pd"
                                                 || JfRatePc == "1")
                                            {
                                                if (limitPriceFlag == "0" || limitPriceFlag == "1" && ((limitPriceValueType == "0" && (salePrice / disnow) >= limitPrice) || (limitPriceValueType == "1" && discountRate >= limitPrice)))
                                                {
                                                    bool re = false;
                                                    foreach (DataRow dr in dtReturnMoney.Rows)
                                                    {
                                                        string bre = dr["item_clsno"].ToString();
                                                        if (bre == brand)
                                                        {

                                                            dr["sale_money"] = Convert.ToDecimal(dr["sale_money"]) + Convert.ToDecimal(dr_return["sale_money"]) * scoreVarValue;
                                                            dr["base_sale_money"] = Convert.ToDecimal(dr["base_sale_money"]) + Convert.ToDecimal(dr_return["sale_money"]);
                                                            re = true;

                                                            break;
                                                        }
                                                    }
                                                    if (!re)
                                                    {
                                                        DataRow drre = dtReturnMoney.NewRow();
                                                        drre["sale_money"] = Convert.ToDecimal(dr_return["sale_money"]) * scoreVarValue;
                                                        drre["item_clsno"] = brand;
                                                        drre["base_sale_money"] = Convert.ToDecimal(dr_return["sale_money"]);
                                                        dtReturnMoney.Rows.Add(drre);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Each group is scored on its own. When GetMinVipAmt gives a nonzero
                        // amount, GetVipSet supplies vip_num, and when GetMaxVipCls returns a key
                        // the amount is also replaced by vip_amt. Points are then money / amount *
                        // vip_num.
                        foreach (DataRow dr in dtSaleMoney.Rows)
                        {
                            decimal actnum = 0;
                            int vipamtnum = 0;
                            decimal cur_vipaccnum = 0;
                            decimal cur_vipaccnum1 = 0;

                            decimal ssmoney = Convert.ToDecimal(dr["sale_money"]);
                            decimal ssmoney1 = Convert.ToDecimal(dr["base_sale_money"]);
                            string brand = dr["item_clsno"].ToString();

                            actnum = RetailGlobal.Bll.GetMinVipAmt(vipCardType, brand, jflx, true);
                            if (actnum != 0)
                            {
                                string maxvipsub = RetailGlobal.Bll.GetMaxVipCls(vipCardType, brand, jflx);
                                DataTable dtvip = RetailGlobal.Bll.GetVipSet(vipCardType, brand, maxvipsub, actnum, jflx);
                                if (!string.IsNullOrEmpty(maxvipsub))
                                    actnum = dtvip.Rows.Count > 0 ? Convert.ToInt32(dtvip.Rows[0]["vip_amt"]) : 0;
                                vipamtnum = dtvip.Rows.Count > 0 ? Convert.ToInt32(dtvip.Rows[0]["vip_num"]) : 0;

                                // Division runs before multiplication on decimal values, so
                                // fractional points are kept. Example: 250 / 100 * 2 gives 5, and
                                // 300 at amount 100 with vip_num 2 gives 6.
                                cur_vipaccnum = ssmoney / actnum * vipamtnum;
                                cur_vipaccnum1 = ssmoney1 / actnum * vipamtnum;
                            }
                            else
                            {
                                // Without a points set, the fallback divisor applies. Example: 300
                                // with spbmj 50 gives 6, and spbmj 0 gives the group 0 points.
                                if (spbmj != 0)
                                {
                                    cur_vipaccnum = ssmoney / spbmj;
                                    cur_vipaccnum1 = ssmoney1 / spbmj;
                                }
                            }

                            vipaccnum = vipaccnum + cur_vipaccnum;
                            vipaccnum1 = vipaccnum1 + cur_vipaccnum1;
                        }

                        // Same scoring as the sale groups, but the result is subtracted. A group's
                        // excluded and returned money therefore lowers the total at that group's
                        // own rate.
                        foreach (DataRow dr in dtReturnMoney.Rows)
                        {
                            decimal actnum = 0;
                            int vipamtnum = 0;
                            decimal cur_vipaccnum = 0;
                            decimal cur_vipaccnum1 = 0;

                            decimal ssmoney = Convert.ToDecimal(dr["sale_money"]);
                            decimal ssmoney1 = Convert.ToDecimal(dr["base_sale_money"]);
                            string brand = dr["item_clsno"].ToString();

                            actnum = RetailGlobal.Bll.GetMinVipAmt(vipCardType, brand, jflx, true);
                            if (actnum != 0)
                            {
                                string maxvipsub = RetailGlobal.Bll.GetMaxVipCls(vipCardType, brand, jflx);
                                DataTable dtvip = RetailGlobal.Bll.GetVipSet(vipCardType, brand, maxvipsub, actnum, jflx);
                                if (!string.IsNullOrEmpty(maxvipsub))
                                    actnum = dtvip.Rows.Count > 0 ? Convert.ToInt32(dtvip.Rows[0]["vip_amt"]) : 0;
                                vipamtnum = dtvip.Rows.Count > 0 ? Convert.ToInt32(dtvip.Rows[0]["vip_num"]) : 0;

                                cur_vipaccnum = ssmoney / actnum * vipamtnum;
                                cur_vipaccnum1 = ssmoney1 / actnum * vipamtnum;
                            }
                            else
                            {
                                if (spbmj != 0)
                                {
                                    cur_vipaccnum = ssmoney / spbmj;
                                    cur_vipaccnum1 = ssmoney1 / spbmj;
                                }
                            }

                            vipaccnum = vipaccnum - cur_vipaccnum;
                            vipaccnum1 = vipaccnum1 - cur_vipaccnum1;
                        }
                    }
                    else if (jflx == "9") // 品牌单据累积（按品牌金额）
                    {
                        #region 品牌单据累积（按品牌金额）

                        string spb = RetailGlobal.Bll.GetJfType(vipCardType, "pos_ppconsume_score");
                        // Fallback divisor for brand groups, read from its own setting,
                        // pos_ppconsume_score.
                        decimal spbmj = string.IsNullOrEmpty(spb) ? 0 : Convert.ToDecimal(spb);

                        // System setting that selects how brand groups are scored; singleLevelCost
                        // below is derived from it.
                        string brand_one_level_6bit = RetailGlobal.Bll.GetSystemVarValue("brand_one_level_6bit");

                        //按金额累积
                        DataTable dtSaleMoney = new DataTable();
                        // Same two-table layout as the item_clsno mode, keyed by item_brand
                        // instead.
                        dtSaleMoney.Columns.Add("sale_money", typeof(decimal));
                        dtSaleMoney.Columns.Add("item_brand", typeof(string));
                        dtSaleMoney.Columns.Add("base_sale_money", typeof(decimal));
                        DataTable dtReturnMoney = new DataTable();
                        dtReturnMoney.Columns.Add("sale_money", typeof(decimal));
                        dtReturnMoney.Columns.Add("item_brand", typeof(string));
                        dtReturnMoney.Columns.Add("base_sale_money", typeof(decimal));

                        foreach (DataRow dr_sale in dr_sales)
                        {
                            //获取折扣系数信息
                            DataRow[] drs = dt_scorerule.Select("item_no = '" + dr_sale["item_no"].ToString() + "'");
                            decimal scoreVarValue = drs.Length > 0 ? Convert.ToDecimal(drs[0]["var_value"]) : 1;

                            // Brand of the sold item, taken from the item table. Rows whose
                            // item_brand text is equal share one group.
                            string itemBrand = dt_itemsVipAccFlag.Select("item_no = '" + dr_sale["item_no"].ToString() + "'")[0]["item_brand"].ToString();
                            bool br = false;
                            foreach (DataRow dr in dtSaleMoney.Rows)
                            {
                                string brand = dr["item_brand"].ToString();
                                if (brand == itemBrand)
                                {
                                    dr["sale_money"] = Convert.ToDecimal(dr["sale_money"]) + Convert.ToDecimal(dr_sale["sale_money"]) * scoreVarValue;
                                    dr["base_sale_money"] = Convert.ToDecimal(dr["base_sale_money"]) + Convert.ToDecimal(dr_sale["sale_money"]);
                                    br = true;
                                    break;
                                }
                            }
                            if (!br)
                            {
                                DataRow dr = dtSaleMoney.NewRow();
                                dr["sale_money"] = Convert.ToDecimal(dr_sale["sale_money"]) * scoreVarValue;
                                dr["item_brand"] = itemBrand;
                                dr["base_sale_money"] = Convert.ToDecimal(dr_sale["sale_money"]);
                                dtSaleMoney.Rows.Add(dr);
                            }

                            string acctag = dt_itemsVipAccFlag.Select("item_no = '" + dr_sale["item_no"].ToString() + "'")[0]["vip_acc_flag"].ToString(); //商品积分规则
                            string plan_no = dr_sale["plan_no"] == null ? "" : dr_sale["plan_no"].ToString();//方案代码
                            string spec_flag = dr_sale["spec_flag"] == null ? "" : dr_sale["spec_flag"].ToString();//特价标志
                            string shift_no = dr_sale["shift_no"] == null ? "" : dr_sale["shift_no"].ToString();//券类型
                            //新增金额
                            decimal salePrice = Convert.ToDecimal(dr_sale["sale_price"]);
                            decimal sourcePrice = Convert.ToDecimal(dr_sale["source_price"]);
                            decimal inprice = Convert.ToDecimal(dr_sale["in_price"]);
                            decimal discountRate = salePrice == 0 ? 0 : ((salePrice - inprice) / salePrice);
                            decimal disnow = sourcePrice == 0 ? (salePrice == 0 ? 1 : salePrice) : sourcePrice;

                            if (acctag == "0"
                                || (JfRate == "0"
                                    && ((plan_no.Length > 0) || (spec_flag == "vd")))
                                || (actvip == "1"
                                    && (spec_flag == "pv"))
                                || (JfRatePc == "0"
                                    && ((spec_flag == "pc") || (spec_flag == "pd")))
                                || (JfNoAcc == "1"
                                    && (plan_no.Length > 0)
                                    && (shift_no == "C"))
                                || (limitPriceFlag == "1"
                                        && ((limitPriceValueType == "0" && (salePrice / disnow) < limitPrice) || ((limitPriceValueType == "1" && discountRate < limitPrice))))
                                )
                            {
                                //执行折算规则并返回合并后的表格
                                bool re = false;
                                foreach (DataRow dr in dtReturnMoney.Rows)
                                {
                                    string brand = dr["item_brand"].ToString();
                                    if (brand == itemBrand)
                                    {

                                        dr["sale_money"] = Convert.ToDecimal(dr["sale_money"]) + Convert.ToDecimal(dr_sale["sale_money"]) * scoreVarValue;
                                        dr["base_sale_money"] = Convert.ToDecimal(dr["base_sale_money"]) + Convert.ToDecimal(dr_sale["sale_money"]);
                                        re = true;

                                        break;
                                    }
                                }
                                if (!re)
                                {
                                    DataRow dr = dtReturnMoney.NewRow();
                                    dr["sale_money"] = Convert.ToDecimal(dr_sale["sale_money"]) * scoreVarValue;
                                    dr["item_brand"] = itemBrand;
                                    dr["base_sale_money"] = Convert.ToDecimal(dr_sale["sale_money"]);
                                    dtReturnMoney.Rows.Add(dr);
                                }
                            }
                        }

                        foreach (DataRow dr_return in dr_returns)
                        {
                            //获取折扣系数信息
                            DataRow[] dr = dt_itemsVipAccFlag.Select("item_no = '" + dr_return["item_no"].ToString() + "'");
                            DataRow[] contarc = dt_scorerule_jm.Select("item_no = '" + dr_return["item_no"].ToString() + "'");
                            decimal scoreVarValue = contarc.Length > 0 ? Convert.ToDecimal(contarc[0]["var_value"]) : 1;

                            string brand = dr[0]["item_brand"].ToString();

                            string acctag = dr[0]["vip_acc_flag"].ToString(); //商品积分规则
                            string plan_no = dr_return["plan_no"] == null ? "" : dr_return["plan_no"].ToString();//方案代码
                            string spec_flag = dr_return["spec_flag"] == null ? "" : dr_return["spec_flag"].ToString();//特价标志
                            string shift_no = dr_return["shift_no"] == null ? "" : dr_return["shift_no"].ToString();//券类型
                                                                                                                    //新增金额
                            decimal salePrice = Convert.ToDecimal(dr_return["sale_price"]);
                            decimal sourcePrice = Convert.ToDecimal(dr_return["source_price"]);
                            decimal inprice = Convert.ToDecimal(dr_return["in_price"]);
                            decimal discountRate = salePrice == 0 ? 0 : ((salePrice - inprice) / salePrice);
                            decimal disnow = sourcePrice == 0 ? (salePrice == 0 ? 1 : salePrice) : sourcePrice;
                            if (acctag == "1" && salePrice != 0)
                            {
                                if (JfRate == "0" && plan_no.Length == 0 && spec_flag != "vd"
                                    || JfRate == "1")
                                {
                                    if (actvip == "1" && spec_flag != "pv"
                                        || actvip == "0")
                                    {
                                        if (plan_no.Length == 0 || (plan_no.Length > 0 && (JfNoAcc == "0" || (JfNoAcc == "1" && shift_no != "C"))))
                                        {
                                            if (JfRatePc == "0" && spec_flag != "pc" && spec_flag != "pd"
                                                 || JfRatePc == "1")
                                            {
                                                if (limitPriceFlag == "0" || limitPriceFlag == "1" && ((limitPriceValueType == "0" && (salePrice / disnow) >= limitPrice) || (limitPriceValueType == "1" && discountRate >= limitPrice)))
                                                {
                                                    bool re = false;
                                                    foreach (DataRow drd in dtReturnMoney.Rows)
                                                    {
                                                        string bre = drd["item_brand"].ToString();
                                                        if (bre == brand)
                                                        {

                                                            drd["sale_money"] = Convert.ToDecimal(drd["sale_money"]) + Convert.ToDecimal(dr_return["sale_money"]) * scoreVarValue;
                                                            drd["base_sale_money"] = Convert.ToDecimal(drd["base_sale_money"]) + Convert.ToDecimal(dr_return["sale_money"]);
                                                            re = true;

                                                            break;
                                                        }
                                                    }
                                                    if (!re)
                                                    {
                                                        DataRow drre = dtReturnMoney.NewRow();
                                                        drre["sale_money"] = Convert.ToDecimal(dr_return["sale_money"]) * scoreVarValue;
                                                        drre["item_brand"] = brand;
                                                        drre["base_sale_money"] = Convert.ToDecimal(dr_return["sale_money"]);
                                                        dtReturnMoney.Rows.Add(drre);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Empty or "0" selects the first scoring path: GetMinVipAmt with true,
                        // then GetMaxVipCls and GetVipSet as in the item_clsno mode. Any other
                        // value passes false and reads vip_num from GetVipSetBrand, keeping the
                        // amount from GetMinVipAmt.
                        bool singleLevelCost = string.IsNullOrEmpty(brand_one_level_6bit) || brand_one_level_6bit == "0";
                        foreach (DataRow dr in dtSaleMoney.Rows)
                        {
                            decimal actnum = 0;
                            int vipamtnum = 0;
                            decimal cur_vipaccnum = 0;
                            decimal cur_vipaccnum1 = 0;

                            decimal ssmoney = Convert.ToDecimal(dr["sale_money"]);
                            decimal ssmoney1 = Convert.ToDecimal(dr["base_sale_money"]);
                            string brand = dr["item_brand"].ToString();

                            if (singleLevelCost)
                            {  // 一级品牌积分
                                actnum = RetailGlobal.Bll.GetMinVipAmt(vipCardType, brand, jflx, true);
                            }
                            else
                            {  // 二级品牌积分
                                actnum = RetailGlobal.Bll.GetMinVipAmt(vipCardType, brand, jflx, false);
                            }
                            if (actnum != 0)
                            {
                                if (singleLevelCost)
                                {  // 一级品牌积分
                                    string maxvipsub = RetailGlobal.Bll.GetMaxVipCls(vipCardType, brand, jflx);
                                    DataTable dtvip = RetailGlobal.Bll.GetVipSet(vipCardType, brand, maxvipsub, actnum, jflx);
                                    if (!string.IsNullOrEmpty(maxvipsub))
                                        actnum = dtvip.Rows.Count > 0 ? Convert.ToInt32(dtvip.Rows[0]["vip_amt"]) : 0;
                                    vipamtnum = dtvip.Rows.Count > 0 ? Convert.ToInt32(dtvip.Rows[0]["vip_num"]) : 0;
                                }
                                else
                                {  // 二级品牌积分
                                    DataTable dtvip = RetailGlobal.Bll.GetVipSetBrand(vipCardType, brand, actnum, jflx);
                                    vipamtnum = dtvip.Rows.Count > 0 ? Convert.ToInt32(dtvip.Rows[0]["vip_num"]) : 0;
                                }
                                // Example: brand money 500, amount 100 and vip_num 3 give 15
                                // points for that brand.
                                cur_vipaccnum = ssmoney / actnum * vipamtnum;
                                cur_vipaccnum1 = ssmoney1 / actnum * vipamtnum;
                            }
                            else
                            {
                                if (spbmj != 0)
                                {
                                    cur_vipaccnum = ssmoney / spbmj;
                                    cur_vipaccnum1 = ssmoney1 / spbmj;
                                }
                            }

                            vipaccnum = vipaccnum + cur_vipaccnum;
                            vipaccnum1 = vipaccnum1 + cur_vipaccnum1;
                        }

                        // Brand groups of excluded and returned money are scored on the same path
                        // and then subtracted.
                        foreach (DataRow dr in dtReturnMoney.Rows)
                        {
                            decimal actnum = 0;
                            int vipamtnum = 0;
                            decimal cur_vipaccnum = 0;
                            decimal cur_vipaccnum1 = 0;

                            decimal ssmoney = Convert.ToDecimal(dr["sale_money"]);
                            decimal ssmoney1 = Convert.ToDecimal(dr["base_sale_money"]);
                            string brand = dr["item_brand"].ToString();

                            if (singleLevelCost)
                            {  // 一级品牌积分
                                actnum = RetailGlobal.Bll.GetMinVipAmt(vipCardType, brand, jflx, true);
                            }
                            else
                            {  // 二级品牌积分
                                actnum = RetailGlobal.Bll.GetMinVipAmt(vipCardType, brand, jflx, false);
                            }
                            if (actnum != 0)
                            {
                                if (singleLevelCost)
                                {  // 一级品牌积分
                                    string maxvipsub = RetailGlobal.Bll.GetMaxVipCls(vipCardType, brand, jflx);
                                    DataTable dtvip = RetailGlobal.Bll.GetVipSet(vipCardType, brand, maxvipsub, actnum, jflx);
                                    if (!string.IsNullOrEmpty(maxvipsub))
                                        actnum = dtvip.Rows.Count > 0 ? Convert.ToInt32(dtvip.Rows[0]["vip_amt"]) : 0;
                                    vipamtnum = dtvip.Rows.Count > 0 ? Convert.ToInt32(dtvip.Rows[0]["vip_num"]) : 0;
                                }
                                else
                                {
                                    DataTable dtvip = RetailGlobal.Bll.GetVipSetBrand(vipCardType, brand, actnum, jflx);
                                    vipamtnum = dtvip.Rows.Count > 0 ? Convert.ToInt32(dtvip.Rows[0]["vip_num"]) : 0;
                                }
                                cur_vipaccnum = ssmoney / actnum * vipamtnum;
                                cur_vipaccnum1 = ssmoney1 / actnum * vipamtnum;
                            }
                            else
                            {
                                if (spbmj != 0)
                                {
                                    cur_vipaccnum = ssmoney / spbmj;
                                    cur_vipaccnum1 = ssmoney1 / spbmj;
                                }
                            }

                            vipaccnum = vipaccnum - cur_vipaccnum;
                            vipaccnum1 = vipaccnum1 - cur_vipaccnum1;
                        }
                        #endregion
                    }
                    #endregion

                    //是否绑定归属会员
                    string isJsVipSta = RetailGlobal.Bll.GetJfType(vipCardType, "pos_record_vip");

                    //开启积分取整
                    string vipAccInt = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_acc_int") ?? "0";

                    //会员积分时确定计算小计重量
                    string posVipItemPnt = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vipitem_point") ?? "0";

                    //会员生日倍数时间
                    string vipJfBirthDay = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_birthday") ?? "";
                    //会员生日当月倍数
                    string vipJfBirthDayZy = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_birthday_num") ?? "";
                    //会员生日某月倍数
                    string vipJfBirthDayMonth = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_multiple") ?? "";
                    //生日周倍数
                    string vipJfBirthDayYear = RetailGlobal.Bll.GetJfType(vipCardType, "pos_vip_week") ?? "";

                    //会员积分时累计父卡积分
                    string fatherJfZjffk = RetailGlobal.Bll.GetJfType(vipCardType, "pos_father_jf");

                    decimal jfssje = 0; //积分消费金额，表示该会员本次消费中可以参与积分赠送的商品消费总额（排除商品设置了不参与积分的部分）
                    decimal jfsrje = 0; //积分赠送金额，表示该会员本次消费中不可以参与积分赠送的商品消费总额
                    // Payment ways whose jf_flag is '1' are the ones whose amounts earn points.
                    List<MODEL.t_bd_payment_info> payments = RetailGlobal.Bll.GetPaymentInfo("jf_flag='1'");
                    List<string> jfpays = new List<string>();
                    foreach (var payment in payments)
                    {
                        jfpays.Add(payment.pay_way);
                    }
                    // Splits the A and B payments into eligible and ineligible totals. A payment
                    // on an eligible way with the shown memo text and a zero amount forces jfssje
                    // to 1 and jfsrje to 0 and stops the loop, so no proration happens.
                    foreach (var dr in dt_pay.Select("sell_way='A' or sell_way='B'"))
                    {
                        string pay_way = dr["pay_way"].ToString();
                        var memo = dr["memo"].ToString();
                        var pay_amount = Convert.ToDecimal(dr["pay_amount"]);
                        if (jfpays.Contains(pay_way))
                        {
                            jfssje += pay_amount;
                            if (memo == "外送零钱" && pay_amount == 0)
                            {
                                jfssje = 1;
                                jfsrje = 0;
                                break;
                            }
                        }
                        else
                        {
                            jfsrje += pay_amount;
                        }
                    }

                    // No eligible payment means no rule points. Otherwise points shrink to the
                    // eligible share: eligible 80 and other 20 turn 50 points into 40. With no
                    // ineligible payment the points stay whole.
                    if (jfssje == 0)
                    {
                        vipaccnum = 0;
                        vipaccnum1 = 0;
                    }
                    else
                    {
                        if (jfsrje != 0)
                        {
                            vipaccnum = jfssje / (jfssje + jfsrje) * vipaccnum;
                            vipaccnum1 = jfssje / (jfssje + jfsrje) * vipaccnum1;
                        }
                    }

                    // Today's date in the Chinese lunisolar calendar. GetMonth counts the leap
                    // month as a month of its own, so in a leap year the months from the leap
                    // month on are shifted down by one. With leap month 5, month numbers 5 and 6
                    // become 4 and 5, which puts the leap month on the number of the month before
                    // it.
                    ChineseLunisolarCalendar chinese_date = new ChineseLunisolarCalendar();
                    int iYear = chinese_date.GetYear(DateTime.Now);
                    int iMonth = chinese_date.GetMonth(DateTime.Now);
                    int iLeap = chinese_date.GetLeapMonth(iYear);
                    if (iLeap > 0 && iMonth >= iLeap) iMonth--;
                    int iDay = chinese_date.GetDayOfMonth(DateTime.Now);
                    // Member row looked up by card_id. bth_flag chooses the lunar or Gregorian
                    // comparison, and birthday holds the stored date.
                    DataTable dtVipInfo = RetailGlobal.Bll.GetVipInfoByID(_frmMain.VipInfo.card_id);
                    string mixed = dtVipInfo.Rows[0]["bth_flag"].ToString();
                    // A member with no birthday gets a placeholder whose month and day never
                    // match.
                    string blr = dtVipInfo.Rows[0]["birthday"] != DBNull.Value ? Convert.ToDateTime(dtVipInfo.Rows[0]["birthday"]).ToString("yyyy-MM-dd") : "1900-00-00";
                    string nowrq = DateTime.Now.ToString("yyyy-MM-dd");
                    // qrzj is the lunar date in the same yyyy-MM-dd shape as nowrq, so
                    // Substring(5) gives MM-dd and Substring(5, 2) gives MM for both. Example:
                    // lunar month 8, day 15 ends in "-08-15".
                    string qrzj = iYear.ToString() + "-" + iMonth.ToString("00") + "-" + iDay.ToString("00");
                    string fatherCard = dtVipInfo.Rows[0]["father_card"].ToString();
                    // With pos_vip_acc_int "1", both totals are truncated toward zero by the int
                    // cast: 12.9 becomes 12 and -3.7 becomes -3. The bonus below is computed from
                    // the truncated vipaccnum1.
                    if (vipAccInt == "1")
                    {
                        vipaccnum = (int)vipaccnum;
                        vipaccnum1 = (int)vipaccnum1;
                    }

                    // The base for every date bonus is the prorated, unweighted total, not the
                    // factor-weighted one.
                    decimal cur_vipaccnum0 = vipaccnum1;
                    decimal jfssje1 = 0;
                    decimal jfbl = 0;
                    if (!string.IsNullOrEmpty(vipJfBirthDay))//vip会员生日当天倍数
                    {
                        // In the setting text, a first character "1" turns the rule on, and
                        // everything from index 2 is the multiplier, with "0" read as 1. Example:
                        // "1|2" doubles the base.
                        if (vipJfBirthDay.Substring(0, 1) == "1")
                        {
                            jfbl = vipJfBirthDay.Substring(2, vipJfBirthDay.Length - 2) == "0" ? 1 : Convert.ToDecimal(vipJfBirthDay.Substring(2, vipJfBirthDay.Length - 2));
                            // bth_flag "1" compares the birthday's month and day with today's
                            // lunar month and day, and "0" compares them with today's Gregorian
                            // ones. Any other value never matches.
                            if (mixed == "1" && blr.Substring(5) == qrzj.Substring(5)
                                || mixed == "0" && blr.Substring(5) == nowrq.Substring(5))
                            {
                                // Each bonus rule below overwrites jfssje1 when it matches, so
                                // they do not add up. The last matching rule in the order birthday
                                // day, birthday month, day list, weekday sets the bonus.
                                jfssje1 = cur_vipaccnum0 * jfbl;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(vipJfBirthDayZy))//积分VIP会员生日当月倍数
                    {
                        if (vipJfBirthDayZy.Substring(0, 1) == "1")
                        {
                            // Same layout as the day rule. Only the two month digits are compared,
                            // so the bonus applies for the whole birthday month.
                            jfbl = vipJfBirthDayZy.Substring(2, vipJfBirthDayZy.Length - 2) == "0" ? 1 : Convert.ToDecimal(vipJfBirthDayZy.Substring(2, vipJfBirthDayZy.Length - 2));
                            if (mixed == "1" && blr.Substring(5, 2) == qrzj.Substring(5, 2)
                                || mixed == "0" && blr.Substring(5, 2) == nowrq.Substring(5, 2))
                            {
                                jfssje1 = cur_vipaccnum0 * jfbl;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(vipJfBirthDayMonth))//VIP会员生日月倍数
                    {
                        if (vipJfBirthDayMonth.Substring(0, 1) == "1")
                        {
                            // The day-list rule compares today's Gregorian day of month with a
                            // comma list and does not use the birthday. Example: "1|5,15|3" gives
                            // the list ",5,15," and multiplier 3, so the 15th matches. Without a
                            // "|", the whole text is the list and the multiplier is 2.
                            string jfl = vipJfBirthDayMonth.Substring(2);

                            jfbl = jfl.IndexOf("|") < 0 ? 2 : Convert.ToDecimal(jfl.Substring(jfl.IndexOf("|") + 1));
                            string str;
                            if (jfl.IndexOf("|") > 0)
                            {
                                str = "," + jfl.Substring(0, jfl.IndexOf("|")) + ",";
                            }
                            else
                            {
                                str = "," + jfl + ",";
                            }
                            // Commas on both sides stop partial matches: day 5 looks for ",5," and
                            // so does not match ",15,".
                            string blyf = "," + DateTime.Now.Day.ToString() + ",";
                            if (str.IndexOf(blyf) > -1)
                            {
                                jfssje1 = cur_vipaccnum0 * jfbl;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(vipJfBirthDayYear))//VIP会员生日周倍数
                    {
                        if (vipJfBirthDayYear.Substring(0, 1) == "1")
                        {
                            // The extra "|" makes the text end in a separator before Split.
                            // Example: "1|1,3|2" gives the day list "1,3" and multiplier 2.
                            string jfl = (vipJfBirthDayYear + "|");
                            string[] jfs = jfl.Split('|');
                            jfbl = Convert.ToDecimal(jfs[2]);

                            string blzjs = jfs[1] + ",";
                            // Weekdays are matched as Monday 1 through Saturday 6 with a trailing
                            // comma, and Sunday as "7". Example: the list "1,3" becomes "1,3,",
                            // which holds "1," on Monday and "3," on Wednesday.
                            string blrzjs = DateTime.Now.DayOfWeek != DayOfWeek.Sunday ? Convert.ToInt32(DateTime.Now.DayOfWeek).ToString() + "," : "7";
                            if (blzjs.IndexOf(blrzjs) > -1)
                            {
                                jfssje1 = cur_vipaccnum0 * jfbl;
                            }
                        }
                    }

                    string jfdbz = string.Empty;
                    // The bonus only raises points. It replaces vipaccnum1 when the base is
                    // nonzero and smaller in size than the bonus. Example: base 10 with multiplier
                    // 2 gives 20, while a multiplier of 0.5 gives 5 and is ignored.
                    if (Math.Abs(vipaccnum1) > 0 && Math.Abs(vipaccnum1) < Math.Abs(jfssje1))
                    {
                        vipaccnum1 = jfssje1;
                        jfdbz = "1";
                    }

                    if (jfdbz == "1")
                    {
                        // When the bonus wins, the weighted total is replaced by the bonus, so the
                        // score-rule weighting is dropped for this sale.
                        vipaccnum = vipaccnum1;
                    }


                    decimal giftScore = 0;
                    // Builds a quoted list for GetGiftScore. Items 1001 and 1002 give
                    // '1001','1002','' where the trailing empty entry comes from the closing quote
                    // added after the loop.
                    string item_nos = "'";
                    string saleWay = string.Empty;
                    decimal item_money = 0;
                    decimal item_qty = 0;
                    // Sums the money and quantity of A and B rows alike; no sign is applied by
                    // sell_way here.
                    foreach (var dr in dt_sale.Select("sell_way in ('A','B')"))
                    {
                        string item_no = dr["item_no"].ToString();
                        item_nos = item_nos + item_no + "','";
                        // Only the last row's sell_way is kept, so a mixed sale passes whichever
                        // way its last A or B row has.
                        saleWay = dr["sell_way"].ToString();
                        item_money += Convert.ToDecimal(dr["sale_money"]);
                        item_qty += Convert.ToDecimal(dr["sale_qnty"]);
                    }
                    item_nos = item_nos + "'";
                    // Gift points are looked up twice, once by total money with "0" and once by
                    // total quantity with "1". They are added after proration and the date bonus,
                    // so neither of those affects them.
                    giftScore += RetailGlobal.Bll.GetGiftScore(item_nos, RetailGlobal.BranchNo, vipCardType, saleWay, item_money, "0");
                    giftScore += RetailGlobal.Bll.GetGiftScore(item_nos, RetailGlobal.BranchNo, vipCardType, saleWay, item_qty, "1");
                    vipaccnum += giftScore;
                }
                #endregion

                #region 单笔交易最高积分
                decimal highestScore = vipaccnum;

                // An empty cap setting means no cap. A first character "1" turns the cap on, and
                // the text from index 2 is the limit. Example: "1|500" caps a sale at 500 points.
                // Only positive totals above the limit are cut; negative totals pass unchanged.
                string highestscore = RetailGlobal.Bll.GetSystemVarValue("one_highest_score");
                highestscore = highestscore == "" ? "0" : highestscore;
                decimal highestnum = 0;

                if (highestscore != "0")
                {
                    string vipscorecon = highestscore.Substring(0, 1);
                    if (vipscorecon == "1")
                    {
                        highestnum = Convert.ToDecimal(highestscore.Substring(2));
                    }
                }
                // A limit of 0 or less leaves the points uncapped.
                if (highestnum > 0 && highestScore > highestnum)
                {
                    highestScore = highestnum;
                }

                decimal saleamount = 0;
                // Only the first pay row's sell_way and sale_amount are read, and a B row makes
                // the recorded amount negative.
                if (dt_pay.Rows[0]["sell_way"].ToString() == "B")
                {
                    saleamount = -Convert.ToDecimal(dt_pay.Rows[0]["sale_amount"]);
                }
                else
                {
                    saleamount = Convert.ToDecimal(dt_pay.Rows[0]["sale_amount"]);
                }

                // Uses the first pay row's oper_date text when present, otherwise the current
                // time.
                string voucherTime = dt_pay.Rows[0]["oper_date"] != DBNull.Value ? dt_pay.Rows[0]["oper_date"].ToString() : DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                #endregion

                // For return sales, a system setting can replace the points after capping, so
                // these values are not capped. Return by original order takes precedence over
                // return by rate. Both need a voucher_no, and the order path replaces the value
                // only when VipaccRebyOrder sets b to true.
                if (_frmMain.CurSaleWay == PosSaleWay.Return)
                {
                    if (RetailGlobal.Bll.GetSystemVarValue("vipacc_rebyorder") == "1")//是否按原销售单退货
                    {
                        if (!string.IsNullOrEmpty(voucher_no))
                        {
                            bool b = false;
                            decimal dsp = RetailGlobal.ServerBll.VipaccRebyOrder(voucher_no, _frmMain.VipInfo.card_id, dt_sale, ref b);
                            if (b) highestScore = dsp;
                        }
                    }
                    else if (RetailGlobal.Bll.GetSystemVarValue("vipacc_rebyrate") == "1")//是否退货同比例退货赠送积分
                    {
                        if (!string.IsNullOrEmpty(voucher_no))
                        {
                            highestScore = RetailGlobal.ServerBll.VipaccRebyRate(voucher_no, _frmMain.VipInfo.card_id, dt_pay);
                        }
                    }
                }

                //积分
                RetailGlobal.ServerBll.InsertVipAccList(_frmMain.VipInfo.card_id, vipCardNo, vipCardType, RetailGlobal.BranchNo,
                    flow_no, highestScore, RetailGlobal.CashierNo, voucherTime, saleamount);
                // The returned value is the same one written to the points record, including any
                // cap or return replacement.
                vipaccnum = highestScore;
            }
            catch (Exception ee)
            {
                // Any failure, such as a missing item row, a bad number in a setting or an empty
                // pay table, gives 0 points and is written to the error log. If it happens before
                // InsertVipAccList, no record is written.
                Gfunc.WriteErrorLog("计算会员积分失败:" + ee.ToString());
                vipaccnum = 0;
            }
            // 0 on the early exits and in the catch, otherwise the recorded value.
            return vipaccnum;
        }
    }
}
