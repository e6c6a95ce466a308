/*
 * Chooses which promotion plans apply and expands combo items for sale. GetBestPromotion groups
 * plans that share a rule and a scope (all goods, one brand, one class, one item, or a combined
 * key for O and W scopes), handles each group once through its first member, sorts FI, FG and FK
 * groups, then walks each group holding one plan and pushing plans into the result as each rule's
 * policy releases them, adding the last held plan at the end. GetSuitItems loads a combo item's
 * component lines and either refuses the sale with a message box or attaches them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 获取最优活动处理
    /// </summary>
    public static partial class PromotionHelper
    {
        /// <summary>
        /// Returns the chosen plans group by group. Per-group state (t1, r1, tempR1, tempDt,
        /// tempPlan) is declared inside the outer loop, so every group starts fresh; the return
        /// value of errShow is ignored.
        /// </summary>
        public static List<t_rm_plan_master_extend> GetBestPromotion(List<t_rm_plan_master_extend> listMasterEx, Func<String, bool> errShow)
        {
            List<t_rm_plan_master_extend> listFinish = new List<t_rm_plan_master_extend>();
            // Keys of groups already handled: two FI plans scoped to brand "B01" both give
            // "FI,B,B01", so only the first builds the group and the second is skipped.
            List<String> lstosb = new List<string>();
            foreach (t_rm_plan_master_extend planMaster in listMasterEx)
            {
                String orstr = String.Empty;
                // Any exception while building the key is caught so that only this plan is
                // skipped; the message is logged with its stack trace and passed to errShow.
                try
                {
                    if (planMaster.PlanModel.range_flag.Equals("A"))//全部
                        orstr = string.Format("{0},{1},ALL", planMaster.PlanModel.rule_no, planMaster.PlanModel.range_flag);
                    else if (planMaster.PlanModel.range_flag.Equals("B"))
                        orstr = string.Format("{0},{1},{2}", planMaster.PlanModel.rule_no, planMaster.PlanModel.range_flag, planMaster.PlanModel.DicParm["BRAND1"]);
                    else if (planMaster.PlanModel.range_flag.Equals("C"))
                        orstr = string.Format("{0},{1},{2}", planMaster.PlanModel.rule_no, planMaster.PlanModel.range_flag, planMaster.PlanModel.DicParm["CLS1"]);
                    else if (planMaster.PlanModel.range_flag.Equals("I"))
                        orstr = string.Format("{0},{1},{2}", planMaster.PlanModel.rule_no, planMaster.PlanModel.range_flag, planMaster.PlanModel.DicParm["ITEM1"]);
                    else if (planMaster.PlanModel.range_flag.Equals("O") || planMaster.PlanModel.range_flag.Equals("W"))
                        orstr = GetClsBrandOWStr(planMaster.PlanModel.DicParm);
                }
                catch (Exception ex)
                {
                    string msg = string.Format("促销单据【{0}】不能使用。错误,{1}", planMaster.PlanModel.plan_no, ex.Message);
                    Gfunc.WriteErrorLog(string.Format("{0};{1}", msg, ex.StackTrace));
                    errShow(msg);
                    continue;
                }
                if (lstosb.Contains(orstr)) continue;
                lstosb.Add(orstr);
                List<t_rm_plan_master_extend> listMaster = null;

                #region 查询满足类型促销

                // Members share rule_no and range_flag and, for B, C and I, the same scope value;
                // the ContainsKey test short-circuits before the indexer for plans without that
                // key.
                if (planMaster.PlanModel.range_flag.Equals("A"))
                {
                    listMaster = listMasterEx.FindAll(a => a.PlanModel.rule_no == planMaster.PlanModel.rule_no && a.PlanModel.range_flag == planMaster.PlanModel.range_flag);
                }
                else if (planMaster.PlanModel.range_flag.Equals("B"))
                {
                    listMaster = listMasterEx.FindAll(a => a.PlanModel.rule_no == planMaster.PlanModel.rule_no && a.PlanModel.range_flag == planMaster.PlanModel.range_flag && a.PlanModel.DicParm.ContainsKey("BRAND1") && a.PlanModel.DicParm["BRAND1"] == planMaster.PlanModel.DicParm["BRAND1"]);
                }
                else if (planMaster.PlanModel.range_flag.Equals("C"))
                {
                    listMaster = listMasterEx.FindAll(a => a.PlanModel.rule_no == planMaster.PlanModel.rule_no && a.PlanModel.range_flag == planMaster.PlanModel.range_flag && a.PlanModel.DicParm.ContainsKey("CLS1") && a.PlanModel.DicParm["CLS1"] == planMaster.PlanModel.DicParm["CLS1"]);
                }
                else if (planMaster.PlanModel.range_flag.Equals("I"))
                {
                    listMaster = listMasterEx.FindAll(a => a.PlanModel.rule_no == planMaster.PlanModel.rule_no && a.PlanModel.range_flag == planMaster.PlanModel.range_flag && a.PlanModel.DicParm.ContainsKey("ITEM1") && a.PlanModel.DicParm["ITEM1"] == planMaster.PlanModel.DicParm["ITEM1"]);
                }
                else if (planMaster.PlanModel.range_flag.Equals("O") || planMaster.PlanModel.range_flag.Equals("W"))
                {
                    // O and W groups match on the combined key alone, so a group can mix O and W
                    // plans; rule_no is not compared in this loop.
                    foreach (t_rm_plan_master_extend masterTemp in listMasterEx)
                    {
                        string withOs = "";
                        if (masterTemp.PlanModel.range_flag.Equals("O") || masterTemp.PlanModel.range_flag.Equals("W"))
                        {
                            withOs = GetClsBrandOWStr(masterTemp.PlanModel.DicParm);
                            if (withOs == orstr)
                            {
                                if (listMaster == null) listMaster = new List<t_rm_plan_master_extend>();
                                listMaster.Add(masterTemp);
                            }
                        }
                    }
                }
                #endregion


                #region 查询最优方案

                // -1 in t1 marks that no plan has been held yet; tempDt starts at 1900-01-01 so a
                // real confirm_date compares later on the first pass.
                decimal t1 = -1; //最优T1
                decimal r1 = -1; //最优R1
                decimal tempR1 = -1; //最优R1
                String tempR1Str = "1900-01-01";
                DateTime dt = DateTime.UtcNow;
                DateTime tempDt = Convert.ToDateTime(tempR1Str);
                String tempStrFTFH = "";
                String strFTFH = "";

                #endregion
                //排序
                if (planMaster.PlanModel.rule_no == "FI")
                {
                    // The comparers fix the walk order; since these three rules release every
                    // earlier plan, this order also becomes the order in listFinish.
                    listMaster.Sort(PlanSortFI);

                }
                else if (planMaster.PlanModel.rule_no == "FG")
                {
                    listMaster.Sort(PlanSortFG);

                }
                else if (planMaster.PlanModel.rule_no == "FK")
                {
                    listMaster.Sort(PlanSortFK);

                }

                // The plan currently held as best; later plans either replace it outright or push
                // it into listFinish before taking its place.
                t_rm_plan_master_extend tempPlan = null;

                foreach (t_rm_plan_master_extend extend in listMaster)
                {
                    decimal _tempDec = 0;
                    dt = extend.PlanModel.confirm_date;//获取最近时间
                    // MA keeps only the plan with the latest confirm_date; an equal or older date
                    // never replaces it and nothing is pushed.
                    if (extend.PlanModel.rule_no == "MA") //取最近时间
                    {
                        if (DateTime.Compare(dt, tempDt) > 0)
                        {
                            tempPlan = extend;
                            tempDt = dt;
                        }
                        continue;
                    }

                    if (extend.PlanModel.rule_no == "FI") //满减
                    {
                        _tempDec = SIString.TryDec(extend.PlanModel.DicParm["T2"]);
                    }
                    // The FK test starts a new if chain, so an FI plan also falls into the else-if
                    // and its _tempDec ends as T1; FK uses T2, DE and DF keep 0, and all other
                    // rules use T1.
                    if (extend.PlanModel.rule_no == "FK") //买减 eg:买三免一
                    {
                        _tempDec = SIString.TryDec(extend.PlanModel.DicParm["T2"]);
                    }
                    else if (extend.PlanModel.rule_no != "DE" && extend.PlanModel.rule_no != "DF")
                    {
                        _tempDec = SIString.TryDec(extend.PlanModel.DicParm["T1"]);
                    }

                    //取得促销编号,用于取赠品
                    if (extend.PlanModel.rule_no == "FS" || extend.PlanModel.rule_no == "FR" || extend.PlanModel.rule_no == "MS" || extend.PlanModel.rule_no == "DE" || extend.PlanModel.rule_no == "DF" || extend.PlanModel.rule_no == "FU")
                    {
                        // r1 lives per group, not per plan, so a plan whose rule sets neither R1
                        // nor T1 here carries the previous plan's value into the comparisons
                        // below.
                        r1 = SIString.TryDec(extend.PlanModel.DicParm["R1"]);
                    }
                    if (planMaster.PlanModel.rule_no == "FI")
                    {
                        r1 = SIString.TryDec(extend.PlanModel.DicParm["T1"]);

                    }
                    if (planMaster.PlanModel.rule_no == "FG")
                    {
                        // Only the first plan is held by date; each later one pushes the held plan
                        // and takes its place, so every plan is kept. Sorted P1, P2, P3: P1 is
                        // held, P2 pushes P1, P3 pushes P2, and P3 is added after the loop.
                        if (t1 == -1)
                        {
                            if (DateTime.Compare(dt, tempDt) > 0)
                            {
                                tempPlan = extend;
                                t1 = _tempDec;
                                tempDt = dt;

                            }
                        }
                        else
                        {
                            listFinish.Add(tempPlan);
                            tempPlan = extend;
                            t1 = _tempDec;
                            tempDt = dt;
                            tempR1 = r1;
                        }
                    }
                    else if (planMaster.PlanModel.rule_no == "FI")
                    {
                        //满额差异

                        if (t1 == -1)
                        {
                            if (DateTime.Compare(dt, tempDt) > 0)
                            {
                                tempPlan = extend;
                                t1 = _tempDec;
                                tempDt = dt;
                                tempR1 = r1;
                            }
                        }
                        else
                        {
                            listFinish.Add(tempPlan);
                            tempPlan = extend;
                            t1 = _tempDec;
                            tempDt = dt;
                            tempR1 = r1;
                        }
                    }
                    else if (planMaster.PlanModel.rule_no == "FK")
                    {
                        if (t1 == -1)
                        {
                            if (DateTime.Compare(dt, tempDt) > 0)
                            {
                                tempPlan = extend;
                                t1 = _tempDec;
                                tempDt = dt;
                                tempR1 = r1;
                            }
                        }
                        else
                        {
                            listFinish.Add(tempPlan);
                            tempPlan = extend;
                            t1 = _tempDec;
                            tempDt = dt;
                            tempR1 = r1;
                        }
                    }
                    else if (extend.PlanModel.rule_no == "FS")
                    {
                        // FS: a later confirm_date replaces the held plan without keeping it; an
                        // equal or older date pushes the held plan and holds the new one.
                        if (DateTime.Compare(dt, tempDt) > 0)
                        {
                            tempPlan = extend;
                            t1 = _tempDec;
                            tempDt = dt;
                            tempR1 = r1;
                        }
                        else
                        {
                            listFinish.Add(tempPlan);
                            tempPlan = extend;
                            t1 = _tempDec;
                            tempDt = dt;
                            tempR1 = r1;
                        }
                    }
                    else if (extend.PlanModel.rule_no == "MS")
                    {
                        // MS: a later date replaces the held plan; otherwise a larger T1 replaces
                        // it, and any other plan is dropped.
                        if (DateTime.Compare(dt, tempDt) > 0)
                        {
                            tempPlan = extend;
                            t1 = _tempDec;
                            tempDt = dt;
                        }
                        else if (_tempDec > t1)
                        {
                            tempPlan = extend;
                            t1 = _tempDec;
                            tempR1 = r1;
                        }
                    }
                    else if (extend.PlanModel.rule_no == "FT" || extend.PlanModel.rule_no == "FH")
                    {
                        // Reads R1, R2, ... up to the first missing index and joins them sorted,
                        // so R1="G7", R2="G3" gives "G3,G7" and plans naming the same gifts in any
                        // order get the same string.
                        ArrayList arrNO = new ArrayList();
                        int planTmpIndex = 1;
                        bool isFor = true;
                        string tmpNo = "";
                        while (isFor)
                        {
                            if (extend.PlanModel.DicParm.ContainsKey("R" + planTmpIndex))
                            {
                                arrNO.Add(extend.PlanModel.DicParm["R" + planTmpIndex]);
                            }
                            else
                            {
                                isFor = false;
                                break;
                            }
                            planTmpIndex++;
                        }
                        if (arrNO.Count > 0)
                        {
                            arrNO.Sort();
                            for (int j = 0; j < arrNO.Count; j++)
                            {
                                tmpNo += (tmpNo == "" ? "" : ",") + arrNO[j].ToString();
                            }
                        }
                        else
                        {
                            tmpNo = "";

                        }
                        strFTFH = tmpNo;
                        // The first FT/FH plan is held by date alone; after that a plan with the
                        // same gift list replaces the held one when newer, or on an equal date
                        // pushes it first unless it is already in listFinish, while a different
                        // gift list always pushes the held plan.
                        if (DateTime.Compare(dt, tempDt) > 0 && tempStrFTFH == "")
                        {
                            tempPlan = extend;
                            t1 = _tempDec;
                            tempDt = dt;
                            tempStrFTFH = strFTFH;
                        }
                        else
                        {
                            if (tempStrFTFH == strFTFH)
                            {
                                if (DateTime.Compare(dt, tempDt) > 0)
                                {
                                    tempPlan = extend;
                                    t1 = _tempDec;
                                    tempDt = dt;
                                    tempStrFTFH = strFTFH;
                                }
                                else if (DateTime.Compare(dt, tempDt) == 0 && !listFinish.Exists(c => c == tempPlan))
                                {
                                    listFinish.Add(tempPlan);
                                    tempPlan = extend;
                                    t1 = _tempDec;
                                    tempDt = dt;
                                    tempStrFTFH = strFTFH;
                                }
                            }
                            else
                            {
                                listFinish.Add(tempPlan);
                                tempPlan = extend;
                                t1 = _tempDec;
                                tempDt = dt;
                                tempStrFTFH = strFTFH;
                            }
                        }
                    }
                    else
                    {
                        // Remaining rules: a later date wins, otherwise a larger T1 wins; on equal
                        // T1 an FR or FU plan wins when its r1 exceeds tempR1, which a date win
                        // does not update.
                        if (DateTime.Compare(dt, tempDt) > 0)
                        {
                            tempPlan = extend;
                            t1 = _tempDec;
                            tempDt = dt;
                        }
                        else if (_tempDec > t1)
                        {
                            tempPlan = extend;
                            t1 = _tempDec;
                            tempR1 = r1;

                        }
                        else if (_tempDec == t1)
                        {
                            if (extend.PlanModel.rule_no == "FR" ||
                                extend.PlanModel.rule_no == "FT" ||
                                extend.PlanModel.rule_no == "FH" ||
                                extend.PlanModel.rule_no == "FU")
                            {
                                if (r1 > tempR1)
                                {
                                    tempPlan = extend;
                                    t1 = _tempDec;
                                    tempR1 = r1;
                                }
                            }
                        }
                    }
                }
                // The last held plan of each group is always added, so every processed group
                // contributes at least one entry.
                listFinish.Add(tempPlan);
            }

            return listFinish;
        }
        
        /// <summary>
        /// 获取套餐明细商品
        /// </summary>
        public static bool GetSuitItems(t_rm_saleflow mainItem)
        {
            // Component lines are fetched for the main item's number, the branch and the sold
            // quantity; the fifth argument is true when IsNonStockAlert is set or IsNonStockSale
            // is not.
            List<t_rm_saleflow> items = RetailGlobal.Bll.GetSuitItems(mainItem.item_no, RetailGlobal.BranchNo, mainItem.sale_qnty, true, RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale, "A", false);

            // A combo without components cannot be sold: a message names the item and false is
            // returned with mainItem unchanged.
            if (items == null || items.Count == 0)
            {
                MessageBox.Show(string.Format("货号为[{0}]的套餐商品未设置明细商品，不允许销售！", mainItem.item_no)); return false;
            }
            string str = string.Empty;
            // All problems are gathered before one message box: an empty item_name is reported as
            // a missing item, item_saleflag "1" as stopped and "2" as discontinued, so one
            // component can add more than one line.
            foreach (t_rm_saleflow subitem in items)
            {
                if (string.IsNullOrEmpty(subitem.item_name)) str += string.Format("套餐明细商品[{0}]不存在，请检查该商品是否已经淘汰或者停售！\n", subitem.item_no);
                if (subitem.item_saleflag == "1") str += string.Format("套餐明细商品[{0}]已停售，不允许销售！\n", subitem.item_no);
                if (subitem.item_saleflag == "2") str += string.Format("套餐明细商品[{0}]已淘汰，不允许销售！\n", subitem.item_no);
            }
            if (str.Length > 0) { MessageBox.Show(str); return false; }
            // mainItem is changed only on success: components are stored ordered by suit_no and
            // suit_flag becomes "Y".
            mainItem.suit_items = items.OrderBy(x => x.suit_no).ToList();
            mainItem.suit_flag = "Y";
            return true;
        }
    }
}
