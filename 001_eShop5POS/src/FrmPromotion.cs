/*
 * Shows the cashier a list of promotion plans, lets them tick the ones to apply, and hands the
 * ticked plans back to the caller. The constructor stores the incoming list. Load turns each plan
 * into a grid row, with a readable description built from the plan's DicParm thresholds, and binds
 * the rows to dvList. F6 or a click in the tick column goes through SetSelect, which checks system
 * parameters and CheckPlanSelect before flipping the tick. OK, by button or Enter, copies ticked
 * rows into RetListMaster by row index. GetClsBrandOW passes its results through two fields that
 * GetRuleDescribe reads straight afterwards, so those calls must stay paired.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using EVMETOR.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.Kezhi;

namespace eShop5POS
{
    public partial class FrmPromotion : FrmBase
    {
        /// <summary>
        /// Plans passed to the constructor. Grid row i is built from element i, and btnOk_Click
        /// maps rows back to plans by that same index.
        /// </summary>
        private List<EVMETOR.MODEL.t_rm_plan_master_extend> _listMaster = null;
        /// <summary>
        /// Output of the dialog. btnOk_Click fills it with the ticked plans, so the caller should
        /// read it after the form returns OK.
        /// </summary>
        public List<EVMETOR.MODEL.t_rm_plan_master_extend> RetListMaster = new List<t_rm_plan_master_extend>();
        /// <summary>
        /// Largest threshold found by GetClsBrandOW, formatted "0.00". GetRuleDescribe reads it
        /// right after each call.
        /// </summary>
        private string temptVal = "";
        /// <summary>
        /// Companion value for the threshold in temptVal (a reduction, or for FI/FO the preceding T
        /// value), set by GetClsBrandOW in the same pass.
        /// </summary>
        private string temprVal = "";
        /// <summary>
        /// Set by SetSelect to the column-1 text of the last ticked row it counted.
        /// </summary>
        private string checkRuleNobak = "";
        /// <summary>
        /// Copied from checkRuleNobak only when exactly one row is ticked. It is cleared when none
        /// are ticked and otherwise keeps its earlier value.
        /// </summary>
        private string checkRuleNo = "";

        /// <summary>
        /// Set by the caller before the form loads. Load passes it to the Kezhi call when that
        /// feature is enabled.
        /// </summary>
        public FrmMain _frmMain;
        public FrmPromotion(List<EVMETOR.MODEL.t_rm_plan_master_extend> listMaster)
        {
            // Designer setup runs first so that the two overrides below replace the designer's row
            // height of 27 and the default tick-column width.
            InitializeComponent();
            //
            dvList.RowTemplate.Height = 50;
            // RowTemplate only affects rows created later. Rows are created when Load binds the
            // table, so this height applies to every promotion row.
            select_flag.Width = 60;
            //
            _listMaster = listMaster;
        }

        /// <summary>
        /// Fills the grid once, when the form is first shown. Every plan in _listMaster gets
        /// exactly one row, in list order.
        /// </summary>
        private void FrmPromotion_Load(object sender, EventArgs e)
        {
            // When this flag is on, the list is handed to the Kezhi helper before any row is
            // built, so the rows are built from the list as it stands after that call.
            if (KzMemberFactory.EnableNewPayKeZhi)
            {
                KzMemberConvertFactory.KezhiGetPromotionsExtend(_frmMain,_listMaster);
            }

            //创建一个表，以显示数据
            DataTable dt=new DataTable();
            // Column names match the DataPropertyName of the designer columns, which is how each
            // value lands in its grid column. There is no select_flag column in the table, so the
            // tick column stays unbound and starts empty.
            dt.Columns.Add("rule_no", typeof(String));
            dt.Columns.Add("rule_name", typeof(String));
            dt.Columns.Add("describle",typeof(String));
            dt.Columns.Add("rule_range",typeof(String));
            // Iterates by index so that row order matches _listMaster order, which btnOk_Click
            // depends on.
            for (int i = 0; i < _listMaster.Count; i++)
            {
                EVMETOR.MODEL.t_rm_plan_master_extend master = _listMaster[i];
                DataRow dr = dt.NewRow();
                dr["rule_no"] = master.PlanModel.plan_name;
                // This text goes into the hidden rule_name column, which is grid column 4.
                // SetSelect and CheckPlanSelect compare rows by that value.
                dr["rule_name"] = RetailGlobal.Bll.GetPlanRuleName(master.PlanModel.rule_no, master.PlanModel.range_flag);
                // The visible description is built here. An unknown rule code gives an empty
                // string.
                dr["describle"] = GetRuleDescribe(master);
                // our_no goes into the hidden rule_range column, which is grid column 3. SetSelect
                // passes this value to GetProCls.
                dr["rule_range"] = master.our_no;
                //
                master.PlanModel.rule_para = GetRuleWO(master);
                dt.Rows.Add(dr);
            }
            // Binding happens after the loop, so the grid gets all rows at once with the 50-pixel
            // template height set in the constructor.
            dvList.DataSource = dt;
            btnOk.Focus();
        }

        /// <summary>
        /// 设置范围
        /// </summary>
        /// <param name="ruleRange"></param>
        /// <returns></returns>
        private string GetRangeName(string ruleRange)
        {
            // Any flag not listed, including an empty one, falls through and keeps this
            // whole-store name.
            string ruleName = "全场";
            switch (ruleRange)
            {
                // The labels returned here are the same texts GetProCls matches by their first 2
                // or 7 characters. Changing them would break that reverse mapping.
                case "B": ruleName = "品牌";
                    break;
                case "C": ruleName = "类别";
                    break;
                case "I": ruleName = "商品";
                    break;
                case "W": ruleName = "(类别+品牌)";
                    break;
                case "O": ruleName = "(类别或品牌)";
                    break;
                default:
                    break;
            }
            return ruleName;
        }

        /// <summary>
        /// 设置商品名
        /// </summary>
        /// <param name="ruleRange"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        private string GetItemName(string ruleRange, string itemNo)
        {
            // Returns an empty string for W, O and unknown flags, so callers can always
            // concatenate the result.
            string strName = string.Empty;
            switch (ruleRange)
            {
                case "B": strName = "[" + RetailGlobal.Bll.GetItemBrandName(itemNo).Trim() + "]";
                    break;
                case "C": strName = "[" + RetailGlobal.Bll.GetItemClsName(itemNo).Trim() + "]";
                    break;
                case "I": strName = "[" + RetailGlobal.Bll.GetItemName(itemNo).Trim() + "]";
                    break;
                case "W":
                case "O": strName = "";
                    break;
                default:
                    break;
            }
            return strName;
        }

        /// <summary>
        /// Scans T1, T2, … until the first missing key, keeps the largest threshold and its
        /// companion, then writes both as "0.00" text into temptVal and temprVal. With T1=100,
        /// R1=10, T2=200, R2=30 and T3=9999999, the result is "200.00" and "30.00". If T1 is
        /// missing, both become "0.00".
        /// </summary>
        private void GetClsBrandOW(EVMETOR.MODEL.t_rm_plan_master_extend master)
        {
            // FI and FO start at T2 because their companion value is the preceding T key, which
            // for T2 is T1.
            int i = 1;
            decimal tdec = 0;  //增加变量比较取得准确的值
            decimal rdec = 0;
            if ((master.PlanModel.rule_no == "FI") || (master.PlanModel.rule_no == "FO")) 
            { 
                i = 2; 
            }
            // Ends only at the first missing T key, so a gap such as T1, T3 with no T2 stops the
            // scan after T1.
            while (true)
            {
                if (master.PlanModel.DicParm.ContainsKey("T" + i.ToString()))
                {
                    // "9999999" marks a tier that is skipped entirely, even though it would
                    // otherwise be the largest.
                    if (master.PlanModel.DicParm["T" + i.ToString()].ToString() != "9999999")
                    {
                        // A strict greater-than against a start of 0 means non-positive thresholds
                        // are never picked, and when two tiers are equal the earlier one wins.
                        if (SIString.TryDec(master.PlanModel.DicParm["T" + i.ToString()]) > tdec)
                        {
                            tdec = SIString.TryDec(master.PlanModel.DicParm["T" + i.ToString()]);
                            if ((master.PlanModel.rule_no == "FI") || (master.PlanModel.rule_no == "FO"))
                            {
                                // For FI and FO the value paired with T{i} is T{i-1}. With T1=20,
                                // T2=300 the result is threshold 300.00 and companion 20.00.
                                rdec = SIString.TryDec(master.PlanModel.DicParm["T" + (i-1).ToString()]);
                            }
                            else
                            {
                                // If R{i} is absent, rdec keeps whatever companion an earlier tier
                                // set.
                                if (master.PlanModel.DicParm.ContainsKey("R" + i.ToString()))
                                {
                                    rdec = SIString.TryDec(master.PlanModel.DicParm["R" + i.ToString()]);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Results are written only here, on loop exit. Callers must read the two
                    // fields after this method returns.
                    temptVal = tdec.ToString("0.00");
                    temprVal = rdec.ToString("0.00");
                    break;
                }
                i++;
            }
        }

        /// <summary>
        /// Returns the name of a T key chosen from DicParm, or an empty string when no key
        /// qualifies. Load stores the result in rule_para.
        /// </summary>
        private string GetRuleWO(EVMETOR.MODEL.t_rm_plan_master_extend master)
        {
            int i = 1;
            decimal tdec = 0;  //增加变量比较取得准确的值
            string tstr = "";
            while (true)
            {
                // FI and FO store tiers as pairs (T1,T2), (T3,T4), …. The pair with the largest
                // even-numbered value wins, and the odd key's name is returned. For example,
                // T1=20, T2=300, T3=30, T4=500 returns "T3".
                if ((master.PlanModel.rule_no == "FI") || (master.PlanModel.rule_no == "FO"))
                {
                    string t1str = "",t2str = "";
                    t1str = "T" + (i * 2 - 1).ToString() ;
                    t2str = "T" + (i * 2).ToString();
                    // The scan stops at the first pair with either key missing, so an odd number
                    // of T keys leaves the last one unread.
                    if (master.PlanModel.DicParm.ContainsKey(t1str) && master.PlanModel.DicParm.ContainsKey(t2str))
                    {
                        if (master.PlanModel.DicParm[t2str].ToString() != "9999999")
                        {
                            decimal temptdec = SIString.TryDec(master.PlanModel.DicParm[t2str]);
                            if (temptdec > tdec)
                            {
                                tstr = t1str;
                                tdec = temptdec;
                            }
                        }
                    }
                    else
                    {
                        tstr = tstr;
                        break;
                    }
                }
                else
                {
                    // Other rules look at T1, T2, … singly and stop at the first missing key.
                    if (master.PlanModel.DicParm.ContainsKey("T" + i.ToString()))
                    {
                        if (master.PlanModel.DicParm["T" + i.ToString()].ToString() != "9999999")
                        {
                            // tdec is never raised in this branch, so every non-sentinel key above
                            // 0 replaces tstr. With T1=100 and T2=50, the result is "T2".
                            if (SIString.TryDec(master.PlanModel.DicParm["T" + i.ToString()]) > tdec)
                            {
                                tstr = "T" + i.ToString();
                            }
                        }
                    }
                    else
                    {
                        tstr = tstr;
                        break;
                    }
                }
                i++;
            }
            return tstr;

        }

        /// <summary>
        /// 取得促销规则描述
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        private string GetRuleDescribe(EVMETOR.MODEL.t_rm_plan_master_extend master)
        {
            // Builds the grid's description text from rule_no, range_flag and DicParm. Unknown
            // rule codes return an empty string.
            string strResult = string.Empty;
            string rangeName = GetRangeName(master.PlanModel.range_flag);
            string itemName = GetItemName(master.PlanModel.range_flag, master.our_no);
            int i = 1;
            decimal tdec = 0;  //增加变量比较取得准确的值
            decimal rdec = 0;
            // The switch runs on the trimmed upper-case code, while the checks inside the cases
            // compare rule_no and range_flag exactly as stored.
            string ruleNo = SIString.TryStr(master.PlanModel.rule_no).Trim().ToUpper();
            switch (ruleNo)
            {
                case "FG":
                case "FF":
                    // Mixed class-plus-brand plans show the best tier from GetClsBrandOW. Other
                    // ranges show T1 only.
                    if (master.PlanModel.range_flag == "W")
                    {
                        GetClsBrandOW(master);
                        strResult = rangeName + "混合买满数量[" + temptVal + "]送赠品。";
                        break;
                    }
                    if (master.PlanModel.rule_no == "FF")
                    {
                        strResult = rangeName+"买满数量["+SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") + "]送赠品。";
                        break;
                    }
                    // Reached by FG with a range other than W. itemName adds the bracketed brand,
                    // class or item name when the range is B, C or I.
                    strResult = rangeName + itemName + "买满数量[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") + "]送赠品。";
                    break;
                case "FI":
                    if (master.PlanModel.range_flag == "W")
                    {
                        GetClsBrandOW(master);
                        strResult = rangeName + "混合买满[" + temptVal + "]元加[" + temprVal + "]元送商品。";
                        break;
                    }
                    // For FI, T2 is the spend threshold and T1 the extra amount, the same pairing
                    // GetClsBrandOW uses.
                    strResult = rangeName + itemName + "买满[" + SIString.TryDec(master.PlanModel.DicParm["T2"]).ToString("0.00") + "]元加["
                        + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") + "]元送商品。";
                    break;
                case "FN":
                    strResult = rangeName + "买满[" + SIString.TryDec(master.PlanModel.DicParm["T2"]).ToString("0.00") + "]个加[" 
                        + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") + "]元送商品。";
                    break;
                case "FO":
                    // The fields filled by this call are not used in the FO text, which reads T2
                    // and T1 directly.
                    GetClsBrandOW(master);
                    strResult = rangeName + "混合买满[" + SIString.TryDec(master.PlanModel.DicParm["T2"]).ToString("0.00") + "]个加["
                        + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") + "]元送商品。";
                    break;
                case "FR":
                    // O and W ranges take the best tier from GetClsBrandOW. Single-range plans
                    // show tier 1 (T1 and R1) only.
                    if ((master.PlanModel.range_flag == "O") || (master.PlanModel.range_flag == "W"))
                    {
                        GetClsBrandOW(master);
                        strResult = rangeName + "混合买满[" + temptVal + "]元减[" + temprVal + "]元,直减。";
                        break;
                    }
                    strResult = rangeName + itemName + "买满[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") + "]元减["
                        + SIString.TryDec(master.PlanModel.DicParm["R1"]).ToString("0.00") + "]元,直减。";
                    break;
                case "FT":
                    if ((master.PlanModel.range_flag == "O") || (master.PlanModel.range_flag == "W"))
                    {
                        GetClsBrandOW(master);
                        strResult = rangeName + "混合买满[" + temptVal + "]元送礼券";
                        break;
                    }
                    strResult = rangeName + itemName + "买满[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") + "]元送礼券";
                    break;
                case "FH":
                    if ((master.PlanModel.range_flag == "O") || (master.PlanModel.range_flag == "W"))
                    {
                        GetClsBrandOW(master);
                        strResult = rangeName + "混合买满[" + temptVal + "]元送礼券";
                        break;
                    }
                    strResult = rangeName + itemName + "买满[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") + "]元送礼券";
                    break;
                case "FS":
                    if ((master.PlanModel.range_flag == "O") || (master.PlanModel.range_flag == "W"))
                    {
                        GetClsBrandOW(master);
                        strResult = rangeName + "混合买满[" + temptVal + "]元减[" + temprVal + "]元,倍数减。";
                        break;
                    }
                    strResult = rangeName + itemName + "买满[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") + "]元减["
                        + SIString.TryDec(master.PlanModel.DicParm["R1"]).ToString("0.00") + "]元,倍数减。";
                    break;
                case "DA":
                    // R1 is a rate that is multiplied by 10 for display. For example, R1=0.85 is
                    // shown as 8.50.
                    decimal rt1 = SIString.TryDec(master.PlanModel.DicParm["R1"])*10;
                    strResult = rangeName + itemName + "买满[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") + "]元打["
                        + rt1.ToString("0.00") + "]折。";
                    break;
                case "DQ":
                    // Same scaling as DA. An R1 of 0.9 is shown as 9.00.
                    decimal rt2 = SIString.TryDec(master.PlanModel.DicParm["R1"]) * 10;
                    strResult = rangeName + itemName + "买满数量[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") + "]元打["
                        + rt2.ToString("0.00") + "]折。";
                    break;
                case "MP":
                    if ((master.PlanModel.range_flag == "O") || (master.PlanModel.range_flag == "W") || (master.PlanModel.range_flag == "I"))
                    {
                        GetClsBrandOW(master);
                        strResult = rangeName + "混合买满[" + temptVal + "]个送[" + temprVal + "]个低价。";
                        break;
                    }
                    strResult = rangeName + itemName + "买满[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00")
                        + "]个送[" + SIString.TryDec(master.PlanModel.DicParm["R1"]).ToString("0.00") + "]个低价。";
                    break;
                case "MS":
                    if ((master.PlanModel.range_flag == "O") || (master.PlanModel.range_flag == "W"))
                    {
                        GetClsBrandOW(master);
                        strResult = rangeName + "任意买满[" + temptVal + "]件[" + temprVal + "]元";
                        break;
                    }
                    strResult = rangeName + itemName + "任意买满[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00")
                        + "]件[" + SIString.TryDec(master.PlanModel.DicParm["R1"]).ToString("0.00") + "]元。";
                    break;
                case "FA":
                    strResult = "买满[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00")
                        + "]个商品减[" + SIString.TryDec(master.PlanModel.DicParm["R1"]).ToString("0.00") + "]元,倍数减。";
                    break;
                case "FB":
                    // FB and FD always use the best-tier scan and add no range name or item name.
                    GetClsBrandOW(master);
                    strResult = "混合买满[" + temptVal + "]个商品减[" + temprVal + "]元,倍数减。";
                    break;
                case "FC":
                    strResult = "买满[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") + "]个商品送礼券。";
                    break;
                case "FD":
                    GetClsBrandOW(master);
                    strResult = "混合买满[" + temptVal + "]个商品送礼券。";
                    break;
                case "MA":
                    // The bracketed item name from GetItemName is dropped here. It is replaced
                    // only when a W plan carries a CLS1 class code.
                    itemName = "";
                    if ((master.PlanModel.range_flag == "W") && (master.PlanModel.DicParm.ContainsKey("CLS1")))
                    {
                        itemName = "类别[" + RetailGlobal.Bll.GetItemClsName(master.PlanModel.DicParm["CLS1"].ToString()).Trim() 
                            + "]及所设品牌";
                    }
                    // Same best-tier scan as GetClsBrandOW, but it reads R{i} directly for each
                    // winning tier, and the text is written only when the first missing T key ends
                    // the loop.
                    while (true)
                    {
                        if (master.PlanModel.DicParm.ContainsKey("T" + i.ToString()))
                        {
                            if (master.PlanModel.DicParm["T" + i.ToString()].ToString() != "9999999")
                            {
                                if (SIString.TryDec(master.PlanModel.DicParm["T" + i.ToString()]) > tdec)
                                {
                                    tdec = SIString.TryDec(master.PlanModel.DicParm["T" + i.ToString()]);
                                    rdec = SIString.TryDec(master.PlanModel.DicParm["R" + i.ToString()]);
                                }
                            }
                        }
                        else  //找不到才显示
                        {
                            // With best tier T=500 and R=0.8, the text shows 500.00 and 8.00.
                            decimal rt3 = SIString.TryDec(rdec) * 10;
                            strResult = rangeName + itemName + "混合买满[" + tdec.ToString("0.00") + "]元打[" + rt3.ToString("0.00") + "]折。";
                            break;
                        }
                        i++;
                    }
                    break;
                case "MT":
                    if ((master.PlanModel.range_flag == "B") || (master.PlanModel.range_flag == "C") || (master.PlanModel.range_flag == "I"))
                    {
                        GetClsBrandOW(master);
                        strResult = rangeName + "任意买满[" + temptVal + "]件[" + temprVal + "]元";
                        break;
                    }
                    strResult = rangeName + itemName + "任意买满[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00")
                        + "]件[" + SIString.TryDec(master.PlanModel.DicParm["R1"]).ToString("0.00") + "]元。";
                    break;
                case "FU":
                    if ((master.PlanModel.range_flag == "O") || (master.PlanModel.range_flag == "W"))
                    {
                        GetClsBrandOW(master);
                        strResult = rangeName + "混合买满[" + temptVal + "]元减[" + temprVal + "]元,直减。存在必购商品";
                        break;
                    }
                    strResult = rangeName + itemName + "买满[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00")
                        + "]元减[" + SIString.TryDec(master.PlanModel.DicParm["R1"]).ToString("0.00") + "]元,直减。存在必购商品";
                    break;
                case "FM":
                    if ((master.PlanModel.range_flag == "O") || (master.PlanModel.range_flag == "W"))
                    {
                        GetClsBrandOW(master);
                        strResult = rangeName + "混合买满[" + temptVal + "]元减[" + temprVal + "]元,直减。存在必购商品";
                        break;
                    }
                    strResult = rangeName + itemName + "买满[" + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") 
                        + "]元减[" + SIString.TryDec(master.PlanModel.DicParm["R1"]).ToString("0.00") + "]元,直减。存在必购商品";
                    break;
                case "FK":
                    // For W ranges the best-tier scan with T2-style pairing is not applied,
                    // because FK is not FI or FO. The companion therefore comes from R{i}.
                    if (master.PlanModel.range_flag == "W")
                    {
                        GetClsBrandOW(master);
                        strResult = rangeName + "混合买满[" + temptVal + "]元加[" + temprVal + "]元,存在必购商品，送商品。";
                        break;
                    }
                    strResult = rangeName + itemName + "买满[" + SIString.TryDec(master.PlanModel.DicParm["T2"]).ToString("0.00") + "]元加["
                        + SIString.TryDec(master.PlanModel.DicParm["T1"]).ToString("0.00") + "]存在必购商品，送商品。";
                    break;
                default:
                    break;
            }
            return strResult;
        }


        /// <summary>
        /// Also runs on Enter from FrmPromotion_KeyDown with null arguments. The designer gives
        /// btnOk DialogResult OK, and this handler overrides that result.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Row i is assumed to be the plan at _listMaster[i], the order Load created it in.
            for (int i = 0; i < dvList.Rows.Count; i++)
            {
                var obj = dvList.Rows[i].Cells[0].Value;
                // An untouched tick cell holds null, which Convert.ToBoolean turns into false, so
                // untouched rows are treated as unticked.
                bool bol = Convert.ToBoolean(obj);
                if(bol)
                {
                    RetListMaster.Add(_listMaster[i]);
                }
            }
            // With nothing ticked, the cashier chooses between staying on the form and leaving it
            // cancelled.
            if(RetListMaster.Count==0)
            {
                var d=MessageBox.Show("没有选择促销，是否退出？",RetailGlobal.AppTitle,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                if (d == System.Windows.Forms.DialogResult.No)
                {
                    // None keeps the form open, undoing the OK result the button would otherwise
                    // close with.
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form even while the grid has focus.
        /// </summary>
        private void FrmPromotion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F6)
            {
                // F6 toggles the tick on the current row through the same checks as a click in the
                // tick column.
                SetSelect();
                return;
            }
            if (e.KeyCode == Keys.Enter)
            {
                this.btnOk_Click(null, null);
            }
        }

        private void FrmPromotion_Activated(object sender, EventArgs e)
        {
            // Reapplied each time the form becomes active, so the input method stays closed on the
            // grid.
            dvList.ImeMode = ImeMode.Close;
        }


        /// <summary>
        /// The tick column is read-only, so clicks in it are routed here and toggled in code, which
        /// keeps every selection going through SetSelect's checks.
        /// </summary>
        private void dvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                SetSelect();
            }
        }

        //设置选择状态
        private void SetSelect()
        {
            // Toggles the tick on the current row. Clearing a tick is never checked, and only
            // setting one is validated. The method does nothing when the grid is empty.
            if (dvList.Rows.Count <= 0) return;
            // Columns are addressed by designer index: 0 tick, 1 rule_no, 2 describle, 3
            // rule_range, 4 rule_name.
            int rowIndex = dvList.CurrentRow.Index;
            // Moves the current cell to the tick column so the edit below applies to it.
            dvList.CurrentCell = dvList[0, rowIndex];
            bool selected = Convert.ToBoolean(dvList[0, rowIndex].Value);
            if (!selected)
            {
                //不是选中状态，则验证是否可以选择
                string rule_no = dvList[1, rowIndex].Value.ToString();   //促销名称
                // This column-3 value is what GetProCls turns into a range letter for the checks
                // below.
                string ruleDecrible = dvList[3, rowIndex].Value.ToString();   //促销范围
                // The column-4 value is passed to CheckPlanSelect as ruleOurNo and compared with
                // column 4 of the other rows.
                string strRuleRang = dvList[4, rowIndex].Value.ToString().Trim();   //促销规则
                //
                string ruleRange = GetProCls(ruleDecrible.Trim());

                // A system parameter of "1" switches on multi-select mode. Any other value uses
                // only the per-range checks in CheckPlanSelect.
                if (RetailGlobal.Bll.GetSysParm("plan_select_list") == "1")
                {
                    //开启促销多选模式
                    int total=0;
                    // Counts the ticked rows and remembers the column-1 text of the last one
                    // found.
                    for (int i = 0; i < dvList.Rows.Count; i++)
                    {
                        bool selected1 = Convert.ToBoolean(dvList[0, i].Value);
                        //有选择促销
                        if (selected1)
                        {
                            checkRuleNobak = dvList[1, i].Value.ToString();
                            total++;
                        }
                    }

                    // With nothing ticked yet, no rule applies and the row is ticked without
                    // further checks.
                    if (total == 0)
                    {
                        checkRuleNo = "";
                        checkRuleNobak = "";
                    }
                    else if (total == 1)
                    {
                        checkRuleNo = checkRuleNobak;
                    }

                    if (total >= 1)
                    {
                        // Unless the ticked plan is recorded as FG or FI, the normal range checks
                        // apply.
                        if ((checkRuleNo != "FG") && (checkRuleNo != "FI"))
                        {
                            if (!CheckPlanSelect(ruleRange, strRuleRang, rowIndex))
                            {
                                return;
                            }
                        }
                        else if(!"FG/FI/FK".Contains(rule_no))
                        {
                            MessageBox.Show(this, "只有“买满N个数量商品送赠品”或者“买满N元加M元送商品”的促销方式才可以进行多选！", RetailGlobal.AppTitle);
                            return;
                        }
                    }
                }
                else
                {
                    // Single-select mode always validates against the rows already ticked.
                    if (!CheckPlanSelect(ruleRange, strRuleRang, rowIndex))
                    {
                        return;
                    }
                }

            }
            // The value is set inside a begin/end edit pair so the grid commits the change and
            // repaints the tick at once.
            dvList.BeginEdit(true);
            dvList[0, rowIndex].Value = !selected;
            dvList.EndEdit();
        }

        /// <summary>
        /// 选择促销前的检验
        /// </summary> 
        /// <param name="ruleRange"></param>
        /// <param name="ruleOurNo"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private bool CheckPlanSelect(string ruleRange,string ruleOurNo,int rowIndex)
        {
            //不是选中状态，则验证是否可以选择
            if (Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_selectmorecx", "0") == "0")
            {
                for (int i = 0; i < dvList.Rows.Count; i++)
                {
                    // A whole-store candidate (A) cannot join any other ticked row. The message
                    // says whether the blocking row is also whole-store.
                    if (ruleRange == "A")  //选择全场买满活动
                    {
                        string rule_no1 = dvList[1, i].Value.ToString();   //促销名称
                        string ruleDecrible1 = dvList[3, i].Value.ToString();   //促销范围
                        string ruleRange1 = GetProCls(ruleDecrible1.Trim());
                        if (i != rowIndex)
                        {
                            bool selected1 = Convert.ToBoolean(dvList[0, i].Value);
                            //有选择促销
                            if (selected1)
                            {
                                if (ruleRange1 == "A")
                                {
                                    MessageBox.Show(this, "只能选择一种全场促销！", RetailGlobal.AppTitle);
                                }
                                else
                                {
                                    MessageBox.Show(this, "已选择其他买满促销，不能再选择全场促销！", RetailGlobal.AppTitle);
                                }
                                return false;
                            }
                        }
                    }
                    else if (ruleRange == "O")  //选择[类别或品牌]混合活动
                    {
                        string rule_no1 = dvList[1, i].Value.ToString();   //促销名称
                        string ruleDecrible1 = dvList[3, i].Value.ToString();   //促销范围
                        string ruleRange1 = GetProCls(ruleDecrible1.Trim());
                        if (i != rowIndex)
                        {
                            bool selected1 = Convert.ToBoolean(dvList[0, i].Value);
                            //有选择促销
                            if (selected1)
                            {
                                MessageBox.Show(this, "已选择其它促销，不能再选择[类别或品牌]混合促销！", RetailGlobal.AppTitle);
                                return false;
                            }
                        }
                    }
                    else //其它情况
                    {
                        string rule_no1 = dvList[1, i].Value.ToString();   //促销名称
                        string ruleDecrible1 = dvList[3, i].Value.ToString();   //促销范围
                        string ruleRange1 = GetProCls(ruleDecrible1.Trim());
                        string ruleOurNo1 = dvList[4, i].Value.ToString().Trim();   //促销规则
                        // For other candidates, an O row that is already ticked blocks them.
                        if (i != rowIndex && ruleRange1 == "O")  //[类别或品牌]混合促销，可以添加[商品]
                        {
                            bool selected1 = Convert.ToBoolean(dvList[0, i].Value);
                            //有选择促销
                            if (selected1)
                            {
                                MessageBox.Show(this, "已选择[类别或品牌]混合促销，不能再选择其它促销！", RetailGlobal.AppTitle);
                                return false;
                            }
                        }
                        // Every ticked row must have the same range letter as the candidate. For
                        // example, a ticked C row blocks a B candidate.
                        if (i != rowIndex && ruleRange1 != ruleRange)
                        {
                            bool selected1 = Convert.ToBoolean(dvList[0, i].Value);
                            //有选择促销
                            if (selected1)
                            {
                                MessageBox.Show(this, "已选择促销范围[" + ruleDecrible1 + "]，不能再选择其他促销范围！", RetailGlobal.AppTitle);
                                return false;
                            }
                        }
                        // Two ticked rows may not share the same column-4 value.
                        if (i != rowIndex && ruleOurNo1 == ruleOurNo)
                        {
                            bool selected1 = Convert.ToBoolean(dvList[0, i].Value);
                            //有选择促销
                            if (selected1)
                            {
                                // The item name is looked up using the other row's range letter
                                // together with the candidate's column-4 value.
                                string strItemName = GetItemName(ruleRange1, ruleOurNo);
                                MessageBox.Show(this, "已选择该促销明细" + strItemName + "，不能再选择其他相同的促销明细！", RetailGlobal.AppTitle);
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 判断促销范围
        /// </summary>
        /// <param name="ruleDecrible"></param>
        /// <returns></returns>
        private string GetProCls(string ruleDecrible)
        {
            // Maps a range label back to a letter by its leading text. The input needs at least 2
            // characters, and at least 7 when it starts with "(类". Anything unmatched returns "A".
            string str = string.Empty;
            str = ruleDecrible.Substring(0, 2);
            if (str == "(类")
            {
                // The two mixed labels are 7 characters long, so the full label is compared. For
                // example, "(类别或品牌)…" maps to "O".
                str = ruleDecrible.Substring(0, 7);
            }
            string ruleRange = "A";

            switch (str.Trim())
            {
                case "类别":
                    ruleRange = "C";
                    break;
                case "品牌":
                    ruleRange = "B";
                    break;
                case "商品":
                    ruleRange = "I";
                    break;
                case "(类别+品牌)":
                    ruleRange = "W";
                    break;
                case "(类别或品牌)":
                    ruleRange = "O";
                    break;
                default:
                    break;
            }
            return ruleRange;
        }
    }
}
