/*
 * Totals, payment balance and item lookup for the sales form, all working on the form's shared
 * sale and payment lines. SetTotalAmt sums the sale lines while items are being scanned or looked
 * up, with signs that depend on return mode. During payment it instead compares what has been paid
 * (GetTotalPayedAmt) with the amount due, and shows what is still owed or the change.
 * CalcBalancePayAmt turns the sale total into the amount due using the configured rounding rule.
 * ResetFlowNo restarts the flow-number counter from the highest number already stored. The two
 * GetItemInfoByInput methods turn typed input into one sale line, one from the database and one
 * from a memory cache.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using eShop5POS.MODEL;


using eShop5POS.BLL;
using EVMETOR.Common;
using System.Linq;
using System.Text;
using EVMETOR.MODEL;
using CheckVA;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EVMETOR.UnionPay;
using PubWShopFunc;
using System.Management;

using EvmetorWxpayCore;
using EvmetorPayCore;
using ObneNex;


namespace eShop5POS
{
    public partial class FrmMain : EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        //重置流水号
        private void ResetFlowNo()
        {
            // The counter is set first so that GetFlowNo below returns the current flow number,
            // which the else branch compares against the stored maximum.
            Gfunc.SetFlowNo();

            string todayDatePos = Gfunc.GetFlowNo();

            DateTime time = RetailGlobal.DefDateTime;

            // The prefix is the POS id plus the eight-digit date; the stored maximum for this
            // prefix is read from the database below.
            string frontSection = RetailGlobal.PosId
                                + time.ToString("yyyyMMdd");

            // The count decides the path: if flows exist today, the stored maximum is adopted
            // outright; if not, it is adopted only when it is larger than the current counter.
            int Count = RetailGlobal.Bll.GetTodayFlowCount(todayDatePos, RetailGlobal.BranchNo);

            int iDataBase = 0;
            int iMax = 0;
            if (Count > 0)
            {
                string iFlowMax = (RetailGlobal.Bll.GetTodayFlowMax(frontSection, RetailGlobal.BranchNo));
                if (!(iFlowMax == string.Empty || iFlowMax == null))
                {
                    // Skips the first ten characters and parses the rest as the sequence, so a
                    // stored value ending in "0005" sets FlowNo to 5. The value must be at least
                    // ten characters long with a numeric tail, or Substring/int.Parse throws.
                    iMax = int.Parse(iFlowMax.Substring(10, iFlowMax.Length - 10));
                    RetailGlobal.FlowNo = iMax;
                    Gfunc.SetFlowNo();
                }
            }
            else
            {
                // The current flow number is parsed the same way, from character ten onward, so
                // the two numbers can be compared.
                iDataBase = int.Parse(todayDatePos.Substring(10, todayDatePos.Length - 10));
                string iFlowMax = (RetailGlobal.Bll.GetTodayFlowMax(frontSection, RetailGlobal.BranchNo));
                if (!(iFlowMax == string.Empty || iFlowMax == null))
                {
                    iMax = int.Parse(iFlowMax.Substring(10, iFlowMax.Length - 10));
                    // Only moves the counter forward. A stored maximum of 3 against a current 7
                    // leaves the counter at 7.
                    if (iMax > iDataBase)
                    {
                        RetailGlobal.FlowNo = iMax;
                        Gfunc.SetFlowNo();
                    }
                }
            }
        }



        ///获取当前商品销售总数量
        private decimal GetTotalQty()
        {
            // Lines with item_flag "1" count as one unit each whatever their sale_qnty; other
            // lines add their quantity. A flag-"1" line with quantity 2.5 plus a normal line of 3
            // gives 4. Lines are never subtracted here, unlike in SetTotalAmt.
            decimal dTotalQty = 0;
            foreach (t_rm_saleflow saleFlow in _listSaleFlow)
            {
                if (saleFlow.item_flag.Equals("1"))
                {
                    dTotalQty++;
                }
                else
                {
                    dTotalQty += saleFlow.sale_qnty;
                }
            }
            return dTotalQty;
        }

        /// <summary>
        /// 自己记录log方法
        /// </summary>
        /// <param name="content"></param>
        private void LogChen(String content)
        {
            // Appends the text plus CRLF to the temporary "debugLog" log that the SetTotalAmt
            // trace calls write to.
            Gfunc.WriteTempLog(string.Format("{0}\r\n", content), "debugLog", "debugLog");
        }


        public void SetTotalAmt()
        {
            // Default refresh: totals are not recomputed unless the form state asks for it, and
            // the customer display is updated.
            SetTotalAmt(false, true);
        }
        public void SetTotalAmt(bool isRefreshSaleAmt, bool showDiplay = true)
        {
            LogChen("进入SetTotalAmt");
            // The scan/lookup states, an explicit refresh or the VIP-price setting recompute
            // totals from the sale lines. Otherwise the form is taken to be paying, and the else
            // branch shows the amount still owed or the change.
            if (_posState == PosOpState.PLU || _posState == PosOpState.LOOK || isRefreshSaleAmt || RetailGlobal.SavEnjoyVipPrice)
            {
                LogChen("进入 销售扫入商品");
                this.lbAmtTip.Text = ("金额:");
                decimal quty = 0;
                // Both totals are reset before the loop, so each call rebuilds them from
                // _listSaleFlow instead of adding to them.
                _saleTotalAmt = 0;
                _saleTotalPreAmt = 0;
                foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                {
                    // Signs flip by mode: in return mode "B" lines add and other lines subtract,
                    // and in normal mode the reverse. For example, in normal mode a 10.00 line and
                    // a 3.00 "B" line total 7.00.
                    if (CurSaleWay == PosSaleWay.Return)
                    {
                        //销售状态退货的时候
                        if (saleFlow.sell_way.ToString().Equals("B"))
                        {
                            //正商品
                            _saleTotalAmt += Math.Round(saleFlow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            // The decimal count is the second character of PosSaleAmtPointF, so a
                            // format string such as "F2" gives 2. Math.Round without a mode rounds
                            // half to even, while GetTotalAmt and CalcBalancePayAmt round away
                            // from zero.
                            _saleTotalPreAmt += Math.Round(saleFlow.pref_amt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            quty += saleFlow.sale_qnty;
                        }
                        else
                        {
                            //负商品
                            _saleTotalAmt -= Math.Round(saleFlow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            _saleTotalPreAmt -= Math.Round(saleFlow.pref_amt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            quty -= saleFlow.sale_qnty;
                        }

                    }
                    else
                    {
                        //非销售退货状态
                        if (saleFlow.sell_way.ToString().Equals("B"))
                        {
                            //负商品
                            _saleTotalAmt -= Math.Round(saleFlow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            _saleTotalPreAmt -= Math.Round(saleFlow.pref_amt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            quty -= saleFlow.sale_qnty;
                        }
                        else
                        {
                            //正商品
                            _saleTotalAmt += Math.Round(saleFlow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            _saleTotalPreAmt += Math.Round(saleFlow.pref_amt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            quty += saleFlow.sale_qnty;
                        }
                    }
                }
                // Publishes the unsigned, unrounded-by-rule sale total as the global pay amount.
                RetailGlobal.PayAmt = _saleTotalAmt;

                LogChen(" RetailGlobal.PayAmt:" + RetailGlobal.PayAmt);
                //显示标签
                if (CurSaleWay == PosSaleWay.Return)
                {
                    // Return totals are shown as "-" plus the absolute value, so the label is
                    // negative whatever the sign of the sum.
                    pl_lbTotalAmt_val = "-" + Math.Abs(_saleTotalAmt).ToString("0.00");
                    this.lbBalQnty.Text = "-" + Math.Abs(quty).ToString("0.00"); //商品数量
                    this.lbBalQntyNt.Text = "-" + (quty == 0 ? Math.Abs(quty).ToString(RetailGlobal.PosSaleNumPoint) : quty.ToString("0.##")); //商品数量
                    pl_lbTotalAmtNt_val = "-" + (_saleTotalAmt == 0 ? Math.Abs(_saleTotalAmt).ToString("0.00") : _saleTotalAmt.ToString("0.##"));
                    lbSaleTotalAmt.Text = "-" + (Math.Abs(_saleTotalAmt).ToString(RetailGlobal.PosSaleAmtPoint));
                    lbSaleTotalQty.Text = "-" + (Math.Abs(quty).ToString(RetailGlobal.PosSaleNumPoint));
                }
                else
                {
                    pl_lbTotalAmt_val = _saleTotalAmt.ToString("0.00");
                    this.lbBalQnty.Text = quty.ToString("0.00"); //商品数量
                    // "0.##" drops trailing zeros (2.50 shows as "2.5"). A zero quantity uses the
                    // configured quantity format instead, so it still shows its decimals.
                    this.lbBalQntyNt.Text = quty == 0 ? quty.ToString(RetailGlobal.PosSaleNumPoint) : quty.ToString("0.##"); //商品数量
                    pl_lbTotalAmtNt_val = (_saleTotalAmt == 0 ? _saleTotalAmt.ToString("0.00") : _saleTotalAmt.ToString("0.##"));
                    this.lbSaleTotalAmt.Text = _saleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    this.lbSaleTotalQty.Text = quty.ToString(RetailGlobal.PosSaleNumPoint);
                }

                if (isRefreshSaleAmt)
                {
                    // The amount due is recomputed only on an explicit refresh. A plain scan
                    // leaves _balancePayAmt as it was.
                    CalcBalancePayAmt();
                }
                this.pl_lbTotalAmtNt.Refresh();
                pl_lbTotalAmt.Refresh();
                LogChen(string.Format("bindingSaleFlow.Count:{0}", bindingSaleFlow.Count));
                if (showDiplay)
                {
                    // The customer display shows the current row's name, quantity and amount with
                    // the running total. With no rows or no current position it shows blanks and
                    // zero amounts.
                    if (bindingSaleFlow.Count > 0 && bindingSaleFlow.Position != -1)
                    {
                        t_rm_saleflow curSaleFlow = bindingSaleFlow.Current as t_rm_saleflow;
                        if (curSaleFlow == null)
                        {
                            RetailGlobal.PosDisplay.Display(_posState, "", "", "", "");
                        }
                        else
                        {
                            RetailGlobal.PosDisplay.Display(_posState, curSaleFlow.item_name, curSaleFlow.sale_qnty.ToString(RetailGlobal.PosSaleNumPoint),
                                curSaleFlow.sale_money.ToString(RetailGlobal.PosSaleAmtPoint), _saleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                        }
                    }
                    else
                    {
                        RetailGlobal.PosDisplay.Display(_posState, "", "", 0.ToString(RetailGlobal.PosSaleAmtPoint), 0.ToString(RetailGlobal.PosSaleAmtPoint));
                    }
                }
                LogChen(" showDiplay:" + showDiplay);
            }
            else
            {
                // Payment stage: GetTotalPayedAmt counts LEV payments as negative and leaves out
                // SHC payments.
                decimal m_dTotalPayAmt = GetTotalPayedAmt();
                // A negative amount due outside return mode is shown as due minus paid, with no
                // "-" prefix added.
                if (CurSaleWay != PosSaleWay.Return && BalancePayAmt < 0)
                {
                    pl_lbTotalAmt_val = (BalancePayAmt - m_dTotalPayAmt).ToString("0.00");
                    pl_lbTotalAmtNt_val = (BalancePayAmt - m_dTotalPayAmt).ToString("0.00");
                    this.pl_lbTotalAmtNt.Refresh();
                    if (showDiplay)
                        RetailGlobal.PosDisplay.Display(PosOpState.PAY, "", "", pl_lbTotalAmt_val, pl_lbTotalAmt_val);
                }
                //已付小于应付金额
                else if (m_dTotalPayAmt < BalancePayAmt)
                {
                    // Amount still owed is due minus paid. In return mode it gets a "-" prefix,
                    // matching the return totals above.
                    if (CurSaleWay == PosSaleWay.Return)
                    {
                        pl_lbTotalAmt_val = "-" + (BalancePayAmt - m_dTotalPayAmt).ToString("0.00");
                        pl_lbTotalAmtNt_val = "-" + (BalancePayAmt - m_dTotalPayAmt).ToString("0.00");
                    }
                    else
                    {
                        pl_lbTotalAmt_val = (BalancePayAmt - m_dTotalPayAmt).ToString("0.00");
                        pl_lbTotalAmtNt_val = (BalancePayAmt - m_dTotalPayAmt).ToString("0.00");
                    }
                    if (showDiplay)
                        RetailGlobal.PosDisplay.Display(PosOpState.PAY, "", "", pl_lbTotalAmt_val, pl_lbTotalAmt_val);
                    this.pl_lbTotalAmtNt.Refresh();
                    this.pl_lbTotalAmt.Refresh();
                }
                else
                {
                    // Paid covers the amount due, so the change is paid minus due, which is zero
                    // on an exact payment.
                    decimal m_dTotalMoveAmt = 0;
                    //计算找零金额
                    if (m_dTotalPayAmt == BalancePayAmt)
                        m_dTotalMoveAmt = 0;
                    else
                        m_dTotalMoveAmt = m_dTotalPayAmt - BalancePayAmt;
                    object obj = this.bindingPayFlow.DataSource;
                    // The pay binding source is expected to hold a List<t_rm_payflow>. Any other
                    // source makes list1 null and the loop throws.
                    List<t_rm_payflow> list1 = obj as List<t_rm_payflow>;
                    decimal m_dTotalYHL = 0;
                    foreach (t_rm_payflow payflow in list1)
                    {
                        if (!string.IsNullOrEmpty(payflow.pay_way) && payflow.pay_way.Trim().Equals("LEV"))
                        {
                            m_dTotalYHL += SIString.TryDec(payflow.pay_amount);
                        }
                    }
                    // LEV amounts are taken from the change only when the change covers them all.
                    // Change of 5 with LEV payments of 3 shows 2, while change of 2 with LEV
                    // payments of 3 stays 2.
                    if (m_dTotalYHL > 0 && m_dTotalMoveAmt >= m_dTotalYHL)
                    {
                        m_dTotalMoveAmt -= m_dTotalYHL;
                    }
                    //显示找零金额
                    this.lbAmtTip.Text = ("金额:");
                    if (showDiplay)
                        RetailGlobal.PosDisplay.Display(PosOpState.CHG, "", "", m_dTotalMoveAmt.ToString(RetailGlobal.PosSaleAmtPoint), m_dTotalMoveAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                }
            }
        }

        public void SetDoubleDisplay(string state, string TotalAmt, string RemainAmt, string PaedAmt, string ChgAmt, string TotalQty, string cardid)
        {
            // Does nothing unless the double-screen module is on and the secondary form exists,
            // and then forwards every value unchanged.
            if (RetailGlobal.IsDoubleModule)
            {
                if(frmdouble != null ) frmdouble.SetDoubleDisplay(state, TotalAmt, RemainAmt, PaedAmt, ChgAmt, TotalQty, cardid);
                
            }
        }


        /// <summary>
        /// 获取合计金额
        /// </summary>
        /// <returns></returns>
        public decimal GetTotalAmt()
        {
            // Adds every line's amount with a plus sign, with no "B"/return sign flipping. It can
            // therefore differ from SetTotalAmt when returned lines are present.
            decimal totalAmt = 0;
            foreach (t_rm_saleflow saleFlow in _listSaleFlow)
            {
                totalAmt += Math.Round(saleFlow.sale_money, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)), MidpointRounding.AwayFromZero);
            }
            return totalAmt;
        }

        public void SetPosState(PosOpState opState)
        {
            // SetTotalAmt reads this state to choose between recomputing the totals and showing
            // the payment balance.
            _posState = opState;
        }

        /// <summary>
        /// 重新计算应收金额
        /// </summary>
        public decimal CalcBalancePayAmt()
        {
            decimal amt = 0;
            decimal aAmount = 0;
            // Start amount: sale total minus _minusMoney, rounded away from zero to the configured
            // decimals. Every PosDctMax rule below works from this value.
            aAmount = Math.Round(SaleTotalAmt - _minusMoney, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)), MidpointRounding.AwayFromZero);
            if (RetailGlobal.PosDctMax == 0.1M)
            {
                // Cuts the amount to whole tenths: 12.37 gives 1237 − 7 = 1230, then 12.30.
                // Decimal % keeps the sign of the dividend, so −12.37 becomes −12.30, toward zero.
                amt = ((aAmount * 100) - (aAmount * 100) % 10) / 100;//角抹零
            }
            else if (RetailGlobal.PosDctMax == 1M)
            {
                // Cuts to whole units: 12.37 gives 1237 − 37 = 1200, then 12.00.
                amt = ((aAmount * 100) - (aAmount * 100) % 100) / 100;//元抹零
            }
            else if (RetailGlobal.PosDctMax == 0.05M)
            {
                // Rounds first to the digits in PosSaleAmtPoint (half to even), then to one
                // decimal away from zero: 12.35 becomes 12.4 and 12.34 becomes 12.3.
                amt = Math.Round(Math.Round(aAmount, Convert.ToInt32(RetailGlobal.PosSaleAmtPoint.Substring(1, 1))), 1, MidpointRounding.AwayFromZero);//五分四舍五入
            }
            else if (RetailGlobal.PosDctMax == 0.5M)
            {
                // Rounds to a whole unit away from zero: 12.50 becomes 13 and 12.49 becomes 12.
                amt = Math.Round(aAmount, 0, MidpointRounding.AwayFromZero);
            }
            else if (RetailGlobal.PosDctMax == 0.9M)
            {
                // Rounds down to a half unit, toward zero. 12.37 becomes 12, 12.80 becomes 12.5,
                // and −12.80 becomes −12.5, since the int cast truncates and 0.5 is then taken
                // off.
                if (aAmount < 0)
                {
                    if (Math.Abs(aAmount % 1) < 0.5M)
                    {
                        amt = (int)aAmount + 0;
                    }
                    else
                    {
                        amt = (int)aAmount - 0.5M;
                    }
                }
                else
                {
                    if (aAmount % 1 < 0.5M)
                    {
                        amt = (int)aAmount + 0;
                    }
                    else
                    {
                        amt = (int)aAmount + 0.5M;
                    }
                }
            }
            else
            {
                // Any other PosDctMax value leaves the amount unchanged.
                amt = aAmount;
            }
            // _balancePayAmt holds the rule-adjusted amount due, and _balanceAllPayAmt keeps the
            // amount before the rule.
            _balancePayAmt = Math.Round(amt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)), MidpointRounding.AwayFromZero);
            _balanceAllPayAmt = aAmount;
            // With AllPayWAY on and a return paid back through one of the listed pay ways, the
            // return uses the full unadjusted amount instead of the rounded one.
            if (RetailGlobal.AllPayWAY && CurSaleWay == PosSaleWay.Return)
            {
                switch (ReturnPayWay)
                {
                    case "SZF":
                    case "SWX":
                    case "SUP":
                    case "ZFB":
                    case "WXF":
                        _balancePayAmt = _balanceAllPayAmt;
                        break;
                    default:
                        break;
                }
            }
            return _balancePayAmt;
        }

        /// <summary>
        /// 获取已付金额
        /// </summary>
        /// <returns></returns>
        public decimal GetTotalPayedAmt()
        {
            // Leaves out SHC payments and any row that matches the 'D' sell_way test. LEV rows
            // reduce the total by convert_amt; other rows add convert_amt plus chg_amt. For
            // example, a 50 payment with no chg_amt and a LEV row of 3 give 47.
            decimal totalAmt = 0;
            foreach (t_rm_payflow payFlow in _listPayFlow)
            {
                if (!payFlow.pay_way.Equals("SHC") && !payFlow.sell_way.Equals('D'))
                {
                    if (payFlow.pay_way.Equals("LEV"))
                    {
                        totalAmt -= Math.Round(payFlow.convert_amt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)), MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        totalAmt += Math.Round(payFlow.convert_amt + payFlow.chg_amt, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)), MidpointRounding.AwayFromZero);
                    }
                }
            }
            return totalAmt;
        }

        #region 联机商品查询

        public t_rm_saleflow GetItemInfoByInput(string branch_no, string item_no, decimal saleQnty, bool bFullName, string vipPriceType, decimal itemQnty)
        {
            // The cancel flag is cleared first, so a true value after the call refers only to this
            // lookup. Callers can tell a user cancel (flag true) from a plain miss (flag false),
            // since both return null.
            _blCancelOper = false;
            t_rm_saleflow saleFlow = null;
            string strItemNo = item_no;
            // RetailGlobal.QueryItem decides whether the input is matched as an item code or as a
            // name, and the same switch picks the FrmSelectItem mode below.
            DataTable dt = RetailGlobal.Bll.GetItemsDTByInput(strItemNo, RetailGlobal.QueryItem);

            int recordCount = dt.Rows.Count;
            if (recordCount <= 0)
            {
                return saleFlow;
            }
            else if (recordCount == 1)
            {
                // A single match is used as is, uppercased and trimmed.
                strItemNo = (dt.Rows[0]["item_no"].ToString()).ToUpper().Trim();
            }
            else if (recordCount > 1)
            {
                // With several matches, the first row's flag decides. "0" and "1" take the first
                // row's item. "2" asks the user to pick, and any other flag keeps the raw input as
                // the item number.
                if (dt.Rows[0]["flag"].ToString().Trim() == "0")
                {
                    //商品编号子串表关系 , 一对一
                    strItemNo = (dt.Rows[0]["item_no"].ToString()).ToUpper().Trim();
                }
                else if (dt.Rows[0]["flag"].ToString().Trim() == "1")
                {
                    //商品编号子串表关系 , 一对多
                    strItemNo = (dt.Rows[0]["item_no"].ToString()).ToUpper().Trim();
                }
                else if (dt.Rows[0]["flag"].ToString().Trim() == "2")
                {
                    //商品名称子串表关系 , 一对多
                    if (recordCount > 100)
                    {

                        // Name matches above 100 are refused: the message is shown, the input
                        // cleared and the lookup cancelled. The message box result does not change
                        // this.
                        _msgString = string.Format(Language.GetString("#0023"), item_no);
                        this.ShowMessage(_msgString);
                        _needSpecial = false;
                        DialogResult r = MessageBox.Show(_msgString, RetailGlobal.AppTitle,
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                        ClearInput();
                        _blCancelOper = true;
                        return saleFlow;
                    }
                    FrmSelectItem item = null;
                    if (RetailGlobal.QueryItem)
                        item = new FrmSelectItem(item_no, false);  //根据编码查询
                    else
                        item = new FrmSelectItem(item_no);  //根据查名称查询
                    _needSpecial = false;
                    // Blocks until the user picks. An empty ReturnItemNo means nothing was chosen,
                    // and the lookup is cancelled.
                    item.ShowDialog();
                    strItemNo = item.ReturnItemNo.ToUpper();
                    if (strItemNo.Length == 0)
                    {
                        this.ShowMessage(string.Format(Language.GetString("#0024")));
                        ClearInput();
                        _blCancelOper = true;
                        return saleFlow;
                    }
                }
            }
            // Builds the sale line with itemQnty, asking for the full item name when PrtItemName
            // is "4". It may still return null if the item cannot be sold.
            saleFlow = RetailGlobal.Bll.GetItemInfoSale(RetailGlobal.BranchNo, strItemNo, itemQnty, RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType, false);
            return saleFlow;
        }

        #endregion
        #region 脱线

        public t_rm_saleflow GetItemInfoByInputMC(string branch_no, string item_no, decimal saleQnty, bool bFullName, string vipPriceType, decimal itemQnty)
        {
            _blCancelOper = false;
            t_rm_saleflow saleFlow = null;
            string strItemNo = item_no;
            // Same flow as GetItemInfoByInput, but the matches come from the in-memory item cache,
            // so no database query is made.
            List<t_bd_item_info_complete> listItems = RetailGlobal.Bll.QueryItemsFromMemoryCache(strItemNo, RetailGlobal.QueryItem);

            int recordCount = listItems.Count;
            if (recordCount <= 0)
            {
                return saleFlow;
            }
            else if (recordCount == 1)
            {
                // Unlike the database lookup, the single match here is uppercased but not trimmed.
                strItemNo = listItems[0].item_no.ToUpper();
            }
            else if (recordCount > 1)
            {
                // With several matches and an empty first-row flag, null is returned without
                // setting the cancel flag, so callers see it as not found.
                if (string.IsNullOrEmpty(listItems[0].flag))
                {
                    return saleFlow;
                }
                else if (listItems[0].flag.Trim() == "0")
                {
                    //商品编号子串表关系 , 一对一
                    strItemNo = listItems[0].item_no.ToUpper();
                }
                else if (listItems[0].flag.Trim() == "1")
                {
                    //商品编号子串表关系 , 一对多
                    strItemNo = listItems[0].item_no.ToUpper();
                }
                else if (listItems[0].flag.Trim() == "2")
                {
                    //商品名称子串表关系 , 一对多
                    if (recordCount > 100)
                    {

                        _msgString = string.Format(Language.GetString("#0023"), item_no);
                        this.ShowMessage(_msgString);
                        _needSpecial = false;
                        DialogResult r = MessageBox.Show(_msgString, RetailGlobal.AppTitle,
                                        MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
                        ClearInput();
                        _blCancelOper = true;
                        return saleFlow;
                    }
                    FrmSelectItem item = null;
                    if (RetailGlobal.QueryItem)
                        item = new FrmSelectItem(item_no, false);  //根据编码查询
                    else
                        item = new FrmSelectItem(item_no);  //根据查名称查询
                    _needSpecial = false;
                    item.ShowDialog();
                    strItemNo = item.ReturnItemNo.ToUpper();
                    if (strItemNo.Length == 0)
                    {
                        this.ShowMessage(string.Format(Language.GetString("#0024")));
                        ClearInput();
                        _blCancelOper = true;
                        return saleFlow;
                    }
                }
            }

            // The final sale line is also built from the memory cache, with the same quantity and
            // name options as the database path.
            saleFlow = RetailGlobal.Bll.GetItemFromMemoryCache(RetailGlobal.BranchNo, strItemNo, itemQnty, RetailGlobal.PrtItemName == "4",
                RetailGlobal.VipPriceType, false);
            return saleFlow;
        }

        #endregion

        
    }
}
