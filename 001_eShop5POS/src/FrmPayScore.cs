using System;
using System.Data;
using System.Windows.Forms;
using EVMETOR.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 积分付款（单一兑换比例）：按会员等级的 acc_amt（多少积分抵 1 元）折算积分并更新会员积分；
    /// 退货或整单取消（payLose 为 false）时把积分退回
    /// </summary>
    public partial class FrmPayScore : FrmBase
    {
        public decimal _decNum = 0;
        private string _returnText = "";
        private string _returnMemo = "";
        private decimal _returnMoney = 0;
        private decimal _accAmt = 0;
        private readonly t_rm_vip_info _vipinfo;
        private readonly decimal _needPay;
        private readonly PosSaleWay _curSaleWay;
        private readonly bool _payLose;

        public decimal DecNum { get { return _decNum; } }

        public string ReturnId { get { return _returnText; } }

        public string ReturnMemo { get { return _returnMemo; } }

        public decimal ReturnMoney { get { return _returnMoney; } }

        /// <param name="needPay">应付（退）金额</param>
        /// <param name="payLose">true 为付款，false 为整单取消退回</param>
        public FrmPayScore(t_rm_vip_info vipinfo, decimal needPay, PosSaleWay curSaleWay, bool payLose)
        {
            InitializeComponent();
            _vipinfo = vipinfo;
            _needPay = needPay;
            _curSaleWay = curSaleWay;
            _payLose = payLose;
        }

        private bool IsGiveBack { get { return _curSaleWay == PosSaleWay.Return || !_payLose; } }

        private void FrmPayScore_Load(object sender, EventArgs e)
        {
            DataTable dtType = RetailGlobal.ServerBll.GetVipTypeInfo(_vipinfo.card_type);
            if (dtType == null || dtType.Rows.Count == 0)
            {
                MessageBox.Show("没有该会员卡类型!", RetailGlobal.AppTitle);
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            _accAmt = SIString.TryDec(dtType.Rows[0]["acc_amt"]);
            decimal saleAmt = SIString.TryDec(dtType.Rows[0]["sale_amt"]);
            if (_accAmt <= 0)
            {
                MessageBox.Show("该会员等级未设置积分抵扣比例，无法使用积分付款！", RetailGlobal.AppTitle);
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            if (!IsGiveBack)
            {
                decimal quota = SIString.TryStr(dtType.Rows[0]["quota_type"]) == "LJ" ? _vipinfo.acc_num : _vipinfo.acc_num - _vipinfo.dec_num;
                if (quota < saleAmt)
                {
                    MessageBox.Show("消费额度不够，无法使用积分付款！" + "\r\n" + "请到后台[会员管理]--[会员等级]中设置消费额度！", RetailGlobal.AppTitle);
                    this.DialogResult = DialogResult.Cancel;
                    return;
                }
            }
            this.lbRule.Text = string.Format("{0}积分抵1元", _accAmt.ToString("0.##"));
            this.lbScore.Text = _vipinfo.remain_num.ToString(RetailGlobal.PosSaleAmtPoint);
            this.lbMaxAmt.Text = _needPay.ToString(RetailGlobal.PosSaleAmtPoint) + "元";
            this.tBxNeedPay.Text = _needPay.ToString(RetailGlobal.PosSaleAmtPoint);
            if (IsGiveBack)
            {
                this.tBxNeedPay.Enabled = false;
                this.tbxMemo.Text = _curSaleWay == PosSaleWay.Return ? "积分退款" : "整单取消积分付款";
                this.tbxMemo.Focus();
            }
            else
            {
                this.tBxNeedPay.SelectAll();
                this.tBxNeedPay.Focus();
            }
        }

        private void FrmPayScore_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal amt = SIString.TryDec(this.tBxNeedPay.Text.Trim());
            if (amt <= 0 || amt > _needPay)
            {
                MessageBox.Show("付款金额必须大于0且不能大于" + _needPay.ToString(RetailGlobal.PosSaleAmtPoint), RetailGlobal.AppTitle);
                this.tBxNeedPay.Focus();
                return;
            }
            decimal points = Math.Round(amt * _accAmt, 2);
            if (!IsGiveBack)
            {
                decimal remain = RetailGlobal.ServerBll.TestConnection() ? RetailGlobal.ServerBll.GetVipRemainNum(_vipinfo.card_id) : _vipinfo.remain_num;
                if (remain < points)
                {
                    this.lbScore.Text = remain.ToString(RetailGlobal.PosSaleAmtPoint);
                    MessageBox.Show("该会员剩余积分不足完成本次付款", RetailGlobal.AppTitle);
                    return;
                }
            }
            else
            {
                points = -points;
            }
            string memo = this.tbxMemo.Text.Trim();
            try
            {
                if (!RetailGlobal.ServerBll.UpdateVipInfo(_vipinfo.card_id, _vipinfo.card_flowno, _vipinfo.card_type, _vipinfo.remain_num, points,
                    RetailGlobal.BranchNo, RetailGlobal.CashierNo, memo, Gfunc.GetFlowNo()))
                {
                    MessageBox.Show("积分付款失败", RetailGlobal.AppTitle);
                    return;
                }
            }
            catch
            {
                MessageBox.Show("积分付款失败", RetailGlobal.AppTitle);
                return;
            }
            _decNum = points;
            _returnText = _vipinfo.card_id;
            _returnMoney = amt;
            _returnMemo = memo;
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
