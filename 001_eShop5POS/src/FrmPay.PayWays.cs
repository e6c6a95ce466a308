/*
 * Payment-dialog helpers of FrmPay that turn a function key or payment button into a call to
 * PosPayAmt or to a mobile-payment service, plus two sale-line routines. Most pay-way methods
 * first require _frmMain._posState to be PAY, work out the amount still owed as a base balance
 * (for some codes passed through getPayWayBlanAmt) less _frmMain.GetTotalPayedAmt(), hand it to
 * PosPayAmt, and then echo it to the customer display. The scan-pay and YZF handlers also cover
 * returns: a return must be tied to an original sheet, whose payment row (found through
 * GetReturnPay) supplies the linked number kept before the first '|' in its memo and the amount to
 * refund. Many rejections clear _frmMain._needSpecial before showing a message box.
 * SpVipscoreruleItembz records which score rule applies to each sold line of a flow, and
 * CalculateItemsForCigarate rebuilds cigaListSaleFlow from _frmMain._listSaleFlow, splitting
 * high-priced pack and carton lines into a capped line plus gift lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using EVMETOR.Common;
using eShop5POS.BLL;
using Evmetor.Payments;
using eShop5POS.MODEL;
using eShop5POS.Common;
using EVMETOR.UnionPay;
using System.Web.Services.Description;

namespace eShop5POS
{
    public partial class FrmPay : FrmBase, EVMETOR.ESHOP5.Kezhi.IFrmPay
    {
        #region 辅助函数

        #region -积分规则相关-

        /// <summary>
        /// For every sold line of flowNo, picks one score rule from the brand ("B"), item ("I") and
        /// class ("C") rule tables of the branch and VIP type, and stores the chosen sheet number
        /// and score through InsertScoreRuleSaleFlow.
        /// </summary>
        private void SpVipscoreruleItembz(string flowNo, string branchNo, string vipType, DataTable dtSaleFlow, DataTable dtItem)
        {
            try
            {
                // Only rows whose sell_way is 'A' are scored; the other rows of dtSaleFlow get no
                // score rule.
                DataRow[] rows = dtSaleFlow.Select("sell_way = 'A'");
                DataTable dt1 = RetailGlobal.Bll.GetScoreRule("B", branchNo, vipType);
                DataTable dt2 = RetailGlobal.Bll.GetScoreRule("I", branchNo, vipType);
                DataTable dt3 = RetailGlobal.Bll.GetScoreRule("C", branchNo, vipType);
                // Earlier rule rows for this flow are deleted before any insert, so running this
                // again for the same flow does not leave duplicate rows.
                RetailGlobal.Bll.DeleteScoreRuleSaleFlow(flowNo);

                foreach (DataRow row in rows)
                {
                    string itemNo = row["item_no"].ToString();
                    // Indexing [0] throws when the item number is missing from dtItem; the catch
                    // below then ends the whole loop.
                    DataRow item = dtItem.Select("item_no = '" + itemNo + "'")[0];
                    string itemBrand = item["item_brand"].ToString();
                    string clssNo = item["item_clsno"].ToString();
                    DataRow rowBrand = dt1.Select("var_code = '" + itemBrand + "'").Length > 0 ?
                        dt1.Select("var_code = '" + itemBrand + "'")[0] : null;
                    DataRow rowItem = dt2.Select("var_code = '" + itemNo + "'").Length > 0 ?
                        dt2.Select("var_code = '" + itemNo + "'")[0] : null;
                    // A class rule matches when its var_code is a leading part of the item's class
                    // number: var_code "01" matches class "0102" because substring('0102',1,2) is
                    // "01". The first matching row in dt3's order is taken, not the longest one.
                    DataRow rowClss = dt3.Select("var_code = substring('" + clssNo + "',1,len(var_code))").Length > 0 ?
                        dt3.Select("var_code = substring('" + clssNo + "',1,len(var_code))")[0] : null;
                    decimal scoreBrand = rowBrand == null ? 0 : Convert.ToDecimal(rowBrand["var_value"]);
                    decimal scoreItem = rowItem == null ? 0 : Convert.ToDecimal(rowItem["var_value"]);
                    decimal scoreClss = rowClss == null ? 0 : Convert.ToDecimal(rowClss["var_value"]);
                    string brandSheetNo = rowBrand == null ? "" : rowBrand["sheet_no"].ToString();
                    string itemSheetNo = rowItem == null ? "" : rowItem["sheet_no"].ToString();
                    string clssSheetNo = rowClss == null ? "" : rowClss["sheet_no"].ToString();
                    // Precedence starts at brand, then class, then item, and each later level wins
                    // ties because the test is <=. Example: brand 2, class 2, item 1 gives class
                    // with score 2; brand 2, class 0 with a sheet, item 3 gives item with score 3.
                    decimal score = scoreBrand;
                    string sheetNo = brandSheetNo;
                    // A rule level only counts when its sheet number is non-empty, so a level with
                    // no matching row can never win even when its score of 0 ties.
                    if (score <= scoreClss && !string.IsNullOrEmpty(clssSheetNo))
                    {
                        score = scoreClss;
                        sheetNo = clssSheetNo;
                    }
                    if (score <= scoreItem && !string.IsNullOrEmpty(itemSheetNo))
                    {
                        score = scoreItem;
                        sheetNo = itemSheetNo;
                    }
                    // With no matching rule at any level the line gets no inserted row.
                    if (!string.IsNullOrEmpty(sheetNo))
                    {
                        RetailGlobal.Bll.InsertScoreRuleSaleFlow(flowNo, itemNo, sheetNo, score);
                    }
                }
            }
            catch (Exception e)
            {
                // The error is shown to the cashier instead of rethrown; rows inserted before the
                // failure stay in place after the earlier delete.
                MessageBox.Show(e.Message, RetailGlobal.AppTitle);
            }
        }
        #endregion 积分规则相关结束

        #region 对敲模式明细拆分

        /// <summary>
        /// Builds cigaListSaleFlow as a copy of the current sale lines in which a pack line priced
        /// over 100 or a carton line priced over 1000 is replaced by a line at that cap plus gift
        /// lines for the excess.
        /// </summary>
        public void CalculateItemsForCigarate()
        {
            cigaListSaleFlow = null;
            // Works on copies from LoadListSaleFlowForCigarate, so the split never changes
            // _frmMain._listSaleFlow itself.
            cigaListSaleFlow = LoadListSaleFlowForCigarate(_frmMain._listSaleFlow);
            List<t_rm_saleflow> insertItemList = new List<t_rm_saleflow>();//待插入左列表中得数值
            List<t_rm_saleflow> insertItemListRight = new List<t_rm_saleflow>();//待插入左列表中得数值
            List<int> RemoveIndex = new List<int>();//待清除原始产品列表index(可能为0,置1设定Boolean值)
            List<t_rm_saleflow> RemoveRowDt = new List<t_rm_saleflow>();//待清除原始产品对象
            t_rm_saleflow CigarateRow = new t_rm_saleflow();
            for (int i = 0; i < cigaListSaleFlow.Count; i++)
            {

                var saleMoney = cigaListSaleFlow[i].sale_price;
                decimal PackageSalePrice = new decimal(100);
                decimal BarrelSalePrice = new decimal(1000);
                // Units are compared after Trim; lines in any other unit are kept as they are.
                if (cigaListSaleFlow[i].unit_no.Trim() == "包")
                {
                    // The test is strictly greater, so a pack priced exactly 100 is not split.
                    if (saleMoney > PackageSalePrice)
                    {
                        CigarateRow = cigaListSaleFlow[i];
                        var onumber = CigarateRow.sale_qnty;
                        RemoveIndex.Add(i);
                        RemoveRowDt.Add(CigarateRow);
                        // Example: a pack line at 130 with quantity 2 becomes one line at 100 with
                        // quantity 2 (money 200) plus two gift lines at 30 with quantity 1 (money
                        // 30 each), 260 in all, as before.
                        t_rm_saleflow leftItem = LoadTSaleFlowForCigarate2(0, CigarateRow, PackageSalePrice);
                        insertItemListRight.Add(leftItem);
                        t_rm_saleflow rightItem = LoadTSaleFlowForCigarate2(1, CigarateRow, saleMoney - PackageSalePrice);
                        // The loop counts whole units of the decimal quantity: quantity 2.5 adds
                        // two gift entries. Each entry is the same rightItem object, so a change
                        // to one of them shows in all.
                        for (int k = 1; k <= onumber; k++)
                        {

                            insertItemList.Add(rightItem);

                        }
                        CigarateRow = null;
                    }
                }
                else if (cigaListSaleFlow[i].unit_no.Trim() == "条")
                {
                    if (saleMoney > BarrelSalePrice)
                    {
                        // Same split as the pack branch, with 1000 as the cap for a carton.
                        CigarateRow = cigaListSaleFlow[i];
                        var onumber = CigarateRow.sale_qnty;
                        RemoveIndex.Add(i);
                        RemoveRowDt.Add(CigarateRow);
                        t_rm_saleflow leftItem = LoadTSaleFlowForCigarate2(0, CigarateRow, BarrelSalePrice);
                        insertItemListRight.Add(leftItem);
                        t_rm_saleflow rightItem = LoadTSaleFlowForCigarate2(1, CigarateRow, saleMoney - BarrelSalePrice);
                        for (int k = 1; k <= onumber; k++)
                        {

                            insertItemList.Add(rightItem);

                        }
                        CigarateRow = null;
                    }
                }
            }
            // Lines are removed only after the index loop has finished, since removing inside it
            // would shift the indices still to be visited.
            foreach (t_rm_saleflow item in RemoveRowDt)
            {

                cigaListSaleFlow.Remove(item);
            }
            // Result order is: untouched lines, then the capped lines, then all gift lines.
            cigaListSaleFlow.AddRange(insertItemListRight);
            cigaListSaleFlow.AddRange(insertItemList);
        }
        /// <summary>
        /// 加载此次销售列表
        /// </summary>
        public List<t_rm_saleflow> LoadListSaleFlowForCigarate(List<t_rm_saleflow> listSaleFrom)
        {
            // Each entry is replaced by its Clone result in a new list, so removing from or adding
            // to the returned list leaves listSaleFrom unchanged.
            List<t_rm_saleflow> listResult = new List<t_rm_saleflow>();
            foreach (t_rm_saleflow row in listSaleFrom)
            {
                t_rm_saleflow saleflowrow = LoadSaleFlowForCigarate(row);
                listResult.Add(saleflowrow);
            }
            return listResult;
        }
        /// <summary>
        /// 对敲拆分流水帐
        /// </summary>
        /// <param name="flag">0为1/2条,1为1/2条赠品</param>
        /// <param name="saleflowFrom">原始销售记录</param>
        /// <param name="sale_price">数量价格(如1包100)赠品价格(如1包香烟包装盒2只约价格为10块,则折分后金额为20块) </param>
        public t_rm_saleflow LoadTSaleFlowForCigarate2(int flag, t_rm_saleflow saleflowFrom, decimal sale_price)
        {

            t_rm_saleflow rows = new t_rm_saleflow();
            // The "as" cast yields null if Clone returns some other type.
            rows = saleflowFrom.Clone() as t_rm_saleflow;


            // For a flag other than 0 or 1 the passed price is ignored and the original unit price
            // is used, while quantity and name still follow the gift rules below.
            if ((flag != 0) && (flag != 1))
            {
                sale_price = saleflowFrom.sale_price;
            }

            // The capped line keeps the original quantity; every other line is a single unit,
            // which is why the caller adds one gift entry per unit sold.
            rows.sale_qnty = flag == 0 ? saleflowFrom.sale_qnty : 1;//数量类型


            // All three prices start from the same value, and sale_money is the price multiplied
            // by the quantity.
            rows.source_price = sale_price;//等于SALE_PRICE
            rows.sale_price = sale_price;//卖价
            rows.sale_money = sale_price * rows.sale_qnty;//应收金额



            // Only the capped line keeps the product names; split-off lines are renamed to the
            // gift label.
            rows.item_name = flag == 0 ? saleflowFrom.item_name : "礼品";
            rows.item_subname = flag == 0 ? saleflowFrom.item_subname : "礼品";

            return rows;
        }

        /// <summary>
        /// 复制销售流水
        /// </summary>
        /// <param name="saleflowFrom">原始销售记录</param>
        public t_rm_saleflow LoadSaleFlowForCigarate(t_rm_saleflow saleflowFrom)
        {

            t_rm_saleflow rows = new t_rm_saleflow();
            // The "as" cast yields null if Clone returns some other type.
            rows = saleflowFrom.Clone() as t_rm_saleflow;
            return rows;
        }

        #endregion
        /// <summary>
        /// 角 分零钱相应处理
        /// </summary>
        /// <param name="payAmount"></param>
        /// <param name="payWay"></param>
        /// <param name="payAmt"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool CheckSmallPay(decimal payAmount, string payWay, ref decimal payAmt, ref string msg)
        {
            // Before any check the "LEP" pay way must pass IsPaymentAccFlag; on failure a message
            // built from cm_invsrc is shown and false is returned without setting msg.
            string cm_invsrc = string.Empty;
            var payTypePayEntity = RetailGlobal.Bll.IsPaymentAccFlag("LEP", ref cm_invsrc);
            if (!payTypePayEntity)
            {
                ShowMessage(string.Format(Language.GetString("#00701"), cm_invsrc));
                return false;
            }

            // The set_smallpay_norm system parameter chooses which small-change part of payAmount
            // may be paid this way.
            string smallpay = RetailGlobal.Bll.GetSysParm("set_smallpay_norm");
            // On success payAmt holds the small-change part of payAmount; an amount with no '.' in
            // its text keeps its full value and is then tested against the bounds.
            payAmt = payAmount;
            switch (smallpay)
            {
                case "0":  //--分
                    // Keeps the digits after the first decimal digit: 12.34 gives "0.0" + "4" =
                    // 0.04, which passes; 12.30 gives 0.00 and 5 stays 5, both rejected by the
                    // bounds below.
                    if (payAmount.ToString().IndexOf('.') > 0)
                    {
                        payAmt = SIString.TryDec("0.0" + payAmount.ToString().Substring(payAmount.ToString().IndexOf('.') + 2));
                    }

                    if (payAmt <= 0 || payAmt >= (decimal)0.1)
                    {
                        msg = "不符合角以下的零钱标准！";
                        return false;
                    }
                    break;
                case "1":  //--角
                    // Keeps the whole fractional part: 12.34 gives 0.34, which passes; 12 stays 12
                    // and is rejected.
                    if (payAmount.ToString().IndexOf('.') > 0)
                    {
                        payAmt = SIString.TryDec("0." + payAmount.ToString().Substring(payAmount.ToString().IndexOf('.') + 1));
                    }

                    if (payAmt <= 0 || payAmt >= 1)
                    {
                        msg = "不符合元以下的零钱标准！";
                        return false;
                    }
                    break;
                case "2":  //--元
                    // Keeps the last whole digit and the fraction: 12.34 gives "2.34"; without a
                    // '.' only the last digit is kept, so 7 gives 7 and 120 gives 0, which is
                    // rejected.
                    if (payAmount.ToString().IndexOf('.') > 0)
                    {
                        payAmt = SIString.TryDec(payAmount.ToString().Substring(payAmount.ToString().IndexOf('.') - 1));
                    }
                    else
                    {
                        payAmt = SIString.TryDec(payAmount.ToString().Substring(payAmount.ToString().Length - 1));
                    }

                    if (payAmt <= 0 || payAmt >= 10)
                    {
                        msg = "不符合十元以下的零钱标准！";
                        return false;
                    }
                    break;
                // Applies the same test as "1" but returns false without setting msg.
                case "3":  //不凑整 使用现金或信用卡完成收银
                default:
                    if (payAmount.ToString().IndexOf('.') > 0)
                    {
                        payAmt = SIString.TryDec("0." + payAmount.ToString().Substring(payAmount.ToString().IndexOf('.') + 1));
                    }

                    if (payAmt <= 0 || payAmt >= 1)
                    {
                        return false;
                    }
                    break;
            }
            // true means payAmt now holds a positive amount below the bound of the selected mode.
            return true;
        }
        #endregion

        #region 功能键功能实现
        /// <summary>
        /// Runs a scan payment or refund through SPayBLL.SPay; returns true only when that call
        /// succeeds.
        /// </summary>
        private bool FunKeyEVMETORPay(decimal totalPayedAmt, string payCode)
        {
            // When other payments already exist on the bill and RetailGlobal.EnOtherPay is off,
            // scan pay is refused for sales as well as returns.
            if (totalPayedAmt > 0 && !RetailGlobal.EnOtherPay)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show("若使用扫码付退付款，必须全额退付款，不能与其它付款方式共同使用！", RetailGlobal.AppTitle);
                return false;
            }

            // The amount owed is the "SPay" balance from getPayWayBlanAmt less totalPayedAmt; a
            // sale with nothing left to pay is refused.
            var blanAmt = getPayWayBlanAmt("SPay", _frmMain.BalancePayAmt) - totalPayedAmt;  //本单应收金额  

            if (_frmMain.CurSaleWay == PosSaleWay.Sale && blanAmt <= 0)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show("扫码付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                return false;
            }

            var streamID = string.Empty;
            var totalAmt = new decimal(0);
            string paidWay = string.Empty;
            DateTime oper_date = DateTime.Now;
            if (_frmMain.CurSaleWay == PosSaleWay.Return)
            {
                // Refunds need the original sheet, because the refund is matched to the original
                // payment row.
                if (!_frmMain._IsReturnBySheet)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("非按单退货，不能退扫码付！", RetailGlobal.AppTitle);
                    return false;
                }
                string strSrcFlowNo = string.Empty;
                List<t_rm_payflow> lstReturnPayWay = RetailGlobal.Bll.GetReturnPay(
                    RetailGlobal.BranchNo,
                    _frmMain.ReturnSrcFlowNo,
                    ref strSrcFlowNo);
                // GetReturnPay may report a different source flow number; if so it replaces
                // ReturnSrcFlowNo before the original payment is looked up.
                if (!string.IsNullOrEmpty(strSrcFlowNo))
                {
                    _frmMain.ReturnSrcFlowNo = strSrcFlowNo;
                }
                // Only a SWX, SZF or SUP payment row of the source flow counts, and its memo must
                // carry the linked number, or the refund is refused.
                var pay = lstReturnPayWay.Find(
                    a => a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim()
                    && (a.pay_way.Trim() == "SWX" || a.pay_way.Trim() == "SZF" || a.pay_way.Trim() == "SUP"));
                if (pay != null)
                {
                    if (string.IsNullOrEmpty(pay.memo.Trim()))
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("获取“扫码付退货关联单号”失败，不允许扫码付退款！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("原单中没有使用扫码付付款，不允许退款到扫码付！", RetailGlobal.AppTitle);
                    return false;
                }
                // The stored pay-way code is mapped to the channel name given to SPay: SZF to
                // "ALI", SWX to "WX", SUP to "UNIONPAY"; any other value would pass unchanged.
                paidWay = SIString.TryStr(pay.pay_way);
                if (paidWay.Equals("SZF", StringComparison.CurrentCultureIgnoreCase))
                {
                    paidWay = "ALI";
                }
                else if (paidWay.Equals("SWX", StringComparison.CurrentCultureIgnoreCase))
                {
                    paidWay = "WX";
                }
                else if (paidWay.Equals("SUP", StringComparison.CurrentCultureIgnoreCase))
                {
                    paidWay = "UNIONPAY";
                }

                // The original payment time and amount are taken from the payment row, and the
                // refund amount is always the absolute value, so -25.50 gives 25.50.
                oper_date = SIString.TryDateTime(pay.oper_date).Value;
                blanAmt = pay.pay_amount;
                totalAmt = Math.Abs(blanAmt);
                if (pay != null)
                {
                    // The linked number is the part of the memo before the first '|'.
                    streamID = pay.memo.Split('|')[0];//支付时的关联单号
                }
                else
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("不按单退货，不允许扫码付退款！", RetailGlobal.AppTitle);
                    return false;
                }
            }
            else
            {
                // A sale may hold at most one scan payment: any existing SWX, SZF or SUP row
                // refuses a second one.
                if (_frmMain._listPayFlow != null)
                {
                    if (_frmMain._listPayFlow.Count > 0)
                    {
                        if (_frmMain._listPayFlow.Exists(a => a.pay_way == "SWX"))
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show("本单已存在扫码付付款，不能再使用扫码付付款！", RetailGlobal.AppTitle);
                            return false;
                        }
                    }
                }
                if (_frmMain._listPayFlow != null)
                {
                    if (_frmMain._listPayFlow.Count > 0)
                    {
                        if (_frmMain._listPayFlow.Exists(a => a.pay_way == "SZF"))
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show("本单已存在扫码付付款，不能再使用扫码付付款！", RetailGlobal.AppTitle);
                            return false;
                        }
                    }
                }
                if (_frmMain._listPayFlow != null)
                {
                    if (_frmMain._listPayFlow.Count > 0)
                    {
                        if (_frmMain._listPayFlow.Exists(a => a.pay_way == "SUP"))
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show("本单已存在扫码付付款，不能再使用扫码付付款！", RetailGlobal.AppTitle);
                            return false;   
                        }
                    }
                }
            }

            // A fresh flow number from Gfunc.GetFlowNo is sent with each attempt.
            var swxFlag = Gfunc.GetFlowNo();
            var flowNo = string.Empty;
            var cardNo = string.Empty;
            // Unlike the check above, this uses GetTotalPayedAmt rather than the totalPayedAmt
            // argument; for a by-sheet return it is replaced by the original payment's absolute
            // amount.
            var payAmt = getPayWayBlanAmt("SPay", _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt();  //本单应收金额
            // setShowTotalAmt(true) is set for the duration of the SPay call and cleared on both
            // outcomes.
            setShowTotalAmt(true);

            if (_frmMain.CurSaleWay == PosSaleWay.Return
                && _frmMain._IsReturnBySheet)
            {

                payAmt = totalAmt;
            }

            var payVip = new t_rm_vip_info();
            // The member's info is captured before SPay runs, so JSFPayQuery gets the member as it
            // was when paying started.
            payVip = _frmMain.VipInfo;

            bool payRet = SPayBLL.SPay(_frmMain._listSaleFlow, streamID, totalAmt, swxFlag, paidWay, oper_date, payAmt, _frmMain.CurSaleWay, ref flowNo, ref cardNo, payCode);
            if (payRet)
            {
                // The ref results of SPay are kept on the main form: cardNo in _sPayWay and flowNo
                // in _otherPayMemo.
                _frmMain._sPayWay = cardNo;
                _frmMain._otherPayMemo = flowNo;
                setShowTotalAmt(false);
                #region 查询支付赠送信息
                // Errors from the gift query are swallowed, so they cannot turn a completed
                // payment into a failure.
                try
                {
                    _frmMain.JSFPayQuery(payVip);
                }
                catch (Exception)
                {
                }
                #endregion
                return true;
            }
            else
            {
                setShowTotalAmt(false);
                return false;
            }
        }

        /// <summary>
        /// Runs a YZF payment or by-sheet refund through FunKeyyzf1, where a return value of 1
        /// means success.
        /// </summary>
        private bool FunKeyYZFPay(decimal totalPayedAmt)
        {
            // Study mode, missing YZF key or app id, or a failed FunCheck23 server check each stop
            // the payment before any amount is worked out.
            if (RetailGlobal.IsStudyFlag)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#813"), "翼支付功能键"), RetailGlobal.AppTitle);
                return false;
            }
            if (string.IsNullOrEmpty(RetailGlobal.yzfpay_key)
                || string.IsNullOrEmpty(RetailGlobal.yzfpay_appid))
            {
                _frmMain._needSpecial = false;
                MessageBox.Show("翼支付服务信息未设置，请先到后台的系统管理[系统设置]-[其他移动支付设置]中进行参数设置！", RetailGlobal.AppTitle);
                return false;
            }

            var msg = string.Empty;
            if (!RetailGlobal.ServerBll.FunCheck23(ref msg))
            {
                string strProp = string.IsNullOrWhiteSpace(msg) ? "增值服务验证不通过。" : string.Format("增值服务验证不通过，原因：{0}", msg);
                _frmMain._needSpecial = false;
                MessageBox.Show(strProp, RetailGlobal.AppTitle);
                return false;
            }

            if (totalPayedAmt > 0 && !RetailGlobal.EnOtherPay)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show("若使用翼支付退付款，必须全额退付款，不能与其它付款方式共同使用！", RetailGlobal.AppTitle);
                return false;
            }

            // Here the owed amount is BalancePayAmt less totalPayedAmt, without getPayWayBlanAmt.
            var blanAmt = _frmMain.BalancePayAmt - totalPayedAmt;  //本单应收金额  
            if (_frmMain.CurSaleWay == PosSaleWay.Sale
                && blanAmt <= 0)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show("翼支付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                return false;
            }

            // #不按单退货不处理
            var streamID = string.Empty;

            if (_frmMain.CurSaleWay == PosSaleWay.Return)
            {
                if (!_frmMain._IsReturnBySheet)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("非按单退货，不能退翼支付！", RetailGlobal.AppTitle);
                    return false;
                }
                string strSrcFlowNo = string.Empty;
                List<t_rm_payflow> lstReturnPayWay = RetailGlobal.Bll.GetReturnPay(
                    RetailGlobal.BranchNo,
                    _frmMain.ReturnSrcFlowNo,
                    ref strSrcFlowNo);
                if (!string.IsNullOrEmpty(strSrcFlowNo))
                {
                    _frmMain.ReturnSrcFlowNo = strSrcFlowNo;
                }
                // A refund is allowed only when the source flow has no payment other than YZF, CHG
                // or GIF rows.
                var payOrther = lstReturnPayWay.Find(
                    a => a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim()
                    && a.pay_way.Trim() != "YZF"
                    && a.pay_way.Trim() != "CHG"
                    && a.pay_way.Trim() != "GIF");
                if (payOrther != null)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("销售单号["
                        + _frmMain.ReturnSrcFlowNo
                        + "]存在其他付款方式付款！"
                        + "\n按单退货退翼支付,付款方式必须全部为翼支付付款！", RetailGlobal.AppTitle);
                    return false;
                }
                var pay = lstReturnPayWay.Find(
                    a => a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim()
                    && a.pay_way.Trim() == "YZF");
                // orgAmt keeps the signed original amount, with no Math.Abs as in the scan-pay
                // refund.
                decimal orgAmt = 0m;
                if (pay != null)
                {
                    if (string.IsNullOrEmpty(pay.memo.Trim()))
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("获取“翼支付退货关联单号”失败，不允许翼支付退款！", RetailGlobal.AppTitle);
                        return false;
                    }
                    orgAmt = pay.pay_amount;
                }
                if (pay != null)
                {
                    streamID = pay.memo.Split('|')[0];
                }
                else
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("不按单退货，不允许翼支付退款！", RetailGlobal.AppTitle);
                    return false;
                }
                var yzfFlag = Gfunc.GetFlowNo();
                var payWX = "0";//扣款
                var returnNo = streamID;

                // The return path passes "0", a new flow number, the original amount and the
                // linked number from the memo.
                var ret = FunKeyyzf1(payWX, yzfFlag, orgAmt, returnNo);
                // On failure the balance and displayed totals are recomputed so the screen matches
                // the payments actually recorded.
                if (ret != 1)
                {
                    _frmMain.CalcBalancePayAmt();
                    _frmMain.SetTotalAmt();
                    return false;
                }
                return true;
            }
            else
            {
                // A sale may hold at most one YZF payment.
                if (_frmMain._listPayFlow != null)
                {
                    if (_frmMain._listPayFlow.Count > 0)
                    {
                        if (_frmMain._listPayFlow.Exists(a => a.pay_way == "YZF"))
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show("本单已存在翼支付付款，不能再使用翼支付付款！", RetailGlobal.AppTitle);
                            return false;
                        }
                    }
                }
            }
            var yzfFlowNo = Gfunc.GetFlowNo();
            var payZF = "1";//支付
            var cardNo = string.Empty;
            // The sale path pays the whole remaining amount, BalancePayAmt less GetTotalPayedAmt,
            // passing "1" and an empty card number.
            var payAmt = _frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt();
            var m_ret = FunKeyyzf1(payZF, yzfFlowNo, payAmt, cardNo);
            if (m_ret != 1)
            {
                _frmMain.CalcBalancePayAmt();
                _frmMain.SetTotalAmt();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pays the amount typed in txtPayInput with the given pay way; "LEP" is refused here, and
        /// the result of PosPayAmt is not checked.
        /// </summary>
        private void FunKeyCUST(string pay_way)
        {
            if (pay_way.ToUpper() == "LEP")
            {
                ShowMessage("零钱包不允许快捷键支付");
                return;
            }

            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }

            var sPayMayAmount = new decimal(0);
            if (!decimal.TryParse(this.txtPayInput.Text, out sPayMayAmount))
            {
                ShowMessage(Language.GetString("#0069"));
                return;
            }
            PosPayAmt(pay_way, sPayMayAmount, "");
        }

        //功能：快捷支付，直接支付刚好剩余的付款金额(翼支付)
        private void FunKeyYZF()
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }

            decimal sPayMayAmount = 0m;
            sPayMayAmount = _frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt();

            if (!PosPayAmt("YZF", sPayMayAmount, ""))
            {
                return;
            }
            if (null != RetailGlobal.DevOSDWriter)
            {
                //显示订单信息
                RetailGlobal.DevOSDWriter.Send(string.Format("翼支付付款，金额：{0:F2}", sPayMayAmount));
            }
        }
        private void FunKeyOPD()
        {
            // The operation log and system log are written before the cash box opens, each OPD
            // entry with its own flow number.
            var streamID = Gfunc.GetFlowNo(false);
            RetailGlobal.OperLogger.WriteLog(
                new LoggerModel()
                {
                    sheetNo = streamID,
                    operType = "OPD",
                    money = new decimal(0),
                    strMemo = "",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = new decimal(0),
                    isGenFlowNo = true
                });
            string sShowMsg = Language.GetString("#0175");
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "开钱箱", "开钱箱", 1);
            // ************** 开钱箱
            _frmMain.OpenCashbox();
            ShowMessage(sShowMsg);
        }

        private void FunKeyVEL()
        {
            // Turning printing off asks for a Yes confirmation; turning it back on happens at
            // once.
            if (!_frmMain.IsVeilPrint)
            {
                _frmMain._needSpecial = false;
                if (MessageBox.Show("确定要屏蔽打印功能吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    _frmMain.IsVeilPrint = true;
                    ShowMessage("已屏蔽打印功能");
                }
            }
            else
            {
                _frmMain.IsVeilPrint = false;
                ShowMessage("已取消屏蔽打印功能");
            }
        }

        private void FunKeyScore()
        {
            // Needs the PAY state, a VIP sale and a server connection.
            if (_frmMain._posState != PosOpState.PAY || !_frmMain._vipSaleState)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (!RetailGlobal.IsConnectonServer)
            {
                ShowMessage(Language.GetString("#0579"));
                return;
            }

            // When the VIP method is listed in ControlDicPayMethod with value "0", and neither
            // Va25 nor ControlShowNoLogicPayMethod is set, the method is blocked.
            if (RetailGlobal.ControlDicPayMethod != null)
            {
                if (RetailGlobal.ControlDicPayMethod.ContainsKey("VIP")
                    && !RetailGlobal.Va25
                    && !RetailGlobal.ControlShowNoLogicPayMethod)
                {
                    if (RetailGlobal.ControlDicPayMethod["VIP"] == "0")
                    {
                        MessageBox.Show("请开通思迅pay后再使用！", RetailGlobal.AppTitle);
                        return;
                    }
                }
            }
            // Zero is passed as the amount.
            PosPayAmt("VIP", 0, "");
        }
        #endregion

        #region 已引用函数（有引用点击进入interface查看）
        public bool PayWayForZFB2()
        {
            return true;
        }

        /// <summary>
        /// Pays the remaining amount with "WXF", using the WXF balance from getPayWayBlanAmt less
        /// what is already paid; payCode is passed on to PosPayAmt.
        /// </summary>
        public bool PayWayForWX(string payCode = "")
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            //***********  读取值
            var sPayMayAmount = new decimal(0);

            sPayMayAmount = getPayWayBlanAmt("WXF", _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt();

            if (!PosPayAmt("WXF", sPayMayAmount, payCode))
            {
                return false;
            }
            if (null != RetailGlobal.DevOSDWriter)
            {
                //显示订单信息
                RetailGlobal.DevOSDWriter.Send(string.Format("微信付款，金额：{0:F2}", sPayMayAmount));
            }
            return true;
        }


        public bool PayWayForOrder()
        {
            return true;
        }

        public bool PayWayForOCT()
        {
            return true;
        }

        public bool PayWayForEKT()
        {
            return true;
        }

        public bool PayWayForRMB()
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            // The cashier must hold the CashSale grant; PosCheckGrant may change useId and fills
            // tips with the reason shown on refusal.
            var useId = RetailGlobal.CashierNo;
            var tips = "";
            if (!Gfunc.PosCheckGrant(ref useId, PosGrant.CashSale, ref tips))
            {
                ShowMessage(tips);
                return false;
            }

            //***********  读取值
            var rmbAmt = new decimal(0);
            // Convert.ToDecimal throws if the remaining-amount text is not numeric.
            var rmbPayAdd = Convert.ToDecimal(pl_lbRemainAmt_val);

            // An empty or zero input, unless it is the placeholder text, is filled with the
            // remaining amount when RetailGlobal.IsPayAll is set; otherwise it is refused while
            // something is still owed.
            if (txtPayInput.Text.Length == 0 || (SIString.TryDec(txtPayInput.Text) == 0 && txtPayInput.Text != "请扫码支付/默认全款"))
            {
                if (RetailGlobal.IsPayAll)
                {
                    // On a by-sheet return with RetailGlobal.ReturnGift set, when the original
                    // used SHP, cash is refused silently if the original had no cash at all or
                    // less cash than is now owed.
                    if (RetailGlobal.ReturnGift
                        && _frmMain.CurSaleWay == PosSaleWay.Return
                        && _frmMain.RetInfo.IsReturnBySheet)
                    {
                        List<t_rm_payflow> lstShpPay = _frmMain.RetInfo.PayWayDt.FindAll(a => a.pay_way == "SHP");
                        List<t_rm_payflow> lstRmbPay = _frmMain.RetInfo.PayWayDt.FindAll(a => a.pay_way == COIN_RMB);
                        decimal totalRmbAmt = 0;
                        lstRmbPay.ForEach(a => totalRmbAmt = totalRmbAmt + a.pay_amount);
                        if (lstShpPay.Count > 0
                            && totalRmbAmt == 0m)
                        {
                            return false;
                        }

                        if (lstShpPay.Count > 0
                            && totalRmbAmt > 0
                            && totalRmbAmt < _frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt())
                        {
                            return false;
                        }
                    }


                    // Example: balance 100 with 30 already paid puts "70" in the input.
                    this.txtPayInput.Text = (_frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt()).ToString();
                }
                else if (rmbPayAdd != 0)
                {
                    ShowMessage(Language.GetString("#0068"));
                    return false;
                }
            }

            var sMinus = new decimal(0);
            // The placeholder text stands for the BalancePayAmt less what was already paid.
            if (this.txtPayInput.Text == "请扫码支付/默认全款")
            {
                sMinus = this._frmMain.BalancePayAmt - this._frmMain.GetTotalPayedAmt();
            }
            else
            {
                sMinus = SIString.TryDec(this.txtPayInput.Text.Trim());
            }
            // Amounts above 99999 either way need confirmation, and Cancel is the default button.
            if (Math.Abs(sMinus) > 99999)
            {
                DialogResult dr1 = MessageBox.Show("当前单次录入的金额大于99999，请问是否继续？\r\n【确定】：继续录入\r\n【取消】：取消本次录入", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr1 == DialogResult.Cancel)
                {
                    return false;
                }
            }

            this.txtPayInput.Text = txtPayInput.Text.Trim();
            // A zero amount is let through only when the remaining amount is zero, so a fully paid
            // bill can still be closed with cash.
            if (sMinus == 0m && sMinus != SIString.TryDec(pl_lbRemainAmt_val))
            {
                ShowMessage("请输入付款金额!");
                return false;
            }
            if (this.txtPayInput.Text != "请扫码支付/默认全款")
            {
                // The typed text must also pass decimal.TryParse; the placeholder text uses the
                // computed remaining amount instead.
                if (!decimal.TryParse(this.txtPayInput.Text, out rmbAmt))
                {
                    ShowMessage(Language.GetString("#0069"));
                    return false;
                }
            }
            else
            {
                rmbAmt = sMinus;
            }
            //***********  开始支付
            try
            {
                // The customer display is updated only for sales, and any exception from this step
                // reaches the caller as a plain Exception with the same message.
                if (!PosPayAmt(COIN_RMB, rmbAmt, ""))
                {
                    return false;
                }
                if (null != RetailGlobal.DevOSDWriter && _frmMain.CurSaleWay == PosSaleWay.Sale)
                {
                    //显示订单信息
                    RetailGlobal.DevOSDWriter.Send(string.Format("人民币现金付款，金额：{0:F2}", rmbAmt));
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.Message);

            }
            return true;
        }
        //银行卡
        public bool PayWayForCRD(string payCode = "") //银行卡
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }


            //***********  读取值
            var sPayMayAmount = new decimal(0);


            // Pays the remaining amount with "CRD", using the CRD balance from getPayWayBlanAmt;
            // payCode is passed on to PosPayAmt.
            sPayMayAmount = getPayWayBlanAmt("CRD", _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt();

            if (!PosPayAmt("CRD", sPayMayAmount, payCode))
            {
                return false;
            }
            if (null != RetailGlobal.DevOSDWriter)
            {
                //显示订单信息
                RetailGlobal.DevOSDWriter.Send(string.Format("银行卡付款：{0:F2}", sPayMayAmount));
            }
            return true;
        }


        //功能：快捷支付(购物券)
        public bool PayWayForGWQ()
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            // When SHP is listed in ControlDicPayMethod with value "0", and neither Va25 nor
            // ControlShowNoLogicPayMethod is set, SHP is blocked.
            if (RetailGlobal.ControlDicPayMethod != null)
            {
                if (RetailGlobal.ControlDicPayMethod.ContainsKey("SHP")
                    && !RetailGlobal.Va25
                    && !RetailGlobal.ControlShowNoLogicPayMethod)
                {
                    if (RetailGlobal.ControlDicPayMethod["SHP"] == "0")
                    {
                        MessageBox.Show("请开通思迅pay后再使用！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
            }
            // Zero is passed as the amount.
            if (!PosPayAmt("SHP", 0, ""))
            {
                return false;
            }
            return true;
        }

        public bool PayWayForCHQ()//支票
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            //***********  读取值
            var sPayMayAmount = new decimal(0);

            // Pays the remaining amount with "CHQ", using the CHQ balance from getPayWayBlanAmt;
            // unlike the other pay ways nothing is sent to the customer display.
            sPayMayAmount = getPayWayBlanAmt("CHQ", _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt();

            if (!PosPayAmt("CHQ", sPayMayAmount, ""))
            {
                return false;
            }

            return true;
        }

        public bool PayWayForScore()//积分抵现
        {
            return true;
        }

        #endregion
    }
}
