/*
 * Decides which promotion plans of rules FH, FT, FC and FD may still issue their cert codes, by
 * comparing what each plan would hand out for the current sale with the sent and pre-send counts
 * the server returns per cert. ChcekedExecItem rebuilds the whole-sale, category, brand and item
 * totals of the kind MasterValidForFHFT divides by its thresholds. ChangeNet and SetConectStatus
 * move the till between online and offline selling: they update the status label, start the
 * Register net check when going offline, and write an offline record at most once per day. getMsg
 * is one poll that, while online, counts announcements, micro orders, held bills and takeaway
 * orders, auto-prints today's unprinted orders, refreshes the message label and icon, and plays a
 * tip sound when counts rise. SplitMemo breaks a two-part memo string into display lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using eShop5POS.Commen;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;

namespace eShop5POS
{
    using PubPromotionFunc;
    using System.Data;
    using System.IO;
    
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 促销方案过滤
        /// <summary>
        /// 符合规则的促销方案
        /// </summary>
        /// <param name="list">促销方案明细</param>
        /// <param name="listModel">小票的总模型/品类模型/品牌模型/单品模型</param>
        /// <returns>返回符合当前小票规则的促销方案</returns>
        public List<t_rm_plan_master_extend> MasterValidForFHFT(List<t_rm_plan_master_extend> list, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem)
        {
            // Returns the input plans that pass, in input order. Plans with rule FH, FT, FC or FD
            // are kept only when the server answers and none of their cert codes would go past its
            // pre-send cap. Plans with any other rule are kept unchanged. An empty input list
            // gives an empty result without touching the server.
            List<t_rm_plan_master_extend> listIsValid = new List<t_rm_plan_master_extend>();
            if (list.Count > 0)
            {
                foreach (t_rm_plan_master_extend model in list)
                {
                    // Only these four rules go through the cert limit check; the else branch at
                    // the end of the loop adds every other plan as it is.
                    if (model.PlanModel.rule_no == "FH" || model.PlanModel.rule_no == "FT" || model.PlanModel.rule_no == "FC" || model.PlanModel.rule_no == "FD")
                    {
                        // When ServerBll.TestConnection returns false, the plan is neither checked
                        // nor added, so it drops out of the result.
                        if (RetailGlobal.ServerBll.TestConnection())
                        {
                            // rtlNo and value are parallel comma lists: the n-th cert code in
                            // rtlNo is issued the n-th count in value, and the limit check below
                            // pairs them by position.
                            string rtlNo = "";//小票促销阈值
                            string value = "";//小票促销累计值
                            string strNo = string.Empty;//当前促销项的编码
                            decimal rtl = 0;//促销阈值
                            t_rm_plan_master master = model.PlanModel;
                            // For W, each tier Tn has its own cert lists in R{i}_Tn and N{i}_Tn.
                            // The tier with the largest threshold wins, its lists become rtlNo and
                            // value, and rtl is set to its threshold.
                            if (master.range_flag == "W")
                            {
                                //是否有效促销
                                bool isValid = true;
                                //有效循环数
                                int iEffective = 1;
                                decimal rtlMax = 0;
                                // Walks T1, T2 and so on until the first missing key, so a gap (T1
                                // and T3 without T2) ends the walk and T3 is never read. Entries
                                // equal to 9999999 are stepped over. Example: T1=100, T2=200,
                                // T3=9999999 and no T4 give rtl 200 with the R?_T2 lists.
                                while (isValid)
                                {
                                    string code = "T" + (iEffective).ToString();
                                    if (master.DicParm.ContainsKey(code))
                                    {
                                        if (master.DicParm[code] == "9999999")
                                        {
                                            iEffective++;
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        isValid = false;
                                        break;
                                    }
                                    // Only a strictly larger threshold replaces the lists. Since
                                    // rtlMax starts at 0, tiers at or below 0 never count; if none
                                    // is above 0, rtl stays 0 and rtlNo stays empty.
                                    if (SIString.TryDec(master.DicParm[code]) > rtlMax)
                                    {
                                        rtlMax = SIString.TryDec(master.DicParm[code]);
                                        rtl = rtlMax;
                                        rtlNo = "";
                                        value = "";
                                        int i = 1;
                                        // i runs from 1 to DicParm.Count, so an R index larger
                                        // than the number of entries is not read. Each R key found
                                        // is read together with the N key of the same index.
                                        for (int ii = 0; ii < master.DicParm.Count; ii++)
                                        {
                                            if (master.DicParm.ContainsKey("R" + (i).ToString() + "_" + code))
                                            {
                                                rtlNo = rtlNo + (rtlNo == "" ? "" : ",") + master.DicParm["R" + (i).ToString() + "_" + code].ToString();
                                                value = value + (value == "" ? "" : ",") + master.DicParm["N" + (i).ToString() + "_" + code].ToString();
                                            }
                                            i = i + 1;
                                        }
                                    }
                                    iEffective++;
                                }
                            }
                            else if (master.range_flag == "O")
                            {
                                //是否有效促销
                                bool isValid = true;
                                //有效循环数
                                int iEffective = 1;
                                // O works like W, but its cert lists R{i} and N{i} carry no tier
                                // suffix. Each larger threshold therefore rebuilds the same lists,
                                // and only rtl moves up to the highest usable Tn.
                                decimal rtlMax = 0;
                                while (isValid)
                                {
                                    string code = "T" + (iEffective).ToString();
                                    if (master.DicParm.ContainsKey(code))
                                    {
                                        if (master.DicParm[code] == "9999999")
                                        {
                                            iEffective++;
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        isValid = false;
                                        break;
                                    }
                                    if (SIString.TryDec(master.DicParm[code]) > rtlMax)
                                    {
                                        rtlMax = SIString.TryDec(master.DicParm[code]);
                                        rtl = rtlMax;
                                        rtlNo = "";
                                        value = "";
                                        int i = 1;
                                        for (int ii = 0; ii < master.DicParm.Count; ii++)
                                        {
                                            if (master.DicParm.ContainsKey("R" + (i).ToString()))
                                            {
                                                rtlNo = rtlNo + (rtlNo == "" ? "" : ",") + master.DicParm["R" + (i).ToString()].ToString();
                                                value = value + (value == "" ? "" : ",") + master.DicParm["N" + (i).ToString()].ToString();
                                            }
                                            i = i + 1;
                                        }
                                    }
                                    iEffective++;
                                }
                            }
                            else
                            {
                                int i = 1;
                                for (int ii = 0; ii < master.DicParm.Count; ii++)
                                {
                                    if (master.DicParm.ContainsKey("R" + (i).ToString()))
                                    {
                                        rtlNo = rtlNo + (rtlNo == "" ? "" : ",") + master.DicParm["R" + (i).ToString()].ToString();
                                        value = value + (value == "" ? "" : ",") + master.DicParm["N" + (i).ToString()].ToString();
                                    }
                                    i = i + 1;
                                }

                                if (rtlNo == "")
                                {
                                    continue;
                                }

                                if (master.range_flag == "B")
                                {
                                    if (master.DicParm.ContainsKey("BRAND1"))
                                    {
                                        strNo = SIString.TryStr(master.DicParm["BRAND1"]).Trim();
                                    }
                                }
                                else if (master.range_flag == "C")
                                {
                                    if (master.DicParm.ContainsKey("CLS1"))
                                    {
                                        strNo = SIString.TryStr(master.DicParm["CLS1"]).Trim();
                                    }
                                }
                                else if (master.range_flag == "I")
                                {
                                    if (master.DicParm.ContainsKey("ITEM1"))
                                    {
                                        strNo = SIString.TryStr(master.DicParm["ITEM1"]).Trim();
                                    }
                                }

                                // A covers the whole sale and needs no code. Any other flag
                                // without a code is skipped, which also drops flags other than A,
                                // B, C and I.
                                if (master.range_flag != "A" && strNo == string.Empty)
                                {
                                    continue;
                                }
                            }

                            // FH scales the cert counts by how many times the sale amount reaches
                            // the threshold. FT passes neither this block nor the FC/FD block, so
                            // its counts stay as configured.
                            if (master.rule_no == "FH")
                            {
                                decimal exec_threshold = 0;
                                int repeat_qty = 0;

                                // O and W use the winning tier threshold found above; the other
                                // flags read T1.
                                if (master.range_flag == "O" || master.range_flag == "W")
                                {
                                    exec_threshold = rtl;
                                }
                                else
                                {
                                    if (master.DicParm.ContainsKey("T1"))
                                    {
                                        exec_threshold = SIString.TryDec(master.DicParm["T1"]);
                                    }
                                }

                                //促销阀值不能为0
                                if (exec_threshold <= 0)
                                {
                                    // A missing or non-positive threshold drops the plan here,
                                    // which also keeps the divisions below from dividing by zero.
                                    continue;
                                }

                                if (master.range_flag == "A")
                                {
                                    // The cast truncates, giving the whole number of threshold
                                    // multiples: an amount of 350 with threshold 100 gives 3.
                                    repeat_qty = (int)(allModel.Amt / exec_threshold);
                                }
                                else if (master.range_flag == "B")
                                {
                                    // The brand group is looked up by GroupNo equal to strNo;
                                    // List.Find returns null when listBrand has no such group.
                                    GroupModel model1 = listBrand.Find(delegate(GroupModel o) { return o.GroupNo == strNo; });
                                    repeat_qty = (int)(model1.Amt / exec_threshold);
                                }
                                else if (master.range_flag == "C")
                                {
                                    GroupModel model1 = listCls.Find(delegate(GroupModel o) { return o.GroupNo == strNo; });
                                    repeat_qty = (int)(model1.Amt / exec_threshold);
                                }
                                else if (master.range_flag == "I")
                                {
                                    // listItem is a single GroupModel here, so its total is used
                                    // directly with no lookup by strNo.
                                    repeat_qty = (int)(listItem.Amt / exec_threshold);
                                }
                                else if (master.range_flag == "W" || master.range_flag == "O")
                                {
                                    // For W and O the total comes from PromotionHelper.GetWOAmtQty
                                    // over the form's _listSaleFlow, not from the group models
                                    // passed in.
                                    repeat_qty = (int)(PromotionHelper.GetWOAmtQty(_listSaleFlow, master) / exec_threshold);
                                }

                                // With repeat_qty 0 the counts are left as configured, so a sale
                                // below one threshold multiple is still checked against one
                                // configured round of issue.
                                if (repeat_qty > 0)
                                {
                                    string temp = "";
                                    // Each count becomes an int (Convert.ToInt32 rounds a decimal
                                    // to the nearest whole, ties to even) and is multiplied: value
                                    // "1,2" with repeat_qty 3 becomes "3,6".
                                    foreach (string count in value.Split(','))
                                    {
                                        temp = temp + (temp == "" ? "" : ",") + Convert.ToString(Convert.ToInt32(SIString.TryDec(count)) * repeat_qty);
                                    }
                                    value = temp;
                                }
                            }

                            // FC and FD repeat the FH steps but divide the quantity (Qty) instead
                            // of the amount for A, B, C and I; W and O still divide the
                            // GetWOAmtQty result.
                            if (master.rule_no == "FC" || master.rule_no == "FD")
                            {
                                decimal exec_threshold = 0;
                                int repeat_qty = 0;

                                if (master.range_flag == "O" || master.range_flag == "W")
                                {
                                    exec_threshold = rtl;
                                }
                                else
                                {
                                    if (master.DicParm.ContainsKey("T1"))
                                    {
                                        exec_threshold = SIString.TryDec(master.DicParm["T1"]);
                                    }
                                }

                                //促销阀值不能为0
                                if (exec_threshold <= 0)
                                {
                                    continue;
                                }

                                if (master.range_flag == "A")
                                {
                                    // Example: a quantity of 7 with threshold 2 gives repeat_qty
                                    // 3, so each configured count is tripled.
                                    repeat_qty = (int)(allModel.Qty / exec_threshold);
                                }
                                else if (master.range_flag == "B")
                                {
                                    GroupModel model1 = listBrand.Find(delegate(GroupModel o) { return o.GroupNo == strNo; });
                                    repeat_qty = (int)(model1.Qty / exec_threshold);
                                }
                                else if (master.range_flag == "C")
                                {
                                    GroupModel model1 = listCls.Find(delegate(GroupModel o) { return o.GroupNo == strNo; });
                                    repeat_qty = (int)(model1.Qty / exec_threshold);
                                }
                                else if (master.range_flag == "I")
                                {
                                    repeat_qty = (int)(listItem.Qty / exec_threshold);
                                }
                                else if (master.range_flag == "W" || master.range_flag == "O")
                                {
                                    repeat_qty = (int)(PromotionHelper.GetWOAmtQty(_listSaleFlow, master) / exec_threshold);
                                }

                                if (repeat_qty > 0)
                                {
                                    string temp = "";
                                    foreach (string count in value.Split(','))
                                    {
                                        temp = temp + (temp == "" ? "" : ",") + Convert.ToString(Convert.ToInt32(SIString.TryDec(count)) * repeat_qty);
                                    }
                                    value = temp;
                                }
                            }


                            // Every cert code of the plan goes to the server in one call along
                            // with the branch number; the codes keep the order of value.
                            List<string> listCertNo = new List<string>();
                            for (int i = 0; i < rtlNo.Split(',').Length; i++)
                            {
                                string item = rtlNo.Split(',')[i];
                                listCertNo.Add(item);
                            }

                            // The returned table supplies sended_nums, pre_send_nums,
                            // limit_sendbranch and limit_branch for each cert_no, which the loop
                            // below compares.
                            DataTable dtCertBaseInfo = RetailGlobal.ServerBll.GetCertBaseInfoLst(listCertNo, RetailGlobal.BranchNo);
                            bool isValid1 = true;
                            // The plan passes only if no cert code is over its cap; the first code
                            // that is ends the loop. A code with no row in the returned table is
                            // not limited.
                            for (int i = 0; i < rtlNo.Split(',').Length; i++)
                            {
                                string item = rtlNo.Split(',')[i];
                                DataRow[] dra = dtCertBaseInfo.Select(" cert_no='" + item + "' ");
                                if (dra.Length > 0)
                                {
                                    // By their use here, pre_send_nums acts as the cap and
                                    // sended_nums as the count already issued; a cap of 0 or less
                                    // applies no limit.
                                    int sendedNums = SIString.TryInt(dra[0]["sended_nums"]);
                                    int prsendNums = SIString.TryInt(dra[0]["pre_send_nums"]);
                                    // The count at the same position as the code; after FH, FC or
                                    // FD scaling this is the total this sale would issue.
                                    int czsli = Convert.ToInt32(SIString.TryDec(value.Split(',')[i]));
                                    // When limit_sendbranch is 1, the cap applies only if
                                    // limit_branch is also 1; otherwise any positive cap applies.
                                    // Example: cap 100, already 95, this sale 6 gives 101 > 100,
                                    // so the plan is left out, while a count of 5 would pass.
                                    if (dra[0]["limit_sendbranch"].ToString().Trim() == "1") //本店限制优先
                                    {
                                        if (dra[0]["limit_branch"].ToString().Trim() == "1" && prsendNums > 0 && czsli + sendedNums > prsendNums)
                                        {
                                            isValid1 = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        if (prsendNums > 0 && czsli + sendedNums > prsendNums)
                                        {
                                            isValid1 = false;
                                            break;
                                        }
                                    }
                                }

                            }

                            if (isValid1)
                            {
                                listIsValid.Add(model);
                            }
                        }
                    }
                    else
                        listIsValid.Add(model);
                }
            }
            // The same plan objects from the input list are returned, in their original order.
            return listIsValid;
        }
        #endregion

        #region 统计单品/品牌/品类/单据总额到对应模型属性
        /// <summary>
        /// Replaces all four ref arguments with fresh totals built by PubGetModel from
        /// listSaleFlow, using the global source-promotion and special-price flags. The values
        /// passed in are discarded. Unlike MasterValidForFHFT, the item totals come back as a list.
        /// </summary>
        public void ChcekedExecItem(t_rm_plan_master master, ref GroupModel allModel, ref List<GroupModel> listCls, ref List<GroupModel> listBrand, ref List<GroupModel> listItem, List<t_rm_saleflow> listSaleFlow)
        {
            allModel = PubGetModel.GetALLModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
            listCls = PubGetModel.GetClsModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
            listBrand = PubGetModel.GetBrandModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
            listItem = PubGetModel.GetItemModel(listSaleFlow, RetailGlobal.IsPromotionBySource, RetailGlobal.IsSpePriceJoinFull);
        }
        #endregion

        /// <summary>
        /// Asks the cashier to confirm, then flips the manual offline flag NoConnecton. Going
        /// offline always refreshes the status through SetConectStatus. Going online first probes
        /// the server with TestConnectionBD; on failure the flag is set back and the status label
        /// is left as it was.
        /// </summary>
        public void ChangeNet()
        {
            if (RetailGlobal.IsConnectonServer) //如果是联网
            {
                if (MessageBox.Show("当前为联网状态，确认转为断网销售？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    RetailGlobal.NoConnecton = true;
                    SetConectStatus();
                }
            }
            else
            {
                if (MessageBox.Show("当前为断网状态，确认转为联网销售？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    RetailGlobal.NoConnecton = false;
                    if (RetailGlobal.ServerBll.TestConnectionBD())
                    {
                        SetConectStatus();
                    }
                    else
                    {
                        // Setting the flag back keeps the till in the offline mode the cashier
                        // started from.
                        RetailGlobal.NoConnecton = true;
                        MessageBox.Show("联网销售失败！请检查网络是否畅通。", RetailGlobal.AppTitle);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the _checkNetIdle counter, decides online or offline from a fresh
        /// TestConnectionBD probe and Register.IsLockLostConnect, updates lblStatus, and when
        /// offline writes the offline record at most once per DefDateTime day.
        /// </summary>
        private void SetConectStatus()
        {
            _checkNetIdle = 0;
            try
            {
                // Online needs both a successful probe and IsLockLostConnect being false; if
                // either fails, the offline branch runs.
                if (RetailGlobal.ServerBll.TestConnectionBD() && !Register.IsLockLostConnect)
                {
                    RetailGlobal.IsConnectonServer = true;
                    try
                    {
                        if (Register.IsLockLostConnect && Register.LockReOnline() && Register.IsNetChecking)
                        {
                            Register.StopNetCheck();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Offline asks Register to start its net check only when Register is running,
                    // LockOffline returns true and no check is already running. Register errors
                    // are swallowed in both branches, so the label below is still updated.
                    RetailGlobal.IsConnectonServer = false;
                    try
                    {
                        if (Register.IsRunning && Register.LockOffline() && !Register.IsNetChecking)
                        {
                            Register.StartNetCheck();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from the probe itself is kept in ErrMsg and treated as offline.
                RetailGlobal.ErrMsg = "连接出错，错误信息为:\r\n\r\n" + e.Message;
                RetailGlobal.IsConnectonServer = false;
            }

            if (RetailGlobal.IsConnectonServer)
            {
                RetailGlobal.IsConnectonServer = true;

                lblStatus.Text = "联网";
                lblStatus.ForeColor = Color.Green;
            }
            else
            {
                lblStatus.Text = "断网";
                lblStatus.ForeColor = Color.Red;

                RetailGlobal.IsConnectonServer = false;

                try
                {
                    // When ExistsLosLog returns a date that falls on the same calendar day as
                    // DefDateTime, the method returns without writing, so this path adds one
                    // offline record per day at most.
                    string dt = RetailGlobal.Bll.ExistsLosLog(RetailGlobal.BranchNo);
                    if (!string.IsNullOrEmpty(dt))
                    {
                        if (RetailGlobal.DefDateTime.ToShortDateString() == DateTime.Parse(dt).ToShortDateString())
                        {
                            return;
                        }
                    }
                    RetailGlobal.Bll.WriteLosLog();
                }
                catch (Exception ex)
                {
                    // A write failure, or a date text that DateTime.Parse rejects, is appended to
                    // Log\Los{yyyyMMdd}.txt under the startup folder, named from DefDateTime.
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.AppendFormat("时间：{0},插入离线记录出错", RetailGlobal.DefDateTime.ToString());
                    sb.AppendLine();
                    sb.AppendFormat("错误信息：{0}", ex.Message);
                    sb.AppendLine();
                    sb.Append("----------------------");
                    RetailGlobal.Bll.WriteDateLog(Application.StartupPath + string.Format("\\Log\\Los{0}.txt", RetailGlobal.DefDateTime.ToString("yyyyMMdd")), sb.ToString());
                }
            }
        }

        /// <summary>
        /// 查询微订单及公告
        /// </summary>
        public void getMsg()
        {
            // Runs one poll; while offline only _testNetIdle is reset and nothing is queried.
            // MsgOrWorderOrPrice counts how many kinds of news were found (announcements, new
            // micro orders, new takeaway orders, price or promotion change), from 0 to 4, and
            // picks the notice icon. An exception not caught inside skips the rest of the poll and
            // is logged.
            _testNetIdle = 0;
            if (RetailGlobal.IsConnectonServer)
            {
                try
                {
                    // The flags and the news counter are cleared first, so values from a previous
                    // poll cannot carry into this one.
                    Price = false;
                    PromotionProject = false;
                    MsgOrWorderOrPrice = 0;

                    //公告
                    MsgCount = RetailGlobal.ServerBll.NewCheckNewMailMsg(RetailGlobal.BranchNo, RetailGlobal.CashierNo);
                    // IsMailMsg mirrors whether any announcement is waiting.
                    RetailGlobal.IsMailMsg = (MsgCount > 0) ? true : false;
                    if (MsgCount > 0) MsgOrWorderOrPrice += 1;
                    //未处理微订单
                    _WorderCount_total = 0;
                    _GdorderCount_total = 0;
                    if (_isWNew)
                    {
                        try
                        {
                            // The new-style call returns text of the form "new,total"; any call or
                            // parse failure sets both counts to 0. The old-style call below gives
                            // only the new count, and the total stays 0.
                            String[] wwd = RetailGlobal.ServerBll.CheckNewWOrderNew(RetailGlobal.BranchNo).Split(',');
                            WorderCount = Convert.ToInt32(wwd[0]);
                            _WorderCount_total = Convert.ToInt32(wwd[1]);
                        }
                        catch (Exception)
                        {
                            WorderCount = 0;
                            _WorderCount_total = 0;
                        }
                    }
                    else
                    {
                        WorderCount = RetailGlobal.ServerBll.CheckNewWOrder(RetailGlobal.BranchNo);
                    }
                    if (WorderCount > 0) MsgOrWorderOrPrice += 1;

                    //未处理挂单
                    using (FrmHungBill frmHungBill = new FrmHungBill())
                    {
                        // A held-bill form is created only to read BillCount and is disposed when
                        // the using block ends.
                        _GdorderCount_total =
                            frmHungBill.BillCount;

                        msg_gzorder = string.Format("挂单:未处理[{0}],", _GdorderCount_total);
                    }

                    //外卖单
                    _ChOrderCount_total = 0;
                    // Takeaway orders are queried only when the system variable pos_n_chorder
                    // holds the yes value; the reply has the same "new,total" form as micro
                    // orders.
                    if (RetailGlobal.Bll.GetSystemVarValue("pos_n_chorder") == "是")
                    {
                        try
                        {
                            String[] wwd = RetailGlobal.ServerBll.CheckNewChOrderNew(RetailGlobal.BranchNo).Split(',');
                            ChOrderCount = Convert.ToInt32(wwd[0]);
                            _ChOrderCount_total = Convert.ToInt32(wwd[1]);
                        }
                        catch (Exception)
                        {
                            ChOrderCount = 0;
                            _ChOrderCount_total = 0;
                        }
                        if (ChOrderCount > 0) MsgOrWorderOrPrice += 1;
                    }

                    //重新获取价格
                    Price = RetailGlobal.ServerBll.CheckPrice();
                    //促销方案
                    PromotionProject = RetailGlobal.ServerBll.CheckPromotionProject();
                    // Price and promotion changes count together as one kind of news.
                    if (Price || PromotionProject) MsgOrWorderOrPrice += 1;

                    // The prefix is nine characters long; the length check near the end uses this
                    // to tell whether any item was appended.
                    string zy = "新消息[F10]:";
                    msg_notice = "";
                    if (Price || PromotionProject)
                    {
                        zy += "促销或价格调整[新],";
                        // msg_notice is cleared at the start of each poll and built again here.
                        msg_notice += "促销或价格调整[新],";
                    }

                    // lbWddTopNum shows the new micro-order count and is hidden when there are
                    // none.
                    if (WorderCount > 0)
                    {
                        lbWddTopNum.Text = WorderCount.ToString();
                        lbWddTopNum.Visible = true;

                        // Auto-print for micro orders runs only when new ones arrived. The range
                        // covers today from 00:00:00 to 23:59:59 and leaves out orders already
                        // flagged as printed.
                        if (RetailGlobal.WddAutoDeal) //开启订单自动打印。打印未打印过的今日订单
                        {
                            String beginTime, endTime;
                            beginTime = DateTime.Now.Date.ToString("yyyy-MM-dd HH:mm:ss");
                            endTime = DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59).ToString("yyyy-MM-dd HH:mm:ss");
                            String strWhere = " and A.oper_date between '" + beginTime + "' and '" + endTime + "' ";
                            strWhere += " and isnull(a.is_printed,'0')<>'1' ";

                            DataTable dt = RetailGlobal.Bll.GetWOrderNewByWhere(RetailGlobal.BranchNo, strWhere);
                            String[] field = new[] { "sheet_no", "orderman", "ordertel", "oper_date",
                                "dealtime", "branch_no", "branch_name",  "card_id", "send_address", "dealTypeName", "payTypeName", "payStatusName",
                                "is_printed" };
                            // The distinct copy holds one row per distinct combination of these
                            // columns and serves as the order list; each order's full rows are
                            // then picked from dt by sheet_no.
                            DataTable drWOrderList = dt.DefaultView.ToTable(true, field);

                            foreach (DataRow dr in drWOrderList.Rows)
                            {
                                if (dr["is_printed"].ToString() == "1") //已经打印过则跳过
                                { continue; }
                                // Each order is printed, then flagged as printed on the server,
                                // then followed by a 100 ms pause; a failure is logged and only
                                // skips that order.
                                try
                                {
                                    DataRow[] drs = dt.Select(String.Format(" sheet_no='{0}' ", dr["sheet_no"].ToString()));

                                    PrintWOrder(drs);
                                    RetailGlobal.ServerBll.SetWOrderPrint(dr["sheet_no"].ToString());
                                    System.Threading.Thread.Sleep(100);
                                }
                                catch (Exception exs)
                                {
                                    Gfunc.WriteErrorLog(exs.Message);
                                }
                            }
                        }

                        // The new-style call shows both new and unhandled counts; the old one
                        // shows only the new count.
                        if (_isWNew)
                        {
                            zy += String.Format("微订单:新[{0}],未处理[{1}],", WorderCount, _WorderCount_total);

                            msg_wxorder = String.Format("微订单:新[{0}],未处理[{1}],", WorderCount, _WorderCount_total);
                        }
                        else
                        {
                            zy += String.Format("微订单[{0}],", WorderCount);
                            msg_wxorder = String.Format("微订单[{0}],", WorderCount);
                        }
                    }
                    else
                    {
                        lbWddTopNum.Visible = false;

                        // With no new micro orders, the text mentions unhandled ones only for the
                        // new-style call, the only call that fills the total.
                        if (_isWNew && _WorderCount_total > 0)
                        {
                            zy += String.Format("微订单:未处理[{0}],", _WorderCount_total);
                            msg_wxorder = String.Format("微订单:未处理[{0}],", _WorderCount_total);
                        }
                    }

                    if (ChOrderCount > 0)
                    {
                        zy += String.Format("外卖单:新订单[{0}],未处理[{1}],", ChOrderCount, _ChOrderCount_total);
                        msg_notice += String.Format("外卖单:新订单[{0}],未处理[{1}],", ChOrderCount, _ChOrderCount_total);
                    }

                    //外卖自动打印
                    if (RetailGlobal.WddAutoDeal && Gfunc.GetLocalSysParam("pos", "stop_worder_print", "0", RetailGlobal.InitFile) == "0") //开启订单自动打印。打印未打印过的今日订单
                    {
                        // Takeaway auto-print does not wait for new takeaway orders. On every
                        // online poll with WddAutoDeal on and the local stop_worder_print
                        // parameter at 0 (its default when absent), it prints today's orders in
                        // state 1 or 9 whose is_printed is not 1, in the same print, flag and
                        // pause steps as micro orders.
                        String beginTime, endTime;
                        beginTime = DateTime.Now.Date.ToString("yyyy-MM-dd HH:mm:ss");
                        endTime = DateTime.Now.Date.AddHours(23).AddMinutes(59).AddSeconds(59).ToString("yyyy-MM-dd HH:mm:ss");
                        String strWhere = " and (a.ch_state = '1' or a.ch_state = '9')  and A.dt_operdate between '" + beginTime + "' and '" + endTime + "' ";
                        DataTable dt = RetailGlobal.Bll.GetCHOrderNewByWhere(RetailGlobal.BranchNo, strWhere);
                        // A null table skips the printing.
                        if (dt != null)
                        {
                            String[] field = new[] { "orderno", "contact", "mobile", "dt_operdate",
                                "diningtime", "vch_address", "ch_branchno", "branch_name",  "card_id", "vip_name", "back_reason",
                                "ch_state", "paymodeDesc", "note", "ch_payflag", "payAmt",
                                "ch_billno", "returnFlowNo", "refundStatus", "refundStatusDesc", "RefundReson", "RefundAmt",
                                "BusinessType",
                                "is_printed", "vch_dish_memo", "dayseq" };
                            DataTable dtCHOrderList = dt.DefaultView.ToTable(true, field);

                            foreach (DataRow dr in dtCHOrderList.Rows)
                            {
                                if (dr["is_printed"].ToString() == "1") //已经打印过则跳过
                                { continue; }
                                try
                                {
                                    DataRow[] drs = dt.Select(String.Format(" orderno='{0}' ", dr["orderno"].ToString()));

                                    PrintCHOrder(drs);
                                    RetailGlobal.ServerBll.SetCHOrderPrint(dr["orderno"].ToString());
                                    System.Threading.Thread.Sleep(100);
                                }
                                catch (Exception exs)
                                {
                                    Gfunc.WriteErrorLog(exs.Message);
                                }
                            }
                        }
                    }

                    if (MsgCount > 0)
                    {
                        zy += String.Format("公告[{0}],", MsgCount);
                        msg_notice += String.Format("公告[{0}],", MsgCount);
                    }

                    if (!string.IsNullOrEmpty(msg_notice))
                    {
                        // The prefix is added only when msg_notice got at least one item, so a
                        // poll with nothing new leaves it empty.
                        msg_notice = String.Format("新消息:{0}", msg_notice);
                    }

                    // A length above the nine-character prefix means some item was appended. The
                    // trailing comma is removed, and text longer than 20 characters is cut to its
                    // first 20 plus "...".
                    if (zy.Length > 9)
                    {
                        zy = zy.TrimEnd(',');
                        if (zy.Length > 20) zy = zy.Substring(0, 20) + "...";
                        lbMsgInfo.Text = zy;
                        lbMsgInfo.Visible = true;
                    }
                    else
                    {
                        lbMsgInfo.Text = "";
                        lbMsgInfo.Visible = false;
                    }

                    // Any kind of news shows the notice_yes image; otherwise m_notice_no_new is
                    // shown.
                    if (MsgOrWorderOrPrice > 0)
                    {
                        picNotice.Image = Properties.Resources.notice_yes;
                    }
                    else
                    {
                        picNotice.Image = Properties.Resources.m_notice_no_new;
                    }

                    #region 控制音频是否提示
                    // The tip sound is handled only when a sound file is set and exists on disk;
                    // the previous-poll counts at the end of this block are updated only in that
                    // case too.
                    if (RetailGlobal.TipVoiceFile != string.Empty && File.Exists(RetailGlobal.TipVoiceFile))
                    {
                        RetailGlobal.Bll.LogInfo("设置过音频文件，开始判断是否提醒");
                        bool isTip = false;
                        // A tip plays when any count rose since the last poll, for example 2 new
                        // micro orders last time and 3 now.
                        if ((ChOrderCount > ChOrderTipCount) || //外卖单有新单
                           (WorderCount > WorderTipCount) || //微订单有新单
                           (_WorderCount_total > WorderTipCount_total))//消费券预订单有新单
                        {
                            isTip = true;
                        }

                        // With continuous tips on, any pending micro order, new or unhandled,
                        // plays the sound on every poll.
                        if (RetailGlobal.AutoConSoundMsg) //持续提示
                        {
                            RetailGlobal.Bll.LogInfo("已经启用持续提醒，当前未处理订单数：" + WorderCount.ToString());
                            if ((WorderCount > 0) || (_WorderCount_total > 0))
                            {
                                isTip = true;
                            }
                        }

                        if (isTip)
                        {
                            try
                            {
                                RetailGlobal.Bll.LogInfo("开始进行音频提醒");
                                // If the sound has not finished loading, this poll only starts an
                                // async load and plays nothing; a later poll plays it.
                                if (tipSoundPlayer.IsLoadCompleted)
                                {
                                    tipSoundPlayer.Play();
                                }
                                else
                                {
                                    tipSoundPlayer.LoadAsync();
                                }
                            }
                            catch (Exception ex)
                            {
                                // A play or load error is shown to the cashier and written to both
                                // the error log and the info log.
                                System.Windows.Forms.MessageBox.Show(ex.Message + "\r\n请到[前台设置]-[其他]设置正确wav格式的文件或取消该语音提示");
                                Gfunc.WriteErrorLog("订单提示音:" + ex.Message);

                                RetailGlobal.Bll.LogInfo("音频提醒出错：" + ex.ToString());
                            }
                        }

                        // This poll's counts become the base for the next rise check.
                        ChOrderTipCount = ChOrderCount;
                        WorderTipCount = WorderCount;
                        WorderTipCount_total = _WorderCount_total;
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    RetailGlobal.Bll.WriteErrorLog("查询公告/微订单出错：" + ex.ToString());
                }
            }

        }

        /// <summary>
        /// Splits a memo of the form first||second into lines, returning the second part's pieces
        /// first and the first part's after them. A memo that does not split into exactly two parts
        /// on "||" gives an empty list.
        /// </summary>
        public List<string> SplitMemo(string memo)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            List<string> list = new List<string>();
            string[] memos = memo.Split(new string[] { "||" }, StringSplitOptions.None);
            if (memos.Length == 2)
            {
                // The second part is read only when it holds a comma: the text before its last
                // comma splits on '|', and the text after it is one more line. With no comma the
                // second part is dropped. Blank pieces are skipped throughout.
                if (memos[1].LastIndexOf(",") >= 0)
                {
                    string premo = memos[1].Substring(0, memos[1].LastIndexOf(","));
                    string[] ms = premo.Split('|');
                    foreach (string s in ms)
                    {
                        if (!string.IsNullOrWhiteSpace(s))
                        {
                            sb.AppendLine(s);
                            list.Add(s);
                        }
                    }
                    string pm = memos[1].Substring(memos[1].LastIndexOf(",") + 1);
                    if (!string.IsNullOrWhiteSpace(pm))
                    {
                        sb.AppendLine(pm);
                        list.Add(pm);
                    }
                }
                // The first part splits on the full-width comma '，', not the ASCII one. Example:
                // "a，b||x|y,z" gives x, y, z, a, b.
                string[] rz = memos[0].Split('，');
                foreach (string s in rz)
                {
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        sb.AppendLine(s);
                        list.Add(s);
                    }
                }
            }
            return list;
        }
    }
}
