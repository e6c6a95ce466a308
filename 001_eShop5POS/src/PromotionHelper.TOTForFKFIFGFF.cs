/*
 * Runs four promotion results that add gift or discount lines to the current sale in listSaleFlow
 * and then attach the plan to existing lines. Every method starts with the same steps. It returns
 * false when RetailGlobal.Bll.CheckSendBarcode rejects the plan row. It then opens FrmSend so the
 * cashier can pick rows and returns false if ArrSelectedRow comes back null. Each picked row is
 * turned into a sale line through GetItemInfo. The FK and FI paths split an amount across the
 * picked lines in proportion to unit price, and FK first requires a quantity threshold in the
 * sale. The FG and FF paths add the picked lines as deductions, and FF then binds the plan to
 * lines up to a computed quantity, splitting the line that crosses that quantity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public static partial class PromotionHelper
    {
        /// <summary>
        /// 执行分款金额的促销方案逻辑（金额除以赠送的行数）
        /// </summary>
        /// <param name="listSaleFlow">销售流水</param>
        /// <param name="allModel">商品模型</param>
        /// <param name="listItem">品号活动</param>
        /// <param name="planModel">促销方案执行模型</param>
        /// <returns></returns>
        public static bool ExecResultOfTOTForFK(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel)
        {
            // decXPPMoney is the amount to spread over the gift lines, decPronetMoney is the sum
            // of the unit prices of the kept rows, decSendMoney is the running total already
            // handed out, and intItemCount is how many picked rows survive the first pass.
            string strItemNo = string.Empty;
            decimal decQty = 0;
            decimal decXPPMoney = 0;
            decimal decPricePerItem = 0;
            decimal decSendMoney = 0;
            decimal decPronetMoney = 0;
            decimal decSalePrice = 0;
            int intItemCount = 0;
            // This check comes before any dialog, so a rejected plan returns false with
            // listSaleFlow unchanged.
            if (!RetailGlobal.Bll.CheckSendBarcode(planModel.plan_no, planModel.row_id))
            {
                return false;
            }
            int tmpCount = 0;
            bool flag = false;
            // dicRFlag maps each required item number to its minimum quantity.
            Dictionary<string, int> dicRFlag = new Dictionary<string, int>();
            int tmpI = 1;
            // Keys containing "MITEM" are paired with NIT1, NIT2, … in the order the keys are
            // enumerated, so the first such key found takes NIT1. For example, MITEM1="A" with
            // NIT1="3" gives A → 3. The values must be distinct, because Dictionary.Add throws on
            // a repeated key.
            foreach (var item in planModel.DicParm.Keys)
            {
                if (item.Contains("MITEM"))
                {
                    dicRFlag.Add(planModel.DicParm[item], int.Parse(planModel.DicParm["NIT" + tmpI]));
                    tmpI++;
                }
            }
            // tmpCount is reset for each item, so it is that item's quantity across its lines,
            // checked against the item's own threshold. With NIT1=3 and two lines of that
            // item at qty 2, it reaches 4 and qualifies.
            foreach (var item in dicRFlag.Keys)
            {
                tmpCount = 0;
                foreach (var itemModel in listSaleFlow)
                {
                    if (itemModel.item_no == item)
                    {
                        // Convert.ToInt32 rounds a fractional sale_qnty to the nearest integer,
                        // with halves going to the even value, so 2.5 counts as 2.
                        tmpCount += Convert.ToInt32(itemModel.sale_qnty);
                        if (tmpCount >= dicRFlag[item])
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                // One qualifying item is enough, so the outer loop stops as soon as the inner loop
                // has set flag.
                if (flag) break;
            }
            // When the plan has no MITEM keys, dicRFlag is empty and flag stays false, so the
            // method returns here without showing the dialog.
            if (!flag) return false;
            // For range flags W and O, the amount comes from the parameter named by rule_para,
            // with T1 as the fallback. For every other flag it is T1, or 0 when T1 is absent. A
            // zero amount turns the gift lines into deductions further down.
            if (planModel.range_flag == "W" || planModel.range_flag == "O")
            {
                if (planModel.DicParm.ContainsKey(planModel.rule_para))
                {
                    decXPPMoney = SIString.TryDec(planModel.DicParm[planModel.rule_para]);
                }
                else
                {
                    decXPPMoney = SIString.TryDec(planModel.DicParm["T1"]);
                }
            }
            else
            {
                if (planModel.DicParm.ContainsKey("T1"))
                {
                    decXPPMoney = SIString.TryDec(planModel.DicParm["T1"]);
                }
                else
                {
                    decXPPMoney = 0;
                }
            }
            FrmSend frmSend = new FrmSend(planModel, listSaleFlow);
            frmSend.ShowDialog();
            // A null selection ends the method before any line is added or any plan is bound.
            if (frmSend.ArrSelectedRow == null) return false;
            bool blAdded = false;
            int intAddedCount = 0;
            bool blDataGridViewRowsRemoveFlag = false;
            // The first pass exists because a proportional share needs the total of all kept unit
            // prices before the first line is priced. Rows dropped here are set to null so the
            // second pass skips them.
            if (frmSend.ArrSelectedRow.Length > 0)
            {
                for (int i = 0; i < frmSend.ArrSelectedRow.Length; i++)
                {
                    if (frmSend.ArrSelectedRow[i] != null)
                    {
                        intItemCount++;
                        strItemNo = SIString.TryStr(frmSend.ArrSelectedRow[i].Cells["item_no"].Value);
                        decQty = SIString.TryDec(frmSend.ArrSelectedRow[i].Cells["real_qty"].Value, 1);
                        // A row whose item cannot be resolved, or whose quantity is zero, is
                        // counted and then uncounted. It adds nothing to decPronetMoney, and the
                        // second pass skips it as well.
                        t_rm_saleflow saleflowModel = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, strItemNo, decQty,
                                RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType);
                        if (saleflowModel == null || decQty == 0)
                        {
                            intItemCount--;
                            continue;
                        }
                        // This sums the unit sale_price of every kept selected row. A row
                        // later dropped at the batch prompt still stays in this total, which is
                        // the denominator for the proportional split.
                        decPronetMoney += SIString.TryDec(saleflowModel.sale_price, 0);

                        // For stock_type "P" the chosen batch barcode and dates are written back
                        // into the grid cells. The second pass fetches a fresh model and restores
                        // them from those cells.
                        if (saleflowModel.stock_type == "P")
                        {
                            // 检查上条销售流水中的批次品号
                            while (true)
                            {
                                // The loop ends once a batch is taken, the single batch fails
                                // its check, or the cashier confirms not gifting. The last two
                                // drop the row.
                                var batchForm = new FrmItemBarCodeSelect(saleflowModel, PosSaleWay.Return, listSaleFlow);
                                if (1 == batchForm.GetBatchCount())
                                {
                                    if (!batchForm.OneBatchVerification())
                                    {
                                        blDataGridViewRowsRemoveFlag = true;
                                        break;
                                    }
                                    saleflowModel.item_barcode = batchForm._itemBarCode;
                                    saleflowModel.produce_date = batchForm._produceDate;
                                    saleflowModel.valid_date = batchForm._validDate;
                                    frmSend.ArrSelectedRow[i].Cells["item_barcode"].Value = batchForm._itemBarCode;
                                    frmSend.ArrSelectedRow[i].Cells["produce_date"].Value = batchForm._produceDate;
                                    frmSend.ArrSelectedRow[i].Cells["valid_date"].Value = batchForm._validDate;
                                    break;
                                }
                                if (batchForm.ShowDialog() == DialogResult.OK)
                                {
                                    saleflowModel.item_barcode = batchForm._itemBarCode;
                                    saleflowModel.produce_date = batchForm._produceDate;
                                    saleflowModel.valid_date = batchForm._validDate;
                                    frmSend.ArrSelectedRow[i].Cells["item_barcode"].Value = batchForm._itemBarCode;
                                    frmSend.ArrSelectedRow[i].Cells["produce_date"].Value = batchForm._produceDate;
                                    frmSend.ArrSelectedRow[i].Cells["valid_date"].Value = batchForm._validDate;
                                    break;
                                }
                                if (DialogResult.Yes == MessageBox.Show("确认不赠送批次商品？", RetailGlobal.AppTitle, 
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    blDataGridViewRowsRemoveFlag = true;
                                    break;
                                }
                            }
                            // A dropped row is nulled in ArrSelectedRow and taken off
                            // intItemCount, so it gets no share and no line.
                            if (blDataGridViewRowsRemoveFlag)
                            {
                                frmSend.ArrSelectedRow[i] = null;
                                intItemCount--;
                            }
                        }
                        // The flag is cleared after each row so a drop decision does not carry
                        // over to the next selected row.
                        if (blDataGridViewRowsRemoveFlag) blDataGridViewRowsRemoveFlag = false;
                    }
                }
                // The floor of 1 keeps the division from dividing by zero when every selected row
                // was dropped.
                if (intItemCount == 0)
                {
                    intItemCount = 1;
                }
                decPricePerItem = decXPPMoney / intItemCount;
            }
            // The second pass builds the lines that are added. intAddedCount counts the lines
            // actually added, so the remainder rule fires on the intItemCount-th one.
            for (int i = 0; i < frmSend.ArrSelectedRow.Length; i++)
            {
                if (frmSend.ArrSelectedRow[i] != null)
                {
                    strItemNo = SIString.TryStr(frmSend.ArrSelectedRow[i].Cells["item_no"].Value);
                    decQty = SIString.TryDec(frmSend.ArrSelectedRow[i].Cells["real_qty"].Value, 1);
                    // A zero quantity skips this row; the first pass already left it out of
                    // intItemCount and decPronetMoney.
                    if (decQty == 0) continue;
                    // A fresh model is fetched here. The first-pass model is discarded, and only
                    // its batch data survives through the grid cells.
                    t_rm_saleflow saleflowModel = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, strItemNo, decQty,
                            RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType);
                    if (saleflowModel != null)
                    {
                        saleflowModel.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleflowModel.item_no, saleflowModel.item_name);
                        decSalePrice = SIString.TryDec(saleflowModel.sale_price, 0);
                        // 赠金额赠品视为抵扣
                        if (decXPPMoney == 0) saleflowModel.sell_way = 'C';
                        // Every gift line gets shift_no "C", whatever the amount.
                        saleflowModel.shift_no = "C";
                        // If every kept price is zero, the amount is split evenly. Otherwise a
                        // zero-priced row gets 0 and other rows get amount × price / total. For
                        // example, with amount 10 and prices 2 and 8, the total is 10: the first
                        // row gets 10 × 2/10 = 2 and the last row gets 10 − 2 = 8.
                        if (decPronetMoney == 0)
                        {
                            if (intItemCount == 0)
                            {
                                intItemCount = 1;
                            }
                            decPricePerItem = decXPPMoney / intItemCount;
                        }
                        else if (decSalePrice == 0) decPricePerItem = 0;
                        else decPricePerItem = decXPPMoney * (decSalePrice / decPronetMoney);
                        // The last row added takes whatever
                        // the earlier rows left. With an amount of 10 over three equal rows, that
                        // gives 3.3333, 3.3333 and then 3.3334, so the parts add up exactly.
                        if (++intAddedCount == intItemCount)
                        {
                            decPricePerItem = decXPPMoney - decSendMoney;
                        }
                        if (saleflowModel.stock_type == "P")
                        {
                            saleflowModel.item_barcode = SIString.TryStr(frmSend.ArrSelectedRow[i].Cells["item_barcode"].Value);
                            saleflowModel.produce_date = SIString.TryDateTime(frmSend.ArrSelectedRow[i].Cells["produce_date"].Value, RetailGlobal.DefDateTime);
                            saleflowModel.valid_date = SIString.TryDateTime(frmSend.ArrSelectedRow[i].Cells["valid_date"].Value, RetailGlobal.DefDateTime);
                        }
                        saleflowModel.sale_man = RetailGlobal.SaleMan;
                        saleflowModel.sale_qnty = decQty;
                        // The number of decimal places is the digit at index 1 of
                        // PosSaleAmtPointF. decSendMoney adds the unrounded share, so the last
                        // row's remainder is taken from unrounded values.
                        saleflowModel.sale_money = Math.Round(decPricePerItem, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        // The plan result is stamped on the line before it joins listSaleFlow.
                        SetResultToSaleflowForTot(planModel, saleflowModel);
                        decSendMoney = decPricePerItem + decSendMoney;
                        listSaleFlow.Add(saleflowModel);
                        blAdded = true;
                    }
                }
            }
            // 绑定会员价
            decimal countT = 0;
            // Binding runs only if at least one gift line was added. T2 is a money budget spent
            // over all of listSaleFlow in list order, earlier lines as well as the new gift lines.
            // Each line that matches the plan's range takes the plan until the budget is used up.
            if (blAdded)
            {
                countT = SIString.TryDec(planModel.DicParm["T2"]);

                foreach (var item in listSaleFlow)
                {
                    // The loop stops once the budget reaches zero, so lines later in the list keep
                    // their current plan.
                    if (countT <= 0) break;
                    if (planModel != null)
                    {
                        if (planModel.range_flag == "A")
                        {
                            // 全场折无须判断是否为除外商品或品牌或者类别
                        }
                        else if (planModel.range_flag == "B")
                        {
                            string BRAND1 = planModel.DicParm["BRAND1"];// 品牌001
                            string item_brand = item.item_brand;
                            // Unless six-digit first-level brands are enabled, the item's brand is
                            // cut to the length of BRAND1 before comparing. A longer brand code
                            // then matches on its leading part.
                            if (!RetailGlobal.OpenBrandOneLevel6bit)
                            {
                                item_brand = SIString.SubChar(item.item_brand, BRAND1.Length);// 显示为20(一级品牌)
                            }
                            if (BRAND1 != item_brand)// 过滤掉不符合品牌的商品
                            {
                                continue;
                            }
                        }
                        else if (planModel.range_flag == "C")
                        {
                            string strCls = planModel.DicParm["CLS1"];// 分类商品
                            string item_cls = item.item_clsno;
                            // Class codes are compared on the length of the shorter one. With CLS1
                            // "0102", item class "010203" is cut to "0102" and matches. With item
                            // class "01", CLS1 is cut to "01" and matches too.
                            if (item.item_clsno.Length > strCls.Length)
                            {
                                item_cls = item.item_clsno.Substring(0, strCls.Length);
                            }
                            else
                            {
                                strCls = strCls.Substring(0, item.item_clsno.Length);
                            }
                            if (strCls != item_cls)// 过滤掉不符合分类
                            {
                                continue;
                            }
                        }
                        else if (planModel.range_flag == "I")
                        {
                            string ITEM1 = planModel.DicParm["ITEM1"];// 商品
                            if (item.item_no != ITEM1)// 过滤掉不符合分类
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // Any other range flag, W and O included, binds nothing here.
                            continue;
                        }
                        t_rm_plan_master_extend tpme = new t_rm_plan_master_extend();
                        tpme.PlanModel = planModel;
                        // has_spe_price keeps the line's unit price, rounded to the digit at index
                        // 1 of PosSalePrcPointF.
                        tpme.has_spe_price = Math.Round(item.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        // The line that crosses the budget is still bound. For example, with T2 =
                        // 50 and lines of 30 and 40, the first leaves 20, the second sets it to 0
                        // and is bound, and the loop then breaks.
                        if (item.sale_money <= countT)
                        {
                            countT = countT - item.sale_money;
                        }
                        else
                        {
                            countT = 0;
                        }

                        // CurPlan is replaced by this plan, and TotPlan keeps a record of every
                        // plan applied to the line.
                        item.CurPlan = tpme;
                        item.TotPlan.Add(tpme);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 执行分款金额的促销方案逻辑（设置打折）
        /// </summary>
        /// <param name="listSaleFlow">销售流水</param>
        /// <param name="allModel">商品模型</param>
        /// <param name="listItem">品号活动</param>
        /// <param name="planModel">促销方案执行模型</param>
        /// <returns></returns>
        public static bool ExecResultOfTOTForFI(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel)
        {
            // These fields play the same roles as in ExecResultOfTOTForFK. This path has no MITEM
            // quantity threshold, so passing CheckSendBarcode leads straight to choosing the
            // amount and showing the dialog.
            string strItemNo = string.Empty;
            decimal decQty = 0;
            decimal decXPPMoney = 0;
            decimal decPricePerItem = 0;
            decimal decSendMoney = 0;
            decimal decPronetMoney = 0;
            decimal decSalePrice = 0;
            int intItemCount = 0;
            if (!RetailGlobal.Bll.CheckSendBarcode(planModel.plan_no, planModel.row_id))
            {
                return false;
            }
            // The amount is chosen as in ExecResultOfTOTForFK: rule_para or T1 for range flags W
            // and O, otherwise T1 or 0.
            if (planModel.range_flag == "W" || planModel.range_flag == "O")
            {
                if (planModel.DicParm.ContainsKey(planModel.rule_para))
                {
                    decXPPMoney = SIString.TryDec(planModel.DicParm[planModel.rule_para]);
                }
                else
                {
                    decXPPMoney = SIString.TryDec(planModel.DicParm["T1"]);
                }
            }
            else
            {
                if (planModel.DicParm.ContainsKey("T1"))
                {
                    decXPPMoney = SIString.TryDec(planModel.DicParm["T1"]);
                }
                else
                {
                    decXPPMoney = 0;
                }
            }
            FrmSend frmSend = new FrmSend(planModel, listSaleFlow);
            frmSend.ShowDialog();
            if (frmSend.ArrSelectedRow == null) return false;
            bool blAdded = false;
            int intAddedCount = 0;
            bool blDataGridViewRowsRemoveFlag = false;
            // The first pass resolves and counts the rows and settles batches before any share is
            // priced, because the proportional split needs the full decPronetMoney.
            if (frmSend.ArrSelectedRow.Length > 0)
            {
                for (int i = 0; i < frmSend.ArrSelectedRow.Length; i++)
                {
                    if (frmSend.ArrSelectedRow[i] != null)
                    {
                        // Rows dropped at the batch prompt below are taken off the count
                        // again.
                        intItemCount++;
                        strItemNo = SIString.TryStr(frmSend.ArrSelectedRow[i].Cells["item_no"].Value);
                        decQty = SIString.TryDec(frmSend.ArrSelectedRow[i].Cells["real_qty"].Value, 1);
                        t_rm_saleflow saleflowModel = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, strItemNo, decQty,
                                RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType);
                        if (saleflowModel == null || decQty == 0)
                        {
                            intItemCount--;
                            continue;
                        }
                        // Only the unit sale_price is summed, without the quantity, so a row of 3
                        // pieces weighs the same as a row of 1 in the split.
                        decPronetMoney += SIString.TryDec(saleflowModel.sale_price, 0);

                        if (saleflowModel.stock_type == "P")
                        {
                            // 检查上条销售流水中的批次品号
                            while (true)
                            {
                                var batchForm = new FrmItemBarCodeSelect(saleflowModel, PosSaleWay.Return, listSaleFlow);
                                if (1 == batchForm.GetBatchCount())
                                {
                                    // A failed single-batch check drops the row, as the
                                    // refusal below does.
                                    if (!batchForm.OneBatchVerification())
                                    {
                                        blDataGridViewRowsRemoveFlag = true;
                                        break;
                                    }
                                    saleflowModel.item_barcode = batchForm._itemBarCode;
                                    saleflowModel.produce_date = batchForm._produceDate;
                                    saleflowModel.valid_date = batchForm._validDate;
                                    frmSend.ArrSelectedRow[i].Cells["item_barcode"].Value = batchForm._itemBarCode;
                                    frmSend.ArrSelectedRow[i].Cells["produce_date"].Value = batchForm._produceDate;
                                    frmSend.ArrSelectedRow[i].Cells["valid_date"].Value = batchForm._validDate;
                                    break;
                                }
                                if (batchForm.ShowDialog() == DialogResult.OK)
                                {
                                    saleflowModel.item_barcode = batchForm._itemBarCode;
                                    saleflowModel.produce_date = batchForm._produceDate;
                                    saleflowModel.valid_date = batchForm._validDate;
                                    frmSend.ArrSelectedRow[i].Cells["item_barcode"].Value = batchForm._itemBarCode;
                                    frmSend.ArrSelectedRow[i].Cells["produce_date"].Value = batchForm._produceDate;
                                    frmSend.ArrSelectedRow[i].Cells["valid_date"].Value = batchForm._validDate;
                                    break;
                                }
                                if (DialogResult.Yes == MessageBox.Show("确认不赠送批次商品？", RetailGlobal.AppTitle,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    blDataGridViewRowsRemoveFlag = true;
                                    break;
                                }
                            }
                            if (blDataGridViewRowsRemoveFlag)
                            {
                                frmSend.ArrSelectedRow[i] = null;
                                intItemCount--;
                            }
                        }
                        if (blDataGridViewRowsRemoveFlag) blDataGridViewRowsRemoveFlag = false;
                    }
                }
                // With no surviving rows, the count is forced to 1 so the division cannot divide
                // by zero.
                if (intItemCount == 0)
                {
                    intItemCount = 1;
                }
                decPricePerItem = decXPPMoney / intItemCount;
            }
            for (int i = 0; i < frmSend.ArrSelectedRow.Length; i++)
            {
                if (frmSend.ArrSelectedRow[i] != null)
                {
                    strItemNo = SIString.TryStr(frmSend.ArrSelectedRow[i].Cells["item_no"].Value);
                    decQty = SIString.TryDec(frmSend.ArrSelectedRow[i].Cells["real_qty"].Value, 1);
                    if (decQty == 0) continue;
                    t_rm_saleflow saleflowModel = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, strItemNo, decQty,
                            RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType);
                    if (saleflowModel != null)
                    {
                        saleflowModel.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleflowModel.item_no, saleflowModel.item_name);
                        decSalePrice = SIString.TryDec(saleflowModel.sale_price, 0);
                        // 赠金额赠品视为抵扣
                        if (decXPPMoney == 0) saleflowModel.sell_way = 'C';
                        saleflowModel.shift_no = "C";
                        // With zero total prices the share is even. Otherwise it follows the price
                        // ratio. For example, with amount 9 and prices 1, 2 and 3, the shares are
                        // 1.5, 3 and then the remainder 4.5.
                        if (decPronetMoney == 0)
                        {
                            if (intItemCount == 0)
                            {
                                intItemCount = 1;
                            }
                            decPricePerItem = decXPPMoney / intItemCount;
                        }
                        else if (decSalePrice == 0) decPricePerItem = 0;
                        else decPricePerItem = decXPPMoney * (decSalePrice / decPronetMoney);

                        // The last row added takes the remainder, so the shares add up to
                        // the amount before rounding.
                        if (++intAddedCount == intItemCount)
                        {
                            decPricePerItem = decXPPMoney - decSendMoney;
                        }
                        if (saleflowModel.stock_type == "P")
                        {
                            saleflowModel.item_barcode = SIString.TryStr(frmSend.ArrSelectedRow[i].Cells["item_barcode"].Value);
                            saleflowModel.produce_date = SIString.TryDateTime(frmSend.ArrSelectedRow[i].Cells["produce_date"].Value, RetailGlobal.DefDateTime);
                            saleflowModel.valid_date = SIString.TryDateTime(frmSend.ArrSelectedRow[i].Cells["valid_date"].Value, RetailGlobal.DefDateTime);
                        }
                        saleflowModel.sale_man = RetailGlobal.SaleMan;
                        saleflowModel.sale_qnty = decQty;
                        // The share is rounded to the decimal places given by the digit at index 1
                        // of PosSaleAmtPointF. The running total keeps the unrounded value.
                        saleflowModel.sale_money = Math.Round(decPricePerItem, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        SetResultToSaleflowForTot(planModel, saleflowModel);
                        decSendMoney = decPricePerItem + decSendMoney;
                        listSaleFlow.Add(saleflowModel);

                        // 套装商品
                        if (saleflowModel.combine_sta == "8" && GetSuitItems(saleflowModel)
                            && saleflowModel.suit_flag == "Y" && saleflowModel.suit_items != null && saleflowModel.suit_items.Count > 0)
                        {
                            // 展开套装品
                            foreach (var item in saleflowModel.suit_items)
                            {
                                // 修改套装商品
                                item.suit_flag = "N"; // 避免重复展开
                                item.suit_item_no = saleflowModel.item_no;
                                item.parent_flowid = saleflowModel.flow_id;
                                // Each suit component is appended after its parent. It points back
                                // to the parent through suit_item_no and parent_flowid, and
                                // suit_flag "N" keeps it from being expanded again.
                                listSaleFlow.Add(item);
                                // saleFlowid+1
                                item.flow_id = listSaleFlow.Count + 1;
                            }
                        }
                        blAdded = true;
                    }
                }
            }
            // 绑定会员价
            decimal countT = 0;
            // Suit components were added to listSaleFlow, so the T2 money budget below can also
            // bind them.
            if (blAdded)
            {
                countT = SIString.TryDec(planModel.DicParm["T2"]);

                foreach (var item in listSaleFlow)
                {
                    if (countT <= 0) break;
                    if (planModel != null)
                    {
                        if (planModel.range_flag == "A")
                        {
                            // 全场折无须判断是否为除外商品或品牌或者类别
                        }
                        else if (planModel.range_flag == "B")
                        {
                            string BRAND1 = planModel.DicParm["BRAND1"];// 品牌001
                            string item_brand = item.item_brand;
                            if (!RetailGlobal.OpenBrandOneLevel6bit)
                            {
                                item_brand = SIString.SubChar(item.item_brand, BRAND1.Length);// 显示为20(一级品牌)
                            }
                            if (BRAND1 != item_brand)// 过滤掉不符合品牌的商品
                            {
                                continue;
                            }
                        }
                        else if (planModel.range_flag == "C")
                        {
                            string strCls = planModel.DicParm["CLS1"];// 分类商品
                            string item_cls = item.item_clsno;
                            if (item.item_clsno.Length > strCls.Length)
                            {
                                item_cls = item.item_clsno.Substring(0, strCls.Length);
                            }
                            else
                            {
                                strCls = strCls.Substring(0, item.item_clsno.Length);
                            }
                            if (strCls != item_cls)// 过滤掉不符合分类
                            {
                                continue;
                            }
                        }
                        else if (planModel.range_flag == "I")
                        {
                            string ITEM1 = planModel.DicParm["ITEM1"];// 商品
                            if (item.item_no != ITEM1)// 过滤掉不符合分类
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }
                        t_rm_plan_master_extend tpme = new t_rm_plan_master_extend();
                        tpme.PlanModel = planModel;
                        tpme.has_spe_price = Math.Round(item.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        if (item.sale_money <= countT)
                        {
                            countT = countT - item.sale_money;
                        }
                        else
                        {
                            countT = 0;
                        }

                        item.CurPlan = tpme;
                        item.TotPlan.Add(tpme);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 执行分款金额的促销方案逻辑（赠送商品）
        /// </summary>
        /// <param name="listSaleFlow">销售流水</param>
        /// <param name="allModel">商品模型</param>
        /// <param name="listItem">品号活动</param>
        /// <param name="planModel">促销方案执行模型</param>
        /// <returns></returns>
        public static bool ExecResultOfTOTForFG(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel)
        {
            // There is no amount to spread on this path. Each picked row becomes a deduction line,
            // and the method returns true unless the gate, a null selection or a zero quantity
            // stops it.
            string strItemNo = string.Empty;
            decimal decQty = 0;
            if (!RetailGlobal.Bll.CheckSendBarcode(planModel.plan_no, planModel.row_id))
            {
                return false;
            }
            // This dialog is also given listItem, which the FK and FI paths do not pass.
            FrmSend frmSend = new FrmSend(planModel, listItem, listSaleFlow);
            frmSend.ShowDialog();
            if (frmSend.ArrSelectedRow == null) return false;
            bool blDataGridViewRowsRemoveFlag = false;
            for (int i = 0; i < frmSend.ArrSelectedRow.Length; i++)
            {
                if (frmSend.ArrSelectedRow[i] != null)
                {
                    strItemNo = SIString.TryStr(frmSend.ArrSelectedRow[i].Cells["item_no"].Value);
                    decQty = SIString.TryDec(frmSend.ArrSelectedRow[i].Cells["real_qty"].Value, 1);
                    // A zero quantity returns false at once. Lines added for earlier rows in this
                    // loop stay in listSaleFlow.
                    if (decQty == 0) return false;
                    t_rm_saleflow saleflowModel = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, strItemNo, decQty,
                            RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType);
                    if (saleflowModel != null)
                    {
                        saleflowModel.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleflowModel.item_no, saleflowModel.item_name);
                        // With one pass, the batch data goes straight onto the model, and the grid
                        // cells are not updated.
                        if (saleflowModel.stock_type == "P")
                        {
                            // 检查上条销售流水中的批次品号
                            while (true)
                            {
                                var batchForm = new FrmItemBarCodeSelect(saleflowModel, PosSaleWay.Return, listSaleFlow);
                                if (1 == batchForm.GetBatchCount())
                                {
                                    if (!batchForm.OneBatchVerification())
                                    {
                                        blDataGridViewRowsRemoveFlag = true;
                                        break;
                                    }
                                    saleflowModel.item_barcode = batchForm._itemBarCode;
                                    saleflowModel.produce_date = batchForm._produceDate;
                                    saleflowModel.valid_date = batchForm._validDate;
                                    break;
                                }
                                if (batchForm.ShowDialog() == DialogResult.OK)
                                {
                                    saleflowModel.item_barcode = batchForm._itemBarCode;
                                    saleflowModel.produce_date = batchForm._produceDate;
                                    saleflowModel.valid_date = batchForm._validDate;
                                    break;
                                }
                                if (DialogResult.Yes == MessageBox.Show("确认不赠送批次商品？", RetailGlobal.AppTitle,
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    blDataGridViewRowsRemoveFlag = true;
                                    break;
                                }
                            }
                        }
                        // A dropped row gets no line. Clearing the flag before continuing keeps
                        // the drop from applying to the next row.
                        if (blDataGridViewRowsRemoveFlag)
                        {
                            blDataGridViewRowsRemoveFlag = false;
                            continue;
                        }
                        // intTempIndex finds which gift slot this item fills. The first key
                        // containing "BARCODE" whose value equals the item number has its first
                        // seven characters removed, so "BARCODE3" gives 3. With no match, the
                        // index stays 1.
                        int intTempIndex = 1;
                        foreach (var item in planModel.DicParm)
                        {
                            // 赠品是从BARCODE1开始，数量R1/R2/R3
                            if (item.Key.Contains("BARCODE") && item.Value == strItemNo)
                            {
                                intTempIndex = SIString.TryInt(item.Key.Remove(0, 7));
                                break;
                            }
                        }

                        // 赠品视为抵扣
                        saleflowModel.sell_way = 'C';
                        // Unlike the FK and FI paths, sell_way is set to 'C' on every line here,
                        // whatever the plan amount.
                        saleflowModel.shift_no = "C";
                        saleflowModel.sale_man = RetailGlobal.SaleMan;
                        SetResultToSaleflowForTot(planModel, saleflowModel);
                        listSaleFlow.Add(saleflowModel);

                        // 套装商品
                        if (saleflowModel.combine_sta == "8" && GetSuitItems(saleflowModel)
                            && saleflowModel.suit_flag == "Y" && saleflowModel.suit_items != null && saleflowModel.suit_items.Count > 0)
                        {
                            // 展开套装品
                            foreach (var item in saleflowModel.suit_items)
                            {
                                // 修改套装商品
                                item.sell_way = saleflowModel.sell_way;
                                item.suit_flag = "N"; // 避免重复展开
                                item.suit_item_no = saleflowModel.item_no;
                                item.parent_flowid = saleflowModel.flow_id;
                                listSaleFlow.Add(item);
                                // saleFlowid+1
                                item.flow_id = listSaleFlow.Count + 1;
                            }
                        }
                        decimal decResult = 0;
                        if (planModel.range_flag == "O" || planModel.range_flag == "W")
                        {
                            decResult = decQty * SIString.TryDec(planModel.DicParm["T1"]);
                        }
                        else
                        {
                            decimal decOneArr = SIString.TryDec(planModel.DicParm["R" + intTempIndex]);
                            if (decOneArr == 0)
                            {
                                throw new Exception(String.Format("促销方案：{0}，存在异常数据，请到软件后台重新设置。", planModel.plan_no));
                            }
                            decResult = decQty / decOneArr * SIString.TryDec(planModel.DicParm["T1"]);
                        }
                    }
                }
            }
            // True is returned even when every row was dropped and no line was added.
            return true;
        }
        /// <summary>
        /// 执行分款金额的促销方案逻辑（赠送商品）
        /// </summary>
        /// <param name="listSaleFlow">销售流水</param>
        /// <param name="allModel">商品模型</param>
        /// <param name="listItem">品号活动</param>
        /// <param name="planModel">促销方案执行模型</param>
        /// <returns></returns>
        public static bool ExecResultOfTOTForFF(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel)
        {
            // This works like ExecResultOfTOTForFG for adding lines. It then binds the plan to
            // existing lines, up to a quantity worked out from the last added gift row.
            string strItemNo = string.Empty;
            decimal decQty = 0;
            if (!RetailGlobal.Bll.CheckSendBarcode(planModel.plan_no, planModel.row_id))
            {
                return false;
            }
            FrmSend frmSend = new FrmSend(planModel, listItem, listSaleFlow);
            frmSend.ShowDialog();
            if (frmSend.ArrSelectedRow == null) return false;
            bool blAdded = false;
            // decMoney is compared with and subtracted from sale_qnty below, so in the binding
            // step it works as a quantity budget, not a money total.
            decimal decMoney = 0;
            bool blDataGridViewRowsRemoveFlag = false;
            for (int i = 0; i < frmSend.ArrSelectedRow.Length; i++)
            {
                if (frmSend.ArrSelectedRow[i] != null)
                {
                    strItemNo = SIString.TryStr(frmSend.ArrSelectedRow[i].Cells["item_no"].Value);
                    decQty = SIString.TryDec(frmSend.ArrSelectedRow[i].Cells["real_qty"].Value, 1);
                    // A zero quantity returns false straight away, and any gift lines already
                    // added in this loop stay in the sale.
                    if (decQty == 0) return false;
                    t_rm_saleflow saleflowModel = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, strItemNo, decQty,
                            RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType);
                    if (saleflowModel != null)
                    {
                        saleflowModel.last_item_name = RetailGlobal.Bll.ItemNameFormat(saleflowModel.item_no, saleflowModel.item_name);
                        if (saleflowModel.stock_type == "P")
                        {
                            // 检查上条销售流水中的批次品号
                            while (true)
                            {
                                var batchForm = new FrmItemBarCodeSelect(saleflowModel, PosSaleWay.Return, listSaleFlow);
                                if (1 == batchForm.GetBatchCount())
                                {
                                    if (!batchForm.OneBatchVerification())
                                    {
                                        blDataGridViewRowsRemoveFlag = true;
                                        break;
                                    }
                                    saleflowModel.item_barcode = batchForm._itemBarCode;
                                    saleflowModel.produce_date = batchForm._produceDate;
                                    saleflowModel.valid_date = batchForm._validDate;
                                    break;
                                }
                                if (batchForm.ShowDialog() == DialogResult.OK)
                                {
                                    saleflowModel.item_barcode = batchForm._itemBarCode;
                                    saleflowModel.produce_date = batchForm._produceDate;
                                    saleflowModel.valid_date = batchForm._validDate;
                                    break;
                                }
                                if (DialogResult.Yes == MessageBox.Show("确认不赠送批次商品？", RetailGlobal.AppName,
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                                {
                                    blDataGridViewRowsRemoveFlag = true;
                                    break;
                                }
                            }
                        }
                        // A row dropped at the batch prompt gets no line and leaves decMoney and
                        // blAdded as they were.
                        if (blDataGridViewRowsRemoveFlag)
                        {
                            blDataGridViewRowsRemoveFlag = false;
                            continue;
                        }
                        // The slot index comes from the first BARCODE key whose value matches the
                        // item. Removing seven characters from "BARCODE2" leaves 2, and 1 is used
                        // when nothing matches.
                        int intTempIndex = 1;
                        foreach (var item in planModel.DicParm)
                        {
                            if (item.Key.Contains("BARCODE") && item.Value == strItemNo)
                            {
                                intTempIndex = SIString.TryInt(item.Key.Remove(0,7));
                                break;
                            }
                        }
                        // 赠品视为抵扣
                        saleflowModel.sell_way = 'C';
                        saleflowModel.shift_no = "C";
                        saleflowModel.sale_man = RetailGlobal.SaleMan;
                        SetResultToSaleflowForTot(planModel, saleflowModel);
                        listSaleFlow.Add(saleflowModel);
                        // decMoney is overwritten for each added row, so the last added row
                        // decides it. For W or O it is qty × T1, so qty 2 with T1 = 3 gives 6.
                        // Otherwise it is qty / R{index} × T1, so qty 4, R2 = 2 and T1 = 1 give 2.
                        // A zero R value throws.
                        if (planModel.range_flag == "O" || planModel.range_flag == "W")
                        {
                            decMoney = decQty * SIString.TryDec(planModel.DicParm["T1"]);
                        }
                        else
                        {
                            decimal decOneArr = SIString.TryDec(planModel.DicParm["R" + intTempIndex]);
                            if (decOneArr == 0)
                            {
                                throw new Exception(String.Format("促销方案：{0}，存在异常数据，请到软件后台重新设置。", planModel.plan_no));
                            }
                            decMoney = decQty / decOneArr * SIString.TryDec(planModel.DicParm["T1"]);
                        }
                        blAdded = true;
                    }
                }
            }
            // 绑定会员价
            if (blAdded)
            {
                // Split-off lines are collected here and appended after the loop, because adding
                // to listSaleFlow while it is being enumerated would make List<T> throw
                // InvalidOperationException.
                List<t_rm_saleflow> temp_listSaleFlow = new List<t_rm_saleflow>();
                foreach (var item in listSaleFlow)
                {
                    // The loop ends once the quantity budget is spent, so later lines stay
                    // unbound.
                    if (decMoney <= 0) break;
                    if (planModel != null)
                    {
                        if (planModel.range_flag == "A")
                        {
                            // 全场折无须判断是否为除外商品或品牌或者类别
                        }
                        else if (planModel.range_flag == "B")
                        {
                            string BRAND1 = planModel.DicParm["BRAND1"];// 品牌001
                            string item_brand = item.item_brand;
                            if (!RetailGlobal.OpenBrandOneLevel6bit)
                            {
                                item_brand = SIString.SubChar(item.item_brand, BRAND1.Length);// 显示为20(一级品牌)
                            }
                            if (BRAND1 != item_brand)// 过滤掉不符合品牌的商品
                            {
                                continue;
                            }
                        }
                        else if (planModel.range_flag == "C")
                        {
                            string strCls = planModel.DicParm["CLS1"];// 分类商品
                            string item_cls = item.item_clsno;
                            if (item.item_clsno.Length > strCls.Length)
                            {
                                item_cls = item.item_clsno.Substring(0, strCls.Length);
                            }
                            else
                            {
                                strCls = strCls.Substring(0, item.item_clsno.Length);
                            }
                            if (strCls != item_cls)// 过滤掉不符合分类
                            {
                                continue;
                            }
                        }
                        else if (planModel.range_flag == "I")
                        {
                            // Item numbers are gathered from ITEM1, ITEM2, … in the order the keys
                            // are enumerated. The counter only moves on after ITEMn is found, so
                            // ITEMn+1 is collected only if it comes after ITEMn in that order.
                            List<string> tmp = new List<string>();
                            int ix = 1;
                            foreach (string Item in planModel.DicParm.Keys)
                            {
                                string keRu = "ITEM" + ix.ToString();

                                if (keRu == Item)
                                {
                                    tmp.Add(planModel.DicParm[Item]);
                                    ix++;
                                }
                            }
                            if (!tmp.Contains(item.item_no))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            continue;
                        }

                        t_rm_plan_master_extend tpme = new t_rm_plan_master_extend();
                        tpme.PlanModel = planModel;
                        tpme.has_spe_price = Math.Round(item.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        // A line whose quantity fits in the remaining budget is bound whole, and
                        // its quantity is taken off the budget.
                        if (item.sale_qnty <= decMoney)
                        {
                            item.CurPlan = tpme;
                            item.TotPlan.Add(tpme);
                            decMoney -= item.sale_qnty;
                        }
                        else
                        {
                            // 如果这小行的数量大于应当打折扣的数量时要进行以下操作
                            t_rm_saleflow t1 = item.Clone() as t_rm_saleflow;
                            // The clone takes exactly the remaining quantity and is bound to the
                            // plan. For example, with a budget of 3 and a line of qty 5 at price
                            // 2, the clone gets qty 3 and sale_money 6.
                            t1.sale_qnty = decMoney;
                            t1.sale_money = t1.sale_qnty * t1.sale_price;
                            t1.source_money = t1.sale_qnty * t1.source_price;
                            t1.CurPlan = tpme;

                            // The original line keeps the rest: qty 2 and sale_money 4 in the same
                            // example. It is not given this plan, and the budget drops to 0, which
                            // ends the loop.
                            item.sale_qnty = item.sale_qnty - decMoney;
                            item.sale_money = item.sale_qnty * item.sale_price;
                            item.source_money = item.sale_qnty * item.source_price;
                            decMoney = 0;
                            t1.TotPlan.Add(tpme);
                            temp_listSaleFlow.Add(t1);
                        }
                    }
                }

                // The clones go at the end of the sale, after all existing lines, not next to the
                // line they were split from.
                foreach (var item in temp_listSaleFlow)
                {
                    listSaleFlow.Add(item);
                }
            }
            // True is returned whether or not any line was bound or split.
            return true;
        }
    }
}
