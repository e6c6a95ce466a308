/*
 * Runs a modal dialog that settles, refunds or reverses a payment with a member's points through
 * tiered quota items. Load checks the member's card type and consumption quota, then either fills
 * the tier combo (payLose true) or shows an amount box prefilled with NeedPay. OK checks the
 * choice and, on a normal sale, the live point balance, then UpdateVip posts a signed point change
 * to the server and writes an operation log. ReturnId, ReturnMoney and ReturnMemo are filled just
 * before DialogResult becomes OK.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using eShop5POS.Common;
using ObneNex;
using EvmetorWxpayCore;
using EvmetorPayCore;
using EVMETOR.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// Optional hook run by OK before any balance check; it gets tBxNeedPay's text as a decimal,
    /// and returning false leaves the dialog open with nothing posted.
    /// </summary>
    public delegate bool FrmPayScoreMultiOnBeforeOkHandler(decimal amt);
    public partial class FrmPayScoreMulti : FrmBase
    {
        public FrmPayScoreMultiOnBeforeOkHandler OnBeforeOkHandler;//功能扩展
        /// <summary>
        /// Money value looked up by UpdateVip when payLose is false; it stays 0 if that lookup
        /// returns no rows, and it becomes ReturnMoney in that mode.
        /// </summary>
        public decimal _tAmt = 0;
        /// <summary>
        /// Signed point change sent to the server: positive on a normal sale, negated for a return
        /// or when payLose is false.
        /// </summary>
        public decimal _decNum = 0;
        private string _returnText = "";
        private string _returnMemo = "";
        private decimal _returnMoney = 0;

        public decimal DecNum
        {
            get { return _decNum; }
        }

        public string ReturnId
        {
            get { return _returnText; }
        }

        public string ReturnMemo
        {
            get { return _returnMemo; }
        }

        public decimal ReturnMoney
        {
            get { return _returnMoney; }
        }
        private PosSaleWay _curSaleWay = PosSaleWay.Sale;               // 点击该窗体时的销售方式
        public PosSaleWay CurSaleWay
        {
            get { return _curSaleWay; }
        }
        private t_rm_vip_info _vipinfo;
        private decimal _needPay;
        /// <summary>
        /// True selects the tier combo; false shows the fixed amount box and defaults the memo to
        /// whole-order cancellation of the point payment.
        /// </summary>
        private bool _payLose = true;
        public bool payLose
        {
            get { return _payLose; }
        }
        public decimal NeedPay
        {
            get { return _needPay; }
        }
        /// <summary>
        /// 该窗体只能给积分付款了
        /// </summary>
        /// <param name="vipinfo"></param>
        /// <param name="needPay">应付款</param>
        /// <param name="curSaleWay"></param>
        /// <param name="payLose"></param>
        public FrmPayScoreMulti(t_rm_vip_info vipinfo, decimal needPay, PosSaleWay curSaleWay,bool payLose)
        {
            InitializeComponent();
            _needPay = needPay;
            _vipinfo = vipinfo;
            _curSaleWay = curSaleWay;
            _payLose = payLose;
        }

        private decimal accamt;
        public decimal AccAmt
        {
            get { return accamt; }
        }
        private decimal saleamt;
        public decimal SaleAmt
        {
            get { return saleamt; }
        }


        private void FrmPayScoreMulti_Load(object sender, EventArgs e)
        {
            //先判断该会员 额度是 累计还是可循环 的， 再来看会员 消耗的积分(SaleAmt)
            if (!_payLose)
            {
                cbPay.Visible = false;
                tBxNeedPay.Visible = true;
            }
            else {
                cbPay.Visible = true;
                tBxNeedPay.Visible = false;
            }
            // The card type row supplies the quota figures; without it the dialog cancels at once.
            DataTable dtVipInfo = RetailGlobal.ServerBll.GetVipTypeInfo(_vipinfo.card_type);
            if (dtVipInfo == null || dtVipInfo.Rows.Count == 0)
            {
                MessageBox.Show("没有该会员卡类型!", RetailGlobal.AppTitle);
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }
            accamt = SIString.TryDec(dtVipInfo.Rows[0]["acc_amt"]);
            saleamt = SIString.TryDec(dtVipInfo.Rows[0]["sale_amt"]);
            string acc_type = SIString.TryStr(dtVipInfo.Rows[0]["quota_type"]); //累计类型
            // "LJ" compares the total acc_num with sale_amt; any other type subtracts dec_num
            // first. Example: acc_num 500, dec_num 300, sale_amt 250 passes as LJ (500 ≥ 250) but
            // fails otherwise (200 < 250).
            if (acc_type == "LJ")
            {
                if (_vipinfo.acc_num < SaleAmt)
                {
                    MessageBox.Show("消费额度不够，无法使用积分付款！" + "\r\n" + "请到后台[会员管理]--[会员等级]中设置消费额度！", RetailGlobal.AppTitle);
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    return;
                }
            }
            else
            {
                if (_vipinfo.acc_num - _vipinfo.dec_num < SaleAmt)
                {
                    MessageBox.Show("消费额度不够，无法使用积分付款！" + "\r\n" + "请到后台[会员管理]--[会员等级]中设置消费额度！", RetailGlobal.AppTitle);
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    return;
                }
            }
            if (_payLose)
            {
                // A sale limits the tiers by the member's remaining points; other sale ways pass
                // the fixed string "999999" instead, so the balance does not narrow the list.
                DataTable dt = RetailGlobal.ServerBll.GetVipMultiAccAmtInfo(_vipinfo.card_type, _curSaleWay == PosSaleWay.Sale ? _vipinfo.remain_num.ToString() : "999999", NeedPay.ToString());
                // Cancel is set here without returning, so the rest of Load still runs with an
                // empty combo.
                if (dt.Rows.Count <= 0)
                {
                    MessageBox.Show("没有符合可进行积分付款的多等级额度项！", RetailGlobal.AppTitle);
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                else
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Each value is a '|'-separated string; the code reads part 0 as the
                        // points a tier needs and part 1 as the money it pays.
                        cbPay.Items.Add(new Commen.ListItem(row["keyname"].ToString(), row["keyvalue"].ToString()));
                    }
                    cbPay.DisplayMember = "Key";
                    cbPay.ValueMember = "Value";
                    // Preselecting the first tier gives OK a default choice.
                    cbPay.SelectedIndex = 0;
                }
            }
            
            // Returns and non-payLose runs use a fixed amount, so neither input may be edited.
            if (_curSaleWay == PosSaleWay.Return || !payLose)
            {
                tBxNeedPay.Enabled = false;
                cbPay.Enabled = false;
            }
            if (_curSaleWay == PosSaleWay.Return) tbxMemo.Text = "积分退款";
            else if (!payLose)
            {
                tbxMemo.Text = "整单取消积分付款";
            }
            lbScore.Text = _vipinfo.remain_num.ToString(RetailGlobal.PosSaleAmtPoint);
            this.lbMaxAmt.Text = NeedPay.ToString(RetailGlobal.PosSaleAmtPoint) + "元";
            tBxNeedPay.Text = "0.00";
            if (CurSaleWay == PosSaleWay.Sale)
            {
                if (_payLose)
                {
                    cbPay.Focus();
                } else
                {
                    tBxNeedPay.Text = NeedPay.ToString(RetailGlobal.PosSaleAmtPoint);
                    tBxNeedPay.Focus();
                }
            }
            else
            {
                tBxNeedPay.Text = NeedPay.ToString(RetailGlobal.PosSaleAmtPoint);
                tBxNeedPay.Enabled = false;
                cbPay.Enabled = false;
                //积分退款 不可选择 金额与积分段
                tbxMemo.Focus();
                // On a return, picks the tier whose money part equals the amount due, e.g.
                // "200|20" when _needPay is 20; with several matches the last wins, and with none
                // the earlier selection stays.
                foreach (Commen.ListItem li in this.cbPay.Items)
                {
                    if (SIString.TryDec(li.Value.ToString().Split('|')[1].ToString()) == this._needPay)
                    {
                        cbPay.SelectedItem = li;
                    }
                }
            }
        }

        private void FrmPayScore_Activated(object sender, EventArgs e)
        {
            // Only the input that Load made visible gets its IME switched off, and only while it
            // is still NoControl.
            if (!_payLose)
            {
                if (this.tBxNeedPay.ImeMode == ImeMode.NoControl)
                {
                    this.tBxNeedPay.ImeMode = ImeMode.Off;
                }
            }
            else
            {
                if (this.cbPay.ImeMode == ImeMode.NoControl)
                {
                    this.cbPay.ImeMode = ImeMode.Off;
                }
            }
        }

        // 捕捉窗体的按键(只有在 KeyPreview 是 true 的时候才能捕捉)
        private void FrmPayScoreMulti_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter works in two steps: the first press moves to the memo box, a press while the
            // memo has focus confirms.
            if (e.KeyCode == Keys.Return)
            {
                if (tbxMemo.Focused)
                    btnOk_Click(null, null);
                else
                    tbxMemo.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }
        
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Reset so an attempt that stops early leaves ReturnMoney at 0.
            _returnMoney = 0;
            if (_payLose && cbPay.SelectedItem == null)
            {
                MessageBox.Show("请选择对应的兑换等级额度项!", RetailGlobal.AppTitle);
                cbPay.Focus();
                return;
            }
            //检查当前积分是否大于选择所需积分项
            if (OnBeforeOkHandler != null && !OnBeforeOkHandler(Convert.ToDecimal(tBxNeedPay.Text.Trim())))
                return;
            // Only a normal sale paid by tier rechecks the balance; returns and reversals skip it.
            if (CurSaleWay == PosSaleWay.Sale && payLose)
            {
                decimal remain_num = RetailGlobal.ServerBll.GetVipRemainNum(_vipinfo.card_id);
                decimal needps = Convert.ToDecimal(cbPay.SelectedItem.ToString().Split('|')[0].ToString());
                // If the server is unreachable the cached balance from the member record is used
                // instead.
                if (!RetailGlobal.ServerBll.TestConnection())
                {
                    remain_num = _vipinfo.remain_num;
                }
                // Example: balance 150 and a tier needing 200 refreshes the label with 150 and
                // stops without posting.
                if (remain_num < needps)
                {
                    lbScore.Text = remain_num.ToString(RetailGlobal.PosSaleAmtPoint);
                    string msg = string.Format("该会员剩余积分不足完成本次付款", new object[] { });
                    MessageBox.Show(msg, RetailGlobal.AppTitle);
                    return;
                }
            }
            // Any exception from posting cancels this attempt; no result properties are set.
            try
            {
                UpdateVip();
            }
            catch
            {
                MessageBox.Show("积分付款失败", RetailGlobal.AppTitle);
                return;
            }
            _returnText = _vipinfo.card_id;
            // Reversal mode returns the amount UpdateVip looked up; tier mode returns the tier's
            // money part.
            if (!_payLose)//非正常取消
            {
                _returnMoney = _tAmt;
            }
            else
            {
                _returnMoney = Convert.ToDecimal(cbPay.SelectedItem.ToString().Split('|')[1].ToString());
            }
            _returnMemo = tbxMemo.Text.Trim();
            // With an empty card id the dialog stays open instead of closing with OK.
            if (_returnText == "")
            {
                return;
            }
            else
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        /// <summary>
        /// Works out the signed point change, posts it with the member's cached balance, then logs
        /// the operation; it returns true on every path that does not throw.
        /// </summary>
        private bool UpdateVip()
        {
            decimal temp = 0;
            if (!_payLose)
            {
                // Looks up the point value for the amount text; with no rows the change stays 0.
                DataTable info = RetailGlobal.ServerBll.GetVipMultiAcc(_vipinfo.card_type, tBxNeedPay.Text.Trim());
                if (info.Rows.Count > 0)
                {
                    temp = Convert.ToDecimal(info.Rows[0]["acc_val"].ToString());
                    this._tAmt = temp;
                }
            }
            else {
                temp = Convert.ToDecimal(cbPay.SelectedItem.ToString().Split('|')[0].ToString());
            }
            // Returns and reversals give points back, so the change is negated. Example: tier
            // "200|20" on a return posts -200.
            if (CurSaleWay == PosSaleWay.Return || !payLose)
            {
                temp = -temp;
            }
            _decNum = temp;
            string newMemo = tbxMemo.Text.Trim();
            // Sends card, flow number, type, cached balance, signed change, branch, cashier, memo
            // and a new flow number in one call.
            RetailGlobal.ServerBll.UpdateVipInfo(_vipinfo.card_id, _vipinfo.card_flowno, _vipinfo.card_type,
                                                 _vipinfo.remain_num, temp, RetailGlobal.BranchNo, RetailGlobal.CashierNo, newMemo, Gfunc.GetFlowNo());

            //操作日志处理
            string sheetNo = Gfunc.GetFlowNo(false);
            // The log records NeedPay as the money, whichever tier was chosen.
            RetailGlobal.OperLogger.WriteLog(new LoggerModel
            {
                sheetNo = sheetNo,
                operType = "VIP",
                money = NeedPay,
                strMemo = "",
                operId = RetailGlobal.CashierNo,
                itemNo = "",
                salePrice = 0,
                isGenFlowNo = false
            });

            return true;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without posting or filling any result.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
