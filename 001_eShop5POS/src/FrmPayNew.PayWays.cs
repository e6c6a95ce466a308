/*
 * Computes per-item VIP score rules, splits high-priced lines by unit into capped lines plus gift
 * lines, checks small-change wallet amounts, and runs the pay-way shortcut actions of the payment
 * form. Most pay-way methods follow one path. They check that _frmMain is in the PAY state, take a
 * pay-way balance from getPayWayBlanAmt or BalancePayAmt, subtract what is already paid, post the
 * amount through PosPayAmt, and echo it to DevOSDWriter only after success. The shared state sits
 * on _frmMain: _posState, BalancePayAmt, _listPayFlow, _needSpecial and the return fields. The
 * SPay and YZF flows need a by-sheet return to refund, and they look up the original pay rows
 * through GetReturnPay first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using eShop5POS.Common;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;

using PubPromotionFunc;

using PubWShopFunc;


using Newtonsoft.Json;
namespace eShop5POS
{
    public partial class FrmPayNew : FrmBase, EVMETOR.ESHOP5.Kezhi.IFrmPay
    {
        #region [积分计算]重新编写积分计算的方法于20160820

        /// <summary>
        /// Assigns one VIP score rule to each sale line of a flow and records it through
        /// InsertScoreRuleSaleFlow. Three rule tables are fetched for the branch and VIP type: kind
        /// "B" is matched on the item's brand, "I" on the item number and "C" on the item's class
        /// code. Old assignments for flowNo are deleted first, so a second call for the same flow
        /// rebuilds the rows instead of adding to them. Any exception, including one after the
        /// delete, is shown in a message box and not rethrown.
        /// </summary>
        private void SpVipscoreruleItembz(string flowNo, string branchNo, string vipType, DataTable dtSaleFlow,DataTable dtItem)
        {
            try 
            {
                // Only rows whose sell_way is 'A' are scored; other rows get no rule row.
                DataRow[] dtrsSaleFlow = dtSaleFlow.Select("sell_way = 'A'");
                DataTable dtscorerule1 = RetailGlobal.Bll.GetScoreRule("B", branchNo, vipType);
                DataTable dtscorerule2 = RetailGlobal.Bll.GetScoreRule("I", branchNo, vipType);
                DataTable dtscorerule3 = RetailGlobal.Bll.GetScoreRule("C", branchNo, vipType);
                RetailGlobal.Bll.DeleteScoreRuleSaleFlow(flowNo);

                foreach (DataRow dr in dtrsSaleFlow)
                {
                    string item_no = dr["item_no"].ToString();
                    // Brand and class are read from dtItem. If the item number is absent there,
                    // Select returns an empty array and indexing it throws. The catch then ends
                    // the run, and the remaining lines go unprocessed. Quotes are doubled to keep
                    // the filter expression valid.
                    DataRow itemRow = dtItem.Select("item_no = '" + item_no.Replace("'", "''") + "'")[0];
                    string item_brand = itemRow["item_brand"].ToString();
                    string item_clsno = itemRow["item_clsno"].ToString();

                    // Each rule Select runs twice, once to test Length and once to take the row.
                    // When several rows match, only the first returned row is used.
                    DataRow dr1 = dtscorerule1.Select("var_code = '" + item_brand.Replace("'", "''") + "'").Length > 0 ? dtscorerule1.Select("var_code = '" + item_brand.Replace("'", "''") + "'")[0] : null;
                    DataRow dr2 = dtscorerule2.Select("var_code = '" + item_no.Replace("'", "''") + "'").Length > 0 ? dtscorerule2.Select("var_code = '" + item_no.Replace("'", "''") + "'")[0] : null;
                    // A class rule matches when its var_code is a leading part of the item's class
                    // code, because SUBSTRING in a DataColumn expression is 1-based. Example:
                    // class "010203" with var_code "0102" gives SUBSTRING('010203',1,4) = "0102",
                    // a match, while var_code "02" does not match. When several prefixes match,
                    // the first row returned wins, which need not be the longest.
                    DataRow dr3 = dtscorerule3.Select("var_code = substring('" + item_clsno.Replace("'", "''") + "',1,len(var_code))").Length > 0 ? dtscorerule3.Select("var_code = substring('" + item_clsno.Replace("'", "''") + "',1,len(var_code))")[0] : null;
                    // A missing rule counts as value 0 with an empty sheet number.
                    decimal var_value1 = dr1 == null ? 0 : Convert.ToDecimal(dr1["var_value"]);
                    decimal var_value2 = dr2 == null ? 0 : Convert.ToDecimal(dr2["var_value"]);
                    decimal var_value3 = dr3 == null ? 0 : Convert.ToDecimal(dr3["var_value"]);
                    string sheet_no1 = dr1 == null ? "" : dr1["sheet_no"].ToString();
                    string sheet_no2 = dr2 == null ? "" : dr2["sheet_no"].ToString();
                    string sheet_no3 = dr3 == null ? "" : dr3["sheet_no"].ToString();
                    decimal var_value = var_value1;
                    string sheet_no = sheet_no1;
                    // Brand is the starting choice. Class and then item replace it when their
                    // value is equal or higher and they came from a real rule, so ties go to item,
                    // then class, then brand. Example: brand 2, class 2 and item 1 picks class (2
                    // <= 2); item is then skipped because 2 > 1.
                    if (var_value <= var_value3 && !string.IsNullOrEmpty(sheet_no3))
                    {
                        var_value = var_value3;
                        sheet_no = sheet_no3;
                    }
                    if (var_value <= var_value2 && !string.IsNullOrEmpty(sheet_no2))
                    {
                        var_value = var_value2;
                        sheet_no = sheet_no2;
                    }
                    // An empty sheet number means no rule of any kind matched, so nothing is
                    // inserted for that line.
                    if (!string.IsNullOrEmpty(sheet_no))
                    {
                        RetailGlobal.Bll.InsertScoreRuleSaleFlow(flowNo, item_no, sheet_no, var_value);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }
        #endregion

        #region 计算烟的商品数据
        /// <summary>
        /// Builds cigaListSaleFlow, a separate list of the current sale lines. In it, each line
        /// with unit "包" priced above 100, or unit "条" priced above 1000, is replaced by a capped
        /// line plus gift lines. Example: a 包 line at 130 with quantity 2 is removed. A line at 100
        /// with quantity 2 and money 200 is appended, followed by two gift lines at 30 with
        /// quantity 1 each. The final order is untouched lines, then capped lines, then all gift
        /// lines.
        /// </summary>
        public void CalculateItemsForCigarate()
        {//处理烟的问题
            // The list is rebuilt from _frmMain._listSaleFlow on each call, so repeated calls
            // start from the main sale lines and not from an earlier split.
            cigaListSaleFlow = null;
            //加载销售单 20150902
            cigaListSaleFlow = LoadListSaleFlowForCigarate(_frmMain._listSaleFlow);

            List<t_rm_saleflow> llist2 = new List<t_rm_saleflow>();//保存礼品
            List<t_rm_saleflow> llist3 = new List<t_rm_saleflow>();
            List<int> llist = new List<int>();//记录位置
            List<t_rm_saleflow> llist4 = new List<t_rm_saleflow>();//把被替换的记录位置先保存
            t_rm_saleflow _cigaSource = new t_rm_saleflow();

            //处理,记录
            for (int i = 0; i < cigaListSaleFlow.Count; i++)
            {
                decimal n = cigaListSaleFlow[i].sale_price;//得到单价
                // The thresholds are 100 for 包 and 1000 for 条. Units are compared exactly after
                // trimming, so lines in any other unit are never split.
                decimal a1 = Convert.ToDecimal(100);
                decimal a2 = Convert.ToDecimal(1000);

                if (cigaListSaleFlow[i].unit_no.Trim() == "包")
                {//处理包，如果多于一包，即大于一百元，进行拆单记录
                    // The test is strictly greater, so a 包 priced exactly 100 stays unchanged.
                    if (n > a1)
                    {
                        _cigaSource = cigaListSaleFlow[i];
                        decimal m = _cigaSource.sale_qnty;//原来的数量
                        llist.Add(i);
                        // The split line is kept by reference and removed only after the loop,
                        // which keeps the index i valid while iterating.
                        llist4.Add(_cigaSource);
                        // Flag 0 keeps the original quantity and name at the capped price. Flag 1
                        // builds a single-unit gift line priced at the excess.
                        t_rm_saleflow _a = LoadTSaleFlowForCigarate2(0, _cigaSource, a1);
                        llist3.Add(_a);
                        t_rm_saleflow _cigaSource2 = LoadTSaleFlowForCigarate2(1, _cigaSource, (n - a1));
                        // One gift entry is added per unit of the original quantity, and all
                        // entries are the same object. With a fractional quantity such as 2.5 the
                        // loop adds 2 entries, because j stops once it exceeds m.
                        for (int j = 1; j <= m; j++)
                        {
                            llist2.Add(_cigaSource2);
                        }
                        _cigaSource = null;
                    }
                }
                else if (cigaListSaleFlow[i].unit_no.Trim() == "条")
                {//处理条，如果大于一千元，进行拆单记录
                    if (n > a2)
                    {
                        _cigaSource = cigaListSaleFlow[i];
                        decimal m = _cigaSource.sale_qnty;//原来的数量
                        llist.Add(i);
                        llist4.Add(_cigaSource);
                        t_rm_saleflow _a = LoadTSaleFlowForCigarate2(0, _cigaSource, a2);
                        llist3.Add(_a);
                        t_rm_saleflow _cigaSource2 = LoadTSaleFlowForCigarate2(1, _cigaSource, (n - a2));
                        for (int j = 1; j <= m; j++)
                        {
                            llist2.Add(_cigaSource2);
                        }
                        _cigaSource = null;
                    }
                }
            }
            //移除被替换的记录
            foreach (t_rm_saleflow _s in llist4)
            {
                // Remove matches by reference, which works because llist4 holds the very objects
                // taken from cigaListSaleFlow.
                cigaListSaleFlow.Remove(_s);
            }
            //加入到最后
            cigaListSaleFlow.AddRange(llist3);
            //礼品加入到最后面
            cigaListSaleFlow.AddRange(llist2);
        }
        #region [明细装载]加载销售单
        //对烟的砍价前处理20160918
        public List<t_rm_saleflow> LoadListSaleFlowForCigarate(List<t_rm_saleflow> listSaleFrom)
        {
            // Returns a new list of the Clone results of each source line, so removing or
            // appending entries in it leaves the caller's list as it is.
            List<t_rm_saleflow> _lt_rm_saleflow = new List<t_rm_saleflow>();
            foreach (t_rm_saleflow saleflowFrom in listSaleFrom)
            {
                t_rm_saleflow saleflow = LoadSaleFlowForCigarate(saleflowFrom);
                _lt_rm_saleflow.Add(saleflow);
            }
            return _lt_rm_saleflow;
        }
        #endregion
        #region 20160918对烟的(赠送或者砍价后的)前处理和打印原价的处理
        /// <summary>
        /// Makes a derived line from a clone of saleflowFrom. Flag 0 keeps the source quantity and
        /// names and uses the given price. Flag 1 sets quantity 1 and both names to "礼品". Any other
        /// flag also gives a single "礼品" line, but it ignores the given price and keeps the source
        /// price. Example: source price 130, flag 1 and price 30 give price 30 and money 30.
        /// </summary>
        public t_rm_saleflow LoadTSaleFlowForCigarate2(int flag, t_rm_saleflow saleflowFrom, decimal sale_price)
        {
            t_rm_saleflow saleflow = new t_rm_saleflow();
            saleflow = saleflowFrom.Clone() as t_rm_saleflow;
            if (flag != 0 && flag != 1)//若不是打印原价
            {
                sale_price = saleflowFrom.sale_price;
            }
            //以下开始对数据进行改造
            //赠送100后第一包，和100元后的一包
            saleflow.sale_qnty = flag == 0 ? saleflowFrom.sale_qnty : 1;//为零返回原来的数量，不为零，就为一
            // source_price is overwritten too, so the derived line shows the new price as its
            // original price.
            saleflow.source_price = sale_price;
            saleflow.sale_price = sale_price;
            // sale_money is the price times the line quantity, so the flag 0 line carries its
            // full quantity.
            saleflow.sale_money = sale_price * saleflow.sale_qnty;
            saleflow.item_name = flag == 0 ? saleflowFrom.item_name : "礼品";//名称
            saleflow.item_subname = flag == 0 ? saleflowFrom.item_subname : "礼品";//名称
            return saleflow;
        }
        #endregion
        #region 对烟的砍价前处理
        /// <summary>
        /// Returns the clone of one line; the as-cast yields null if Clone returns some other type.
        /// </summary>
        public t_rm_saleflow LoadSaleFlowForCigarate(t_rm_saleflow saleflowFrom)
        {
            t_rm_saleflow saleflow = new t_rm_saleflow();
            saleflow = saleflowFrom.Clone() as t_rm_saleflow;
            return saleflow;
        }
        #endregion
        #endregion

        /// <summary>
        /// 小额零钱包处理
        /// </summary>
        /// <param name="payAmount">零钱金额</param>
        /// <param name="payWay">付款方式[零钱包]</param>
        /// <param name="payAmt">转换临界值金额</param>
        /// <param name="msg">提示信息</param>
        /// <returns></returns>
        private bool CheckSmallPay(decimal payAmount, string payWay, ref decimal payAmt, ref string msg)
        {
            string token = string.Empty;
            string payWayName = string.Empty;
            if (!RetailGlobal.Bll.IsPaymentAccFlag("LEP", ref payWayName))
            {
                ShowMessage(string.Format(Language.GetString("#00701"), payWayName));
                return false;
            }
            string set = RetailGlobal.Bll.GetSysParm("set_smallpay_norm");
            string payStr = payAmount.ToString();
            // payAmt starts as the whole amount, so an amount with no decimal point is tested as
            // it is. Example: 12 under "1" fails, since 12 is not below 1.
            payAmt = payAmount;
            switch (set)
            {
                case "0":
                    // Skips the first decimal digit and keeps the rest as hundredths. Example:
                    // "12.34" gives "4", hence "0.04", which is accepted. "12.30" gives "0.00",
                    // which is rejected because it is not above zero.
                    if (payStr.IndexOf('.') > 0) payAmt = SIString.TryDec("0.0" + payStr.Substring(payStr.IndexOf('.') + 2));
                    if (payAmt > 0 && payAmt < 0.1m)
                    {
                        return true;
                    }
                    msg = "不符合角以下的零钱标准！";
                    return false;

                case "1":
                    // Keeps all decimal digits. Example: "12.34" gives 0.34, which is accepted;
                    // "12.00" gives 0, which is rejected.
                    if (payStr.IndexOf('.') > 0) payAmt = SIString.TryDec("0." + payStr.Substring(payStr.IndexOf('.') + 1));
                    if (payAmt > 0 && payAmt < 1)
                    {
                        return true;
                    }
                    msg = "不符合元以下的零钱标准！";
                    return false;
                case "2":
                    // Keeps the last whole digit together with the decimals. Example: "12.34"
                    // gives "2.34", which is accepted. "120" has no point and keeps "0", which is
                    // rejected.
                    if (payStr.IndexOf('.') > 0)
                        payAmt = SIString.TryDec(payStr.Substring(payStr.IndexOf('.') - 1));
                    else
                        payAmt = SIString.TryDec(payStr.Substring(payStr.Length - 1));
                    if (payAmt > 0 && payAmt < 10)
                    {
                        return true;
                    }
                    msg = "不符合十元以下的零钱标准！";
                    return false;
                default:
                    break;
            }
            // Uses the same extraction as "1", but a failure returns false without setting msg.
            if (payStr.IndexOf('.') > 0) payAmt = SIString.TryDec("0." + payStr.Substring(payStr.IndexOf('.') + 1));
            if (!(payAmt <= 0 || payAmt >= 1))
            {
                return true;
            }
            return false;
        }
        #region 快捷方式
        public bool PayWayForZFB2()
        {
            return true;
        }

        /// <summary>
        /// Posts the WXF pay way for the amount getPayWayBlanAmt gives for WXF, minus what is
        /// already paid; payCode goes straight to PosPayAmt. The customer display is written only
        /// after PosPayAmt succeeds.
        /// </summary>
        public bool PayWayForWX(string payCode = "")
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            decimal ReturnAmt = 0;

            ReturnAmt = getPayWayBlanAmt("WXF", _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt();
            if (!PosPayAmt("WXF", ReturnAmt,payCode))
            {
                return false;
            }

            if (RetailGlobal.DevOSDWriter != null)
            {
                RetailGlobal.DevOSDWriter.Send(string.Format("微信付款，金额：{0:F2}", ReturnAmt));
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

        /// <summary>
        /// Posts a cash (COIN_RMB) payment from the pay input box. The cashier must hold the
        /// CashSale grant, and PosCheckGrant may replace user through ref.
        /// </summary>
        public bool PayWayForRMB()
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }


            string user = RetailGlobal.CashierNo;
            string msg = "";
            //权限检查
            if (!Gfunc.PosCheckGrant(ref user, PosGrant.CashSale, ref msg))
            {
                ShowMessage(msg);
                return false;
            }
            decimal ReturnAmt;

            ReturnAmt = 0;
            decimal blanamt = Convert.ToDecimal(pl_lbRemainAmt_val);
            // Blank input, or zero input that is not the scan placeholder text, is treated as "no
            // amount given".
            if (txtPayInput.Text.Length == 0
                ||
                (
                        SIString.TryDec(this.txtPayInput.Text) == 0
                        &&
                        this.txtPayInput.Text != "请扫码支付/默认全款"
                )
                )
            {
                // With IsPayAll the remaining balance is filled in for the cashier. Otherwise a
                // non-zero remaining balance makes blank input an error (#0068).
                if (RetailGlobal.IsPayAll
                    )
                {
                    // For a by-sheet return with ReturnGift on, the original payments decide
                    // whether cash may be filled in. If the original had SHP rows and no cash, or
                    // less cash than the remaining balance, the method returns false without a
                    // message. Example: the original paid SHP plus 20 cash and 70 remains; 20 <
                    // 70, so it is refused.
                    if (
                        RetailGlobal.ReturnGift
                        && _frmMain.CurSaleWay == PosSaleWay.Return
                        && _frmMain.RetInfo.IsReturnBySheet
                        )
                    {
                        List<t_rm_payflow> NewPayDt = _frmMain.RetInfo.PayWayDt.FindAll(p => p.pay_way == "SHP");
                        List<t_rm_payflow> NewRmbPayDt = _frmMain.RetInfo.PayWayDt.FindAll(p => p.pay_way == FrmPayNew.COIN_RMB);
                        decimal totalRmbAmt = 0;
                        NewRmbPayDt.ForEach(delegate(t_rm_payflow a)
                        {
                            totalRmbAmt += a.pay_amount;
                        });
                        if (NewPayDt.Count > 0 && totalRmbAmt == 0)
                        {
                            return false;
                        }
                        else if (NewPayDt.Count > 0 && totalRmbAmt > 0
                            && totalRmbAmt < (_frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt())
                            )
                        {
                            return false;
                        }
                    }
                    this.txtPayInput.Text = (_frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt()).ToString();
                }
                else if (blanamt != 0)
                {
                    ShowMessage(Language.GetString("#0068"));
                    return false;
                }
            }
            decimal decTextPayInput = 0;

            // The placeholder text stands for the BalancePayAmt less what was already paid.
            if (this.txtPayInput.Text == "请扫码支付/默认全款")
            {
                decTextPayInput = _frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt();
            }
            else
            {
                decTextPayInput = SIString.TryDec(this.txtPayInput.Text.Trim());
            }

            #region 数据范围检查

            // Uses the absolute value, so large refunds also ask. Cancel is the default button, so
            // pressing Enter cancels.
            if (Math.Abs(decTextPayInput) > 99999)
            {
                DialogResult dr = MessageBox.Show("当前单次录入的金额大于99999，请问是否继续？\r\n【确定】：继续录入\r\n【取消】：取消本次录入", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Cancel)
                {
                    return false;
                }
            }

            #endregion
            txtPayInput.Text = txtPayInput.Text.Trim();

            // Zero is accepted only when the remaining-amount label is also zero, such as a bill
            // whose balance is already settled.
            if (decTextPayInput == 0
                &&
                decTextPayInput != SIString.TryDec(pl_lbRemainAmt_val)
                )
            {
                ShowMessage("请输入付款金额!");
                return false;
            }
            String verTemp;
            if (this.txtPayInput.Text != "请扫码支付/默认全款")
            {
                verTemp = txtPayInput.Text;

                // Any text other than the placeholder must also parse with Decimal.TryParse. This
                // parsed value, not decTextPayInput, becomes the posted amount.
                if (!Decimal.TryParse(verTemp, out ReturnAmt))
                {
                    //若输入的不是数字，则提示
                    ShowMessage(Language.GetString("#0069"));
                    return false;
                }
            }
            else
            {
                ReturnAmt = decTextPayInput;
            }



            try
            {
                // The display is written only for sales, not returns. Any exception from posting
                // or from the display is rethrown as a plain Exception that carries only the
                // message.
                if (!PosPayAmt(COIN_RMB, ReturnAmt,""))
                {
                    return false;
                }
                if (RetailGlobal.DevOSDWriter != null && _frmMain.CurSaleWay == PosSaleWay.Sale)
                {
                    RetailGlobal.DevOSDWriter.Send(string.Format("人民币现金付款，金额：{0:F2}", ReturnAmt));
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            return true;
        }

        /// <summary>
        /// Follows the same flow as the WXF shortcut for the CRD pay way, with card display text.
        /// </summary>
        public bool PayWayForCRD(string payCode = "")
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }
            decimal ReturnAmt;

            ReturnAmt = getPayWayBlanAmt("CRD", _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt();
            if (!PosPayAmt("CRD", ReturnAmt,payCode))
            {
                return false;
            }

            if (RetailGlobal.DevOSDWriter != null)
            {
                RetailGlobal.DevOSDWriter.Send(string.Format("银行卡付款：{0:F2}", ReturnAmt));
            }
            return true;
        }

        public bool PayWayForGWQ()
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            // The SHP way is blocked only when all four conditions hold: the pay-method control
            // map marks SHP "0", Va25 is false and ControlShowNoLogicPayMethod is false.
            if (RetailGlobal.ControlDicPayMethod != null
                && RetailGlobal.ControlDicPayMethod.ContainsKey("SHP")
                && RetailGlobal.Va25 == false && !RetailGlobal.ControlShowNoLogicPayMethod
                && RetailGlobal.ControlDicPayMethod["SHP"] == "0")
            {
                MessageBox.Show("请开通思迅pay后再使用！", RetailGlobal.AppTitle);
                return false;
            }


            // The SHP payment is posted with amount 0.
            if (!PosPayAmt("SHP", 0, ""))
            {
                return false;
            }

            return true;
        }

        public bool PayWayForCHQ()
        {//支票
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return false;
            }

            decimal ReturnAmt = 0;
            // CHQ uses its own balance from getPayWayBlanAmt minus the paid total, and writes
            // nothing to the customer display.
            ReturnAmt = getPayWayBlanAmt("CHQ", _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt();
            if (!PosPayAmt("CHQ", ReturnAmt,""))
            {
                return false;
            }

            return true;
        }

        public bool PayWayForScore()
        {
            return true;
        }
        #endregion 
    
        #region - 快捷按键 -


        /// <summary>
        /// 快捷方式 ： 快捷支付，根据传入的支付方式直接进行相应的支付
        /// </summary>
        private void FunKeyCUST(string pay_way)
        {
            //特殊支付不允许快捷键支付
            if (pay_way.ToUpper() == "LEP")
            {
                // LEP is refused before the PAY-state check, so this message shows in any state.
                ShowMessage("零钱包不允许快捷键支付");
                return;
            }

            //不在支付状态
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            decimal tempAmt = 0;
            // The typed text must parse as a decimal; the placeholder text does not, so it stops
            // here with #0069. The amount goes to PosPayAmt as typed, and the result of that call
            // is not checked.
            if (!decimal.TryParse(txtPayInput.Text, out tempAmt))
            {
                ShowMessage(Language.GetString("#0069"));
                return;
            }
            //执行付款操作
            this.PosPayAmt(pay_way, tempAmt,"");
        }

        /// <summary>
        /// Runs the scan-to-pay (SPay) flow for a sale or a by-sheet return and reports success.
        /// Before each refusal it clears _frmMain._needSpecial and shows a message box. A sale
        /// needs a positive due amount and no earlier SWX, SZF or SUP payment in the bill. A return
        /// needs the original's SWX, SZF or SUP row with a non-empty memo. On success the bill ID
        /// goes to _sPayWay and the description to _otherPayMemo.
        /// </summary>
        private bool FunKeyEVMETORPay(decimal totalPayedAmt, string payCode)
        {
            // With EnOtherPay off, SPay cannot be combined with other pay ways once anything has
            // been paid.
            if (totalPayedAmt > 0 && !RetailGlobal.EnOtherPay)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show("若使用扫码付退付款，必须全额退付款，不能与其它付款方式共同使用！", RetailGlobal.AppTitle);
                return false;
            }


            string curSaleWay = _frmMain.CurSaleWay.ToString();
            //退款
            string refundType = string.Empty;
            // Example: an SPay balance of 80 with 0 paid gives 80. A sale whose amount here is 0
            // or less is refused.
            decimal ReturnAmt = getPayWayBlanAmt("SPay", _frmMain.BalancePayAmt) - totalPayedAmt;
            if (_frmMain.CurSaleWay == PosSaleWay.Sale)
            {
                if (ReturnAmt <= 0)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("扫码付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                    return false;
                }
            }
            //------于20160831更新：非按单退货不能使用扫码付付款方式
            string queryCode = string.Empty;
            decimal spayAmt = 0;//退付款创见的最大金额=（原扫码付（已付款）的付款金额-原扫码付（已退款）的付款金额）
            string reType = string.Empty;
            DateTime oper_date = DateTime.Now;
            if (_frmMain.CurSaleWay == PosSaleWay.Return)
            {
                if (!_frmMain._IsReturnBySheet)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("非按单退货，不能退扫码付！", RetailGlobal.AppTitle);
                    return false;
                }
                else
                {
                    //若是按单退货检查是否有使用用api退货
                    string returnSrcFlowNo = string.Empty;
                    // GetReturnPay may hand back a platform flow number through ref. That number
                    // then replaces ReturnSrcFlowNo, so the search below and later steps use it.
                    List<t_rm_payflow> listPayFlow = RetailGlobal.Bll.GetReturnPay(RetailGlobal.BranchNo, _frmMain.ReturnSrcFlowNo, ref  returnSrcFlowNo);
                    if (!string.IsNullOrEmpty(returnSrcFlowNo))
                    {
                        _frmMain.ReturnSrcFlowNo = returnSrcFlowNo;
                    }
                    // Takes the first row of the original flow paid by SWX, SZF or SUP. Both sides
                    // are trimmed before comparing.
                    t_rm_payflow IbsPayFlow = listPayFlow.Find(a => a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim()&&(a.pay_way.Trim()=="SWX"|| a.pay_way.Trim() == "SZF" || a.pay_way.Trim() == "SUP"));

                    if (IbsPayFlow != null)
                    {
                        if (!string.IsNullOrEmpty(IbsPayFlow.memo.Trim()))
                        {
                            queryCode = IbsPayFlow.memo.Trim();
                        }
                        else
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
                    reType = SIString.TryStr(IbsPayFlow.pay_way);
                    // The original pay way code maps to the refund type sent to SPay: SZF becomes
                    // ALI, SWX becomes WX and SUP becomes UNIONPAY. Any other code stays as it is.
                    if (reType.Equals("SZF", StringComparison.CurrentCultureIgnoreCase))
                    {
                        reType = "ALI";
                    }
                    else if (reType.Equals("SWX", StringComparison.CurrentCultureIgnoreCase))
                    {
                        reType = "WX";
                    }
                    else if (reType.Equals("SUP", StringComparison.CurrentCultureIgnoreCase))
                    {
                        reType = "UNIONPAY";
                    }
                    oper_date = SIString.TryDateTime(IbsPayFlow.oper_date).Value;
                    // The refund amount is the original row's amount. Its absolute value, kept in
                    // spayAmt, also becomes the amount sent to SPay for by-sheet returns.
                    ReturnAmt = IbsPayFlow.pay_amount;
                    spayAmt = System.Math.Abs(ReturnAmt);
                    //再根据flow_no查付款数据
                    if (IbsPayFlow != null)
                    {
                        // Only the part of the memo before the first '|' is used as the query
                        // code.
                        queryCode = IbsPayFlow.memo.Split('|')[0];
                    }
                    else
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("不按单退货，不允许扫码付退款！", RetailGlobal.AppTitle);
                        return false;
                    }
                }

            }
            else
            {
                // Any earlier SWX, SZF or SUP row blocks a second scan payment in the same bill.
                if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                {
                    if (_frmMain._listPayFlow.Exists(a => a.pay_way == "SWX"))//若有付款了就不能再付
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("本单已存在扫码付付款，不能再使用扫码付付款！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                {
                    if (_frmMain._listPayFlow.Exists(a => a.pay_way == "SZF"))//若有付款了就不能再付
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("本单已存在扫码付付款，不能再使用扫码付付款！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                {
                    if (_frmMain._listPayFlow.Exists(a => a.pay_way == "SUP"))//若有付款了就不能再付
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("本单已存在扫码付付款，不能再使用扫码付付款！", RetailGlobal.AppTitle);
                        return false;
                    }
                }

            }
            //newCrdNo为每笔支付方式的唯一值用于内网向外网发送请求时银联内网向外网发送请求时的外部交易码并且用于内网或外网来这里查询退款/撤销的原交易由于思迅退款单的退款流水号就是退款单的销售单号与这里一样
            string newCrdNo = Gfunc.GetFlowNo();

            string billID = string.Empty;
            string description = string.Empty;
            decimal totalPayAmt = getPayWayBlanAmt("SPay", _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt();
            // The total display is switched on for the SPay call and switched off again after
            // either outcome.
            setShowTotalAmt(true);
            if (_frmMain.CurSaleWay == PosSaleWay.Return && _frmMain._IsReturnBySheet)
            {
                totalPayAmt = spayAmt;
            }
            t_rm_vip_info tRmVipInfo = null;
            tRmVipInfo = _frmMain.VipInfo;
            // SPay fills description and billID through ref. The sale lines, query code, refund
            // type, original date and amount are all passed, so one call serves both payment and
            // refund.
            if (SPayBLL.SPay(_frmMain._listSaleFlow, queryCode, spayAmt, newCrdNo, reType, oper_date, totalPayAmt, _frmMain.CurSaleWay, ref description, ref billID, payCode))
            {
                _frmMain._sPayWay = billID;
                _frmMain._otherPayMemo = description;
                setShowTotalAmt(false);
                try
                {
                    // A failing JSFPayQuery is ignored, and the payment still counts as done.
                    _frmMain.JSFPayQuery(tRmVipInfo);
                }
                catch (Exception)
                {
                   
                }
                return true;
            }
            else
            {
                setShowTotalAmt(false);
                return false;
            }
        }

        /// <summary>
        /// Runs the YZF flow through FunKeyyzf1 and returns true only when that call returns 1.
        /// Study mode, a missing yzfpay_key or yzfpay_appid, or a failed FunCheck23 server check
        /// stop it first. A return uses proc_flag "0" with the original YZF amount and bill number.
        /// A sale uses proc_flag "1" with the remaining balance and an empty bill number. Each call
        /// gets a fresh number from Gfunc.GetFlowNo.
        /// </summary>
        private bool FunKeyYZFPay(decimal totalPayedAmt)
        {
            decimal ReturnAmt;

            if (RetailGlobal.IsStudyFlag)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#813"), "翼支付功能键"), RetailGlobal.AppTitle);
                return false;
            }

            bool a1 = (string.IsNullOrEmpty(RetailGlobal.yzfpay_key)
            || string.IsNullOrEmpty(RetailGlobal.yzfpay_appid));
            if (a1 == true)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show("翼支付服务信息未设置，请先到后台的系统管理[系统设置]-[其他移动支付设置]中进行参数设置！",
                    RetailGlobal.AppTitle);
                return false;
            }
            string yztoken = string.Empty;
            bool bResult = RetailGlobal.ServerBll.FunCheck23(ref yztoken);
            if (!bResult)
            {
                // The reason comes back through yztoken; when it is blank, the generic text is
                // shown.
                string msg = string.IsNullOrWhiteSpace(yztoken) ? "增值服务验证不通过。" : string.Format("增值服务验证不通过，原因：{0}", yztoken);
                _frmMain._needSpecial = false;
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                return false;
            }


            if (totalPayedAmt > 0 && !RetailGlobal.EnOtherPay)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show("若使用翼支付退付款，必须全额退付款，不能与其它付款方式共同使用！", RetailGlobal.AppTitle);
                return false;
            }

            //退款
            string refundType = string.Empty;
            // Example: a balance of 50 with 20 paid gives 30. A sale whose amount here is 0 or
            // less is refused.
            ReturnAmt = _frmMain.BalancePayAmt - totalPayedAmt;
            if (_frmMain.CurSaleWay == PosSaleWay.Sale)
            {
                if (ReturnAmt <= 0)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("翼支付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                    return false;
                }
            }

            //------于20160901更新：非按单退货不能使用翼支付付款方式，而使用正常的退款方式20160913更新退用去银联发起退款请求
            string mmo = string.Empty;
            if (_frmMain.CurSaleWay == PosSaleWay.Return)
            {
                if (!_frmMain._IsReturnBySheet)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("非按单退货，不能退翼支付！", RetailGlobal.AppTitle);
                    return false;

                }
                else
                {
                    //若是按单退货检查是否有使用用api退货
                    string returnSrcFlowNo = string.Empty;
                    // _frmMain.ReturnSrcFlowNo 是内部的单号，returnSrcFlowNo带出来是来自平台的单号

                    
                    List<t_rm_payflow> listPayFlow = RetailGlobal.Bll.GetReturnPay(RetailGlobal.BranchNo, _frmMain.ReturnSrcFlowNo, ref  returnSrcFlowNo);
                    if (!string.IsNullOrEmpty(returnSrcFlowNo))
                    {
                        _frmMain.ReturnSrcFlowNo = returnSrcFlowNo;
                    }
                    // The original must be paid only by YZF, apart from CHG and GIF rows; any
                    // other pay way row refuses the return.
                    List<t_rm_payflow> llt_rm_payflow = listPayFlow.FindAll(a => a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.pay_way.Trim() != "YZF" && a.pay_way.Trim() !="CHG" && a.pay_way.Trim() !="GIF" );
                    if (llt_rm_payflow.Count > 0)
                    {
                        //  按单退货退翼支付,付款方式必须全部为翼支付付款
                        _frmMain._needSpecial = false;
                        MessageBox.Show("销售单号[" + _frmMain.ReturnSrcFlowNo + "]存在其他付款方式付款！\n按单退货退翼支付,付款方式必须全部为翼支付付款！", RetailGlobal.AppTitle);
                        return false;
                    }
                    t_rm_payflow IbsPayFlow = listPayFlow.Find(a => a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.pay_way.Trim() == "YZF");

                    decimal spayAmt = 0; //退付款创见的最大金额=（原扫码付（已付款）的付款金额-原扫码付（已退款）的付款金额）
                    if (IbsPayFlow != null)
                    {
                        if (!string.IsNullOrEmpty(IbsPayFlow.memo.Trim()))
                        {
                            mmo = IbsPayFlow.memo.Trim();
                        }
                        else
                        {
                            _frmMain._needSpecial = false;
                            MessageBox.Show("获取“翼支付退货关联单号”失败，不允许翼支付退款！", RetailGlobal.AppTitle);
                            return false;
                        }
                        // spayAmt takes the original pay_amount as stored, without Abs, and is the
                        // refund amount FunKeyyzf1 receives.
                        spayAmt = IbsPayFlow.pay_amount;
                    }
                    ReturnAmt = System.Math.Abs(ReturnAmt);
                    //再根据IbsPayFlow.trace查付款数据
                    if (IbsPayFlow != null)
                    {
                        // Only the memo part before the first '|' is passed as the bill number.
                        mmo = IbsPayFlow.memo.Split('|')[0];
                    }
                    else
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("不按单退货，不允许翼支付退款！", RetailGlobal.AppTitle);
                        return false;
                    }
                    //newCrdNo为每笔支付方式的唯一值用于内网向外网发送请求时银联内网向外网发送请求时的外部交易码并且用于内网或外网来这里查询退款/撤销的原交易由于思迅退款单的退款流水号就是退款单的销售单号与这里一样
                    string newCrdNo = Gfunc.GetFlowNo();

                    string proc_flag = "0";//0  退款 1撤单
                    string refund_no = newCrdNo;//为0时退款/撤单传退款检验码为1时退款/撤单传退款单号
                    string yzf_bill_no =mmo;
                    short feedback;
                    feedback = FunKeyyzf1(proc_flag, refund_no, spayAmt, yzf_bill_no);
                    if (feedback == 1)
                    {//为1时说明全额撤单方法成功
                        return true;
                    }
                    else
                    {
                        // After a failed call, the balance and totals are recomputed so the screen
                        // matches the current pay rows.
                        _frmMain.CalcBalancePayAmt();
                        _frmMain.SetTotalAmt();
                        return false;
                    }
                }
            }
            else
            {
                if (_frmMain._listPayFlow != null && _frmMain._listPayFlow.Count > 0)
                {
                    // One earlier YZF row blocks a second YZF payment in the same bill.
                    if (_frmMain._listPayFlow.Exists(a => a.pay_way == "YZF"))//若有付款了就不能再付
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("本单已存在翼支付付款，不能再使用翼支付付款！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
            }
            //newCrdNo为每笔支付方式的唯一值用于内网向外网发送请求时银联内网向外网发送请求时的外部交易码并且用于内网或外网来这里查询退款/撤销的原交易由于思迅退款单的退款流水号就是退款单的销售单号与这里一样
            string newCrdNo2 = Gfunc.GetFlowNo();
            string proc_flag2 = "1";//1 付款(扫能扫的支付)
            
            string refund_no2 = newCrdNo2;//1扫能扫的 支付时传退款单号（没有退款单价直接传退款检验码）
            string yzf_bill_no2 = "";//为0时退款/撤单传银行退款单号为1时传空字符串  
            // The sale amount here comes from GetTotalPayedAmt, not from the totalPayedAmt
            // parameter.
            decimal totalPayAmt = _frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt();
            short feedback2;
            feedback2 = FunKeyyzf1(proc_flag2, refund_no2, totalPayAmt, yzf_bill_no2);
            if (feedback2 == 1)
            {
                return true;
            }
            else
            {
                _frmMain.CalcBalancePayAmt();
                _frmMain.SetTotalAmt();
                return false;
            }
        }

        private void FunKeyYZF()
        {
            //不在支付状态
            if (_frmMain._posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }

            decimal tempAmt = 0;
            // Unlike FunKeyYZFPay, this posts YZF through PosPayAmt with the remaining balance and
            // writes the display only on success.
            tempAmt = _frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt();
            //执行付款操作
            if (!PosPayAmt("YZF", tempAmt,""))
            {
                return;
            }

            if (RetailGlobal.DevOSDWriter != null)
            {
                RetailGlobal.DevOSDWriter.Send(string.Format("翼支付付款，金额：{0:F2}", tempAmt));
            }
        }

        /// <summary>
        /// 开钱箱功能 ： 每次执行开钱箱操作，均写入相应的日志信息
        /// </summary>
        private void FunKeyOPD()
        {
            // The drawer opening is logged as operation OPD with zero money before the drawer
            // opens, and it is also written to the system log file.
            string flowNo = Gfunc.GetFlowNo(false);
            RetailGlobal.OperLogger.WriteLog(new LoggerModel
            {
                sheetNo = flowNo,
                operType = "OPD",
                money = 0,
                strMemo = "",
                operId = RetailGlobal.CashierNo,
                itemNo = "",
                salePrice = 0,
                isGenFlowNo = true
            });

            string msg = Language.GetString("#0175");
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "开钱箱", "开钱箱", 1);
            _frmMain.OpenCashbox();
            ShowMessage(msg);
        }

        /// <summary>
        /// 打印屏蔽开关 ： 按下该键后，后续交易的小票均不进行打印
        /// </summary>
        private void FunKeyVEL()
        {
            // Toggles IsVeilPrint. Turning print suppression on needs a Yes in the dialog; turning
            // it off happens at once.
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
            // Score payment needs both the PAY state and a VIP sale, plus a server connection.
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


            // Applies the same four-part block as for SHP, here to the VIP pay way.
            if (RetailGlobal.ControlDicPayMethod != null
                && RetailGlobal.ControlDicPayMethod.ContainsKey("VIP")
                && RetailGlobal.Va25 == false && !RetailGlobal.ControlShowNoLogicPayMethod
                && RetailGlobal.ControlDicPayMethod["VIP"] == "0")
            {
                MessageBox.Show("请开通思迅pay后再使用！", RetailGlobal.AppTitle);
                return;
            }
            // Posts VIP with amount 0 and ignores the result.
            PosPayAmt("VIP", 0,"");
        }
        #endregion
    }
}
