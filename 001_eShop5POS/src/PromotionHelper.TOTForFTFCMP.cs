/*
 * Three promotion executors read a plan's parameter dictionary and act on the current sale lines.
 * The first two build comma lists of items and counts from the plan's R and N entries. When the
 * rule calls for it, they multiply the counts by how many times the threshold is met, fetch
 * certificate rows from the server, and let the cashier issue them in FrmGiftCert, with accepted
 * numbers appended to RetailGlobal.GiftTempStr. Those two differ only in the rule codes they scale
 * for (FH against FC/FD) and in measuring Amt against Qty. The third works out a unit allowance,
 * picks the qualifying sale lines and applies the plan to them until the allowance is used,
 * splitting a line that holds more than is left.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using EVMETOR.MODEL;
using MODEL = EVMETOR.MODEL;
using Common = EVMETOR.Common;
using ICSharpCode.SharpZipLib.Zip;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    public static partial class PromotionHelper
    {
        //赠1次赠送活动
        public static bool ExecResultOfTOTForFT(List<t_rm_saleflow> listSaleFlow,
            GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, t_rm_vip_info vipInfo)
        {
            // itemNos and giftNos are parallel comma lists: position k of giftNos is the count for
            // the entry at position k of itemNos, and both go to the server as built here.
            // changeVal keeps the winning tier threshold for W and O plans.
            string itemNos = "";
            string giftNos = "";
            decimal changeVal = 0;
            // The loop body runs once, because every path either returns or reaches the break at
            // its end; it acts as a block the early returns can leave.
            while (true)
            {
                string RangeNo = string.Empty;
                //加一个实付金额RANGE_FLAG为W（金额满足多少金额）和O（满足其中一个金额就可以），和数量RANGE_FLAG为Q（满足数量）和O（满足其中一个）取最佳的金额/数量判断
                if (planModel.range_flag == "W")
                {
                    // Tiers are read as T1, T2, ... up to the first missing index; a tier whose
                    // value is the string "9999999" is passed over without ending the scan.
                    bool IsHaveNext = true;
                    int i = 1;
                    decimal maxAmount = 0;
                    while (IsHaveNext)
                    {
                        string pValue = "T" + i.ToString();
                        if (planModel.DicParm.ContainsKey(pValue))
                        {
                            if (planModel.DicParm[pValue] == "9999999")
                            {
                                i++;
                                continue;
                            }
                        }
                        else
                        {
                            IsHaveNext = false;
                            break;
                        }
                        //取满足连台阶里的最大值
                        if (SIString.TryDec(planModel.DicParm[pValue]) > maxAmount)
                        {
                            maxAmount = SIString.TryDec(planModel.DicParm[pValue]);
                            changeVal = maxAmount;
                            itemNos = "";
                            giftNos = "";
                            // The lists are rebuilt from scratch for the winning tier from keys
                            // such as R1_T2 and N1_T2. j runs from 1 to DicParm.Count, so a gap in
                            // the numbering is stepped over rather than ending the scan, and the N
                            // key is read whenever its R key exists.
                            int j = 1;
                            for (int m = 0; m < planModel.DicParm.Count; m++)
                            {
                                if (planModel.DicParm.ContainsKey("R" + j.ToString() + "_" + pValue))
                                {
                                    itemNos += (itemNos == "" ? "" : ",") + planModel.DicParm["R" + j.ToString() + "_" + pValue].ToString();
                                    giftNos += (giftNos == "" ? "" : ",") + planModel.DicParm["N" + j.ToString() + "_" + pValue].ToString();
                                }
                                j++;
                            }
                        }

                        i++;
                    }
                }
                else if (planModel.range_flag == "O")
                {
                    // Same tier scan as for W, but the lists come from the untiered keys R1/N1,
                    // R2/N2, ..., so every tier yields the same lists and only changeVal depends
                    // on which tier wins.
                    bool IsHaveNext = true;
                    int i = 1;
                    decimal maxAmount = 0;
                    while (IsHaveNext)
                    {
                        string pValue = "T" + i.ToString();
                        if (planModel.DicParm.ContainsKey(pValue))
                        {
                            if (planModel.DicParm[pValue] == "9999999")
                            {
                                i++;
                                continue;
                            }
                        }
                        else
                        {
                            IsHaveNext = false;
                            break;
                        }
                        //取满足连台阶里的最大值
                        if (SIString.TryDec(planModel.DicParm[pValue]) > maxAmount)
                        {
                            maxAmount = SIString.TryDec(planModel.DicParm[pValue]);
                            changeVal = maxAmount;
                            itemNos = "";
                            giftNos = "";
                            int j = 1;
                            for (int m = 0; m < planModel.DicParm.Count; m++)
                            {
                                if (planModel.DicParm.ContainsKey("R" + j.ToString()))
                                {
                                    itemNos += (itemNos == "" ? "" : ",") + planModel.DicParm["R" + j.ToString()].ToString();
                                    giftNos += (giftNos == "" ? "" : ",") + planModel.DicParm["N" + j.ToString()].ToString();
                                }
                                j++;
                            }
                        }

                        i++;
                    }
                }
                else
                {
                    // Other range flags take the untiered lists once; without at least one R entry
                    // there is nothing to give and the method returns false.
                    int j = 1;
                    for (int m = 0; m < planModel.DicParm.Count; m++)
                    {
                        if (planModel.DicParm.ContainsKey("R" + j.ToString()))
                        {
                            itemNos += (itemNos == "" ? "" : ",") + planModel.DicParm["R" + j.ToString()].ToString();
                            giftNos += (giftNos == "" ? "" : ",") + planModel.DicParm["N" + j.ToString()].ToString();
                        }
                        j++;
                    }
                    if (itemNos == "")
                    {
                        return false;
                    }

                    if (planModel.range_flag == "B")
                    {
                        if (planModel.DicParm.ContainsKey("BRAND1"))
                        {
                            RangeNo = SIString.TryStr(planModel.DicParm["BRAND1"]).Trim();
                        }
                    }
                    else if (planModel.range_flag == "C")
                    {
                        if (planModel.DicParm.ContainsKey("CLS1"))
                        {
                            RangeNo = SIString.TryStr(planModel.DicParm["CLS1"]).Trim();
                        }
                    }
                    else if (planModel.range_flag == "I")
                    {
                        if (planModel.DicParm.ContainsKey("ITEM1"))
                        {
                            RangeNo = SIString.TryStr(planModel.DicParm["ITEM1"]).Trim();
                        }
                    }
                    if (planModel.range_flag != "A" && RangeNo == string.Empty)
                    {
                        return false;
                    }
                }


                //判断是不是满T送O
                if (planModel.rule_no == "FH")
                {
                    //加b,a参数,b--对应该送跟着赠送品，a--每满b
                    //标准是：(商品种类或者数量) / T
                    //每满a送b
                    decimal a = 0;
                    // For FH, a is the per-step threshold. With giftNos "1,2", T1=100 and
                    // allModel.Amt=350 under flag A, multip is 3 and giftNos becomes "3,6". When
                    // multip is 0, or the rule is not FH, the counts go out as configured.
                    int multip = 0;

                    if (planModel.range_flag == "O" || planModel.range_flag == "W")
                    {
                        a = changeVal;
                    }
                    else if (planModel.DicParm.ContainsKey("T1"))
                    {
                        a = SIString.TryDec(planModel.DicParm["T1"]);
                    }
                    // A missing, zero or negative threshold ends here with false. This also covers
                    // W and O plans where every tier was skipped, since changeVal then stays 0.
                    if (a <= 0) return false;

                    if (planModel.range_flag == "A")
                    {
                        multip = (int)(allModel.Amt / a);
                    }
                    else if (planModel.range_flag == "B")
                    {
                        // Brand and class totals come from the precomputed group lists, taking the
                        // group whose GroupNo equals RangeNo; item plans use the single listItem
                        // group.
                        GroupModel bModel = listBrand.Find((GroupModel o) => { return o.GroupNo == RangeNo; });
                        multip = (int)(bModel.Amt / a);
                    }
                    else if (planModel.range_flag == "C")
                    {
                        GroupModel cModel = listCls.Find((GroupModel o) => { return o.GroupNo == RangeNo; });
                        multip = (int)(cModel.Amt / a);
                    }
                    else if (planModel.range_flag == "I")
                    {
                        multip = (int)(listItem.Amt / a);
                    }
                    else if (planModel.range_flag == "W" || planModel.range_flag == "O")
                    {
                        // For W and O the measured total comes from GetWOAmtQty over the sale
                        // lines rather than from a group model.
                        multip = (int)(GetWOAmtQty(listSaleFlow, planModel) / a);
                    }

                    if (multip > 0)
                    {
                        string ss = "";
                        foreach (string s in giftNos.Split(','))
                        {
                            // Convert.ToInt32 on a decimal rounds to the nearest whole number with
                            // ties to even, so a configured count of 2.5 becomes 2 before it is
                            // multiplied.
                            ss += (ss == "" ? "" : ",") + Convert.ToString(Convert.ToInt32(SIString.TryDec(s)) * multip);
                        }
                        giftNos = ss;
                    }

                }

                break;
            }

            // The server is checked only after the lists are built; when offline, a message is
            // shown and the method returns false without issuing anything.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show("断网状态，礼券发放功能无法正常操作，请稍后重试！", RetailGlobal.AppTitle);
                return false;
            }

            string strError = string.Empty;
            // A non-empty strError is shown to the cashier, but processing still goes on with
            // whatever table came back.
            DataTable giftDT = RetailGlobal.ServerBll.GetPosCertficateDataTable(itemNos, giftNos, RetailGlobal.BranchNo, out strError);

            if (!string.IsNullOrWhiteSpace(strError))
            {
                //弹出提示
                MessageBox.Show(strError, RetailGlobal.AppTitle);
            }
            if (giftDT != null && giftDT.Rows.Count > 0)
            {
                // IsMD turns true at the first row whose genType is not "0" and is handed to the
                // dialog with the lists and member info.
                bool IsMD = false;
                foreach (DataRow dr in giftDT.Rows)
                {
                    if (dr["genType"].ToString() != "0")
                    {
                        IsMD = true;
                        break;
                    }
                                    
                }
                FrmGiftCert FrmGiftCert1 = new FrmGiftCert(giftDT, itemNos, giftNos, IsMD, vipInfo);
                if (FrmGiftCert1.ShowDialog() == DialogResult.Yes)
                {
                    // Only a Yes result appends the dialog's certificate numbers to the shared
                    // GiftTempStr. The method returns true whether or not rows came back or the
                    // dialog was accepted.
                    RetailGlobal.GiftTempStr += (RetailGlobal.GiftTempStr == "" ? "" : ",") + FrmGiftCert1._strGiftCertNos;
                }
            }
            return true;
        }

        //赠1次赠送活动
        public static bool ExecResultOfTOTForFC(List<t_rm_saleflow> listSaleFlow,
            GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, t_rm_vip_info vipInfo)
        {
            // Same flow as the amount-based executor above, except that scaling applies to rule
            // codes FC and FD and thresholds are compared with quantities instead of amounts.
            string itemNos = "";
            string giftNos = "";
            decimal changeVal = 0;
            while (true)
            {
                string RangeNo = string.Empty;
                //加一个实付金额RANGE_FLAG为W（金额满足多少金额）和O（满足其中一个金额就可以），和数量RANGE_FLAG为Q（满足数量）和O（满足其中一个）取最佳的金额/数量判断
                if (planModel.range_flag == "W")
                {
                    bool IsHaveNext = true;
                    int i = 1;
                    decimal maxAmount = 0;
                    while (IsHaveNext)
                    {
                        string pValue = "T" + i.ToString();
                        if (planModel.DicParm.ContainsKey(pValue))
                        {
                            if (planModel.DicParm[pValue] == "9999999")
                            {
                                i++;
                                continue;
                            }
                        }
                        else
                        {
                            IsHaveNext = false;
                            break;
                        }
                        //取满足连台阶里的最大值
                        if (SIString.TryDec(planModel.DicParm[pValue]) > maxAmount)
                        {
                            maxAmount = SIString.TryDec(planModel.DicParm[pValue]);
                            changeVal = maxAmount;
                            itemNos = "";
                            giftNos = "";
                            int j = 1;
                            for (int m = 0; m < planModel.DicParm.Count; m++)
                            {
                                if (planModel.DicParm.ContainsKey("R" + j.ToString() + "_" + pValue))
                                {
                                    itemNos += (itemNos == "" ? "" : ",") + planModel.DicParm["R" + j.ToString() + "_" + pValue].ToString();
                                    giftNos += (giftNos == "" ? "" : ",") + planModel.DicParm["N" + j.ToString() + "_" + pValue].ToString();
                                }
                                j++;
                            }
                        }

                        i++;
                    }
                }
                else if (planModel.range_flag == "O")
                {
                    bool IsHaveNext = true;
                    int i = 1;
                    decimal maxAmount = 0;
                    while (IsHaveNext)
                    {
                        string pValue = "T" + i.ToString();
                        if (planModel.DicParm.ContainsKey(pValue))
                        {
                            if (planModel.DicParm[pValue] == "9999999")
                            {
                                i++;
                                continue;
                            }
                        }
                        else
                        {
                            IsHaveNext = false;
                            break;
                        }
                        //取满足连台阶里的最大值
                        if (SIString.TryDec(planModel.DicParm[pValue]) > maxAmount)
                        {
                            maxAmount = SIString.TryDec(planModel.DicParm[pValue]);
                            changeVal = maxAmount;
                            itemNos = "";
                            giftNos = "";
                            int j = 1;
                            for (int m = 0; m < planModel.DicParm.Count; m++)
                            {
                                if (planModel.DicParm.ContainsKey("R" + j.ToString()))
                                {
                                    itemNos += (itemNos == "" ? "" : ",") + planModel.DicParm["R" + j.ToString()].ToString();
                                    giftNos += (giftNos == "" ? "" : ",") + planModel.DicParm["N" + j.ToString()].ToString();
                                }
                                j++;
                            }
                        }

                        i++;
                    }
                }
                else
                {
                    int j = 1;
                    for (int m = 0; m < planModel.DicParm.Count; m++)
                    {
                        if (planModel.DicParm.ContainsKey("R" + j.ToString()))
                        {
                            itemNos += (itemNos == "" ? "" : ",") + planModel.DicParm["R" + j.ToString()].ToString();
                            giftNos += (giftNos == "" ? "" : ",") + planModel.DicParm["N" + j.ToString()].ToString();
                        }
                        j++;
                    }
                    if (itemNos == "")
                    {
                        return false;
                    }

                    if (planModel.range_flag == "B")
                    {
                        if (planModel.DicParm.ContainsKey("BRAND1"))
                        {
                            RangeNo = SIString.TryStr(planModel.DicParm["BRAND1"]).Trim();
                        }
                    }
                    else if (planModel.range_flag == "C")
                    {
                        if (planModel.DicParm.ContainsKey("CLS1"))
                        {
                            RangeNo = SIString.TryStr(planModel.DicParm["CLS1"]).Trim();
                        }
                    }
                    else if (planModel.range_flag == "I")
                    {
                        if (planModel.DicParm.ContainsKey("ITEM1"))
                        {
                            RangeNo = SIString.TryStr(planModel.DicParm["ITEM1"]).Trim();
                        }
                    }
                    if (planModel.range_flag != "A" && RangeNo == string.Empty)
                    {
                        return false;
                    }
                }


                //判断是不是满T送O
                if (planModel.rule_no == "FC" || planModel.rule_no == "FD")
                {
                    //加b,a参数,b--对应该送跟着赠送品，a--每满b
                    //标准是：(商品种类或者数量) / T
                    //每满a送b
                    decimal a = 0;
                    int multip = 0;

                    // Here a counts units: with T1=3 and a brand group Qty of 7 under flag B,
                    // multip is 2 and each gift count is doubled.
                    if (planModel.range_flag == "O" || planModel.range_flag == "W")
                    {
                        a = changeVal;
                    }
                    else if (planModel.DicParm.ContainsKey("T1"))
                    {
                        a = SIString.TryDec(planModel.DicParm["T1"]);
                    }
                    // As in the amount version, a missing or non-positive T1, or W/O plans with no
                    // usable tier, stop here with false.
                    if (a <= 0) return false;

                    if (planModel.range_flag == "A")
                    {
                        multip = (int)(allModel.Qty / a);
                    }
                    else if (planModel.range_flag == "B")
                    {
                        GroupModel bModel = listBrand.Find((GroupModel o) => { return o.GroupNo == RangeNo; });
                        multip = (int)(bModel.Qty / a);
                    }
                    else if (planModel.range_flag == "C")
                    {
                        GroupModel cModel = listCls.Find((GroupModel o) => { return o.GroupNo == RangeNo; });
                        multip = (int)(cModel.Qty / a);
                    }
                    else if (planModel.range_flag == "I")
                    {
                        multip = (int)(listItem.Qty / a);
                    }
                    else if (planModel.range_flag == "W" || planModel.range_flag == "O")
                    {
                        // The W and O total again comes from GetWOAmtQty, the same helper the
                        // amount-based executor divides by its threshold.
                        multip = (int)(GetWOAmtQty(listSaleFlow, planModel) / a);
                    }

                    if (multip > 0)
                    {
                        string ss = "";
                        foreach (string s in giftNos.Split(','))
                        {
                            ss += (ss == "" ? "" : ",") + Convert.ToString(Convert.ToInt32(SIString.TryDec(s)) * multip);
                        }
                        giftNos = ss;
                    }

                }

                break;
            }

            // Offline, nothing is fetched or issued and the method reports false, even though the
            // lists were already built.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show("断网状态，礼券发放功能无法正常操作，请稍后重试！", RetailGlobal.AppTitle);
                return false;
            }

            string strError = string.Empty;
            DataTable giftDT = RetailGlobal.ServerBll.GetPosCertficateDataTable(itemNos, giftNos, RetailGlobal.BranchNo, out strError);

            if (!string.IsNullOrWhiteSpace(strError))
            {
                //弹出提示
                MessageBox.Show(strError, RetailGlobal.AppTitle);
            }
            if (giftDT != null && giftDT.Rows.Count > 0)
            {
                bool IsMD = false;
                foreach (DataRow dr in giftDT.Rows)
                {
                    if (dr["genType"].ToString() != "0")
                    {
                        IsMD = true;
                        break;
                    }
                                    
                }
                // The dialog gets the scaled counts; when FC or FD did not apply, or multip was 0,
                // it gets the configured ones.
                FrmGiftCert FrmGiftCert1 = new FrmGiftCert(giftDT, itemNos, giftNos, IsMD, vipInfo);
                if (FrmGiftCert1.ShowDialog() == DialogResult.Yes)
                {
                    RetailGlobal.GiftTempStr += (RetailGlobal.GiftTempStr == "" ? "" : ",") + FrmGiftCert1._strGiftCertNos;
                }
            }
            return true;
        }

        public static bool ExecResultOfTOTForMP(List<t_rm_saleflow> listSaleFlow,
GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel,LogicalExpression specialExpression)
        {
            decimal sumParm1 = 0;
            decimal parm1 = 0;
            ArrayList alClsNo = new ArrayList();
            ArrayList alBrandNo = new ArrayList();
            ArrayList alItemNo = new ArrayList();
            while (true)
            {
                string RangeNo = string.Empty;
                if (planModel.range_flag == "O" || planModel.range_flag == "W" || planModel.range_flag == "I")
                {
                    int i = 1;
                    while (true)
                    {
                        //取赠送品种对应
                        string itemRange = "ITEM" + i.ToString();
                        if (!planModel.DicParm.ContainsKey(itemRange))
                        {
                            break;
                        }
                        alItemNo.Add(planModel.DicParm[itemRange]);
                        i++;
                    }
                    i = 1;
                    while (true)
                    {
                        string cls = "CLS" + i.ToString();
                        if (!planModel.DicParm.ContainsKey(cls))
                        {
                            break;
                        }
                        alClsNo.Add(planModel.DicParm[cls]);
                        i++;
                    }
                    i = 1;
                    while (true)
                    {
                        string brand = "BRAND" + i.ToString();
                        if (!planModel.DicParm.ContainsKey(brand))
                        {
                            break;
                        }
                        // Only brand codes are uppercased here; item codes are stored as
                        // configured and later compared with item_no.ToUpper().
                        alBrandNo.Add(planModel.DicParm[brand].ToUpper());
                        i++;
                    }

                    //额外判断基数T部分

                    bool IsHaveNext = true;
                    // Tier scan as in the gift executors, but the allowance comes from R{j} of the
                    // winning tier. With T1=3, R1=1, T2=5 and R2=2, tier T2 wins, sumParm1=5 and
                    // parm1=2; a winning tier without its R key leaves parm1 at 0.
                    int j = 1;
                    decimal maxAmount = 0;
                    while (IsHaveNext)
                    {
                        string pValue = "T" + j.ToString();
                        if (planModel.DicParm.ContainsKey(pValue))
                        {
                            if (planModel.DicParm[pValue] == "9999999")
                            {
                                j++;
                                continue;
                            }
                        }
                        else
                        {
                            IsHaveNext = false;
                            break;
                        }
                        //取满足连台阶里的最大值
                        if (SIString.TryDec(planModel.DicParm[pValue]) > maxAmount)
                        {
                            maxAmount = SIString.TryDec(planModel.DicParm[pValue]);
                            sumParm1 = maxAmount;
                            if (planModel.DicParm.ContainsKey("R" + j.ToString()))
                            {
                                parm1 = SIString.TryDec(planModel.DicParm["R" + j.ToString()]);
                            }
                            else
                            {
                                parm1 = 0;
                            }
                        }

                        j++;
                    }
                }
                else
                {
                    // Other flags take a single allowance from R1 and stop with false if it is
                    // missing or not positive.
                    if (planModel.DicParm.ContainsKey("R1"))
                    {
                        parm1 = SIString.TryDec(planModel.DicParm["R1"]);
                    }
                    if (parm1 <= 0) return false;

                    if (planModel.range_flag == "B")
                    {
                        if (planModel.DicParm.ContainsKey("BRAND1"))
                        {
                            RangeNo = SIString.TryStr(planModel.DicParm["BRAND1"]).Trim();
                        }
                    }
                    else if (planModel.range_flag == "C")
                    {
                        if (planModel.DicParm.ContainsKey("CLS1"))
                        {
                            RangeNo = SIString.TryStr(planModel.DicParm["CLS1"]).Trim();
                        }
                    }
                    else if (planModel.range_flag == "I")
                    {
                        if (planModel.DicParm.ContainsKey("ITEM1"))
                        {
                            RangeNo = SIString.TryStr(planModel.DicParm["ITEM1"]).Trim();
                        }
                    }
                    if (planModel.range_flag != "A" && RangeNo == string.Empty)
                    {
                        return false;
                    }
                }

                if (planModel.rule_no == "MP")
                {
                    int multip = 0; //倍数
                    decimal FeeQty = 0;
                    if (planModel.range_flag == "O" || planModel.range_flag == "W" || planModel.range_flag == "I")
                    {
                        FeeQty = sumParm1;
                    }
                    else if (planModel.range_flag == "A")
                    {
                        // Under A, B and C, FeeQty is the group's own quantity, so the division
                        // below gives 1 for any positive quantity and parm1 stays at R1.
                        FeeQty = allModel.Qty;
                    }
                    else if (planModel.range_flag == "B")
                    {
                        GroupModel bModel = listBrand.Find((GroupModel o) => { return o.GroupNo == RangeNo; });
                        FeeQty = bModel.Qty;
                    }
                    else if (planModel.range_flag == "C")
                    {
                        GroupModel cModel = listCls.Find((GroupModel o) => { return o.GroupNo == RangeNo; });
                        FeeQty = cModel.Qty;
                    }
                    // A zero FeeQty returns false here, as for O/W/I plans with no usable tier or
                    // a group with no quantity.
                    if (FeeQty <= 0) return false;

                    if (planModel.range_flag == "A")
                    {
                        multip = (int)(allModel.Qty / FeeQty);
                    }
                    else if (planModel.range_flag == "B")
                    {
                        GroupModel bItem = listBrand.Find((GroupModel o) => { return o.GroupNo == RangeNo; });
                        multip = (int)(bItem.Qty / FeeQty);

                    }
                    else if (planModel.range_flag == "C")
                    {
                        GroupModel cItem = listCls.Find((GroupModel o) => { return o.GroupNo == RangeNo; });
                        multip = (int)(cItem.Qty / FeeQty);
                    }
                    else if (planModel.range_flag == "W" || planModel.range_flag == "O" || planModel.range_flag == "I")
                    {
                        multip = (int)(GetWOAmtQty(listSaleFlow, planModel) / FeeQty);
                    }

                    if (multip > 0)
                    {
                        parm1 *= multip;
                    }
                }


                // MaxSaleQty only acts as a gate: when the measured total is 0, every line is
                // skipped below and the method ends with true without changing anything.
                decimal MaxSaleQty = 0; //合计数量
                if (planModel.range_flag == "A")
                {
                    MaxSaleQty = allModel.Qty;
                }
                else if (planModel.range_flag == "B")
                {
                    GroupModel brand = listBrand.Find((GroupModel o) => { return o.GroupNo == RangeNo; });
                    MaxSaleQty = brand.Qty;
                }
                else if (planModel.range_flag == "C")
                {
                    GroupModel cls = listCls.Find((GroupModel o) => { return o.GroupNo == RangeNo; });
                    MaxSaleQty = cls.Qty;
                }
                else if (planModel.range_flag == "W" || planModel.range_flag == "O" || planModel.range_flag == "I")
                {
                    MaxSaleQty = GetWOAmtQty(listSaleFlow, planModel);
                }
                List<t_rm_saleflow> ListXmmSaleFlow = new List<t_rm_saleflow>();
                foreach (t_rm_saleflow item in listSaleFlow)
                {
                    // Zero-price lines, lines with Gift_type "1" and lines with sell_way 'C' or
                    // 'B' never count toward the plan.
                    if (item.sale_price == 0 || item.Gift_type == "1" || item.sell_way == 'C' || item.sell_way == 'B' || MaxSaleQty == 0)
                    {
                        continue;
                    }
                    //1.特价商品不计算买满额赠（赠k活动现商家反映做产品问题，活动没有取消原价和做特价商品没有取消此活动导致卖出金额和金额不想符）
                    //2.没有参加过特价活动的商品
                    if (!RetailGlobal.IsSpePriceJoinFull && item.sale_price < item.source_price)
                    {
                        continue;
                    }

                    if (parm1 <= 0)
                    {
                        return false;
                    }

                    bool IsFeeSum = false;
                    if (planModel.range_flag == "A")
                    {
                        IsFeeSum = true;
                    }
                    else if (planModel.range_flag == "B")
                    {
                        // With OpenBrandOneLevel6bit set, the whole brand is compared with
                        // RangeNo; otherwise the brand first goes through SubChar with RangeNo's
                        // length.
                        if (RetailGlobal.OpenBrandOneLevel6bit)
                        {
                            if (SIString.CheckString(item.item_brand, RangeNo))
                            {
                                IsFeeSum = true;
                            }
                        }
                        else
                        {
                            if (SIString.CheckString(SIString.SubChar(item.item_brand, RangeNo.Length), RangeNo))
                            {
                                IsFeeSum = true;
                            }
                        }
                    }
                    else if (planModel.range_flag == "C")
                    {
                        // Class plans always use the SubChar form with RangeNo's length, whatever
                        // the brand setting.
                        if (SIString.CheckString(SIString.SubChar(item.item_clsno, RangeNo.Length), RangeNo))
                        {
                            IsFeeSum = true;
                        }
                    }
                    else if (planModel.range_flag == "I")
                    {
                        // Item plans compare the uppercased item_no with the ITEMn values as
                        // stored.
                        if (alItemNo.Contains(item.item_no.ToUpper()))
                        {
                            IsFeeSum = true;
                        }
                    }
                    else if (planModel.range_flag == "W" || planModel.range_flag == "O")
                    {
                        bool IsClsSum = false;
                        bool IsBrandSum = false;
                        // Class codes are tested at every even-length prefix: for "010203" the
                        // candidates are "01", "0102" and "010203", and a trailing odd character
                        // is never part of a candidate.
                        for (int i = 1; i <= item.item_clsno.Length / 2; i++)
                        {
                            if (alClsNo.Contains(item.item_clsno.Substring(0, 2 * i)))
                            {
                                IsClsSum = true;
                            }
                        }
                        if (!RetailGlobal.OpenBrandOneLevel6bit)
                        {
                            for (int i = 1; i <= item.item_brand.Length / 2; i++)
                            {
                                if (alBrandNo.Contains(item.item_brand.Substring(0, 2 * i)))
                                {
                                    IsBrandSum = true;
                                }
                            }
                            // When no even prefix matched and the brand has odd length, odd-length
                            // prefixes are tried as well: for "ABC", "A" and "ABC" after "AB"
                            // failed.
                            if (!IsBrandSum && item.item_brand.Length % 2 > 0)
                            {
                                for (int i = 1; i <= item.item_brand.Length / 2 + 1; i++)
                                {
                                    if (alBrandNo.Contains(item.item_brand.Substring(0, 2 * i - 1)))
                                    {
                                        IsBrandSum = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With OpenBrandOneLevel6bit set, only an exact brand match counts.
                            if (alBrandNo.Contains(item.item_brand))
                            {
                                IsBrandSum = true;
                            }
                        }
                        //且
                        if (planModel.range_flag == "W")
                        {
                            // W needs both a class match and a brand match; O accepts either one.
                            if (IsClsSum)
                            {
                                if (IsBrandSum)
                                {
                                    IsFeeSum = true;
                                }
                            }
                        }
                        else if (planModel.range_flag == "O")
                        {
                            if (IsClsSum || IsBrandSum)
                            {
                                IsFeeSum = true;
                            }
                        }

                    }

                    if (IsFeeSum)
                    {
                        if (IsFeeSum) //规则符合
                        {
                            ListXmmSaleFlow.Add(item);
                        }
                    }
                }

                // SortSalePrice decides which qualifying lines take the allowance first; the loop
                // below walks them in that order.
                ListXmmSaleFlow.Sort(SortSalePrice);
                for (int i = 0; i < ListXmmSaleFlow.Count; i++)
                {
                    t_rm_saleflow newSaleFlow = ListXmmSaleFlow[i];
                    // Each qualifying line is found again in listSaleFlow by item_no, sale_qnty
                    // and sale_price. Identical lines are interchangeable here, and lines already
                    // carrying this plan's number in CurPlan are passed over.
                    for (int j = 0; j < listSaleFlow.Count; j++)
                    {
                        t_rm_saleflow item = listSaleFlow[j];
                        //若这个促销已经调用此方式计算过，则不再重新计算
                        if (item.CurPlan != null && item.CurPlan.PlanModel.plan_no == planModel.plan_no)
                        {
                            continue;
                        }
                        if (item.item_no == newSaleFlow.item_no && item.sale_qnty == newSaleFlow.sale_qnty && item.sale_price == newSaleFlow.sale_price)
                        {
                            // Split example: with parm1=2 and a 5-unit line, a 2-unit clone gets
                            // the plan and is inserted before the original. The original keeps 3
                            // units, has spec_flag cleared and its money recalculated, and parm1
                            // drops to 0.
                            if (item.sale_qnty > parm1)
                            {
                                t_rm_saleflow NewSaelFlow = item.Clone() as t_rm_saleflow;
                                NewSaelFlow.sale_qnty = parm1;
                                SetResultToSaleflow(planModel, NewSaelFlow, 0);
                                if (NewSaelFlow.CurPlan != null && NewSaelFlow.sale_money <= 0)
                                {
                                    // A line that now carries a plan and whose sale_money ended at
                                    // zero or below is marked with shift_no "C".
                                    NewSaelFlow.shift_no = "C";
                                }
                                listSaleFlow.Insert(j, NewSaelFlow);
                                // After Insert the original sits at j+1; this step and the loop's
                                // own step move past both the clone and the original.
                                j++;
                                item.sale_qnty = item.sale_qnty - parm1;
                                item.spec_flag = string.Empty;
                                // Both amounts are rounded to the number of decimal places given
                                // by the digit at index 1 of RetailGlobal.PosSaleAmtPointF.
                                item.sale_money = Math.Round(item.sale_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                item.source_money = Math.Round(item.source_price * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                parm1 = 0;
                            }
                            else
                            {
                                // A line no larger than what is left is promoted whole: with
                                // parm1=3 and a 1-unit line, parm1 falls to 2 and the scan goes on
                                // to the next match.
                                SetResultToSaleflow(planModel, item, 0);
                                parm1 -= item.sale_qnty;
                                if (item.CurPlan != null && item.sale_money <= 0)
                                {
                                    item.shift_no = "C";
                                }
                            }
                        }
                        // Both loops stop as soon as the allowance is used up, so later qualifying
                        // lines keep their current pricing.
                        if (parm1 <= 0)
                        {
                            break;
                        }
                    }
                    if (parm1 <= 0)
                    {
                        break;
                    }
                }
                break;
            }
            // True is returned once the single pass ends, even if no line was changed.
            return true;
        }
    }
}
